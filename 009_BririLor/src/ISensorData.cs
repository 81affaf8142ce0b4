using System;

namespace BririLor
{
	/// <summary>
	/// Sensor reading at a timestamp: a count for one direction, held as a short code.
	/// </summary>
	public interface ISensorData
	{
		/// <summary>
		/// 
        /// SQLField:_SensorData.SensorID
		/// </summary>
		Guid? _SensorID{get;set;}
		/// <summary>
		/// 
        /// SQLField:_SensorData.Timestamp
		/// </summary>
		DateTime? _Timestamp{get;set;}
		/// <summary>
		/// 
        /// SQLField:_SensorData.Direction
		/// </summary>
		short? _Direction{get;set;}
		/// <summary>
		/// 
        /// SQLField:_SensorData.Count
		/// </summary>
		int? _Count{get;set;}
    /// <summary>
    /// Overwrites this reading's members with those of the given reading.
    /// </summary>
    void Copy(ISensorData existingobject);
		bool IsEqual(ISensorData existingobject);
	}
}
