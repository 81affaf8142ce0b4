namespace BririLor
{
    /// <summary>
    /// Whether a library file is used by any content; Failed when the check could not be made.
    /// </summary>
    public enum FileUsed
    {
        No,
        Yes,
        Failed
    }

    /// <summary>
    /// Metadata keys written on overlay and html blobs of the content library.
    /// </summary>
    public enum OverlayMetaData
    {
        OverlayRootFolderPath,
        IsOverlayFolder,
        HTMLPAGE
    }

    public static class TagEnums
    {
        /// <summary>
        /// Codes of the label text fields (TagTextField.Code).
        /// </summary>
        public enum TextFields
        {
            MyDevice,
            Subtitle,
            Name,
            Description,
            Price
        }
    }

    /// <summary>
    /// Application codes of the device players (ApplicationVersion.Application, AppUpdateStatus.ApplicationCode).
    /// </summary>
    public enum DeviceSystemType
    {
        android = 0,
        wp = 1,
        ios = 3,
        windows = 5,
        rasp = 7,
        nuc = 8
    }

    /// <summary>
    /// Column headers, in order, of a store-plan import sheet.
    /// </summary>
    public enum ImportSpColumn
    {
        Spot,
        No,
        IsPaired,
        Device
    }

    /// <summary>
    /// Column headers of a device import sheet.
    /// </summary>
    public enum ImportColumn
    {
        Code
    }

    /// <summary>
    /// Which price of a branch device detail a PricingLog row records.
    /// </summary>
    public enum BdPriceType
    {
        TM,
        BUTLER
    }

    /// <summary>
    /// The program that changed a branch device price (PricingLog.Source); an edit in this
    /// program is a manual change.
    /// </summary>
    public enum BdPriceChangeLogSource
    {
        Windows = PricingLog.SourceTypes.Manual
    }

    /// <summary>
    /// What a first touch on the screen opens (CntSetting.FirstTouch); -1 is none.
    /// </summary>
    public enum EnumFirstTouch
    {
        EXTERNAL,
        APP
    }

    /// <summary>
    /// Billing period of an invoice row (InvoiceRow.PeriodType).
    /// </summary>
    public enum PeriodType
    {
        Day,
        Month,
        Year
    }

    /// <summary>
    /// The product an invoice row or subscription is for.
    /// </summary>
    public enum Product
    {
        ProductMe,
        CustomerCount
    }
}
