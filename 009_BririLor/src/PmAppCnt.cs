using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;
using PersistentLib;
using System.Linq.Expressions;

namespace BririLor
{
    /// <summary>
    /// Class holding data for a specific record in the PmAppCnt table.
    /// </summary>  
    [Serializable]
    [TableAttribute("PmAppCnt")]
    public class PmAppCnt : PersistentLib.PersistentTable, IPmAppCnt
    {
        /// <summary>
        ///  Prepared Insert command for faster insertions.
        /// </summary>
        protected static string DefaultInsertQuery = "Insert into PmAppCnt ( ContentID, AppContentID, AppID, No, Name) Values ( @ContentID, @AppContentID, @AppID, @No, @Name )";

        /// <summary>
        ///  Prepared set clause for Update command for faster updates.
        /// </summary>
        protected static string DefaultUpdateSetQuery = "ContentID = @ContentID, AppContentID = @AppContentID, AppID = @AppID, No = @No, Name = @Name";

        /// <summary>
        /// This is an enumeration just to indicate the field IDs.
        /// </summary>
        public enum Fields
        {
             /// <summary>
             /// This property represents the ContentID column in the PmAppCnt table. 
             /// </summary>
             _ContentID = 0 , 
             /// <summary>
             /// This property represents the AppContentID column in the PmAppCnt table. 
             /// </summary>
             _AppContentID = 1 , 
             /// <summary>
             /// This property represents the AppID column in the PmAppCnt table. 
             /// </summary>
             _AppID = 2 , 
             /// <summary>
             /// This property represents the No column in the PmAppCnt table. 
             /// </summary>
             _No = 3 , 
             /// <summary>
             /// This property represents the Name column in the PmAppCnt table. 
             /// </summary>
             _Name = 4 , 
        } 


        /// <summary>
        /// This property represents the ContentID column in the PmAppCnt table.
        /// </summary>
        protected Nullable<Guid> _p_contentid;

        /// <summary>
        /// Virtual ref to _p_contentid. (virtual so that the objects can be derived and modified with lazy loading / change tracking, etc.)
        /// </summary>
        [PersistentLib.ColumnAttribute ("ContentID", typeof(Nullable<Guid>), false)] 
        [PersistentLib.ParameterAttribute ("@ContentID", SqlDbType.UniqueIdentifier, "ContentID")] 
        public virtual Nullable<Guid> _ContentID 
        { 
            get 
            { 
                return this._p_contentid;  
            } 
            set 
            { 
                this.SendPropertyChanging ("_ContentID", value );
                this._p_contentid = value; 
                this.SendPropertyChanged ("_ContentID"); 
            } 
        }

        /// <summary>
        /// This property represents the AppContentID column in the PmAppCnt table. 
        /// </summary>
        protected Nullable<Guid> _p_appcontentid;

        /// <summary>
        /// Virtual ref to _p_appcontentid. (virtual so that the objects can be derived and modified with lazy loading / change tracking, etc.)
        /// </summary>
        [PersistentLib.ColumnAttribute ("AppContentID", typeof(Nullable<Guid>), false)] 
        [PersistentLib.ParameterAttribute ("@AppContentID", SqlDbType.UniqueIdentifier, "AppContentID")] 
        public virtual Nullable<Guid> _AppContentID 
        { 
            get 
            { 
                return this._p_appcontentid;  
            } 
            set 
            { 
                this.SendPropertyChanging ("_AppContentID", value );
                this._p_appcontentid = value; 
                this.SendPropertyChanged ("_AppContentID"); 
            } 
        }

        /// <summary>
        /// This property represents the AppID column in the PmAppCnt table. 
        /// </summary>
        protected Nullable<Guid> _p_appid;

