using System;
using System.Collections.Generic;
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
		public void Row_is_parsed_written_back_and_read_through_the_reader()
		{
			DataTable t = TwoPets();
			Pet parsed = new Pet();
			parsed.ParseRow(t.Rows[0]);
			Assert.Equal(1, parsed._ID);
			Assert.Equal("Rex", parsed._Name);
			Assert.Equal((short)4, parsed._Legs);

			DataRow copy = parsed.ToRow(t.NewRow());
			Assert.Equal(t.Rows[0].ItemArray, copy.ItemArray);

			// A blank web link runs locally, so the select goes to the reader.
			TestDb f = new TestDb();
			f.Tables["Pet"] = t;
			Assert.True(f.IsLocal());
			Pet owner = new Pet { SqlFactory = f };
			List<Pet> list = owner.SelectList<Pet>("select * from Pet where Legs=@Legs",
				() => new[] { f.CreateParam("@Legs", SqlDbType.SmallInt) }, new ReaderHandler(owner.ReadReader));

			Assert.Equal("select * from Pet where Legs=@Legs", f.Selects[0].Query);
			Assert.True(f.Selects[0].Values.ContainsKey("@Legs"));
			Assert.Equal(2, list.Count);
			Assert.True(list[0].IsEqual(parsed));
			Assert.Same(f, list[0].SqlFactory);
			Assert.Equal(2, list[1]._ID);
			Assert.Null(list[1]._Name);
			Assert.Null(list[1]._Legs);
		}

		[Fact]
		public void A_row_is_read_without_change_notification_which_is_on_again_afterwards()
		{
			Pet owner = new Pet { SqlFactory = new TestDb() };
			using (ReaderWrapper w = new ReaderWrapper(owner, TwoPets().CreateDataReader()))
			{
				Pet item = owner.MoveNext<Pet>(w, (i, r) =>
				{
					Assert.False(i.IsSendPropertyChangedEnabled || i.IsSendPropertyChangingEnabled);
					owner.ReadReader(i, r);
				});
				Assert.True(item.IsSendPropertyChangedEnabled && item.IsSendPropertyChangingEnabled);
				Assert.Equal("Rex", item._Name);
			}
		}
	}
}
