/*
 * Declares an overlay under a content Guid: type, path, two long intervals, byte display
 * percentages and transparency, short movement limits, corner flags and a change stamp, plus Copy
 * and IsEqual.
 */
using System;

namespace BririLor
{
	public interface ICntOverlay
	{
		Guid? _ID { get; set; }
		Guid? _ContentID { get; set; }
		byte? _Type { get; set; }
		string _Path { get; set; }
		long? _OverlayInterval { get; set; }
		long? _CornerChangeInterval { get; set; }
		/// <summary>
		/// These are bytes, so each holds 0 to 255 when set.
		/// </summary>
		byte? _DisplayPercentageWidth { get; set; }
		byte? _DisplayPercentageHeight { get; set; }
		short? _Distance { get; set; }
		short? _MaxXMove { get; set; }
		short? _MaxYMove { get; set; }
		long? _ChangeTimestamp { get; set; }
		byte? _Transparency { get; set; }
		bool? _TopLeft { get; set; }
		bool? _TopRight { get; set; }
		bool? _BottomLeft { get; set; }
		bool? _BottomRight { get; set; }
		bool? _MovementInCorner { get; set; }
		bool? _CornersAndMovement { get; set; }

		void Copy(ICntOverlay existingobject);

		bool IsEqual(ICntOverlay existingobject);
	}
}