        /// <summary>
        /// Virtual ref to _p_appid. (virtual so that the objects can be derived and modified with lazy loading / change tracking, etc.)
        /// </summary>
        [PersistentLib.ColumnAttribute ("AppID", typeof(Nullable<Guid>), false)] 
        [PersistentLib.ParameterAttribute ("@AppID", SqlDbType.UniqueIdentifier, "AppID")] 
        public virtual Nullable<Guid> _AppID 
        { 
            get 
            { 
                return this._p_appid;  
            } 
            set 
            { 
                this.SendPropertyChanging ("_AppID", value );
                this._p_appid = value; 
                this.SendPropertyChanged ("_AppID"); 
            } 
        }

        /// <summary>
        /// This property represents the No column in the PmAppCnt table. 
        /// </summary>
        protected Nullable<int> _p_no;

        /// <summary>
        /// Virtual ref to _p_no. (virtual so that the objects can be derived and modified with lazy loading / change tracking, etc.)
        /// </summary>
        [PersistentLib.ColumnAttribute ("No", typeof(Nullable<int>), false)] 
        [PersistentLib.ParameterAttribute ("@No", SqlDbType.Int, "No")] 
        public virtual Nullable<int> _No 
        { 
            get 
            { 
                return this._p_no;  
            } 
            set 
            { 
                this.SendPropertyChanging ("_No", value );
                this._p_no = value; 
                this.SendPropertyChanged ("_No"); 
            } 
        }

        /// <summary>
        /// This property represents the Name column in the PmAppCnt table. 
        /// </summary>
        protected string _p_name;

        /// <summary>
        /// Virtual ref to _p_name. (virtual so that the objects can be derived and modified with lazy loading / change tracking, etc.)
        /// </summary>
        [PersistentLib.ColumnAttribute ("Name", typeof(string), 100)] 
        [PersistentLib.ParameterAttribute ("@Name", SqlDbType.NVarChar, 100, "Name")] 
        public virtual string _Name 
        { 
            get 
            { 
                return this._p_name;  
            } 
            set 
            { 
                this.SendPropertyChanging ("_Name", value );
                this._p_name = value; 
                this.SendPropertyChanged ("_Name"); 
            } 
        }

        #region PersistentTable Members

        /// <summary>
        /// Table name to which this object belongs.
        /// </summary>
        public override string PhysicalTableName 
        {
            get
            {
                // This must agree with the TableAttribute and the table named in the SQL text.
                return "PmAppCnt";
            }
        }

        /// <summary>
        /// Insert Query as prepared for this object
        /// </summary>
        public override string InsertCommandText 
        {
            get
            {
                // ContentID is inserted explicitly along with the other columns, so it must be set
                // before insert.
                return DefaultInsertQuery;
            }
        }

        /// <summary>
        /// Update Query as prepared for this object
        /// </summary>
        public override string UpdateCommandSetText 
        {
            get
            {
                return DefaultUpdateSetQuery;
            }
        }
        #endregion

        /// <summary>
        /// Utility function for internal copy
        /// </summary>
        protected virtual void InternalCopy (PmAppCnt existingobject)
        {
			#region Trivial Checks 
			if (existingobject == null)
                return;
			#endregion Trivial Checks 

            // Fields are assigned directly, so no change notification is raised.
            this._p_contentid = existingobject._p_contentid;
            this._p_appcontentid = existingobject._p_appcontentid;
            this._p_appid = existingobject._p_appid;
            this._p_no = existingobject._p_no;
            this._p_name = existingobject._p_name;


        }
        /// <summary>
        /// Copy function to copy contents from an existing object
        /// </summary>
        /// <param name="existingobject">
        /// object from copy contents. (Targetted Object is 'this')
        /// </param>
        public virtual void Copy (IPmAppCnt existingobject)
        {
			#region Trivial Checks 
			// A null source leaves this object as it was.
			if (existingobject == null)
                return;
			#endregion Trivial Checks 

            // The setter path raises a changing and a changed notification for each of the five
            // fields.
            this._ContentID = existingobject._ContentID;
            this._AppContentID = existingobject._AppContentID;
            this._AppID = existingobject._AppID;
            this._No = existingobject._No;
            this._Name = existingobject._Name;
        }

