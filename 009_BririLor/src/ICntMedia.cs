/*
 * A media path under a content Guid, with an int _No, a string type and a byte _WallMode, plus
 * Copy and IsEqual.
 */
using System;

namespace BririLor
{
	public interface ICntMedia
	{
		Guid? _ID { get; set; }
		Guid? _ContentID { get; set; }
		string _Path { get; set; }
		Int32? _No { get; set; }
		string _Type { get; set; }
		byte? _WallMode { get; set; }

		void Copy(ICntMedia existingobject);

		bool IsEqual(ICntMedia existingobject);
	}
}
