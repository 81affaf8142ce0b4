/*
 * Extends the TvAdvisorGroup row with the device's name and code, joined from the Device table,
 * and with UI state: a deleting flag, a loading flag and the group's child rows. Each static
 * finder builds a search instance that holds the SqlFactory and the key field. It passes a query,
 * a parameter builder bound to that instance, and ReadReader_ALL to SelectList or SelectSingleRow.
 * LoadChildrensAsync runs FindByParent on a worker thread and replaces _Childrens with the result
 * sorted by device name.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Serialization;

using PersistentLib;
using BririLor;

namespace TvAdvisorLib
{
    /// <summary>
    /// A TV group (the row with no parent, whose device is the parent TV) or one of its child TVs.
    /// The device's name and code are not columns: the finders join them from the Device table.
    /// </summary>
    [Serializable()]
    public class TvAdvisorGroup_Ex : TvAdvisorGroup, IComparable<TvAdvisorGroup_Ex>
    {
        protected string _p_devicename;
        /// <summary>
        /// Unlike the table columns, this setter and the _DeviceCode setter call only
        /// SendPropertyChanged, not SendPropertyChanging.
        /// </summary>
        public virtual string _DeviceName
        {
            get { return _p_devicename; }
            set
            {
                _p_devicename = value;
                SendPropertyChanged("_DeviceName");
            }
        }

        protected string _p_devicecode;
        public virtual string _DeviceCode
        {
            get { return _p_devicecode; }
            set
            {
                _p_devicecode = value;
                SendPropertyChanged("_DeviceCode");
            }
        }

        /// <summary>
        /// Reads the table's columns and, where the query joined them, the device's name and code.
        /// </summary>
        public override void ReadReader(PersistentObject item, ReaderWrapper reader)
        {
            // The base call reads the five table columns. DEVICENAME and DEVICECODE are the
            // aliases that SelectWithDevice adds, and the select * finders carry no such columns.
            base.ReadReader(item, reader);
            ((TvAdvisorGroup_Ex)item)._DeviceName = (string)reader.GetField("DEVICENAME");
            ((TvAdvisorGroup_Ex)item)._DeviceCode = (string)reader.GetField("DEVICECODE");
        }

        private bool _p_Deleting;
        /// <summary>
        /// XmlIgnore keeps this UI-only flag out of XML serialization, as for _Childrens and
        /// _LoadingChildrens.
        /// </summary>
        [XmlIgnore]
        public bool _Deleting
        {
            get { return _p_Deleting; }
            set
            {
                _p_Deleting = value;
                SendPropertyChanged("_Deleting");
            }
        }

        #region Childrens

        /// <summary>
        /// Stays null until LoadChildrensAsync first succeeds. Each load assigns a new collection
        /// rather than filling the old one, so bindings see a single _Childrens change.
        /// </summary>
        private ObservableCollection<TvAdvisorGroup_Ex> _p_Childrens;
        [XmlIgnore]
        public ObservableCollection<TvAdvisorGroup_Ex> _Childrens
        {
            get { return _p_Childrens; }
            set
            {
                _p_Childrens = value;
                SendPropertyChanged("_Childrens");
            }
        }

        private bool _p_LoadingChildrens;
        [XmlIgnore]
        public bool _LoadingChildrens
        {
            get { return _p_LoadingChildrens; }
            set
            {
                _p_LoadingChildrens = value;
                SendPropertyChanged("_LoadingChildrens");
            }
        }

        /// <summary>
        /// Loads the child TVs of this group, listed by device name.
        /// </summary>
        public async void LoadChildrensAsync(Workspace pmSpace)
        {
            Task<List<TvAdvisorGroup_Ex>> task = Task<List<TvAdvisorGroup_Ex>>.Factory.StartNew(() =>
            {
                // If _ID is null, .Value throws inside the task. The empty catch then absorbs the
                // exception and leaves _Childrens as it was.
                return FindByParent(pmSpace._SqlFactory, _ID.Value);
            });
            _LoadingChildrens = true;
            try
            {
                List<TvAdvisorGroup_Ex> list = await task;
                // OrderBy uses the default string comparer, which puts null names first. For
                // example, names "TV-B", null and "TV-A" come out as null, "TV-A", "TV-B".
                _Childrens = new ObservableCollection<TvAdvisorGroup_Ex>(list.OrderBy(i => i._DeviceName));
            }
            catch { }
            finally
            {
                _LoadingChildrens = false;
            }
        }

        #endregion Childrens

        public int CompareTo(TvAdvisorGroup_Ex that)
        {
            // A null name sorts before any other name; a null "that" throws on the member access.
            return string.Compare(this._DeviceName, that._DeviceName);
        }

        //
        // Finders
        //
        private static void ReadReader_ALL(PersistentObject item, ReaderWrapper reader)
        {
            // ReadReader is virtual, so for a TvAdvisorGroup_Ex this also reads DEVICENAME and
            // DEVICECODE.
            item.ReadReader(item, reader);
        }

        /// <summary>
        /// The left join keeps group rows whose device is not found, leaving their name and code
        /// null. The trailing space lets each finder append its where clause directly.
        /// </summary>
        private static string SelectWithDevice = @"select TvAdvisorGroup.*, Device.Name as DeviceName, Device.Code as DeviceCode from TvAdvisorGroup left join Device on Device.ID=TvAdvisorGroup.DeviceID ";

        /// <summary>
        /// The groups of a company: the rows with no parent.
        /// </summary>
        public static List<TvAdvisorGroup_Ex> FindByCompanyParents(ISqlFactory sf, Guid companyid)
        {
            TvAdvisorGroup_Ex searchparam = new TvAdvisorGroup_Ex();
            // The SqlFactory must be set before the select, because BuildParams__CompanyID calls
            // SqlFactory.CreateParam on this same instance.
            searchparam.SqlFactory = sf;
            searchparam._CompanyID = companyid;
            return searchparam.SelectList<TvAdvisorGroup_Ex>(SelectBy_CompanyID_Parents, searchparam.BuildParams__CompanyID, ReadReader_ALL);
        }

        /// <summary>
        /// The query uses "is null" because "= null" matches no row in SQL, and the rows with no
        /// parent are the group heads.
        /// </summary>
        private static string SelectBy_CompanyID_Parents = SelectWithDevice + "where TvAdvisorGroup.CompanyID=@CompanyID and TvAdvisorGroup.ParentID is null";

        /// <summary>
        /// The child TVs of a group.
        /// </summary>
        public static List<TvAdvisorGroup_Ex> FindByParent(ISqlFactory sf, Guid parentid)
        {
            TvAdvisorGroup_Ex searchparam = new TvAdvisorGroup_Ex();
            searchparam.SqlFactory = sf;
            searchparam._ParentID = parentid;
            return searchparam.SelectList<TvAdvisorGroup_Ex>(SelectBy_ParentID, searchparam.BuildParams__ParentID, ReadReader_ALL);
        }

        private static string SelectBy_ParentID = SelectWithDevice + "where TvAdvisorGroup.ParentID=@ParentID";

        /// <summary>
        /// The group the device heads, or null.
        /// </summary>
        public static TvAdvisorGroup_Ex FindParentDevice(ISqlFactory sf, Guid deviceid)
        {
            TvAdvisorGroup_Ex searchparam = new TvAdvisorGroup_Ex();
            searchparam.SqlFactory = sf;
            searchparam._DeviceID = deviceid;
            return searchparam.SelectSingleRow<TvAdvisorGroup_Ex>(SelectBy_DeviceID_Parent, searchparam.BuildParams__DeviceID, ReadReader_ALL);
        }

        /// <summary>
        /// This query has no join, so the device name and code are not among the selected columns.
        /// </summary>
        private static string SelectBy_DeviceID_Parent = @"select * from TvAdvisorGroup where DeviceID=@DeviceID and ParentID is null";

        /// <summary>
        /// A row of the device in any group, as parent or as child, or null.
        /// </summary>
        public static TvAdvisorGroup_Ex FindIfDeviceExist(ISqlFactory sf, Guid deviceid)
        {
            TvAdvisorGroup_Ex searchparam = new TvAdvisorGroup_Ex();
            searchparam.SqlFactory = sf;
            searchparam._DeviceID = deviceid;
            return searchparam.SelectSingleRow<TvAdvisorGroup_Ex>(SelectBy_DeviceID, searchparam.BuildParams__DeviceID, ReadReader_ALL);
        }

        /// <summary>
        /// Matches parent and child rows alike; the query has no ordering among multiple matches.
        /// </summary>
        private static string SelectBy_DeviceID = @"select * from TvAdvisorGroup where DeviceID=@DeviceID";

        /// <summary>
        /// Writes the device's data into every group row of the device. An UPDATE run through
        /// SelectSingleRow: no row comes back to read.
        /// </summary>
        public static TvAdvisorGroup_Ex UpdateJsonData(ISqlFactory sf, string datajson, Guid deviceid)
        {
            TvAdvisorGroup_Ex searchparam = new TvAdvisorGroup_Ex();
            searchparam.SqlFactory = sf;
            searchparam._DataJson = datajson;
            searchparam._DeviceID = deviceid;
            return searchparam.SelectSingleRow<TvAdvisorGroup_Ex>(UpdateBy_DeviceID_DataJson, searchparam.BuildParams__DataJson_DeviceID, ReadReader_ALL);
        }

        /// <summary>
        /// Filters on DeviceID only, with no CompanyID or ParentID condition, so every row of the
        /// device, in any group, gets the same DataJson.
        /// </summary>
        private static string UpdateBy_DeviceID_DataJson = @"update TvAdvisorGroup set DataJson=@DataJson where DeviceID=@DeviceID";

        public virtual List<IDbDataParameter> BuildParams__CompanyID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();

            IDbDataParameter param_CompanyID = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
            SetParameterValue(param_CompanyID, _CompanyID);
            paramlist.Add(param_CompanyID);

            return paramlist;
        }

        public virtual List<IDbDataParameter> BuildParams__ParentID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();

            IDbDataParameter param_ParentID = SqlFactory.CreateParam("@ParentID", SqlDbType.UniqueIdentifier);
            SetParameterValue(param_ParentID, _ParentID);
            paramlist.Add(param_ParentID);

            return paramlist;
        }

        public virtual List<IDbDataParameter> BuildParams__DeviceID()
        {
            List<IDbDataParameter> paramlist = new List<IDbDataParameter>();

            IDbDataParameter param_DeviceID = SqlFactory.CreateParam("@DeviceID", SqlDbType.UniqueIdentifier);
            SetParameterValue(param_DeviceID, _DeviceID);
            paramlist.Add(param_DeviceID);

            return paramlist;
        }

        public virtual List<IDbDataParameter> BuildParams__DataJson_DeviceID()
        {
            // Starts from the @DeviceID list and adds @DataJson, which gives exactly the two
            // parameters the update statement names.
            List<IDbDataParameter> paramlist = BuildParams__DeviceID();

            IDbDataParameter param_DataJson = SqlFactory.CreateParam("@DataJson", SqlDbType.NVarChar);
            SetParameterValue(param_DataJson, _DataJson);
            paramlist.Add(param_DataJson);

            return paramlist;
        }

        public override int Delete()
        {
            // Deletes by this object's ID alone, using the criteria in pk.
            return Delete(pk);
        }

        private static string pk = @"ID = @ID ";
    }
}
