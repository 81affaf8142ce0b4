/*
 * Exception type for result tables with an unexpected row count, offering the standard exception
 * constructors and a static row count check.
 */
using System;
using System.Data;
using System.Runtime.Serialization;

namespace PersistentLib {
	[Serializable]
	public class InvalidNumberOfRowsException : DataException {

		public InvalidNumberOfRowsException() { }
		public InvalidNumberOfRowsException(string message) : base(message) { }
		protected InvalidNumberOfRowsException(SerializationInfo info, StreamingContext context) : base(info, context) { }
		public InvalidNumberOfRowsException(string message, Exception inner)
			: base(message, inner) { }
		/// <summary>
		/// Zero or one row passes; two or more throw with errorMessage.
		/// </summary>
		public static void CheckMoreThanOne(DataTable table, string errorMessage) {
			if(table.Rows.Count > 1)
				throw new DataNotFoundException(errorMessage);
		}
	}
}
