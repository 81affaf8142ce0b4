/*
 * Sends a list of GUID strings to SQL Server as one XML parameter named @ids, so the caller's
 * query can join or filter against the whole list. Both methods parse each string with the Guid
 * constructor and serialise the result with XmlSerializer into a <ps> root with one <p> element
 * per id. They then run the query through SqlServerFactory; they differ only in returning nothing
 * or a DataSet.
 */
using PersistentLib;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml.Serialization;

namespace BririLor.Helpers
{
    public static class SqlJoinXmlHelper
    {
        public static void ExecuteNonQueryXmlJoin(List<string> myData, string query, SqlServerFactory sf)
        {
            var listData = new ListData { Ids = new List<Guid>() };

            foreach (var id in myData)
            {
                // A string that is not a valid GUID makes the Guid constructor throw before any
                // query runs; an empty list still sends an empty <ps> element.
                listData.Ids.Add(new Guid(id));
            }

            var xmlDataFromListData = default(string);
            var serializer = new XmlSerializer(typeof(ListData));

            using (var writer = new StringWriter())
            {
                // StringWriter reports UTF-16, so the XML declaration written here names utf-16.
                serializer.Serialize(writer, listData);
                xmlDataFromListData = writer.ToString();
            }

            var parameters = new List<IDbDataParameter>();
            var p2 = sf.CreateParam("@ids", DbType.Xml);
            p2.Value = xmlDataFromListData;
            parameters.Add(p2);
            sf.ExecuteNonQuery(query, parameters);
        }

        public static DataSet ExecuteDataSetXmlJoin(List<string> myData, string query, SqlServerFactory sf)
        {
            var listData = new ListData { Ids = new List<Guid>() };

            foreach (var id in myData)
            {
                listData.Ids.Add(new Guid(id));
            }

            var xmlDataFromListData = default(string);
            var serializer = new XmlSerializer(typeof(ListData));

            using (var writer = new StringWriter())
            {
                serializer.Serialize(writer, listData);
                xmlDataFromListData = writer.ToString();
            }

            var parameters = new List<IDbDataParameter>();
            var p2 = sf.CreateParam("@ids", DbType.Xml);
            p2.Value = xmlDataFromListData;
            parameters.Add(p2);
            return sf.ExecuteDataSet(query, parameters);
        }
    }

    [XmlType("ps")]
    public class ListData
    {
        [XmlElement("p")]
        public List<Guid> Ids { get; set; }
    }
}
