using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;
using PersistentLib;

namespace BririLor
{
    /// <summary>
    /// An employee of a company (Employee row), who can be given TeachMe categories to view.
    /// </summary>
    [Serializable]
    public class Employee_Ex : Employee, IComparable<Employee_Ex>
    {
        /// <summary>
        /// Employees are listed by last name, then first name.
        /// </summary>
        public int CompareTo(Employee_Ex that)
        {
            int byLast = String.Compare(_LName, that._LName, StringComparison.CurrentCulture);
            return byLast != 0 ? byLast : String.Compare(_FName, that._FName, StringComparison.CurrentCulture);
        }

        /// <summary>
        /// First and last name; until it is set it follows _FName and _LName.
        /// </summary>
        [XmlIgnore]
        public string _FullName
        {
            get { return _p_FullName ?? (_FName + " " + _LName); }
            set { _p_FullName = value; SendPropertyChanged("_FullName"); }
        }
        private string _p_FullName;

        /// <summary>
        /// Set when the employee may view the selected TeachMe category.
        /// </summary>
        [XmlIgnore]
        public bool _IsAttached
        {
            get { return _p_IsAttached; }
            set { _p_IsAttached = value; SendPropertyChanged("_IsAttached"); }
        }
        private bool _p_IsAttached;

        /// <summary>
        /// Set while the employee is being attached to or detached from a category.
        /// </summary>
        [XmlIgnore]
        public bool _SelectingWho
        {
            get { return _p_SelectingWho; }
            set { _p_SelectingWho = value; SendPropertyChanged("_SelectingWho"); }
        }
        private bool _p_SelectingWho;

        public override object RowID { get { return _ID; } }

        public event UpdateNotification On_Updating;
        public event UpdateNotification On_Updated;
        public event UpdateNotification On_Deleting;
        public event UpdateNotification On_Deleted;

        /// <summary>
        /// Key condition for Update and Delete.
        /// </summary>
        private static string pk = "ID = @ID ";

        /// <summary>
        /// The finders select every column of the table, so the row is read by column name
        /// through the record's own reader.
        /// </summary>
        private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
        {
            ((Employee)item).ReadReader(item, reader);
        }

        private static string SelectBy_CompanyID = "select * from Employee where CompanyID=@CompanyID";

        public static List<Employee_Ex> FindByCompany(ISqlFactory sf, Guid companyid)
        {
            Employee_Ex item = new Employee_Ex();
            item.SqlFactory = sf;
            item._CompanyID = companyid;
            return item.SelectList<Employee_Ex>(SelectBy_CompanyID, item.BuildParams__CompanyID, ReadReader_ALL);
        }

        public virtual List<IDbDataParameter> BuildParams__CompanyID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();
            IDbDataParameter CompanyID_param = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
            SetParameterValue(CompanyID_param, _CompanyID);
            paramlist.Add(CompanyID_param);
            return paramlist;
        }

        public override int Update()
        {
            if (On_Updating != null) { On_Updating(); }
            int count = Update(null, pk);
            if (On_Updated != null) { On_Updated(); }
            return count;
        }

        public override int Delete()
        {
            if (On_Deleting != null) { On_Deleting(); }
            int count = Delete(pk);
            if (On_Deleted != null) { On_Deleted(); }
            return count;
        }
    }
}
