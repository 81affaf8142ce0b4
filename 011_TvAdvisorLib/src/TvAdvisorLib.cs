using System;

namespace TvAdvisorLib
{

    /// <summary>
    /// Every identifier here is a nullable Guid, so an unset ID is null rather than Guid.Empty;
    /// Copy and IsEqual take any other ITvAdvisor implementation.
    /// </summary>
    public interface ITvAdvisor
    {
        Guid? _ID { get; set; }
        Guid? _CompanyID { get; set; }
        string _Name { get; set; }
		Guid? _AppID { get; set; }
		Guid? _TemplateID { get; set; }
		
		void Copy(ITvAdvisor existingobject);
		
		bool IsEqual(ITvAdvisor existingobject);
    }

    public interface ITvAdvisorGroup
    {
        Guid? _ID { get; set; }
        Guid? _CompanyID { get; set; }
        Guid? _ParentID { get; set; }
		Guid? _DeviceID { get; set; }
		/// <summary>
		/// Held as a plain string; nothing here parses or validates it.
		/// </summary>
		string _DataJson { get; set; }
		
		void Copy(ITvAdvisorGroup existingobject);
		
		bool IsEqual(ITvAdvisorGroup existingobject);
    }

    public interface ITvAdvisorLicense
    {
        Guid? _ID { get; set; }
        Guid? _CompanyID { get; set; }
        /// <summary>
        /// Unlike the other identifiers, this one is a String rather than a Guid?.
        /// </summary>
        String _LicenseID { get; set; }
		
		void Copy(ITvAdvisorLicense existingobject);
		
		bool IsEqual(ITvAdvisorLicense existingobject);
    }
}
