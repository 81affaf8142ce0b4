/*
 * Builds the display data for a device tag from a tag template's styling and the device's details.
 * GetJsData works out each style setting (font size, colour, weight, visibility) from the
 * template, falling back to fixed defaults. It joins the detail lists into comma-separated object
 * literals and puts all of these in place of placeholder tokens in the caller's text.
 * GetDeviceDataJsonObject gathers the device code, title, price and detail lists into a
 * DeviceDataJson object instead of text. The small helpers turn flags and stored colour or weight
 * strings into output values. Both builders append entries to detail lists the caller passes in,
 * so those lists are changed after the call.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Data.SqlClient;
using System.Web;

namespace BririLor.Helpers
{
    public static class FormatTemplate
    {
        /// <summary>
        /// Maps a flag to the two visibility words used throughout this class: true gives "visible"
        /// and false gives "collapsed".
        /// </summary>
        public static string GetVisibility(bool value)
        {
            if (value)
                return "visible";
            else
                return "collapsed";
        }

        /// <summary>
        /// A colour longer than seven characters loses the two characters after the first one, so
        /// "#FF112233" becomes "#112233". Shorter values are only lowercased, so "#ABCDEF" becomes
        /// "#abcdef". Null gives black, "#000000".
        /// </summary>
        public static string GetColor(string color)
        {
            if (color != null)
            {
                if (color.Length > 7)
                {
                    return color.Remove(1, 2).ToLower();
                }
                else
                {
                    return color.ToLower();
                }
            }
            else
                return "#000000";
        }

        /// <summary>
        /// Recognises only the exact, case-sensitive strings "Bold" and "Normal"; any other value,
        /// including null, returns an empty string. Callers pass only non-null weights, so an
        /// unrecognised weight replaces their default with an empty string.
        /// </summary>
        public static string GetFontWeightForHtml(string weight)
        {
            string result = "";
            switch (weight)
            {
                case "Bold":
                    result = "bold";
                    break;
                case "Normal":
                    result = "normal";
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// Left wins when both flags are set and is also the result when neither is set, so "right"
        /// comes back only when isleft is false and isright is true.
        /// </summary>
        public static string GetLogoAlignment(bool isleft, bool isright)
        {
            if (isleft)
                return "left";
            else if (isright)
                return "right";
            else
                return "left";
        }

        /// <summary>
        /// Returns collapsed only when neither side is chosen; either flag on its own, or both
        /// together, gives visible.
        /// </summary>
        public static string GetLogoVisibility(bool isleft, bool isright)
        {
            if (!isleft && !isright)
                return "collapsed";
            else
                return "visible";
        }

        /// <summary>
        /// Reads _HasUserSvg.Value directly; GetJsData calls this only after checking that the flag
        /// is not null.
        /// </summary>
        public static string GetSvgVisibility(TagTemplate_Ex template)
        {
            if (template._HasUserSvg.Value == false)
            {
                return "collapsed";
            }
            else
            {
                return "visible";
            }
        }

        /// <summary>
        /// Returns the caller's data text with every style and data placeholder replaced. Each
        /// style value starts from a hard-coded default and changes only when the matching template
        /// field supplies one. device, template, dd and store are used without null checks, while
        /// bdd and bddColumnList may be null. The method writes empty strings into a null
        /// store._Code or device._Code and appends three entries to dd.allDetails, so the caller's
        /// objects are changed.
        /// </summary>
        public static string GetJsData(Device_Ex device, TagTemplate_Ex template, string data, string defaultFont, string defaultSvg,FormatTemplate.DeviceDetailsForDdRes dd, string price, BranchDeviceDetail_Ex bdd, List<CompanyBranchDeviceColumn_Ex> bddColumnList, Branch_Ex store, string relProdsJson)
        {
            string titlefontsize = "200";
            string titlefontcolor = "#FFFFFF";
            string titlefontweight = "bold";
            string titlevisibility = "visible";
            // Title settings apply only when _TitleField exists. With no title field, or no
            // _HasTitle value, the title stays visible with default styling whatever the
            // description is.
            if (template._TitleField != null)
            {
                if (template._TitleField._FontSize.HasValue)
                    titlefontsize = template._TitleField._FontSize.ToString();
                if (template._TitleField._FontColor != null)
                    titlefontcolor = GetColor(template._TitleField._FontColor);
                if (template._TitleField._Weight != null)
                    titlefontweight = GetFontWeightForHtml(template._TitleField._Weight);

                // When _HasTitle is set, a null or empty device description forces the title to
                // collapsed even if the template turns it on.
                if (template._HasTitle.HasValue)
                {
                    titlevisibility = GetVisibility(template._HasTitle.Value);
                    if (device._Description == null || device._Description != null && device._Description == "")
                    {
                        titlevisibility = "collapsed";
                    }
                }
            }

            string subfontsize = "200";
            string subfontcolor = "#FF9933";
            string subfontweight = "normal";
            // Unlike the title, the subtitle stays hidden unless _SubtitleField exists and
            // _HasSubtitle is set to true.
            string subvisibility = "collapsed";
            if (template._SubtitleField != null)
            {
                if (template._SubtitleField._FontSize.HasValue)
                    subfontsize = template._SubtitleField._FontSize.ToString();
                if (template._SubtitleField._FontColor != null)
                    subfontcolor = GetColor(template._SubtitleField._FontColor);
                if (template._SubtitleField._Weight != null)
                    subfontweight = GetFontWeightForHtml(template._SubtitleField._Weight);

                if (template._HasSubtitle.HasValue)
                    subvisibility = GetVisibility(template._HasSubtitle.Value);
            }

            string detailnamefontsize = "200";
            string detailnamefontcolor = "#999999";
            string detailnamefontweight = "normal";
            if (template._DetailNameField != null)
            {
                if (template._DetailNameField._FontSize.HasValue)
                    detailnamefontsize = template._DetailNameField._FontSize.ToString();
                if (template._DetailNameField._FontColor != null)
                    detailnamefontcolor = GetColor(template._DetailNameField._FontColor);
                if (template._DetailNameField._Weight != null)
                    detailnamefontweight = GetFontWeightForHtml(template._DetailNameField._Weight);
            }

            string detaildescfontsize = "200";
            string detaildescfontcolor = "#FF9933";
            string detaildescfontweight = "normal";
            if (template._DetailDescField != null)
            {
                if (template._DetailDescField._FontSize.HasValue)
                    detaildescfontsize = template._DetailDescField._FontSize.ToString();
                if (template._DetailDescField._FontColor != null)
                    detaildescfontcolor = GetColor(template._DetailDescField._FontColor);
                if (template._DetailDescField._Weight != null)
                    detaildescfontweight = GetFontWeightForHtml(template._DetailDescField._Weight);
            }

            string pricefontsize = "200";
            string pricefontcolor = "#FFFFFF";
            string pricefontweight = "normal";
            string pricevisibility = "visible";
            string symbol = "";
            // The currency symbol comes only from a template with both _CurrencyID and _MyCurrency
            // set. It is appended after a non-empty price, so "12.50" with "€" gives "12.50€"; a
            // null or empty price is left as it is.
            if (template._CurrencyID != null && template._MyCurrency != null)
                symbol = template._MyCurrency._Symbol;
            if (!string.IsNullOrEmpty(price))
                price += symbol;
            if (template._PriceField != null)
            {
                if (template._PriceField._FontSize.HasValue)
                    pricefontsize = template._PriceField._FontSize.ToString();
                if (template._PriceField._FontColor != null)
                    pricefontcolor = GetColor(template._PriceField._FontColor);
                if (template._PriceField._Weight != null)
                    pricefontweight = GetFontWeightForHtml(template._PriceField._Weight);
            }

            // _HasPrice is read even when _PriceField is missing, but an empty price string hides
            // the price whatever the template says.
            if (template._HasPrice.HasValue)
                pricevisibility = GetVisibility(template._HasPrice.Value);

            if (string.IsNullOrEmpty(price))
            {
                pricevisibility = "collapsed";
            }

            string logoalignment = "left";
            string logovisibility = "collapsed";
            // Alignment and visibility come from the side flags only when both flags are set;
            // otherwise the logo keeps left alignment and stays collapsed.
            if (template._LogoLeft != null && template._LogoRight != null)
            {
                logoalignment = GetLogoAlignment(template._LogoLeft.Value, template._LogoRight.Value);
                logovisibility = GetLogoVisibility(template._LogoLeft.Value, template._LogoRight.Value);
            }
            string logoname = "";
            // The logo shows only if the side flags allow it and the template has a logo object
            // with _HasLogo true. If this second test fails, the logo is collapsed regardless of
            // the flags.
            if (template._MyLogo != null && template._HasLogo != null && template._HasLogo == true)
            {
                logoname = template._MyLogo._Name;
            }
            else
            {
                logovisibility = GetLogoVisibility(false, false);
            }
            string backcolor = "";
            if (template._BackgroundColor != null)
                backcolor = GetColor(template._BackgroundColor);
            string fontname = defaultFont;
            // The template font replaces defaultFont only when _MyFont exists and _HasFont is
            // true.
            if (template._MyFont != null && template._HasFont != null && template._HasFont == true)
            {
                fontname = template._MyFont._Name;
            }
            string detailsJson = "";
            // Builds comma-separated object literals with no enclosing brackets and no comma after
            // the last one. Field "no" is the item's list position as a string, so two details
            // give "{ detail: "A", description: "x", no: "0" },{ detail: "B", description: "y",
            // no: "1" }". Names and descriptions pass through JavaScriptEncode.
            foreach (DeviceDetail_Ex detail in dd.details)
            {
                if (dd.details.IndexOf(detail) == dd.details.Count - 1)
                    detailsJson += "{ detail: \"" + Extensions.JavaScriptEncode(detail._Name) + "\", description: \"" + Extensions.JavaScriptEncode(detail._Description) + "\", no: \"" + dd.details.IndexOf(detail) + "\" }";
                else
                    detailsJson += "{ detail: \"" + Extensions.JavaScriptEncode(detail._Name) + "\", description: \"" + Extensions.JavaScriptEncode(detail._Description) + "\", no: \"" + dd.details.IndexOf(detail) + "\" },";
            }

            string allDetailsJson = "";
            // Null store and device codes and null related-products text become empty strings, and
            // this also changes the shared objects. The three entries are appended to the caller's
            // list, so they take the last three indices in AllDetailsDataArray and stay in
            // dd.allDetails after the method returns.
            if (store._Code == null)
                store._Code = "";
            dd.allDetails.Add(new DeviceDetail_Ex { _Name = "StoreCode", _Description = store._Code });

            if (device._Code == null)
                device._Code = "";
            dd.allDetails.Add(new DeviceDetail_Ex { _Name = "DeviceCode", _Description = device._Code });

            if (relProdsJson == null)
                relProdsJson = "";
            dd.allDetails.Add(new DeviceDetail_Ex { _Name = "RelatedProductsJson", _Description = relProdsJson });                         

            // Uses the same literal format as detailsJson, now over the longer list.
            foreach (DeviceDetail_Ex detail in dd.allDetails)
            {              
                if (dd.allDetails.IndexOf(detail) == dd.allDetails.Count - 1)
                {                   
                    allDetailsJson += "{ detail: \"" + Extensions.JavaScriptEncode(detail._Name)
                        + "\", description: \"" + Extensions.JavaScriptEncode(detail._Description) + "\", no: \"" + dd.allDetails.IndexOf(detail) + "\" }";
                }
                else
                {                    
                    allDetailsJson += "{ detail: \"" + Extensions.JavaScriptEncode(detail._Name)
                        + "\", description: \"" + Extensions.JavaScriptEncode(detail._Description) + "\", no: \"" + dd.allDetails.IndexOf(detail) + "\" },";
                }
            }

            string bddDetailsJson = "";
            // Branch-specific entries are written only when both the column list and the branch
            // record are given; otherwise CustomDetailsArray is replaced by an empty string.
            if (bddColumnList != null && bdd != null)
            {
               
                // Each of the three price entries ends with a comma and comes before the column
                // entries; the TrimEnd below removes the last comma when no column follows.
                if (device._Price != null)
                {                   
                    bddDetailsJson += "{ detail: \"GeneralPrice\", description: \"" + Extensions.JavaScriptEncode(device._Price) + "\" },";
                }
                if (bdd._Price != null)
                {
                    bddDetailsJson += "{ detail: \"StorePrice\", description: \"" + Extensions.JavaScriptEncode(bdd._Price) + "\" },";
                }
                if (bdd._ButlerPrice != null)
                {
                    bddDetailsJson += "{ detail: \"ButlerPrice\", description: \"" + Extensions.JavaScriptEncode(bdd._ButlerPrice) + "\" },";
                }

                foreach (CompanyBranchDeviceColumn_Ex bddColumn in bddColumnList)
                {
                    string detailName = bddColumn._DetailName;
                    string description = String.Empty;


                    // Each column names a property of the branch record through _Detail, and its
                    // value is read by reflection from the runtime type. A missing property or a
                    // null value leaves the description empty. These entries have no "no" field.
                    PropertyInfo pi = bdd.GetType().GetProperty(bddColumn._Detail);
                    if (pi != null)
                    {
                        var value = pi.GetValue(bdd);
                        if (value != null)
                            description = value.ToString();
                    }
                    if (bddColumnList.IndexOf(bddColumn) == bddColumnList.Count - 1)
                        bddDetailsJson += "{ detail: \"" + Extensions.JavaScriptEncode(detailName) + "\", description: \"" + Extensions.JavaScriptEncode(description) + "\" }";
                    else
                        bddDetailsJson += "{ detail: \"" + Extensions.JavaScriptEncode(detailName) + "\", description: \"" + Extensions.JavaScriptEncode(description) + "\" },";
                }

                // Removes a trailing comma, so "{...},{...}," becomes "{...},{...}" when prices
                // were written but the column list is empty.
                bddDetailsJson = bddDetailsJson.TrimEnd(',');
            }

            // The background SVG is visible by default and hidden only when _HasUserSvg is set to
            // false.
            string backgroundsvgvisibility = "visible";
            if (template._HasUserSvg != null)
                backgroundsvgvisibility = GetSvgVisibility(template);

            string svgfilename = defaultSvg;
            // When a visible SVG has a name, that name replaces defaultSvg and the background
            // colour is cleared, so BackColor is replaced by an empty string.
            if (backgroundsvgvisibility == "visible")
            {
                if (template._MySvg != null && template._MySvg._Name != null)
                {
                    svgfilename = template._MySvg._Name;
                    backcolor = "";
                }
            }

            // Replace swaps every plain, case-sensitive match, so the order matters.
            // "AllDetailsDataArray" has to be replaced before "DetailsDataArray", which it
            // contains; the other order would leave "All" in front of the details array.
            string res = data;
            // The flag is written as "True" or "False", the capitalised form that bool.ToString
            // gives.
            res = res.Replace("@HasSelectedDetails@", dd.hasSelected.ToString());
            res = res.Replace("AllDetailsDataArray", allDetailsJson);
            res = res.Replace("DetailsDataArray", detailsJson);
            res = res.Replace("CustomDetailsArray", bddDetailsJson);           
            res = res.Replace("TitleValue", Extensions.JavaScriptEncode(device._Description));
            res = res.Replace("TitleFontSize", titlefontsize);
            res = res.Replace("TitleFontColor", titlefontcolor);
            res = res.Replace("TitleFontWeight", titlefontweight);
            res = res.Replace("TitleVisibility", titlevisibility);
            // A null subtitle removes the SubValue token instead of leaving it in the output.
            if (template._Subtitle != null)
                res = res.Replace("SubValue", Extensions.JavaScriptEncode(template._Subtitle));
            else
                res = res.Replace("SubValue", "");
            res = res.Replace("SubFontSize", subfontsize);
            res = res.Replace("SubFontColor", subfontcolor);
            res = res.Replace("SubFontWeight", subfontweight);
            res = res.Replace("SubVisibility", subvisibility);
            res = res.Replace("DetailNameFontSize", detailnamefontsize);
            res = res.Replace("DetailNameFontColor", detailnamefontcolor);
            res = res.Replace("DetailNameFontWeight", detailnamefontweight);
            res = res.Replace("DetailDescFontSize", detaildescfontsize);
            res = res.Replace("DetailDescFontColor", detaildescfontcolor);
            res = res.Replace("DetailDescFontWeight", detaildescfontweight);         
            res = res.Replace("PriceValue", Extensions.JavaScriptEncode(price));
            res = res.Replace("PriceFontSize", pricefontsize);
            res = res.Replace("PriceFontColor", pricefontcolor);
            res = res.Replace("PriceFontWeight", pricefontweight);
            res = res.Replace("PriceVisibility", pricevisibility);
            res = res.Replace("logoname", Extensions.JavaScriptEncode(logoname));
            res = res.Replace("LogoAlignment", logoalignment);
            res = res.Replace("LogoVisibility", logovisibility);
            res = res.Replace("BackColor", backcolor);
            res = res.Replace("fontname", Extensions.JavaScriptEncode(fontname));
            res = res.Replace("BackgroundSvgVisibility", backgroundsvgvisibility);
            res = res.Replace("SvgFileName", Extensions.JavaScriptEncode(svgfilename));
            // The branch id is inserted as the text of store._ID.
            res = res.Replace("@BranchID@", store._ID.ToString());
            return res;
        }

        /// <summary>
        /// Get formateted DeviceDataJson
        /// </summary>
        /// <param name="device">Device info</param>
        /// <param name="template">Template info</param>
        /// <param name="details">Device details which are connected to template</param>
        /// <param name="allDetails">All device details</param>
        /// <param name="hasSelected">true if device has selected details</param>
        /// <param name="price">Formated price string</param>
        /// <param name="bdd">Branch devices data</param>
        /// <param name="bddColumnList">All columns for branch device details</param>
        /// <param name="storeCode">Store's unique code</param>
        /// <returns></returns>
        public static DeviceDataJson GetDeviceDataJsonObject(Device_Ex device, TagTemplate_Ex template, List<DeviceDetail_Ex> details,
            List<DeviceDetail_Ex> allDetails, bool hasSelected, string price, BranchDeviceDetail_Ex bdd,
            List<CompanyBranchDeviceColumn_Ex> bddColumnList, string storeCode)
        {
            // Unlike GetJsData, this method accepts a null template when reading the currency
            // symbol.
            string symbol = "";
            if (template != null && template._CurrencyID != null && template._MyCurrency != null)
                symbol = template._MyCurrency._Symbol;

            DeviceDataJson json = new DeviceDataJson();

            // A null code or description becomes an empty string. The price gets the symbol
            // appended only when it is non-empty, and a null or empty price becomes an empty
            // string. Values are stored as they are, without JavaScriptEncode.
            json.Code = device._Code ?? "";
            json.Title = device._Description ?? "";
            json.Price = string.IsNullOrEmpty(price) ? "" : price + symbol;
            json.HasSelectedDetails = hasSelected;
            json.DeviceDetails = new List<DeviceDetailItem>();
            json.AllDeviceDetails = new List<DeviceDetailItem>();
            json.BranchDeviceDetails = new List<BranchDeviceDetailItem>();

            // Each item's no is its list position as text, such as "0", "1", "2".
            foreach (DeviceDetail_Ex detail in details)
            {
                DeviceDetailItem item = new DeviceDetailItem
                {
                    detail = detail._Name,
                    description = detail._Description,
                    no = details.IndexOf(detail).ToString()
                };

                json.DeviceDetails.Add(item);
            }

            if (storeCode == null)
                storeCode = "";

            // Appends StoreCode to the caller's allDetails list, so it takes the last index and
            // stays in that list. Unlike GetJsData, no DeviceCode or RelatedProductsJson entry is
            // added.
            allDetails.Add(new DeviceDetail_Ex { _Name = "StoreCode", _Description = storeCode });

            foreach (DeviceDetail_Ex detail in allDetails)
            {
                DeviceDetailItem item = new DeviceDetailItem
                {
                    detail = detail._Name,
                    description = detail._Description,
                    no = allDetails.IndexOf(detail).ToString()
                };

                json.AllDeviceDetails.Add(item);
            }

            // Follows the same order as the text version: the available GeneralPrice, StorePrice
            // and ButlerPrice first, then one item per column. Column values are read by
            // reflection, with an empty description for a missing property or null value.
            if (bddColumnList != null && bdd != null)
            {
                if (device._Price != null)
                {
                    BranchDeviceDetailItem item = new BranchDeviceDetailItem { detail = "GeneralPrice", description = device._Price };
                    json.BranchDeviceDetails.Add(item);
                }
                if (bdd._Price != null)
                {
                    BranchDeviceDetailItem item = new BranchDeviceDetailItem { detail = "StorePrice", description = bdd._Price };
                    json.BranchDeviceDetails.Add(item);
                }
                if (bdd._ButlerPrice != null)
                {
                    BranchDeviceDetailItem item = new BranchDeviceDetailItem { detail = "ButlerPrice", description = bdd._ButlerPrice };
                    json.BranchDeviceDetails.Add(item);
                }

                foreach (CompanyBranchDeviceColumn_Ex bddColumn in bddColumnList)
                {
                    string detailName = bddColumn._DetailName;
                    string description = String.Empty;

                    PropertyInfo pi = bdd.GetType().GetProperty(bddColumn._Detail);
                    if (pi != null)
                    {
                        var value = pi.GetValue(bdd);
                        if (value != null)
                            description = value.ToString();
                    }

                    BranchDeviceDetailItem item = new BranchDeviceDetailItem
                    {
                        detail = detailName,
                        description = description
                    };

                    json.BranchDeviceDetails.Add(item);
                }
            }

            return json;
        }

        /// <summary>
        /// Formatted for Html Device - Device details
        /// </summary>
        public class DeviceDetailsForDdRes
        {
            /// <summary>
            /// Details that GetJsData writes into DetailsDataArray, in list order.
            /// </summary>
            public List<DeviceDetail_Ex> details { get; set; }
            /// <summary>
            /// Written into AllDetailsDataArray; GetJsData appends StoreCode, DeviceCode and
            /// RelatedProductsJson to this list first.
            /// </summary>
            public List<DeviceDetail_Ex> allDetails { get; set; }
            public bool hasSelected { get; set; }
        }

        /// <summary>
        /// Device data json container
        /// </summary>
        public class DeviceDataJson
        {
            /// <summary>
            /// Device Unique Code
            /// </summary>
            public string Code { get; set; }

            /// <summary>
            /// Device Description
            /// </summary>
            public string Title { get; set; }

            /// <summary>
            /// Formated price string
            /// </summary>
            public string Price { get; set; }

            /// <summary>
            /// True if device has selected details
            /// </summary>
            public bool HasSelectedDetails { get; set; }

            /// <summary>
            /// Device details
            /// </summary>
            public List<DeviceDetailItem> DeviceDetails { get; set; }

            /// <summary>
            /// All device details
            /// </summary>
            public List<DeviceDetailItem> AllDeviceDetails { get; set; }

            /// <summary>
            /// Branch device detail columns
            /// </summary>
            public List<BranchDeviceDetailItem> BranchDeviceDetails { get; set; }
        }

        /// <summary>
        /// Device detail's item
        /// </summary>
        public class DeviceDetailItem
        {
            /// <summary>
            /// Detail name
            /// </summary>
            public string detail { get; set; }

            /// <summary>
            /// Detail description
            /// </summary>
            public string description { get; set; }

            /// <summary>
            /// Index number
            /// </summary>
            public string no { get; set; }
        }

        /// <summary>
        /// Branch device detail's item
        /// </summary>
        public class BranchDeviceDetailItem
        {
            /// <summary>
            /// Detail name
            /// </summary>
            public string detail { get; set; }

            /// <summary>
            /// Detail description
            /// </summary>
            public string description { get; set; }
        }       

    }
}
