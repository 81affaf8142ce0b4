using System;
using System.Data;

namespace PersistentLib
{
    /// <summary>
    /// A database transaction opened by a local factory. Transactions nest: each one keeps the
    /// transaction that was current when it began as its Parent, and the factory's commands run
    /// under the top-most one. Ending the outermost transaction raises the factory's
    /// OnFirstTransactionCommit / OnFirstTransactionRollback. Disposing a transaction that was
    /// neither committed nor rolled back rolls it back, so it suits a using block.
    /// </summary>
    public class Transaction : IDisposable
    {
        public Transaction(ISqlFactory factory, IDbTransaction dbTransaction, Transaction parent)
        {
            Factory = factory;
            DbTransaction = dbTransaction;
            Connection = dbTransaction.Connection;
            Parent = parent;
        }

        public ISqlFactory Factory { get; private set; }
        public IDbTransaction DbTransaction { get; private set; }
        public IDbConnection Connection { get; private set; }
        public Transaction Parent { get; private set; }
        public bool IsClosed { get; private set; }

        public virtual void Commit()
        {
            if (IsClosed)
                throw new ClosedTransactionException();
            DbTransaction.Commit();
            Close();
            if (Parent == null)
                Factory.FirstTransactionCommit(this);
        }

        public virtual void Rollback()
        {
            if (IsClosed)
                throw new ClosedTransactionException();
            DbTransaction.Rollback();
            Close();
            if (Parent == null)
                Factory.FirstTransactionRollback(this);
        }

        /// <summary>
        /// Releases the transaction and its connection and makes the Parent the factory's current
        /// transaction again.
        /// </summary>
        protected virtual void Close()
        {
            IsClosed = true;
            DbTransaction.Dispose();
            Connection.Dispose();
            if (Factory.CurrentTransaction == this)
                Factory.CurrentTransaction = Parent;
        }

        public void Dispose()
        {
            if (!IsClosed)
                Rollback();
        }
    }
}
