using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using BririLor;
using PersistentLib;
using Xunit;

namespace Enterprise.Tests.BririLor
{
    public class RecordsTests
    {
        /// <summary>
        /// A one-row table holding a value of the right type for each column the record inserts;
        /// the last column is left null.
        /// </summary>
        static DataTable RowFor(PersistentTable record)
        {
            string cols = Regex.Match(record.InsertCommandText, @"\(([^)]*)\)").Groups[1].Value;
            DataTable t = TestDb.Table(cols);
            DataRow row = t.NewRow();
            for (int i = 0; i < t.Columns.Count - 1; i++)
            {
                string c = t.Columns[i].ColumnName;
                Type type = record.GetType().GetProperty("_" + c).PropertyType;
                type = Nullable.GetUnderlyingType(type) ?? type;
                row[i] = type == typeof(Guid) ? (object)Guid.NewGuid()
                    : type == typeof(string) ? c + " value"
                    : type == typeof(bool) ? (object)true
                    : type == typeof(DateTime) ? (object)new DateTime(2020, 5, 17, 8, 30, 0)
                    : Convert.ChangeType(i + 1, type);
            }
            row[t.Columns.Count - 1] = DBNull.Value;
            t.Rows.Add(row);
            return t;
        }

        [Fact]
        public void Records_parsed_from_a_row_insert_the_same_values()
        {
            foreach (PersistentTable record in new PersistentTable[] { new Branch(), new Device(), new Campaign(), new PmAppData() })
            {
                DataTable t = RowFor(record);
                TestDb f = new TestDb();
                record.ParseRow(t.Rows[0]);
                record.SqlFactory = f;
                record.Insert();

                Assert.Equal(record.InsertCommandText, f.Writes[0].Query);
                foreach (DataColumn c in t.Columns)
                    Assert.Equal(t.Rows[0][c], f.Writes[0].Values["@" + c.ColumnName]);
                Assert.Equal(t.Rows[0].ItemArray, record.ToRow(t.NewRow()).ItemArray);
            }
        }

        [Fact]
        public void Campaign_finders_read_the_Campaign_table_with_their_parameters()
        {
            Guid country = Guid.NewGuid(), first = Guid.NewGuid(), branch = Guid.NewGuid();
            TestDb f = new TestDb();
            f.Tables["Campaign"] = TestDb.Table(
                "ID, CountryID, Name, StartDay, FinishDay, IsContent, LastChangeTimestamp, Consecutive, FinishTime, StartTime, WhereChangeTimestamp, IsVideoWall",
                new object[] { first, country, "Summer", DBNull.Value, DBNull.Value, true, 5L, false, "20:00", "08:00", DBNull.Value, false },
                new object[] { Guid.NewGuid(), country, "Wall", DBNull.Value, DBNull.Value, true, 6L, false, DBNull.Value, DBNull.Value, DBNull.Value, true });

            List<Campaign_Ex> all = Campaign_Ex.FindByCountryAll(f, country);
            Assert.Equal(country, f.Selects[0].Values["@CountryID"]);
            Assert.Equal(2, all.Count);
            Assert.Equal(first, all[0]._ID);
            Assert.Equal("08:00", all[0]._StartTime);
            Assert.Equal(true, all[1]._IsVideoWall);

            Assert.Equal("Summer", Campaign_Ex.Find(f, first)._Name);
            Assert.Equal(first, f.Selects[1].Values["@ID"]);

            // The wall select returns no branch or wall column: the finder puts its arguments on each campaign.
            List<Campaign_Ex> wall = Campaign_Ex.FindByVideoSyncWallWhere(f, branch, 3);
            Assert.Equal(3, f.Selects[2].Values["@VideoWallID"]);
            Assert.All(wall, c => { Assert.Equal(branch, c._BranchID); Assert.Equal(3, c._VideoWallID); });
        }
    }
}
