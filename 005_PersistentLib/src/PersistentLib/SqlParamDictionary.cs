/*
 * Maps parameter names to database command parameters and sets their values by name.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace PersistentLib {
	public class SqlParamDictionary : Dictionary<string, IDbDataParameter> {
		public IEnumerable<IDbDataParameter> Params {
			get {
				return Values;
			}
		}
		/// <summary>
		/// A null value is stored as DBNull.Value; an unknown name throws KeyNotFoundException.
		/// </summary>
		public virtual void SetValue(string parameter, object value) {
			if(value != null)
				this[parameter].Value = value;
			else
				this[parameter].Value = DBNull.Value;
		}
	}
}
