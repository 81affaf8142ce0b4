/*
 * Carries a list of ids as _Ids. Data-contract deserialization skips the constructor, so _Ids is
 * null when the input omits it.
 */
using System.Collections.Generic;
using System.Web;
using System.Runtime.Serialization;


namespace BririLor
{
    [DataContract]
    public class StorePlanChangeJson
    {
        public StorePlanChangeJson()
        {
            _Ids = new List<string>() ;
        }

        [DataMember]
        public List<string> _Ids { get; set; }
    }
}
