  /*
   * Data contracts, nested in BranchDeviceDetailLib, for device detail messages: a request
   * carrying a string Data payload and an ID, and a tree in which each product holds per-branch
   * StoreDevice entries, each with a list of name/value StoreDeviceDetail pairs.
   */
  using System;
  using System.Collections.Generic;
  using System.Runtime.Serialization;

namespace BririLor
{
    public class BranchDeviceDetailLib
    {
      

            [DataContract]
            public class StoreDeviceDetailsRequest
            {
                [DataMember]
                public String Data { get; set; }
                [DataMember]
                public String ID { get; set; }
            }

            [DataContract]
            public class StoreDeviceDetailsData
            {
                /// <summary>
                /// Products, like StoresData and Details below, starts as an empty list when the
                /// object is built with new, so code filling the tree can call Add at once without
                /// a null check.
                /// </summary>
                public StoreDeviceDetailsData()
                {
                    Products = new List<ProductData>();
                }

                [DataMember]
                public List<ProductData> Products { get; set; }
            }

            [DataContract]
            public class ProductData
            {
                public ProductData()
                {
                    StoresData = new List<StoreDevice>();
                }

                [DataMember]
                public String DeviceCode { get; set; }
                [DataMember]
                public String GeneralPrice { get; set; }
                [DataMember]
                public String DOUBLE { get; set; }
                [DataMember]
                public List<StoreDevice> StoresData { get; set; }
            }

            [DataContract]
            public class StoreDevice
            {
                public StoreDevice()
                {
                    Details = new List<StoreDeviceDetail>();
                }

                [DataMember]
                public String BranchCode { get; set; }
                [DataMember]
                public List<StoreDeviceDetail> Details { get; set; }
            }

            /// <summary>
            /// Name and Value are both strings, so any typed value travels as text.
            /// </summary>
            [DataContract]
            public class StoreDeviceDetail
            {
                [DataMember]
                public String Name { get; set; }
                [DataMember]
                public String Value { get; set; }
            }

    }
}