        /// <summary>
        /// Retrieves determination if 2 objects are considered identical.
        /// </summary>
        /// <param name="existingobject">
        /// Object from which to compare
        /// </param>
        /// <returns>
        /// true/false (bool)
        /// </returns>
        public virtual bool IsEqual (IPmAppCnt existingobject)
        {
			#region Trivial Checks 
			// Comparing with null always returns false.
			if (existingobject == null)
                return false;
			#endregion Trivial Checks 

            // A null ContentID on both sides counts as a match.
            if (_ContentID != existingobject._ContentID)
                return false;

            if (_AppContentID != existingobject._AppContentID)
                return false;

            if (_AppID != existingobject._AppID)
                return false;

            // The lifted int comparison treats two null numbers as equal and treats null and 0 as
            // different.
            if (_No != existingobject._No)
                return false;

            // Name comparison is case-sensitive, and null differs from empty.
            if (_Name != existingobject._Name)
                return false;

            return true;
        }

        /// <summary>
        /// Copies the data from a table row.
        /// </summary>
        /// <param name="row">
        /// Data source provider
        /// </param>
        public override void ParseRow(DataRow row)
        {
	        // Every column goes through its setter, so change notifications fire while the row
	        // loads.
	        _ContentID = (Nullable<Guid>)PersistentObject.GetRowValue(row,"ContentID");
	        _AppContentID = (Nullable<Guid>)PersistentObject.GetRowValue(row,"AppContentID");
	        _AppID = (Nullable<Guid>)PersistentObject.GetRowValue(row,"AppID");
	        // The cast accepts only null or a boxed int; a boxed long or short from the row throws
	        // InvalidCastException.
	        _No = (Nullable<int>)PersistentObject.GetRowValue(row,"No");
	        _Name = (string)PersistentObject.GetRowValue(row,"Name");



            return;
        }

        /// <summary>
        /// Copies the data from a Reader
        /// </summary>
        /// <param name="item">
        /// Database object (Targetted Object is 'this')
        /// </param>
        /// <param name="reader">
        /// Reader Object
        /// </param>
        public override void ReadReader (PersistentObject item, ReaderWrapper reader)
        {
            ((PmAppCnt)item)._ContentID = (Nullable<Guid>)reader.GetField("CONTENTID");
            ((PmAppCnt)item)._AppContentID = (Nullable<Guid>)reader.GetField("APPCONTENTID");
            ((PmAppCnt)item)._AppID = (Nullable<Guid>)reader.GetField("APPID");
            ((PmAppCnt)item)._No = (Nullable<int>)reader.GetField("NO");
            ((PmAppCnt)item)._Name = (string)reader.GetField("NAME");


        }

        /// <summary>
        /// Copies the data into given row.
        /// </summary>
        /// <param name="row">
        /// Data row to hold the result.
        /// </param>
        /// <returns>
        /// Data row with the result in it.
        /// </returns>
        public override DataRow ToRow(DataRow row)
        {
            // All column writes stay between BeforeToRow and AfterToRow.
            base.BeforeToRow(row);


            PersistentObject.SetRowValue(row, "ContentID", this._ContentID);
           
            PersistentObject.SetRowValue(row, "AppContentID", this._AppContentID);
           
            PersistentObject.SetRowValue(row, "AppID", this._AppID);
           
            PersistentObject.SetRowValue(row, "No", this._No);
           
            PersistentObject.SetRowValue(row, "Name", this._Name);
           

            base.AfterToRow(row);

            return row;
        }

