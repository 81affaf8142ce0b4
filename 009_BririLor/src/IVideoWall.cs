/*
 * A named wall with an int ID under a company Guid, with a change timestamp, an _IsWall flag and a
 * port string.
 */
using System;

namespace BririLor
{
	public interface IVideoWall
	{
		Nullable<int> _ID { get; set; }
		Nullable<Guid> _CompanyID { get; set; }
		string _Name { get; set; }
		Nullable<DateTime> _ChangeTimestamp { get; set; }
		Nullable<bool> _IsWall { get; set; }
		string _Port { get; set; }

		void Copy(IVideoWall existingobject);

		bool IsEqual(IVideoWall existingobject);
	}
}
