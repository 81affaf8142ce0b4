/*
 * Extends the TMCategTM row type with static finders and deleters keyed on TMCategID and
 * TeachMeID, plus Update and Delete overrides that raise notification events. Each static method
 * builds a throwaway template instance and gives it the caller's SQL factory and key values. It
 * then passes a SQL string, the matching BuildParams method and ReadReader_ALL to an inherited
 * SelectList or SelectSingleRow call. The parameter builders read the template's key fields and
 * SqlFactory, so both must be set before the query call. Update and Delete share the same pk
 * condition text.
 */
using System;
using System.Data;
using System.Collections.Generic;

namespace BririLor
{
    [ Serializable] 
	public class TMCategTM_Ex:TMCategTM
	{
        /// <summary>
        /// Each event is raised only when at least one handler is attached. The "ing" event fires
        /// before the database call and the "ed" event after it, so if the call throws, the second
        /// event is not raised.
        /// </summary>
        public event PersistentLib.UpdateNotification On_Updating;
        public event PersistentLib.UpdateNotification On_Updated;
        public event PersistentLib.UpdateNotification On_Deleting;
        public event PersistentLib.UpdateNotification On_Deleted;

        public virtual void UpdateParams_(PersistentLib.SqlParamDictionary paramlist)
        {

        }

		/// <summary>
		/// Has no where clause, so FindAll returns every row in the table.
		/// </summary>
		private static string SelectAll                 =	"Select TMCategTM.TMCategID, TMCategTM.TeachMeID, TMCategTM.No, TMCategTM.WhoChangeTimestamp from TMCategTM ";

        public static List<TMCategTM_Ex> FindAll(PersistentLib.ISqlFactory sf)
		{
            TMCategTM_Ex template = new TMCategTM_Ex();
            template.SqlFactory = sf;
            // BuildParams_ yields an empty list because SelectAll has no placeholders, and
            // ReadReader_ALL fills each returned item.
            List<TMCategTM_Ex> list = template.SelectList<TMCategTM_Ex>(SelectAll, template.BuildParams_, ReadReader_ALL);
            return list;
		}

        private static void ParseRow_ALL(PersistentLib.PersistentObject item, DataRow row)
        {
			((TMCategTM_Ex)item)._TMCategID                       = (Guid?)                   TMCategTM.GetRowValue(row, (int) TMCategTM.Fields._TMCategID);
			((TMCategTM_Ex)item)._TeachMeID                       = (Guid?)                   TMCategTM.GetRowValue(row, (int) TMCategTM.Fields._TeachMeID);
			((TMCategTM_Ex)item)._No                              = (Int16?)                  TMCategTM.GetRowValue(row, (int) TMCategTM.Fields._No);
			((TMCategTM_Ex)item)._WhoChangeTimestamp              = (DateTime?)               TMCategTM.GetRowValue(row, (int) TMCategTM.Fields._WhoChangeTimestamp);
        }

		/// <summary>
		/// Copies the four columns by ordinal, using the TMCategTM.Fields values as positions, so
		/// the query's column order has to line up with those values.
		/// </summary>
		private static void ReadReader_ALL(PersistentLib.PersistentObject item, PersistentLib.ReaderWrapper reader)
        {
            ((TMCategTM_Ex)item)._TMCategID                       = (Guid?)                    reader.GetField((int) TMCategTM.Fields._TMCategID);
            ((TMCategTM_Ex)item)._TeachMeID                       = (Guid?)                    reader.GetField((int) TMCategTM.Fields._TeachMeID);
            ((TMCategTM_Ex)item)._No                              = (Int16?)                   reader.GetField((int) TMCategTM.Fields._No);
            ((TMCategTM_Ex)item)._WhoChangeTimestamp              = (DateTime?)                reader.GetField((int) TMCategTM.Fields._WhoChangeTimestamp);
        }
        
