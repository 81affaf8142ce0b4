/*
 * Declares an application-version record: nullable ID, application, code and timestamp, text
 * description, path and comment, with Copy and IsEqual.
 */
using System;

namespace BririLor
{
	public interface IApplicationVersion
	{
		System.Nullable<System.Guid> _ID { get; set; }
		System.Nullable<int> _Application { get; set; }
		System.String _AppDescription { get; set; }
		System.Nullable<int> _Code { get; set; }
		/// <summary>
		/// Text, unlike the integer _Version of IAppUpdateStatus.
		/// </summary>
		System.String _Version { get; set; }
		System.String _Path { get; set; }
		System.Nullable<System.DateTime> _Timestamp { get; set; }
		System.String _Comment { get; set; }

		void Copy(IApplicationVersion existingobject);

		bool IsEqual(IApplicationVersion existingobject);
	}
}
