/*
 * Links companies to branches through the EslBranch table, whose key is the CompanyID and BranchID
 * pair, and adds the branch's name and code from the Branch table. FindAll and Find read only the
 * two key columns through the static ReadReader_ALL, so their results have no name or code.
 * FindByCompany instead joins Branch and reads through the instance ReadReader, which also fills
 * _BranchName and _BranchCode. The data-parameter overrides add those two extra values on top of
 * the base ones. Update and Delete raise events around the inherited calls, limited by the
 * composite pk.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;


using PersistentLib;

namespace BririLor 
{
   [Serializable]
   public class EslBranch_Ex : EslBranch
   {						

        private String _p_NameCode;
        /// <summary>
        /// Recomputed on every get from _BranchName and _BranchCode, so a value passed to the
        /// setter is replaced by the next read. With code "12" and name "Main" it returns "(12)
        /// Main"; with an empty or null code it returns just the name, which is null after FindAll
        /// or Find.
        /// </summary>
        [XmlIngore]
        public string _NameCode
        {
            get
            {
                _p_NameCode = _BranchName;
                if (!string.IsNullOrEmpty(_BranchCode))
                    _p_NameCode = "(" + _BranchCode + ") " + _BranchName;
                return _p_NameCode;
            }
            set
            {
                _p_NameCode = value;
                SendPropertyChanged("_NameCode");
            }
        }

        /// <summary>
        /// The setter raises SendPropertyChanging with the new value before the field changes and
        /// SendPropertyChanged after, so "changing" listeners still see the old value in the field.
        /// </summary>
        protected String _p_branchname;
		public   virtual String _BranchName 
        {
            get
            {
                return  _p_branchname;
            }
            set
            { 
                SendPropertyChanging("_BranchName", value); 
                _p_branchname = value;
                SendPropertyChanged("_BranchName");
            }
        }
        /// <summary>
        /// Same change-notification order as _BranchName; _NameCode reads this value to build its
        /// "(code) name" prefix.
        /// </summary>
        protected String _p_branchcode;
		public   virtual String _BranchCode 
        {
            get
            {
                return  _p_branchcode;
            }
            set
            { 
                SendPropertyChanging("_BranchCode", value); 
                _p_branchcode = value;
                SendPropertyChanged("_BranchCode");
            }
        }

        /// <summary>
        /// Before and after hooks around Update and Delete, each raised only when it has a handler.
        /// </summary>
        public event UpdateNotification On_Updating;
        public event UpdateNotification On_Updated;
        public event UpdateNotification On_Deleting;
        public event UpdateNotification On_Deleted;

        public virtual void UpdateParams_(SqlParamDictionary paramlist)
        {
        }


        /// <summary>
        /// Lists only the two key columns, so ReadReader_ALL and ParseRow_ALL map just positions 0
        /// and 1.
        /// </summary>
        private static String SelectAll = 
               "Select " +                               
                         "EslBranch.CompanyID, "               +                                           
                         "EslBranch.BranchID "               +                                                                                                   
               "from EslBranch ";


        /// <summary>
        /// Returns every link, with _BranchName and _BranchCode left unset, because ReadReader_ALL
        /// does not read them.
        /// </summary>
        public static List<EslBranch_Ex> FindAll(ISqlFactory sf)
        {
             EslBranch_Ex trgdto = new EslBranch_Ex();
             trgdto.SqlFactory = sf;

             List<EslBranch_Ex> list = trgdto.SelectList<EslBranch_Ex>(SelectAll, trgdto.BuildParams_, ReadReader_ALL);

             return list;
        }

        /// <summary>
        /// Maps positions 0 and 1 into the two Guid? keys; a value that isn't a boxed Guid gives
        /// null.
        /// </summary>
        private static void ParseRow_ALL(PersistentObject item, DataRow row)
        {           
            ((EslBranch_Ex)item)._CompanyID = GetRowValue(row, 0) as Guid?;
            ((EslBranch_Ex)item)._BranchID = GetRowValue(row, 1) as Guid?;        
        }

        /// <summary>
        /// Used by FindAll and Find; the value at position 0 must be CompanyID and the value at
        /// position 1 must be BranchID, matching SelectAll.
        /// </summary>
        private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
        {            
            ((EslBranch_Ex)item)._CompanyID = reader.GetField(0) as Guid?;
            ((EslBranch_Ex)item)._BranchID = reader.GetField(1) as Guid?;
        }

        
        
        /// <summary>
        /// Writes both key values into the dictionary under the names used in pk.
        /// </summary>
        public virtual void UpdateParams__CompanyID_BranchID(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@CompanyID", _CompanyID);
            SetParameterValue(paramlist, "@BranchID", _BranchID);

           }


        /// <summary>
        /// The condition needs both keys, so at most one row matches a given company and branch
        /// pair.
        /// </summary>
        private static String SelectBy_CompanyID_BranchID = SelectAll +
           " where CompanyID = @CompanyID  and BranchID = @BranchID ";


	    public static EslBranch_Ex Find(ISqlFactory sf, Guid companyid, Guid branchid)
	    {
            EslBranch_Ex trgdto = new EslBranch_Ex();
            trgdto.SqlFactory = sf;
            trgdto._CompanyID = companyid;
            trgdto._BranchID = branchid;
            
            EslBranch_Ex dto = trgdto.SelectSingleRow<EslBranch_Ex>
                 (SelectBy_CompanyID_BranchID, trgdto.BuildParams__CompanyID_BranchID, ReadReader_ALL);

	        return dto;
	    }



        public virtual void UpdateParams__CompanyID(SqlParamDictionary paramlist)
        {
            SetParameterValue(paramlist, "@CompanyID", _CompanyID);

           }


	    /// <summary>
	    /// This runs SelectBy_CompanyID, which is declared further down. ReadReader reads
	    /// the company, the branch, the name and the code by column name.
	    /// </summary>
	    public static List<EslBranch_Ex> FindByCompany(ISqlFactory sf, Guid companyid)
	    {
            EslBranch_Ex trgdto = new EslBranch_Ex();
            trgdto.SqlFactory = sf;
            trgdto._CompanyID = companyid;
            
            // The instance method ReadReader is passed here instead of ReadReader_ALL, so the
            // aliased BranchName and BranchCode columns are read into the result.
            List<EslBranch_Ex> resultlist = trgdto.SelectList<EslBranch_Ex>
                 (SelectBy_CompanyID, trgdto.BuildParams__CompanyID, trgdto.ReadReader);

	        return resultlist;
	    }



  /// <summary>
  /// An inner join, so an EslBranch row whose BranchID has no Branch row is left out of the
  /// results. The aliases BranchName and BranchCode are the names ParseRow and ReadReader look up.
  /// </summary>
  private static String SelectBy_CompanyID = "SELECT EslBranch.CompanyID, EslBranch.BranchID, Branch.Name AS BranchName, Branch.Code AS BranchCode FROM EslBranch " +
 "\r\n                      JOIN Branch ON Branch.ID=EslBranch.BranchID WHERE EslBranch.CompanyID=@CompanyID";


        public override void BuildDataParams()
        {
            base.BuildDataParams();

            IDbDataParameter _BranchName_param = SqlFactory.CreateParam("@BranchName", SqlDbType.NVarChar);
			_BranchName_param.SourceColumn = "BranchName";
            DataParams.Add("@BranchName", _BranchName_param);
            IDbDataParameter _BranchCode_param = SqlFactory.CreateParam("@BranchCode", SqlDbType.NVarChar);
			_BranchCode_param.SourceColumn = "BranchCode";
            DataParams.Add("@BranchCode", _BranchCode_param);
               }


        /// <summary>
        /// After the base values, copies the current _BranchName and _BranchCode into the entries
        /// named in BuildDataParams.
        /// </summary>
        public override void UpdateDataParameters(SqlParamDictionary paramlist)
        {
            base.UpdateDataParameters(paramlist);

                          SetParameterValue(paramlist, "@BranchName", _BranchName);          
                          SetParameterValue(paramlist, "@BranchCode", _BranchCode);          

            
        }

        /// <summary>
        /// Composite row condition passed to the inherited Update and Delete; it needs both keys to
        /// be set.
        /// </summary>
        private static string pk = "CompanyID = @CompanyID  and BranchID = @BranchID ";
		
        /// <summary>
        /// After the base parse, reads the two extra fields by column name, so it only finds values
        /// in rows from SelectBy_CompanyID, where those aliases exist.
        /// </summary>
        public override void ParseRow(DataRow row)
        {
            base.ParseRow(row);
                        _BranchName = GetRowValue(row, "BranchName") as String;                          
                        _BranchCode = GetRowValue(row, "BranchCode") as String;                          

                     }
               
        /// <summary>
        /// Calls the base reader first and then fills the name and code on item by column name, not
        /// by position.
        /// </summary>
        public override void ReadReader(PersistentObject item, ReaderWrapper reader)
        {
            base.ReadReader(item, reader);

                          ((EslBranch_Ex)item)._BranchName = reader.GetField("BRANCHNAME") as String;                   
                          ((EslBranch_Ex)item)._BranchCode = reader.GetField("BRANCHCODE") as String;                   

           }
        


        
        public virtual List<IDbDataParameter> BuildParams_()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();

            return paramlist;
        }

        public virtual List<IDbDataParameter> BuildParams__CompanyID_BranchID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            IDbDataParameter _CompanyID_param = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier); 
            SetParameterValue(_CompanyID_param, _CompanyID);
            paramlist.Add(_CompanyID_param);
            IDbDataParameter _BranchID_param = SqlFactory.CreateParam("@BranchID", SqlDbType.UniqueIdentifier); 
            SetParameterValue(_BranchID_param, _BranchID);
            paramlist.Add(_BranchID_param);

            
            return paramlist;
        }

        public virtual List<IDbDataParameter> BuildParams__CompanyID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            IDbDataParameter _CompanyID_param = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier); 
            SetParameterValue(_CompanyID_param, _CompanyID);
            paramlist.Add(_CompanyID_param);

            
            return paramlist;
        }

        
        /// <summary>
        /// Raises On_Updating, runs the inherited update limited by the composite pk, raises
        /// On_Updated, and returns the base call's row count.
        /// </summary>
        public override int Update()
        {
            if (On_Updating != null)
            {
                On_Updating();
            }
            int rows = Update(null, pk);
            if (On_Updated != null)
            {
                On_Updated();
            }
            return rows;
        }

        public override int Delete()
        {
            if (On_Deleting != null)
            {
                On_Deleting();
            }
            int rows = Delete(pk);
            if (On_Deleted != null)
            {
                On_Deleted();
            }
            return rows;
        }
      
    }
}
