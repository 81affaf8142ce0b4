/*
 * Looks up one PickUpBtn row by its button code. Find fills a search instance with the factory and
 * the code, and SelectSingleRow runs the query with the parameter list that instance builds,
 * filling the row through ReadReader_ALL.
 */
using System;
using System.Collections.Generic;
using System.Data;

using PersistentLib;

namespace PickUpLib
{
    [Serializable()]
    public class PickUpBtn_Ex : PickUpBtn
    {
        /// <summary>
        /// Lets the base type read every column of the row into the new item.
        /// </summary>
        private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
        {
            item.ReadReader(item, reader);
        }

        /// <summary>
        /// Returns the registered button with this code, or null.
        /// </summary>
        public static PickUpBtn_Ex Find(ISqlFactory sf, string buttonid)
        {
            PickUpBtn_Ex searchparam = new PickUpBtn_Ex();
            searchparam.SqlFactory = sf;
            searchparam._ButtonID = buttonid;
            return searchparam.SelectSingleRow<PickUpBtn_Ex>(SelectBy_ButtonID, searchparam.BuildParams__ButtonID, ReadReader_ALL);
        }

        private static string SelectBy_ButtonID = @"select * from PickUpBtn where ButtonID=@ButtonID";

        public virtual List<IDbDataParameter> BuildParams__ButtonID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();

            IDbDataParameter param_ButtonID = SqlFactory.CreateParam("@ButtonID", SqlDbType.NVarChar);
            SetParameterValue(param_ButtonID, _ButtonID);
            paramlist.Add(param_ButtonID);

            return paramlist;
        }
    }
}
