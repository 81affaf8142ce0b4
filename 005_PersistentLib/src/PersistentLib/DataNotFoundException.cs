/*
 * Exception type for data lookups that find nothing, with the standard exception constructors and
 * a static check that throws it for an empty table.
 */
using System;
using System.Data;
using System.Runtime.Serialization;

namespace PersistentLib {
	[Serializable]
	public class DataNotFoundException : DataException {

		public DataNotFoundException() { }
		public DataNotFoundException(string message) : base(message) { }
		protected DataNotFoundException(SerializationInfo sinfo, StreamingContext scontext) : base(sinfo, scontext) { }
		public DataNotFoundException(string message, Exception inner) : base(message, inner) { }
		/// <summary>
		/// One or more rows pass; zero rows throw with errormessage.
		/// </summary>
		public static void ChkExists(DataTable table, string errormessage) {
			if(table.Rows.Count == 0)
				throw new DataNotFoundException(errormessage);
		}
	}
}
