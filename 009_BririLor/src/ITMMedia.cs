/*
 * A media entry linked to a teach-me item, a category and a company by Guids. It holds name,
 * description, path and hash strings, a byte type and a short _No.
 */
using System;

namespace BririLor
{
	public interface ITMMedia
	{
		Guid? _ID { get; set; }
		Guid? _TeachMeID { get; set; }
		Guid? _TMCategID { get; set; }
		Guid? _CompanyID { get; set; }
		string _Name { get; set; }
		string _Description { get; set; }
		string _Path { get; set; }
		string _Hash { get; set; }
		byte? _Type { get; set; }
		short? _No { get; set; }

		void Copy(ITMMedia existingobject);

		bool IsEqual(ITMMedia existingobject);
	}
}
