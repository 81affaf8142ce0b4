/*
 * Places one device Guid at byte X and Y positions within an int-keyed video wall, with a master
 * flag and resolution text.
 */
using System;

namespace BririLor
{
	public interface IVideoWallTile
	{
		System.Nullable <System.Guid> _ID { get; set; }
		System.Nullable <int> _VideoWallID { get; set; }
		System.Nullable <System.Guid> _DeviceID { get; set; }
		System.Nullable <bool> _IsMaster { get; set; }
		System.Nullable <byte> _AxisX { get; set; }
		System.Nullable <byte> _AxisY { get; set; }
		string _Resolution { get; set; }

		void Copy(IVideoWallTile existingobject);

		bool IsEqual(IVideoWallTile existingobject);
	}
}