        /// <summary>
        /// Creates parameter list with the objects in this class
        /// </summary>
        public override void BuildDataParams()
        {
            // Each call discards the previous parameter dictionary.
            DataParams = new SqlParamDictionary();
            // These keys must match the @ placeholders in DefaultInsertQuery and
            // DefaultUpdateSetQuery.
            var parameter = (IDbDataParameter) SqlFactory.CreateParam("@ContentID", SqlDbType.UniqueIdentifier);
            parameter.SourceColumn = "ContentID";
            DataParams.Add("@ContentID", parameter);

            parameter = (IDbDataParameter) SqlFactory.CreateParam("@AppContentID", SqlDbType.UniqueIdentifier);
            parameter.SourceColumn = "AppContentID";
            DataParams.Add("@AppContentID", parameter);

            parameter = (IDbDataParameter) SqlFactory.CreateParam("@AppID", SqlDbType.UniqueIdentifier);
            parameter.SourceColumn = "AppID";
            DataParams.Add("@AppID", parameter);

            parameter = (IDbDataParameter) SqlFactory.CreateParam("@No", SqlDbType.Int);
            parameter.SourceColumn = "No";
            DataParams.Add("@No", parameter);

            // No size is given here, whereas the column attributes state 100 for Name.
            parameter = (IDbDataParameter) SqlFactory.CreateParam("@Name", SqlDbType.NVarChar);
            parameter.SourceColumn = "Name";
            DataParams.Add("@Name", parameter);

        }

        /// <summary>
        /// Updates the Parameter List with values from the object under consideration.
        /// </summary>
        /// <param name="paramlist">
        /// Parameter list as returned by the BuildDataParams method call, to update with object level values.
        /// </param>
        public override void UpdateDataParameters(SqlParamDictionary paramlist)
        {
            // The lookup names must equal the keys created in BuildDataParams.
            SetParameterValue(paramlist, "@ContentID", this._ContentID);
            SetParameterValue(paramlist, "@AppContentID", this._AppContentID);
            SetParameterValue(paramlist, "@AppID", this._AppID);
            SetParameterValue(paramlist, "@No", this._No);
            SetParameterValue(paramlist, "@Name", this._Name);
            return;
        }

        #region Copy function overrides
        /// <summary>
        /// Copy function to copy contents from an existing object
        /// </summary>
        /// <param name="existingobject">
        /// object from copy contents. (Targetted Object is 'this')
        /// </param>
        public virtual void Copy (PmAppCnt existingobject)
        {
            // Base state is initialised before the field copy.
            base.InitializeObject ((PersistentObject)existingobject);

            // Without the cast this call would select this overload again and recurse.
            this.Copy ((IPmAppCnt)existingobject);

        }
        
        /// <summary>
        /// Copy function to copy contents from this object and returns the newly created object.
        /// </summary>
        /// <returns>
        /// Copied Object.
        /// </returns>
        public virtual PmAppCnt Copy ()
        {
            PmAppCnt newobject = new PmAppCnt();
            newobject.Copy(this);
            return newobject;
        }
        /// <summary>
        /// Copies the passed existing object to a new object of the given type.
        /// </summary>
        /// <typeparam name="_TOBJ">
        /// New Object type to copy to
        /// </typeparam>
        public virtual _TOBJ Copy<_TOBJ>() where _TOBJ : PmAppCnt, new()
        {
            _TOBJ newobject = new _TOBJ();
            ((PmAppCnt)newobject).Copy(this);
            return newobject;
        }
        /// <summary>
        /// Returns an XML Serializer with proper type
        /// </summary>
        private XmlSerializer GetXmlSerializer()
        {
            return new XmlSerializer(typeof(PmAppCnt));
        }
        #endregion Copy function overrides 

        #region PersistentObject overrides for copy
        public override void CopyDataFrom(PersistentObject existing)
        {
            // Another PersistentObject type throws InvalidCastException; null copies nothing.
            this.Copy((IPmAppCnt)existing);
        }
        public override PersistentObject GetCopy()
        {
            PmAppCnt copy = new PmAppCnt();
            // InitializeObject runs twice for the same source, once here and once inside Copy.
            copy.InitializeObject(this);
            copy.Copy(this);
            return copy;
        }
        public override bool IsEqual(PersistentObject copy)
        {
            // A wrong argument type throws instead of returning false.
            return this.IsEqual((IPmAppCnt)copy);
        }
        #endregion
    }
}
