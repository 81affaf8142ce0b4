namespace BriveTec.Properties
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ProductMe.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string ImportBdDetailsHelp
        {
            get
            {
                return ResourceManager.GetString("ImportBdDetailsHelp", resourceCulture);
            }
        }

        internal static byte[] ImportBdDetailsSample
        {
            get
            {
                object obj = ResourceManager.GetObject("ImportBdDetailsSample", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static string ImportDevicesHelp
        {
            get
            {
                return ResourceManager.GetString("ImportDevicesHelp", resourceCulture);
            }
        }

        internal static byte[] ImportDevicesSample
        {
            get
            {
                object obj = ResourceManager.GetObject("ImportDevicesSample", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static string ImportEmployeesHelp
        {
            get
            {
                return ResourceManager.GetString("ImportEmployeesHelp", resourceCulture);
            }
        }

        internal static byte[] ImportEmployeesSample
        {
            get
            {
                object obj = ResourceManager.GetObject("ImportEmployeesSample", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static string ImportGroupItemsHelp
        {
            get
            {
                return ResourceManager.GetString("ImportGroupItemsHelp", resourceCulture);
            }
        }

        internal static string ImportStorePlanHelp
        {
            get
            {
                return ResourceManager.GetString("ImportStorePlanHelp", resourceCulture);
            }
        }

        internal static byte[] ImportStorePlanSample
        {
            get
            {
                object obj = ResourceManager.GetObject("ImportStorePlanSample", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static string LicenseTerms
        {
            get
            {
                return ResourceManager.GetString("LicenseTerms", resourceCulture);
            }
        }

        internal static byte[] ProductMe_Manual
        {
            get
            {
                object obj = ResourceManager.GetObject("ProductMe_Manual", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static string QResultGrouping_ByBranch
        {
            get
            {
                return ResourceManager.GetString("QResultGrouping_ByBranch", resourceCulture);
            }
        }

        internal static string QResultGrouping_ByDevice
        {
            get
            {
                return ResourceManager.GetString("QResultGrouping_ByDevice", resourceCulture);
            }
        }

        internal static string QResultGrouping_ByHour
        {
            get
            {
                return ResourceManager.GetString("QResultGrouping_ByHour", resourceCulture);
            }
        }

        internal static string QResultGrouping_ByMonth
        {
            get
            {
                return ResourceManager.GetString("QResultGrouping_ByMonth", resourceCulture);
            }
        }

        internal static string QResultGrouping_ByQtr
        {
            get
            {
                return ResourceManager.GetString("QResultGrouping_ByQtr", resourceCulture);
            }
        }

        internal static string QResultGrouping_ByWeekDay
        {
            get
            {
                return ResourceManager.GetString("QResultGrouping_ByWeekDay", resourceCulture);
            }
        }

        internal static byte[] Roboto_Regular
        {
            get
            {
                object obj = ResourceManager.GetObject("Roboto_Regular", resourceCulture);
                return ((byte[])(obj));
            }
        }
    }
}
