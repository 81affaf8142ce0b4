using System.Data;

namespace PersistentLib {
	/// <summary>
	/// Delegate method to process data.
	/// </summary>
	/// <param name="item">Persistent object to process</param>
	/// <param name="row">Data row to be read in the delegate</param>
	public delegate void DataRowHandler(PersistentObject item, DataRow row);
}