		private static string SelectBy_TMCategID_TeachMeID	=	"Select TMCategTM.TMCategID, TMCategTM.TeachMeID, TMCategTM.No, TMCategTM.WhoChangeTimestamp from TMCategTM where TMCategID = @TMCategID  and TeachMeID = @TeachMeID ";

		/// <summary>
		/// Fills an existing parameter dictionary with both key values, under the same names the
		/// where clause uses.
		/// </summary>
		public virtual void UpdateParams__TMCategID_TeachMeID(PersistentLib.SqlParamDictionary paramlist)
		{
			PersistentLib.PersistentObject.SetParameterValue(paramlist, "@TMCategID", this._TMCategID);
			PersistentLib.PersistentObject.SetParameterValue(paramlist, "@TeachMeID", this._TeachMeID);
		}

        public static TMCategTM_Ex Find(PersistentLib.ISqlFactory sf, Guid tmcategid, Guid teachmeid)
		{
            TMCategTM_Ex template = new TMCategTM_Ex();
            template.SqlFactory = sf;
			// For example, Find(sf, A, B) sets these fields so that
			// BuildParams__TMCategID_TeachMeID later binds @TMCategID to A and @TeachMeID to B.
			template._TMCategID = tmcategid;
			template._TeachMeID = teachmeid;
            TMCategTM_Ex item = template.SelectSingleRow<TMCategTM_Ex>(SelectBy_TMCategID_TeachMeID, template.BuildParams__TMCategID_TeachMeID, ReadReader_ALL);
            return item;
		}

		private static string SelectBy_TeachMeID	=	"Select * From TMCategTM where TeachMeID=@TeachMeID";

		public virtual void UpdateParams__TeachMeID(PersistentLib.SqlParamDictionary paramlist)
		{
			PersistentLib.PersistentObject.SetParameterValue(paramlist, "@TeachMeID", this._TeachMeID);
		}

        /// <summary>
        /// Filters on TeachMeID alone, so the list can hold several rows or none.
        /// </summary>
        public static List<TMCategTM_Ex> FindByTeachMe(PersistentLib.ISqlFactory sf, Guid teachmeid)
		{
            TMCategTM_Ex template = new TMCategTM_Ex();
            template.SqlFactory = sf;
			template._TeachMeID = teachmeid;
            List<TMCategTM_Ex> list = template.SelectList<TMCategTM_Ex>(SelectBy_TeachMeID, template.BuildParams__TeachMeID, ReadReader_ALL);
            return list;
		}
		/// <summary>
		/// Holds a Delete statement rather than a select, limited to one TeachMeID and TMCategID
		/// pair.
		/// </summary>
		private static string SelectBy_TeachMeID_TMCategID	=	"Delete TMCategTM where TeachMeID=@TeachMeID and TMCategID=@TMCategID";

		public virtual void UpdateParams__TeachMeID_TMCategID(PersistentLib.SqlParamDictionary paramlist)
		{
			PersistentLib.PersistentObject.SetParameterValue(paramlist, "@TeachMeID", this._TeachMeID);
			PersistentLib.PersistentObject.SetParameterValue(paramlist, "@TMCategID", this._TMCategID);
		}

        public static TMCategTM_Ex DeleteByTeachMeCateg(PersistentLib.ISqlFactory sf, Guid teachmeid, Guid tmcategid)
		{
            TMCategTM_Ex template = new TMCategTM_Ex();
            template.SqlFactory = sf;
			template._TeachMeID = teachmeid;
			template._TMCategID = tmcategid;
            // Runs the delete through SelectSingleRow with both key parameters; what comes back
            // depends on that inherited method.
            TMCategTM_Ex item = template.SelectSingleRow<TMCategTM_Ex>(SelectBy_TeachMeID_TMCategID, template.BuildParams__TeachMeID_TMCategID, ReadReader_ALL);
            return item;
		}

		/// <summary>
		/// Deletes every row for one TeachMeID, whatever its TMCategID.
		/// </summary>
		private static string SelectBy_TeachMeID2	=	"Delete TMCategTM where TeachMeID=@TeachMeID";

