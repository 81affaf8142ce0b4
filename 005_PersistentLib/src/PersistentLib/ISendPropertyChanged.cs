using System.ComponentModel;

namespace PersistentLib {
	/// <summary>
	/// Send single property change notification.
	/// </summary>
	public interface ISendPropertyChanged : INotifyPropertyChanged {
		/// <summary>
		/// Method allows notification of single property change.
		/// </summary>
		/// <param name="propertyName">Property name to notify</param>
		void SendPropertyChanged(string propertyName);
	}
}
