namespace PersistentLib {
	/// <summary>
	/// Delegate method to notify single property change.
	/// </summary>
	/// <param name="value">Value to notify</param>
	public delegate void ChangeNotification(object value);
}
