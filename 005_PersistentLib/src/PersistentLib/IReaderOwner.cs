namespace PersistentLib {
	/// <summary>
	/// Reader owner of SqlConnection.
	/// </summary>
	public interface IReaderOwner {
		/// <summary>
		/// Name of SqlReader.
		/// </summary>
		string ReaderName { get; set; }
	}
}
