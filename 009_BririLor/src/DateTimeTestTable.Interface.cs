/*
 * Declares a record made of an id, a date, a time of day, two Guid keys and an adult flag, plus
 * two counts, with Copy and IsEqual each taking a second IDateTimeTestTable.
 */
using System;
using System.Linq.Expressions;
using System.Web;
using System.Xml.Serialization;
using System.Net.Http;

namespace BririLor
{
    public partial interface IDateTimeTestTable
    {
        System.Nullable<int> _id { get; set; }
        System.Nullable<DateTime> _date { get; set; }
        System.Nullable<TimeSpan> _time { get; set; }
        System.Nullable<Guid> _storeId { get; set; }
        System.Nullable<Guid> _groupId { get; set; }
        System.Nullable<bool> _adult { get; set; }
        /// <summary>
        /// Both counts are int?, so null can stay distinct from a count of zero.
        /// </summary>
        System.Nullable<int> _in_count { get; set; }
        System.Nullable<int> _out_count { get; set; }

        void Copy(IDateTimeTestTable existingobject);

        bool IsEqual(IDateTimeTestTable existingobject);
    }
}
