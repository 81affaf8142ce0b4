/*
 * Tests the menu workspace and the menu and item editors against an in-memory TestDb that each
 * test fills before it acts. Menus seeds four menus, three of them for Company, and OneMenu adds
 * one fully described menu on top. Space wires a Workspace to that database and company. Open and
 * OpenSoup start the asynchronous loads and poll with Wait.Until until the data is in and the busy
 * flag is off. Tests that count statements clear db.Selects and db.Writes just before the action,
 * so db.Sent and the write log hold only what that action issued.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using BririLor;
using MenuLib;
using Xunit;

namespace Enterprise.Tests.Menu
{
	public class MenuTests
	{
		/// <summary>
		/// These IDs are static, so every test in the class shares them; each test still builds its
		/// own TestDb, so no rows carry over between tests.
		/// </summary>
		static readonly Guid Company = Guid.NewGuid(), App = Guid.NewGuid(), MenuID = Guid.NewGuid();
		static readonly Guid Soup = Guid.NewGuid(), Salad = Guid.NewGuid(), Price0 = Guid.NewGuid(), Price1 = Guid.NewGuid(), Detail = Guid.NewGuid();
		static readonly Guid English = Guid.NewGuid(), German = Guid.NewGuid();
		static readonly Guid SoupNameEn = Guid.NewGuid();

		static TestDb Menus()
		{
			TestDb db = new TestDb();
			// Three menus belong to Company and one to another company. "lunch box" differs from
			// "Lunch" only by case and a suffix, which the search and name-order tests rely on.
			// MenuID is Breakfast, with an IdleTime of 600.
			DataTable m = db.Tables["MenuApp"] = TestDb.Table("ID,CompanyID,AppID,Name,TemplateID,CurrencyID,IdleTime");
			m.Rows.Add(Guid.NewGuid(), Company, App, "Lunch", DBNull.Value, DBNull.Value, 1200);
			m.Rows.Add(MenuID, Company, App, "Breakfast", DBNull.Value, DBNull.Value, 600);
			m.Rows.Add(Guid.NewGuid(), Company, App, "lunch box", DBNull.Value, DBNull.Value, 1200);
			m.Rows.Add(Guid.NewGuid(), Guid.NewGuid(), App, "Other company", DBNull.Value, DBNull.Value, 1200);
			return db;
		}

		static MenuSpace Space(TestDb db)
		{
			Workspace ws = new Workspace();
			ws._SqlFactory = db;
			ws._Company = new Company_Ex { _ID = Company };
			return new MenuSpace { PmSpace = ws };
		}

		/// <summary>
		/// A menu with two items (Salad ordered before Soup), two languages (German the default),
		/// and for Soup two prices, one extra detail and an English name.
		/// </summary>
		static TestDb OneMenu()
		{
			TestDb db = Menus();
			// OrderNo runs against insertion order: Soup is 1 but added before Salad at 0, and
			// Price1 is added before Price0. The expected order therefore shows the loader sorts
			// by OrderNo rather than keeping row order.
			DataTable items = db.Tables["MenuAppItem"] = TestDb.Table("ID,OrderNo,MenuAppID,ParentID,Name,IsItem,Type");
			items.Rows.Add(Soup, 1, MenuID, DBNull.Value, "Soup", true, "MENU_ITEM");
			items.Rows.Add(Salad, 0, MenuID, DBNull.Value, "Salad", true, "MENU_ITEM");
			items.Rows.Add(Price1, 1, MenuID, Soup, "1", false, "ITEM_PRICE");
			items.Rows.Add(Detail, 0, MenuID, Soup, "0", false, "ITEM_EXTRA_DETAIL");
			items.Rows.Add(Price0, 0, MenuID, Soup, "0", false, "ITEM_PRICE");
			// English comes first, but German carries IsDefault, so an item must open in German
			// because of the flag and not because of row position.
			DataTable langs = db.Tables["MenuAppLang"] = TestDb.Table("MenuAppID,LanguageID,IsDefault,IsEnabled");
			langs.Rows.Add(MenuID, English, false, true);
			langs.Rows.Add(MenuID, German, true, true);
			DataTable language = db.Tables["Language"] = TestDb.Table("ID,Name");
			language.Rows.Add(German, "German");
			language.Rows.Add(English, "English");
			// Text rows store a language ID as a string in their Name column. Rows with a null
			// Name, such as PRICE_VALUE and ITEM_REL_ITEM, show the same value in every language.
			DataTable data = db.Tables["PmAppData"] = TestDb.Table(TestDb.PmAppDataColumns);
			data.Rows.Add(Guid.NewGuid(), MenuID, "LOGO_ICON", "logos/menu.png", MenuID, true, "menu.png", "h", DBNull.Value, true);
			// SoupNameEn is kept so later tests can tell that exactly this English name row was
			// deleted.
			data.Rows.Add(SoupNameEn, MenuID, "ITEM_NAME", "Soup", Soup, false, English.ToString(), DBNull.Value, DBNull.Value, false);
			data.Rows.Add(Guid.NewGuid(), MenuID, "ITEM_NAME", "Suppe", Soup, false, German.ToString(), DBNull.Value, DBNull.Value, false);
			// The related item is stored as Salad's ID in text form.
			data.Rows.Add(Guid.NewGuid(), MenuID, "ITEM_REL_ITEM", Salad.ToString(), Soup, false, DBNull.Value, DBNull.Value, DBNull.Value, false);
			data.Rows.Add(Guid.NewGuid(), MenuID, "PRICE_VALUE", "4.50", Price0, false, DBNull.Value, DBNull.Value, DBNull.Value, false);
			// The price title exists only in English, so in German it opens empty.
			data.Rows.Add(Guid.NewGuid(), MenuID, "PRICE_TITLE", "Small", Price0, false, English.ToString(), DBNull.Value, DBNull.Value, false);
			return db;
		}

		static MenuApp_Ex Open(TestDb db)
		{
			// Loads Company's Breakfast menu and waits for its items. Setting the synchronization
			// context to null lets the load's continuations run on the thread pool while this
			// thread polls.
			MenuApp_Ex menu = MenuApp_Ex.FindByCompany(db, Company).Single(i => i._ID == MenuID);
			SynchronizationContext.SetSynchronizationContext(null);
			menu.LoadDataAsync();
			Wait.Until(() => menu._MyMenuItems != null && !menu._LoadingData);
			return menu;
		}

		static MenuAppItem_Ex OpenSoup(MenuApp_Ex menu)
		{
			MenuAppItem_Ex soup = menu._MyMenuItems.Single(i => i._ID == Soup);
			SynchronizationContext.SetSynchronizationContext(null);
			// Selecting the item is what starts its load here; the wait then polls for its prices
			// and for _Working to clear.
			menu._SelectedMenuAppItem = soup;
			Wait.Until(() => soup._MyPrices != null && !soup._Working);
			return soup;
		}

		[Fact]
		public void Menu_list_is_the_company_menus_by_name_with_the_first_selected()
		{
			MenuSpace space = Space(Menus());
			SynchronizationContext.SetSynchronizationContext(null);
			space.LoadMenuAppListAsync(space.PmSpace);
			Wait.Until(() => space._MenuAppList != null && !space._LoadingMenuAppList);

			// Name order puts lowercase "lunch box" after "Lunch", and the other company's menu is
			// absent. Breakfast, first in that order, is the one selected, with its IdleTime of
			// 600.
			Assert.Equal(new[] { "Breakfast", "Lunch", "lunch box" }, space._MenuAppList.Select(i => i._Name));
			Assert.Equal("Breakfast", space._SelectedMenuApp._Name);
			Assert.Equal(600, space._SelectedMenuApp._IdleTime);
		}

		[Fact]
		public void A_failed_menu_list_query_shows_an_empty_list()
		{
			// Every read on this database fails. CatchingContext.Run records any exception that
			// escapes, and the test expects none, plus an empty list rather than null and the
			// loading flag reset.
			MenuSpace space = Space(new TestDb { FailReads = true });
			CatchingContext context = CatchingContext.Run(() => space.LoadMenuAppListAsync(space.PmSpace));

			Assert.Null(context.Thrown);
			Assert.Empty(space._MenuAppList);
			Assert.False(space._LoadingMenuAppList);
		}

		[Fact]
		public void Search_matches_part_of_the_name_in_any_case_and_empty_text_shows_all()
		{
			MenuSpace space = Space(Menus());
			// Before any list is set, the search result is empty, not null.
			Assert.Empty(space._SearchedMenuAppList);
			space._MenuAppList = MenuApp_Ex.FindByCompany(space.PmSpace._SqlFactory, Company);

			// Surrounding spaces are dropped and case is ignored, so "  LUNCH " matches "Lunch"
			// and "lunch box" but not "Breakfast". The result order isn't fixed, hence the
			// OrderBy.
			space._SearchMenuAppListText = "  LUNCH ";
			Assert.Equal(new[] { "Lunch", "lunch box" }, space._SearchedMenuAppList.Select(i => i._Name).OrderBy(n => n));
			// Empty text returns all three of Company's menus.
			space._SearchMenuAppListText = "";
			Assert.Equal(3, space._SearchedMenuAppList.Count);
			space._SearchMenuAppListText = "dinner";
			Assert.Empty(space._SearchedMenuAppList);
		}

		/// <summary>
		/// The insert itself needs the selected app (PmApp_Ex), which does not load without WPF; the
		/// name check runs against the menus reloaded from the database.
		/// </summary>
		[Fact]
		public void A_new_menu_whose_trimmed_name_is_taken_is_not_saved()
		{
			TestDb db = Menus();
			MenuSpace space = Space(db);
			// Starting from an empty list lets the final assertion prove that the list was
			// reloaded from the database.
			space._MenuAppList = new List<MenuApp_Ex>();

			// Once trimmed, " Lunch " equals the existing "Lunch". The save then returns an object
			// with a null _ID and sends no insert.
			space._NewMenuName = " Lunch ";
			MenuApp_Ex taken = space.SaveNewMenu();

			Assert.NotNull(taken);
			Assert.Null(taken._ID);
			Assert.Empty(db.Sent("Insert", "MenuApp"));
			Assert.Equal(new[] { "Breakfast", "Lunch", "lunch box" }, space._MenuAppList.Select(i => i._Name));
		}

		[Fact]
		public void Deleting_a_menu_removes_its_data_items_prices_and_languages_then_the_menu()
		{
			// Clears the recorded service calls so WaitFor sees only the call this delete sends.
			LocalServices.Reset();
			TestDb db = Menus();
			MenuSpace space = Space(db);
			MenuApp_Ex menu = MenuApp_Ex.FindByCompany(db, Company).Single(i => i._ID == MenuID);

			Assert.True(space.DeleteMenuApp(menu));

			// PmAppData rows go by AppContentID, MenuAppItem rows by menu with type MENU_ITEM and
			// then ITEM_PRICE, and MenuAppLang by menu.
			Assert.Equal(MenuID, db.Sent("delete", "PmAppData").Single()["@AppContentID"]);
			Assert.Equal(new object[] { "MENU_ITEM", "ITEM_PRICE" }, db.Sent("Delete", "MenuAppItem").Select(p => p["@Type"]));
			Assert.All(db.Sent("Delete", "MenuAppItem"), p => Assert.Equal(MenuID, p["@MenuAppID"]));
			Assert.Equal(MenuID, db.Sent("Delete", "MenuAppLang").Single()["@MenuAppID"]);
			// The menu row itself must be the last write, after every child row is gone.
			Assert.Equal(MenuID, db.Writes.Last().Values["@ID"]);
			Assert.Equal(MenuID, db.Sent("delete", "MenuApp").Single()["@ID"]);
			// The delete also notifies the local service, with the menu ID in the request body.
			Assert.Contains(MenuID.ToString(), LocalServices.WaitFor("DeleteAppPacketAndFromContentAndUpdateTimestamps").Body);
		}

		[Fact]
		public void Opening_a_menu_loads_items_in_order_languages_logo_and_the_first_item()
		{
			MenuApp_Ex menu = Open(OneMenu());

			Assert.Equal(new[] { "Salad", "Soup" }, menu._MyMenuItems.Select(i => i._Name));
			// The order of _MyLanguages isn't asserted, so it is sorted here. _Languages comes
			// back in name order even though German was added to Language first.
			Assert.Equal(new[] { "English", "German" }, menu._MyLanguages.Select(l => l._LangName).OrderBy(n => n));
			Assert.Equal(new[] { "English", "German" }, menu._Languages.Select(l => l._Name));
			// The logo comes from the LOGO_ICON row in PmAppData.
			Assert.Equal("logos/menu.png", menu._Logo._Value);
			Assert.Equal(600, menu._MyIdleTime);
			// The first item in order, Salad, is selected on open.
			Assert.Same(menu._MyMenuItems[0], menu._SelectedMenuAppItem);
		}

		[Fact]
		public void An_item_opens_in_the_default_language_with_prices_and_details_in_order()
		{
			MenuApp_Ex menu = Open(OneMenu());
			MenuAppItem_Ex soup = OpenSoup(menu);

			// German opens because its MenuAppLang row has IsDefault, so the name field shows
			// "Suppe".
			Assert.Equal(German, soup._SelectedLanguage._LanguageID);
			Assert.Equal("Suppe", soup._NameField._NewValue);
			Assert.Equal("Salad", soup._SelectedRelItem._Name);
			Assert.Equal(new[] { Price0, Price1 }, soup._MyPrices.Select(p => p._ID.Value));
			Assert.Equal(Detail, soup._MyExtraDetails.Single()._ID);
			// Soup has no image row, so its image field starts as new.
			Assert.True(soup._ImageFile._IsNew);

			// Title follows the language; the value is one for all languages.
			MenuAppItem_Ex small = soup._MyPrices[0];
			// German has no PRICE_TITLE row, so its title is null, while the language-free
			// PRICE_VALUE shows "4.50".
			Assert.Null(small._PriceTitleField._Value);
			Assert.Equal("4.50", small._PriceValueField._NewValue);
			// Switching language rebinds the per-language fields: the English title "Small" and
			// name "Soup" appear, and the price value is unchanged.
			soup._SelectedLanguage = menu._MyLanguages.Single(l => l._LanguageID == English);
			Assert.Equal("Small", small._PriceTitleField._NewValue);
			Assert.Equal("4.50", small._PriceValueField._NewValue);
			Assert.Equal("Soup", soup._NameField._NewValue);

			// With no language selected, the per-language fields become null but the price value
			// field remains.
			soup._SelectedLanguage = null;
			Assert.Null(soup._NameField);
			Assert.Null(small._PriceTitleField);
			Assert.NotNull(small._PriceValueField);
		}

		[Fact]
		public void Saving_an_item_writes_the_changed_rows_of_every_language()
		{
			TestDb db = OneMenu();
			MenuApp_Ex menu = Open(db);
			MenuAppItem_Ex soup = OpenSoup(menu);

			// The German name already has a row, so this becomes an update. The German description
			// has none, so it becomes an insert.
			soup._NameField._NewValue = "Gemuesesuppe";
			soup._NameField._HasChanged = true;
			soup._DescField._NewValue = "Heiss";
			soup._DescField._HasChanged = true;
			// After the switch, _NameField is the English one. Clearing it makes the save delete
			// the existing row SoupNameEn.
			soup._SelectedLanguage = menu._MyLanguages.Single(l => l._LanguageID == English);
			soup._NameField._NewValue = null;
			soup._NameField._HasChanged = true;
			// Clearing the related item removes its ITEM_REL_ITEM row, the second of the two
			// deletes.
			soup._SelectedRelItem = null;
			db.Selects.Clear();
			db.Writes.Clear();

			Assert.True(soup.SaveData());

			Assert.Equal("Gemuesesuppe", db.Sent("Update", "PmAppData").Single()["@Value"]);
			// The inserted description carries the German ID in Name, the item as object ID and
			// the menu as content ID.
			Dictionary<string, object> desc = db.Sent("Insert", "PmAppData").Single();
			Assert.Equal("Heiss", desc["@Value"]);
			Assert.Equal(German.ToString(), desc["@Name"]);
			Assert.Equal(Soup, desc["@AppObjectID"]);
			Assert.Equal(MenuID, desc["@AppContentID"]);
			Assert.Equal(2, db.Sent("Delete", "PmAppData").Count);
			Assert.Contains(db.Sent("Delete", "PmAppData"), p => SoupNameEn.Equals(p["@ID"]));
			// After the save, the deleted English name field counts as new again and the
			// description no longer counts as changed.
			Assert.True(soup._NameField._IsNew);
			Assert.False(soup._DescField._HasChanged);

			db.Selects.Clear();
			db.Writes.Clear();
			// A second save with nothing changed issues no reads or writes at all.
			Assert.True(soup.SaveData());
			Assert.Empty(db.Selects.Concat(db.Writes));
		}

		[Fact]
		public void Moving_a_price_writes_the_new_order_of_the_rows_that_moved()
		{
			TestDb db = OneMenu();
			MenuAppItem_Ex soup = OpenSoup(Open(db));
			db.Selects.Clear();
			db.Writes.Clear();

			// Moving index 1 up swaps the two prices. Both order numbers change, so both are
			// written: Price1 to 0, then Price0 to 1.
			soup._MyPrices.Move(1, Extensions.MoveDirection.Up);
			Assert.True(soup.MovePriceItem());

			List<Dictionary<string, object>> updates = db.Sent("Update", "MenuAppItem");
			Assert.Equal(2, updates.Count);
			Assert.Equal(Price1, updates[0]["@ID"]);
			Assert.Equal(0, updates[0]["@OrderNo"]);
			Assert.Equal(Price0, updates[1]["@ID"]);
			Assert.Equal(1, updates[1]["@OrderNo"]);
		}

		[Fact]
		public void Removing_a_language_deletes_its_texts_then_the_language()
		{
			TestDb db = OneMenu();
			MenuApp_Ex menu = Open(db);
			MenuAppLang_Ex english = menu._MyLanguages.Single(l => l._LanguageID == English);
			db.Selects.Clear();
			db.Writes.Clear();

			// The English texts are the Soup name (SoupNameEn) and the "Small" price title, hence
			// two PmAppData deletes; the MenuAppLang row is deleted by menu and language ID.
			menu.RemoveLang(english);

			List<Dictionary<string, object>> deleted = db.Sent("Delete", "PmAppData");
			Assert.Equal(2, deleted.Count);
			Assert.Contains(deleted, p => SoupNameEn.Equals(p["@ID"]));
			Dictionary<string, object> lang = db.Sent("Delete", "MenuAppLang").Single();
			Assert.Equal(MenuID, lang["@MenuAppID"]);
			Assert.Equal(English, lang["@LanguageID"]);
		}
	}
}
