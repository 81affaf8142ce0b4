using System;

namespace QuameVio
{
	public interface IRalleria
	{
		/// <summary>
		/// Every member is nullable, so an entry may lack an ID, company or setting.
		/// </summary>
		Guid? _ID { get; set; }
		Guid? _CompanyID { get; set; }
		string _Name { get; set; }
		Guid? _AppID { get; set; }
		Guid? _TemplateID { get; set; }
		bool? _AutoDetectDevices { get; set; }
		Guid? _CurrencyID { get; set; }

		// copies the supplied object's properties to this object
		void Copy(IRalleria existingobject);

		// returns true if this object's values are equal to the supplied object's values
		bool IsEqual(IRalleria existingobject);
	}
}
