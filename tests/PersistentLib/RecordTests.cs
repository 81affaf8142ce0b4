/*
 * Checks how ReaderWrapper feeds data-reader rows into Pet objects, using a two-row table whose
 * second row is null apart from its ID.
 */
using System;
using System.Data;
using PersistentLib;
using Xunit;

namespace Enterprise.Tests.PersistentLib
{
	public class RecordTests
	{
		static DataTable TwoPets()
		{
			return TestDb.Table("ID,Name,Legs", new object[] { 1, "Rex", (short)4 }, new object[] { 2, DBNull.Value, DBNull.Value });
		}

		[Fact]
		public void A_row_is_read_without_change_notification_which_is_on_again_afterwards()
		{
			Pet owner = new Pet { SqlFactory = new TestDb() };
			using (ReaderWrapper w = new ReaderWrapper(owner, TwoPets().CreateDataReader()))
			{
				// Notifications are off while the callback fills the item and back on afterwards;
				// the callback reads through the owner's ReadReader.
				Pet item = owner.MoveNext<Pet>(w, (i, r) =>
				{
					Assert.False(i.IsSendPropertyChangedEnabled || i.IsSendPropertyChangingEnabled);
					owner.ReadReader(i, r);
				});
				Assert.True(item.IsSendPropertyChangedEnabled && item.IsSendPropertyChangingEnabled);
				Assert.Equal("Rex", item._Name);
			}
		}

		[Fact]
		public void A_field_is_read_by_its_column_name_in_any_case()
		{
			using (ReaderWrapper w = new ReaderWrapper(new Pet(), TwoPets().CreateDataReader()))
			{
				// The reader must be advanced to the first row before GetField can read it.
				Assert.True(w.Reader.Read());
				Assert.Equal("Rex", w.GetField("Name"));
			}
		}
	}
}
