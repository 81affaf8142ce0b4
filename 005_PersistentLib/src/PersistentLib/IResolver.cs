namespace PersistentLib {
	/// <summary>
	/// Interface to resolve a class.
	/// </summary>
	public interface IResolver {
		/// <summary>
		/// Resolves a reference of certain type.
		/// </summary>
		/// <typeparam name="T">Type of reference to resolve</typeparam>
		/// <returns>Reference</returns>
		T Resolve<T>() where T : class;
	}
}
