using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using PersistentLib;
using Xunit;

namespace Enterprise.Tests.PersistentLib
{
	public class RecordTests
	{
		static DataTable TwoPets()
		{
			return Pet.Table(new object[] { 1, "Rex", (short)4 }, new object[] { 2, DBNull.Value, DBNull.Value });
		}

		static List<Pet> Select(Pet owner, TableFactory f)
		{
			return owner.SelectList<Pet>("select * from Pet where Legs=@Legs",
				() => new[] { f.CreateParam("@Legs", SqlDbType.SmallInt) }, new ReaderHandler(owner.ReadReader));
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
			TableFactory f = new TableFactory(t);
			Assert.True(f.IsLocal());
			Pet owner = new Pet { SqlFactory = f };
			List<Pet> list = Select(owner, f);

			Assert.Equal("select * from Pet where Legs=@Legs", f.Queries[0]);
			Assert.True(f.LastParams.ContainsKey("@Legs"));
			Assert.Equal(2, list.Count);
			Assert.True(list[0].IsEqual(parsed));
			Assert.Same(f, list[0].SqlFactory);
			Assert.Equal(2, list[1]._ID);
			Assert.Null(list[1]._Name);
			Assert.Null(list[1]._Legs);
		}

		[Fact]
		public void Commands_carry_the_record_values()
		{
			TableFactory f = new TableFactory(TwoPets());
			Pet pet = new Pet { SqlFactory = f, _ID = 5, _Name = "Rex" };

			Assert.Equal("Select ID, Name, Legs from Pet  where ID=@ID and Name=@Name", pet.SelectCommandText);

			pet.Insert();
			Assert.Equal("Insert into Pet ( Name, Legs )  Values ( Name, Legs ) ", f.Queries[0]);
			Assert.Equal("Rex", f.LastParams["@Name"]);
			Assert.Equal(DBNull.Value, f.LastParams["@Legs"]);

			pet._Legs = 3;
			pet.Update(null, "ID = @ID ");
			Assert.Equal("Update Pet Set Name = Name, Legs = Legs  where ID = @ID ", f.Queries[1]);
			Assert.Equal((short)3, f.LastParams["@Legs"]);

			pet.Delete("ID = @ID ");
			Assert.Equal("Delete from Pet where ID = @ID ", f.Queries[2]);
			Assert.Equal(5, f.LastParams["@ID"]);

			// No [PrimaryKey] column: a generated update or delete would hit every row.
			Assert.Throws<global::PersistentLib.NotImplementedException>(() => pet.Update());
			Assert.Throws<global::PersistentLib.NotImplementedException>(() => pet.Delete());
			Assert.Equal(3, f.Queries.Count);
		}

		[Fact]
		public void Change_notification_follows_its_switches()
		{
			Pet pet = new Pet();
			List<string> changing = new List<string>(), changed = new List<string>();
			pet.PropertyChanging += (s, e) => changing.Add(e.PropertyName);
			pet.PropertyChanged += (s, e) => changed.Add(e.PropertyName);

			pet._Name = "Rex";
			pet.IsSendPropertyChangedEnabled = false;
			pet._Legs = 4;
			pet.IsSendPropertyChangingEnabled = false;
			pet._ID = 1;
			Assert.Equal(new[] { "_Name", "_Legs" }, changing);
			Assert.Equal(new[] { "_Name" }, changed);

			// The switches stay out of the XML a record travels in.
			TableFactory f = new TableFactory(TwoPets());
			Assert.DoesNotContain("IsSendProperty", f.Serialize(pet));

			// Reading a row runs with both switches off, and turns them on again afterwards.
			Pet owner = new Pet { SqlFactory = f };
			using (ReaderWrapper w = new ReaderWrapper(owner, f.Table.CreateDataReader()))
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

		[Fact]
		public void Rows_read_under_a_cache_context_update_the_cached_records()
		{
			TableFactory f = new TableFactory(TwoPets());
			Pet owner = new Pet { SqlFactory = f };
			using (CacheContext context = f.GetCacheContext())
			{
				List<Pet> first = Select(owner, f);
				f.Table.Rows[0]["Name"] = "Max";
				List<Pet> second = Select(owner, f);

				Assert.Same(first[0], second[0]);
				Assert.Equal("Max", first[0]._Name);
				Assert.Same(first[1], context.Find<object, Pet>(2));
			}
			Assert.Null(f.LastCacheContext);
			Assert.Null(f.FirstCacheContext);
		}
	}
}
