/*
 * Checks persistence records and their finders against TestDb, which serves seeded tables by name
 * and records each select and write with its query and parameters. The round-trip test builds a
 * row from each record's own insert column list, then compares it with the insert parameters and
 * with ToRow. The finder tests seed one table and check both the parameters sent and the fields
 * mapped onto the results. The media test uses a throwaway container in local blob storage and
 * checks that removing unsaved items touches neither the blob's use count nor the database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using BririLor;
using Microsoft.WindowsAzure.Storage;
using Microsoft.WindowsAzure.Storage.Blob;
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
            // Takes the text between the first "(" and the next ")". For "INSERT INTO T (ID, Name)
            // VALUES (@ID, @Name)" that gives "ID, Name".
            string cols = Regex.Match(record.InsertCommandText, @"\(([^)]*)\)").Groups[1].Value;
            DataTable t = TestDb.Table(cols);
            DataRow row = t.NewRow();
            // Stops one short so the last column stays DBNull, which checks that a null also
            // round-trips.
            for (int i = 0; i < t.Columns.Count - 1; i++)
            {
                string c = t.Columns[i].ColumnName;
                // Each column except the last must have a property named "_" plus the column name;
                // otherwise GetProperty returns null and the next step throws.
                Type type = record.GetType().GetProperty("_" + c).PropertyType;
                // Unwraps nullable types, so an int? property gets an int value.
                type = Nullable.GetUnderlyingType(type) ?? type;
                // Guid, string and DateTime columns get values the type can hold. Any other type
                // gets the column index plus one, so the third column (i = 2) of type long gets
                // 3L. Numeric columns therefore differ from each other, while every bool column is
                // true.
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
                // The row is parsed before the factory is set, so the insert must use only the
                // values the parse produced.
                record.ParseRow(t.Rows[0]);
                record.SqlFactory = f;
                record.Insert();

                Assert.Equal(record.InsertCommandText, f.Writes[0].Query);
                foreach (DataColumn c in t.Columns)
                    Assert.Equal(t.Rows[0][c], f.Writes[0].Values["@" + c.ColumnName]);
                // ToRow fills a new row of the same table, so ParseRow and ToRow must agree on
                // every column.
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
            // Selects keeps the queries in order: index 0 is FindByCountryAll, 1 is Find, and 2 is
            // the wall finder.
            Assert.Equal(country, f.Selects[0].Values["@CountryID"]);
            Assert.Equal(2, all.Count);
            // The results keep the order of the seeded rows.
            Assert.Equal(first, all[0]._ID);
            Assert.Equal("08:00", all[0]._StartTime);
            Assert.Equal(true, all[1]._IsVideoWall);

            Assert.Equal("Summer", Campaign_Ex.Find(f, first)._Name);
            Assert.Equal(first, f.Selects[1].Values["@ID"]);

            // The wall select returns no branch or wall column: the finder puts its arguments on each campaign.
            List<Campaign_Ex> wall = Campaign_Ex.FindByVideoSyncWallWhere(f, branch, 3);
            // The wall number 3 must reach the query as the @VideoWallID parameter.
            Assert.Equal(3, f.Selects[2].Values["@VideoWallID"]);
            Assert.All(wall, c => { Assert.Equal(branch, c._BranchID); Assert.Equal(3, c._VideoWallID); });
        }

        [Fact]
        public void Single_value_finders_read_their_one_column()
        {
            TestDb f = new TestDb();
            // Each single-value finder reads a one-column table and exposes that column as a
            // property of the same name.
            f.Tables["InvoicePayment"] = TestDb.Table("NextPaymentNo", new object[] { "00000042" });
            f.Tables["Invoice"] = TestDb.Table("NextInvoiceNo", new object[] { "00000007" });
            f.Tables["RepEmailRecipient"] = TestDb.Table("MaxID", new object[] { 12 });

            Assert.Equal("00000042", InvoicePayment_Ex.FindNextPaymentNo(f)._NextPaymentNo);
            Assert.Equal("00000007", Invoice_Ex.FindNextInvoiceNo(f)._NextInvoiceNo);
            Assert.Equal(12, RepEmailRecipient_Ex.FindMaxID(f)._MaxID);
        }

        [Fact]
        public void Invoices_of_a_company_carry_the_amount_paid_and_the_company_title()
        {
            Guid company = Guid.NewGuid();
            TestDb f = new TestDb();
            // Only TotalAfterTax and PaidAmount matter for the remaining amount; Amount and Tax do
            // not.
            f.Tables["Invoice"] = TestDb.Table(
                "ID, CompanyID, DealerID, ForDealer, No, Po, Timestamp, Tax, Amount, TotalAfterTax, FromDate, ToDate, PaymentTerms, CreditNote, CreditNoteNo, CreditNoteTimestamp, PaidAmount, CompanyTitle",
                new object[] { Guid.NewGuid(), company, DBNull.Value, false, "00000001", DBNull.Value, new DateTime(2020, 5, 17), 24, 100m, 124m, DBNull.Value, DBNull.Value, DBNull.Value, false, DBNull.Value, DBNull.Value, 50m, "Corner Shop" });

            Invoice_Ex invoice = Invoice_Ex.FindByCompany(f, company).Single();
            Assert.Equal("Corner Shop", invoice._CompanyTitle);
            // 124 after tax minus 50 paid leaves 74.
            Assert.Equal(74m, invoice._RemainingAmount);
        }

        [Fact]
        public void Devices_of_a_PlayMe_carry_the_device_name_and_code()
        {
            Guid playMe = Guid.NewGuid();
            TestDb f = new TestDb();
            f.Tables["PlayMeDevice"] = TestDb.Table("ID, PlayMeID, DeviceID, No, DeviceName, DeviceCode",
                new object[] { Guid.NewGuid(), playMe, Guid.NewGuid(), 0, "Till 1", "T1" });

            PlayMeDevice_Ex device = PlayMeDevice_Ex.FindByPlayMe(f, playMe).Single();
            Assert.Equal("Till 1", device._DeviceName);
            Assert.Equal("T1", device._DeviceCode);
        }

        [Fact]
        public void Removing_an_unsaved_video_or_song_leaves_the_use_count_of_its_file()
        {
            // A random container name without hyphens keeps test runs apart. It needs the local
            // blob storage at LocalBlobStorage.ConnectionString.
            CloudBlobContainer container = CloudStorageAccount.Parse(LocalBlobStorage.ConnectionString).CreateCloudBlobClient().GetContainerReference(Guid.NewGuid().ToString("N"));
            container.CreateIfNotExists();
            CloudBlockBlob blob = container.GetBlockBlobReference("Media/intro.mp4");
            // The file starts with a use count of 1, and the test expects it to be the same after
            // both removals.
            blob.Metadata["USED"] = "1";
            blob.UploadText("mp4");
            TestDb f = new TestDb();
            PlayMe_Ex playMe = new PlayMe_Ex { _ID = Guid.NewGuid(), SqlFactory = f };
            PlayMeCateg_Ex categ = new PlayMeCateg_Ex { _ID = Guid.NewGuid(), _MyPlayMe = playMe, SqlFactory = f };
            // Each call makes a fresh unsaved item whose value is the container name plus the blob
            // path.
            Func<PmAppData_Ex> unsaved = () => new PmAppData_Ex { _ID = Guid.NewGuid(), _Value = container.Name + "/Media/intro.mp4", _IsNew = true, SqlFactory = f };

            Assert.Empty(playMe.RemoveVideos(new List<PmAppData_Ex> { unsaved() }, container));
            Assert.Empty(categ.RemoveMedia(new List<PmAppData_Ex> { unsaved() }, container));
            // Reloads the metadata from storage; without this the check would only read back the
            // value set locally.
            blob.FetchAttributes();
            Assert.Equal("1", blob.Metadata["USED"]);
            // Unsaved items must cause no database write either.
            Assert.Empty(f.Writes);
        }

        [Fact]
        public void A_company_sensor_carries_the_name_of_its_store()
        {
            TestDb f = new TestDb();
            // The column list has no spaces and Notes is null, so the finder must cope with both.
            f.Tables["Sensor"] = TestDb.Table("ID,BranchID,Name,DeviceId,Bidirectional,ReverseInOut,IntervalLength,Notes,BranchName",
                new object[] { Guid.NewGuid(), Guid.NewGuid(), "Door", "S1", true, false, 15, null, "North" });

            // The recipient screen searches the company's sensors by the name of their store.
            Assert.Equal("North", Sensor_Ex.FindByCompanyWithBranch(f, Guid.NewGuid()).Single()._BranchName);
        }
    }
}
