/*
 * Declares per-content switches as nullable bools, first-touch values, a page timeout, and Copy
 * and IsEqual.
 */
using System;

namespace BririLor
{
	public interface ICntSetting
	{
		Guid? _ID { get; set; }
		Guid? _ContentID { get; set; }
		bool? _DefaultContent { get; set; }
		bool? _TryMe { get; set; }
		bool? _SocialMe { get; set; }
		bool? _Animation { get; set; }
		bool? _CallAssistant { get; set; }
		bool? _HideButtons { get; set; }
		/// <summary>
		/// _FirstTouch is an int, declared alongside a Guid and a string first-touch field. Nothing
		/// here fixes which of them applies.
		/// </summary>
		int? _FirstTouch { get; set; }
		Guid? _FirstTouchAppPacketID { get; set; }
		int? _FirstPageTimeout { get; set; }
		bool? _HdmiInputSelected { get; set; }
		string _FirstTouchExternalApp { get; set; }
		bool? _IsStreamServer { get; set; }
		bool? _IsStreamSlave { get; set; }
		bool? _NtpVideoSync { get; set; }

		void Copy(ICntSetting existingobject);

		bool IsEqual(ICntSetting existingobject);
	}
}
