/*
 * Adds MySqlDataReader helpers that read columns by name and map SQL NULL to null, an empty
 * string, zero, DateTime.MinValue or a caller-supplied default.
 */
using System;
using MySql.Data.MySqlClient;
namespace BririLor
{
    public static class MySqlExtensions
    {
        /// <summary>
        /// The reader's own GetOrdinal has the same signature and takes precedence over this
        /// extension, so the call inside resolves to the instance method rather than recursing.
        /// </summary>
        public static int GetOrdinal(this MySqlDataReader rdr, string field)
        {
            return rdr.GetOrdinal(field);
        }

        public static bool IsDBNull(this MySqlDataReader rdr, string field)
        {
            return rdr.IsDBNull(rdr.GetOrdinal(field));
        }

        public static String GetStringOrNull(this MySqlDataReader rdr, string field)
        {
            return rdr.IsDBNull(field) ? null : rdr.GetString(field);
        }

        public static String GetStringOrEmpty(this MySqlDataReader rdr, string field)
        {
            return rdr.IsDBNull(field) ? "" : rdr.GetString(field);
        }

        /// <summary>
        /// SpecifyKind only relabels the value as UTC without shifting the time. A NULL column
        /// yields DateTime.MinValue.
        /// </summary>
        public static DateTime GetDateTimeUTC(this MySqlDataReader rdr, string field)
        {
            return rdr.IsDBNull(field) ? DateTime.MinValue : DateTime.SpecifyKind((DateTime)rdr[field], DateTimeKind.Utc);
        }

        public static int GetInt32OrZero(this MySqlDataReader rdr, string field)
        {
            return rdr.IsDBNull(field) ? 0 : rdr.GetInt32(field);
        }

        public static Int64 GetInt64OrZero(this MySqlDataReader rdr, string field)
        {
            return rdr.IsDBNull(field) ? 0 : rdr.GetInt64(field);
        }

        /// <summary>
        /// dflt is returned only for NULL; any non-null value is read as stored.
        /// </summary>
        public static int GetInt32OrDefault(this MySqlDataReader rdr, string field, int dflt)
        {
            return rdr.IsDBNull(field) ? dflt : rdr.GetInt32(field);
        }

        public static Int64 GetInt64OrDefault(this MySqlDataReader rdr, string field, Int64 dflt)
        {
            return rdr.IsDBNull(field) ? dflt : rdr.GetInt64(field);
        }
    }
}
