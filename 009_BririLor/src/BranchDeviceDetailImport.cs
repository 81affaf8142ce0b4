/*
 * Data-contract transfer types that serialize branch device details for import.
 * BranchDeviceDetailImport copies one BranchDeviceDetail_Ex, turns its Guid keys into strings and
 * maps empty detail texts to null. BranchDeviceDetailImportJson wraps a list of these records
 * together with an environment name and a user name.
 */
using System;
using System.Security.Cryptography;
using PersistentLib;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using Newtonsoft.Json;

namespace BririLor
{
    /// <summary>
    /// Only members marked DataMember take part in data-contract serialization.
    /// </summary>
    [DataContract]
    public class BranchDeviceDetailImport
    {
        public BranchDeviceDetailImport()
        {

        }


        [DataMember]
        public String _CompanyID { get; set; }

        [DataMember]
        public String _BranchID { get; set; }

        [DataMember]
        public String _DeviceID { get; set; }

        [DataMember]
        public String _Price { get; set; }

        [DataMember]
        public bool _EmailSent{get;set;} 
        [DataMember]
        public String _Detail1 { get; set; }
        [DataMember]
        public String _Detail2 { get; set; }
        [DataMember]
        public String _Detail3 { get; set; }
        [DataMember]
        public String _Detail4 { get; set; }
        [DataMember]
        public String _Detail5 { get; set; }
        /// <summary>
        /// Each Guid? key is converted with ToString, so a null key becomes an empty string rather
        /// than null.
        /// </summary>
        public BranchDeviceDetailImport(BranchDeviceDetail_Ex item)
        {

            _CompanyID = item._CompanyID.ToString();
            _BranchID = item._BranchID.ToString();
            _DeviceID = item._DeviceID.ToString();

            
            // Price is copied as it is, so an empty price stays empty while the detail texts below
            // do not.
            _Price = item._Price;
            if (item._Price == null)
                _Price = null;

            _Detail1 = item._Detail1;
            // Only an exactly empty detail becomes null; whitespace-only text is kept.
            if (item._Detail1 == "")
                _Detail1 = null;

            _Detail2 = item._Detail2;
            if (item._Detail2 == "")
                _Detail2 = null;

            _Detail3 = item._Detail3;
            if (item._Detail3 == "")
                _Detail3 = null;

            _Detail4 = item._Detail4;
            if (item._Detail4 == "")
                _Detail4 = null;

            _Detail5 = item._Detail5;

            if (item._Detail5 == "")
                _Detail5 = null;

            // .Value throws InvalidOperationException when _EmailSent is null, so the source
            // entity must have it set.
            _EmailSent = item._EmailSent.Value;
        }

    }


    [DataContract]
    public class BranchDeviceDetailImportJson
    {
        public BranchDeviceDetailImportJson()
        {
            // The list is created here so callers can add records straight away.
            // DataContractSerializer does not run this constructor when it deserializes, so a
            // payload without List leaves it null.
            List = new List<BranchDeviceDetailImport>();
        }

        [DataMember]
        public List<BranchDeviceDetailImport> List { get; set; }
        [DataMember]
        public string Environment { get; set; }
        [DataMember]
        public string UserName { get; set; }

    }


}
