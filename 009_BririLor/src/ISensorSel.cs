/*
 * A named selection under a company. Its ID is an int, unlike the Guid IDs elsewhere.
 */
using System;

namespace BririLor
{
	public interface ISensorSel
	{
		int? _ID { get; set; }
		Guid? _CompanyID { get; set; }
		string _Name { get; set; }

		void Copy(ISensorSel existingobject);

		bool IsEqual(ISensorSel existingobject);
	}
}
