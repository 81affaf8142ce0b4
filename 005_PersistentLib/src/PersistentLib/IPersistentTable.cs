namespace PersistentLib {
	/// <summary>
	/// Interface for table class with static resolver.
	/// </summary>
	public interface IPersistentTable : ISqlFactoryContainer {
		/// <summary>
		/// Method to retrieve static resolver.
		/// </summary>
		/// <returns></returns>
		IResolver GetResolver();
	}
}