        public static TMCategTM_Ex DeleteByTeachMe(PersistentLib.ISqlFactory sf, Guid teachmeid)
		{
            TMCategTM_Ex template = new TMCategTM_Ex();
            template.SqlFactory = sf;
			template._TeachMeID = teachmeid;
            // Reuses the single-key builder because this statement has only the @TeachMeID
            // placeholder.
            TMCategTM_Ex item = template.SelectSingleRow<TMCategTM_Ex>(SelectBy_TeachMeID2, template.BuildParams__TeachMeID, ReadReader_ALL);
            return item;
		}

        public virtual List<IDbDataParameter> BuildParams_()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            return paramlist;
        }
		public virtual List<IDbDataParameter> BuildParams__TMCategID_TeachMeID()
		{
			List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
			// Uses the instance's SqlFactory, which the static methods assign right after
			// constructing the template. Both keys are typed as UniqueIdentifier to match the Guid
			// fields.
			IDbDataParameter param_TMCategID                              = SqlFactory.CreateParam("@TMCategID",SqlDbType.UniqueIdentifier);
			PersistentLib.PersistentObject.SetParameterValue(param_TMCategID, this._TMCategID);
			paramlist.Add(param_TMCategID);
			IDbDataParameter param_TeachMeID                              = SqlFactory.CreateParam("@TeachMeID",SqlDbType.UniqueIdentifier);
			PersistentLib.PersistentObject.SetParameterValue(param_TeachMeID, this._TeachMeID);
			paramlist.Add(param_TeachMeID);

			return paramlist;
		}
		public virtual List<IDbDataParameter> BuildParams__TeachMeID()
		{
			List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
			IDbDataParameter param_TeachMeID                              = SqlFactory.CreateParam("@TeachMeID",SqlDbType.UniqueIdentifier);
			PersistentLib.PersistentObject.SetParameterValue(param_TeachMeID, this._TeachMeID);
			paramlist.Add(param_TeachMeID);

			return paramlist;
		}
		public virtual List<IDbDataParameter> BuildParams__TeachMeID_TMCategID()
		{
			List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
			// Adds the parameters in the order TeachMeID then TMCategID, mirroring the order in
			// the delete statement's where clause.
			IDbDataParameter param_TeachMeID                              = SqlFactory.CreateParam("@TeachMeID",SqlDbType.UniqueIdentifier);
			PersistentLib.PersistentObject.SetParameterValue(param_TeachMeID, this._TeachMeID);
			paramlist.Add(param_TeachMeID);
			IDbDataParameter param_TMCategID                              = SqlFactory.CreateParam("@TMCategID",SqlDbType.UniqueIdentifier);
			PersistentLib.PersistentObject.SetParameterValue(param_TMCategID, this._TMCategID);
			paramlist.Add(param_TMCategID);

			return paramlist;
		}

		/// <summary>
		/// Condition text naming both key columns, passed to the inherited Update and Delete to
		/// pick the row by this instance's key pair.
		/// </summary>
		private static string pk = "TMCategID = @TMCategID  and TeachMeID = @TeachMeID ";

        public override int Update()
        {
            if (On_Updating != null) { On_Updating(); }
           // Passes null as the first argument and pk as the condition, and hands the inherited
           // result straight back to the caller.
           int ret = Update(null, pk);
           if (On_Updated != null) { On_Updated(); }
           return ret;
        }//Update

        public override int Delete()
        {
            if (On_Deleting != null) { On_Deleting(); }
            // Deletes through the same pk condition, so the key fields must hold the target row's
            // values before this call.
            int ret = Delete(pk);
            if (On_Deleted != null) { On_Deleted(); }
            return ret;
        }//Delete


        #region Constructors and Destructor
		/// <summary>
		/// Parameterless constructor that every static finder uses to make its template.
		/// </summary>
		public TMCategTM_Ex() : base() { }
        #endregion // Constructors and Destructor

    }//TMCategTM_Ex class

} //namespace BririLor
