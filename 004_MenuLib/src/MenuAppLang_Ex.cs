/*
 * Extends the MenuAppLang row with a language name for display and a removal flag, and adds
 * queries keyed by the menu id alone. FindByMenu and DeleteByMenu each build a throwaway instance
 * that carries the factory and the menu id, so that BuildParams__MenuAppID can read _MenuAppID
 * from it when the base select method asks for parameters. ReadReader_ALL maps the columns by
 * position, and Delete limits the base delete to one menu and language pair, raising events around
 * it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using PersistentLib;

namespace MenuLib
{
    /// <summary>
    /// A language of a menu, keyed by the MenuAppID and LanguageID pair.
    /// </summary>
    [Serializable()]
    public class MenuAppLang_Ex : MenuAppLang
    {
        private string _p_LangName;
        /// <summary>
        /// The language's name, taken from the Language table.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string _LangName
        {
            get { return _p_LangName; }
            // Unlike the column properties, this setter raises only SendPropertyChanged and sends
            // no SendPropertyChanging.
            set
            {
                _p_LangName = value;
                SendPropertyChanged("_LangName");
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool _IsDefaultVal
        {
            // A null IsDefault reads as false, so a row with no value never counts as the default;
            // setting _IsDefault notifies "_IsDefault" only, not this property.
            get { return _IsDefault ?? false; }
        }

        /// <summary>
        /// A flag for the screen while a removal runs; it is not a column in the insert or update
        /// text.
        /// </summary>
        private bool _p_RemovingLang;
        [System.Xml.Serialization.XmlIgnore]
        public bool _RemovingLang
        {
            get { return _p_RemovingLang; }
            set
            {
                _p_RemovingLang = value;
                SendPropertyChanged("_RemovingLang");
            }
        }

        public static List<MenuAppLang_Ex> FindByMenu(ISqlFactory sf, Guid menuappid)
        {
            MenuAppLang_Ex item = new MenuAppLang_Ex();
            item.SqlFactory = sf;
            item._MenuAppID = menuappid;
            // The parameter builder is bound to item, so the @MenuAppID value comes from the id
            // set just above; every language row of that menu is returned.
            return item.SelectList<MenuAppLang_Ex>(SelectBy_MenuAppID, item.BuildParams__MenuAppID, ReadReader_ALL);
        }

        private static string SelectBy_MenuAppID = "Select MenuAppLang.MenuAppID, MenuAppLang.LanguageID, MenuAppLang.IsDefault, MenuAppLang.IsEnabled from MenuAppLang where MenuAppID=@MenuAppID";

        /// <summary>
        /// The statement is a DELETE: it removes every language of the menu.
        /// </summary>
        public static MenuAppLang_Ex DeleteByMenu(ISqlFactory sf, Guid menuappid)
        {
            MenuAppLang_Ex item = new MenuAppLang_Ex();
            item.SqlFactory = sf;
            item._MenuAppID = menuappid;
            return item.SelectSingleRow<MenuAppLang_Ex>(DeleteBy_MenuAppID, item.BuildParams__MenuAppID, ReadReader_ALL);
        }

        private static string DeleteBy_MenuAppID = "Delete MenuAppLang where MenuAppID=@MenuAppID";

        /// <summary>
        /// Fields 0 to 3 follow the column order of SelectBy_MenuAppID, so reordering that select
        /// would put values into the wrong properties or fail the casts.
        /// </summary>
        private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
        {
            ((MenuAppLang_Ex)item)._MenuAppID = (Guid?)reader.GetField(0);
            ((MenuAppLang_Ex)item)._LanguageID = (Guid?)reader.GetField(1);
            ((MenuAppLang_Ex)item)._IsDefault = (bool?)reader.GetField(2);
            ((MenuAppLang_Ex)item)._IsEnabled = (bool?)reader.GetField(3);
        }

        public virtual List<IDbDataParameter> BuildParams__MenuAppID()
        {
            List<IDbDataParameter> plist = new List<IDbDataParameter>();

            IDbDataParameter sql_param = SqlFactory.CreateParam("@MenuAppID", SqlDbType.UniqueIdentifier);
            SetParameterValue(sql_param, _MenuAppID);
            plist.Add(sql_param);

            return plist;
        }

        public override int Delete()
        {
            if (On_Deleting != null)
                On_Deleting();
            // If Delete throws, On_Deleted is not raised; On_Deleting has already run.
            int rows = Delete(pk);
            if (On_Deleted != null)
                On_Deleted();
            return rows;
        }

        /// <summary>
        /// Both key parts are in the WHERE, so only this one language of the menu is removed, not
        /// all of them as with DeleteBy_MenuAppID.
        /// </summary>
        private static string pk = "MenuAppID = @MenuAppID  and LanguageID = @LanguageID ";

        public event UpdateNotification On_Deleting;
        public event UpdateNotification On_Deleted;
    }
}
