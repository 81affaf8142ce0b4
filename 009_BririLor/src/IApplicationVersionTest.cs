/*
 * Declares a settable shape with a Guid ID and int _Application and _Code, all nullable, plus Copy
 * and IsEqual taking another instance.
 */
using System;

namespace BririLor
{
	public interface IApplicationVersionTest
	{
		Guid? _ID { get; set; }
		int? _Application { get; set; }
		string _AppDescription { get; set; }
		int? _Code { get; set; }
		string _Version { get; set; }
		string _Path { get; set; }
		DateTime? _Timestamp { get; set; }
		string _Comment { get; set; }

		void Copy(IApplicationVersionTest existingobject);

		bool IsEqual(IApplicationVersionTest existingobject);
	}
}
