/*
 * A teach-me item under a company, with name, description, a byte type, two flags, and template
 * and app Guids.
 */
using System;

namespace BririLor
{
	public interface ITeachMe
	{
		Guid? _ID { get; set; }
		Guid? _CompanyID { get; set; }
		String _Name { get; set; }
		String _Description { get; set; }
		Byte? _Type { get; set; }
		Boolean? _IdentifyUser { get; set; }
		Boolean? _AskForAck { get; set; }
		Guid? _TemplateID { get; set; }
		Guid? _AppID { get; set; }

		void Copy(ITeachMe existingobject);

		bool IsEqual(ITeachMe existingobject);
	}
}
