/*
 * Event arguments carrying a Transaction, set by the constructor and replaceable through the
 * property setter.
 */
using System;

namespace PersistentLib {
	public class TransactionEventArgs : EventArgs {
		private Transaction br;
		public Transaction Transaction {
			get { return br; }
			set { br = value; }
		}
		public TransactionEventArgs(Transaction transaction) {
			Transaction = transaction;
		}
	}
}
