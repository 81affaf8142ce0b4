/*
 * Maps a table with a Guid key, a Guid company id and three length-limited text columns to an
 * object that PersistentTable can insert, update, load and copy. The SQL text, the Column and
 * Parameter attributes, BuildDataParams and UpdateDataParameters all use the same parameter names,
 * so a column must be renamed in each of them together. Rows enter through ParseRow from a DataRow
 * or ReadReader from a reader, and leave through ToRow or through parameter values.
 * CompanyBranchDeviceColumn_Base repeats the same fields and comparison without any table mapping.
 */
using System;
using System.Data;
using System.Web;
using System.Xml.Serialization;
using PersistentLib;


namespace BririLor
{
	/// <summary>
	/// Copy and IsEqual accept this interface, so data can move between the mapped class and
	/// CompanyBranchDeviceColumn_Base.
	/// </summary>
	public interface ICompanyBranchDeviceColumn 
{
		System.Nullable<System.Guid> _ID { get; set; }
		System.Nullable<System.Guid> _CompanyID { get; set; }
		string _Detail { get; set; }
		string _DetailName { get; set; }
		string _DetailDataType { get; set; }
}

// public class in public namespace
[Serializable]
[Table("CompanyBranchDeviceColumn")]

public class CompanyBranchDeviceColumn : PersistentTable, ICompanyBranchDeviceColumn
{
    // default statements.
    protected static string DefaultInsertQuery =
        "Insert into CompanyBranchDeviceColumn ( ID, CompanyID, Detail, DetailName, DetailDataType) "
        + "Values ( "
        + "@ID, "
        + "@CompanyID, "
        + "@Detail, "
        + "@DetailName, "
        + "@DetailDataType )";
    /// <summary>
    /// Holds only the assignments of an UPDATE, without the UPDATE keyword or a WHERE clause; ID is
    /// among the assigned columns.
    /// </summary>
    protected static string DefaultUpdateSetQuery =
        "ID = @ID, " 
        + "CompanyID = @CompanyID, " 
        + "Detail = @Detail, " 
        + "DetailName = @DetailName, " 
        + "DetailDataType = @DetailDataType";

    // private declarations
    protected System.Nullable<System.Guid> _p_id;
    protected System.Nullable<System.Guid> _p_companyid;
    protected string _p_detail;
    protected string _p_detailname;
    protected string _p_detaildatatype;


	// public accessors
	public enum Fields 
	{
		 /// <summary>
		 /// Member names match the property names exactly, including the leading underscore.
		 /// </summary>
		 _ID
		, _CompanyID
		, _Detail
		, _DetailName
		, _DetailDataType
	}

	// properties
	
	[Column("ID", typeof(System.Nullable<System.Guid>), false)]
	[Parameter("@ID", SqlDbType.UniqueIdentifier, "ID")]
	public virtual System.Nullable<System.Guid> _ID 
	{
		get { return _p_id;}
		set
		{
			// The changing call gets the incoming value while the field still holds the old one;
			// the changed call follows the store.
			SendPropertyChanging("_ID", value);
			_p_id = value;
			SendPropertyChanged("_ID");
		}
	}
	[Column("CompanyID", typeof(System.Nullable<System.Guid>), false)]
	[Parameter("@CompanyID", SqlDbType.UniqueIdentifier, "CompanyID")]
	public virtual System.Nullable<System.Guid> _CompanyID 
	{
		get { return _p_companyid;}
		set
		{
			SendPropertyChanging("_CompanyID", value);
			_p_companyid = value;
			SendPropertyChanged("_CompanyID");
		}
	}
	/// <summary>
	/// The 50 here and in the Parameter attribute is the column width; DetailName allows 100 and
	/// DetailDataType 50.
	/// </summary>
	[Column("Detail", typeof(string), 50)]
	[Parameter("@Detail", SqlDbType.NVarChar, 50, "Detail")]
	public virtual string _Detail 
	{
		get { return _p_detail;}
		set
		{
			SendPropertyChanging("_Detail", value);
			_p_detail = value;
			SendPropertyChanged("_Detail");
		}
	}
	[Column("DetailName", typeof(string), 100)]
	[Parameter("@DetailName", SqlDbType.NVarChar, 100, "DetailName")]
	public virtual string _DetailName 
	{
		get { return _p_detailname;}
		set
		{
			SendPropertyChanging("_DetailName", value);
			_p_detailname = value;
			SendPropertyChanged("_DetailName");
		}
	}
	[Column("DetailDataType", typeof(string), 50)]
	[Parameter("@DetailDataType", SqlDbType.NVarChar, 50, "DetailDataType")]
	public virtual string _DetailDataType 
	{
		get { return _p_detaildatatype;}
		set
		{
			SendPropertyChanging("_DetailDataType", value);
			_p_detaildatatype = value;
			SendPropertyChanged("_DetailDataType");
		}
	}
	
	// properties
	public override string PhysicalTableName { get{ return "CompanyBranchDeviceColumn";} }
	// queries
	public override string InsertCommandText { get { return DefaultInsertQuery;}}
	public override string UpdateCommandSetText { get { return DefaultUpdateSetQuery;}}
	
	// methods
	protected virtual void InternalCopy(CompanyBranchDeviceColumn existingobject)
	{
		// A null source returns without touching any field.
		if (existingobject == null)
		{
			return;
		}

		// Writes backing fields directly, so no changing or changed calls are made, unlike Copy.
		_p_id = existingobject._p_id;
		_p_companyid = existingobject._p_companyid;
		_p_detail = existingobject._p_detail;
		_p_detailname = existingobject._p_detailname;
		_p_detaildatatype = existingobject._p_detaildatatype;
	}

	public virtual void Copy(ICompanyBranchDeviceColumn existingobject)
	{
		if (existingobject == null)
		{
			return;
		}

		// Assigns through the setters, so all five fields make their change calls.
		_ID = existingobject._ID;
		_CompanyID = existingobject._CompanyID;
		_Detail = existingobject._Detail;
		_DetailName = existingobject._DetailName;
		_DetailDataType = existingobject._DetailDataType;
	}
	
	public virtual bool IsEqual(ICompanyBranchDeviceColumn existingobject)
	{
		if (existingobject == null)
		{
			return false;
		}
	
		
		// Both null are equal, exactly one null is unequal, otherwise values are compared; ID is
		// included, so rows with identical data but different keys are unequal.
		if ((_ID == null && existingobject._ID != null)
			|| (_ID != null && existingobject._ID == null)
			|| (_ID != null && !_ID.Equals(existingobject._ID)))
		{
 		    return false;
		}
		
		
		if ((_CompanyID == null && existingobject._CompanyID != null)
			|| (_CompanyID != null && existingobject._CompanyID == null)
			|| (_CompanyID != null && !_CompanyID.Equals(existingobject._CompanyID)))
		{
 		    return false;
		}
		
		
		// Object.Equals treats two nulls as equal and compares strings ordinally, so "Abc" and
		// "abc" differ.
		if (!Object.Equals(_Detail, existingobject._Detail))
		{
 		    return false;
		}
		
		
		if (!Object.Equals(_DetailName, existingobject._DetailName))
		{
 		    return false;
		}
		
		
		if (!Object.Equals(_DetailDataType, existingobject._DetailDataType))
		{
 		    return false;
		}
		return true;
	}


    public override void ParseRow(DataRow row)
    {
		// Each cast assumes GetRowValue returns null or a value of the property's type; another
		// type throws InvalidCastException.
		_ID = (System.Nullable<System.Guid>)GetRowValue(row, "ID");
		_CompanyID = (System.Nullable<System.Guid>)GetRowValue(row, "CompanyID");
		_Detail = (string)GetRowValue(row, "Detail");
		_DetailName = (string)GetRowValue(row, "DetailName");
		_DetailDataType = (string)GetRowValue(row, "DetailDataType");
    }

    /// <summary>
    /// The item is cast to this class, so passing a different PersistentObject type throws
    /// InvalidCastException.
    /// </summary>
    public override void ReadReader(PersistentObject item, ReaderWrapper reader)
    {
		((CompanyBranchDeviceColumn)item)._ID = (System.Nullable<System.Guid>)reader.GetField("ID");
		((CompanyBranchDeviceColumn)item)._CompanyID = (System.Nullable<System.Guid>)reader.GetField("COMPANYID");
		((CompanyBranchDeviceColumn)item)._Detail = (string)reader.GetField("DETAIL");
		((CompanyBranchDeviceColumn)item)._DetailName = (string)reader.GetField("DETAILNAME");
		((CompanyBranchDeviceColumn)item)._DetailDataType = (string)reader.GetField("DETAILDATATYPE");
    }
    public override DataRow ToRow(DataRow row)
    {
 		// Column values are written between BeforeToRow and AfterToRow; the same row instance is
 		// returned.
 		BeforeToRow(row);
		SetRowValue(row, "ID", _ID);
		SetRowValue(row, "CompanyID", _CompanyID);
		SetRowValue(row, "Detail", _Detail);
		SetRowValue(row, "DetailName", _DetailName);
		SetRowValue(row, "DetailDataType", _DetailDataType);
		AfterToRow(row);
        return row;
    }
    public override void BuildDataParams()
    {
        // Replaces any earlier dictionary, so parameters built before are dropped.
        DataParams = new SqlParamDictionary();
        IDbDataParameter newparam;
		// Each parameter gets its SourceColumn, binding it to the DataRow column of the same name.
		newparam = SqlFactory.CreateParam("@ID", SqlDbType.UniqueIdentifier);
		newparam.SourceColumn = "ID";
		DataParams.Add("@ID", newparam);
		newparam = SqlFactory.CreateParam("@CompanyID", SqlDbType.UniqueIdentifier);
		newparam.SourceColumn = "CompanyID";
		DataParams.Add("@CompanyID", newparam);
		newparam = SqlFactory.CreateParam("@Detail", SqlDbType.NVarChar);
		newparam.SourceColumn = "Detail";
		DataParams.Add("@Detail", newparam);
		newparam = SqlFactory.CreateParam("@DetailName", SqlDbType.NVarChar);
		newparam.SourceColumn = "DetailName";
		DataParams.Add("@DetailName", newparam);
		newparam = SqlFactory.CreateParam("@DetailDataType", SqlDbType.NVarChar);
		newparam.SourceColumn = "DetailDataType";
		DataParams.Add("@DetailDataType", newparam);
    }
	
    public override void UpdateDataParameters(SqlParamDictionary paramlist)
    {
		// Keys must match the names added in BuildDataParams.
		SetParameterValue(paramlist, "@ID", _ID);
		SetParameterValue(paramlist, "@CompanyID", _CompanyID);
		SetParameterValue(paramlist, "@Detail", _Detail);
		SetParameterValue(paramlist, "@DetailName", _DetailName);
		SetParameterValue(paramlist, "@DetailDataType", _DetailDataType);
    }

    public override void CopyDataFrom(PersistentObject existing)
    {
        // The cast throws InvalidCastException for an object that does not implement the
        // interface.
        Copy((ICompanyBranchDeviceColumn)existing);
    }
    public override PersistentObject GetCopy()
    {
        // Copy(this) picks the class overload, which calls InitializeObject again before copying
        // the fields.
        CompanyBranchDeviceColumn thiscopy = new CompanyBranchDeviceColumn();
        thiscopy.InitializeObject(this);
        thiscopy.Copy(this);
        return thiscopy;
    }
    public override bool IsEqual(PersistentObject copy)
    {
        // A null argument casts to null, and the interface overload then returns false.
        return IsEqual((ICompanyBranchDeviceColumn)copy);
    }
	public virtual void Copy(CompanyBranchDeviceColumn existingobject)
	{
		// InitializeObject runs before the null check in the interface Copy.
		InitializeObject(existingobject);
	    // The cast selects the interface overload; without it the call would resolve to this
	    // method and recurse without end.
	    Copy((ICompanyBranchDeviceColumn)existingobject);
	}

	public virtual CompanyBranchDeviceColumn Copy()
	{
		// Produces a new object through the class overload of Copy, so both InitializeObject and
		// the field setters run.
		CompanyBranchDeviceColumn newcopy = new CompanyBranchDeviceColumn();
	    newcopy.Copy(this);
        return newcopy;
	}

	public virtual T Copy<T>() where T : CompanyBranchDeviceColumn, new()
	{
		// T may override Copy, so the derived type controls how this object's data lands in the
		// new instance.
		T newcopy = new T();
	    newcopy.Copy(this);
        return newcopy;
	}

    private XmlSerializer GetXmlSerializer()
    {
        // A new serializer for this type is built on each call.
        XmlSerializer serializer = new XmlSerializer(typeof(CompanyBranchDeviceColumn));
        return serializer;
    }
}

/// <summary>
/// Same fields, setters, copy and comparison as the mapped class, but with no table attributes, SQL
/// text or row and parameter mapping.
/// </summary>
public class CompanyBranchDeviceColumn_Base : BaseTable, ICompanyBranchDeviceColumn
{
    // private declarations
    protected System.Nullable<System.Guid> _p_id;
    protected System.Nullable<System.Guid> _p_companyid;
    protected string _p_detail;
    protected string _p_detailname;
    protected string _p_detaildatatype;


	// public accessors
	public enum Fields 
	{
		 _ID
		, _CompanyID
		, _Detail
		, _DetailName
		, _DetailDataType
	}

	// properties
	
	public virtual System.Nullable<System.Guid> _ID 
	{
		get { return _p_id;}
		set
		{
			SendPropertyChanging("_ID", value);
			_p_id = value;
			SendPropertyChanged("_ID");
		}
	}
	public virtual System.Nullable<System.Guid> _CompanyID 
	{
		get { return _p_companyid;}
		set
		{
			SendPropertyChanging("_CompanyID", value);
			_p_companyid = value;
			SendPropertyChanged("_CompanyID");
		}
	}
	public virtual string _Detail 
	{
		get { return _p_detail;}
		set
		{
			SendPropertyChanging("_Detail", value);
			_p_detail = value;
			SendPropertyChanged("_Detail");
		}
	}
	public virtual string _DetailName 
	{
		get { return _p_detailname;}
		set
		{
			SendPropertyChanging("_DetailName", value);
			_p_detailname = value;
			SendPropertyChanged("_DetailName");
		}
	}
	public virtual string _DetailDataType 
	{
		get { return _p_detaildatatype;}
		set
		{
			SendPropertyChanging("_DetailDataType", value);
			_p_detaildatatype = value;
			SendPropertyChanged("_DetailDataType");
		}
	}
	
	// methods
	protected virtual void InternalCopy(CompanyBranchDeviceColumn_Base existingobject)
	{
		// Null leaves every field as it is.
		if (existingobject == null)
		{
			return;
		}

		// Direct field writes with no change calls.
		_p_id = existingobject._p_id;
		_p_companyid = existingobject._p_companyid;
		_p_detail = existingobject._p_detail;
		_p_detailname = existingobject._p_detailname;
		_p_detaildatatype = existingobject._p_detaildatatype;
	}

	public virtual void Copy(ICompanyBranchDeviceColumn existingobject)
	{
		if (existingobject == null)
		{
			return;
		}

		// Through the setters, so each field makes its change calls.
		_ID = existingobject._ID;
		_CompanyID = existingobject._CompanyID;
		_Detail = existingobject._Detail;
		_DetailName = existingobject._DetailName;
		_DetailDataType = existingobject._DetailDataType;
	}
	
	public virtual bool IsEqual(ICompanyBranchDeviceColumn existingobject)
	{
		if (existingobject == null)
		{
			return false;
		}
	
		
		// Both null counts as equal, exactly one null as unequal, otherwise values are compared.
		if ((_ID == null && existingobject._ID != null)
			|| (_ID != null && existingobject._ID == null)
			|| (_ID != null && !_ID.Equals(existingobject._ID)))
		{
			return false;
		}
		
		
		if ((_CompanyID == null && existingobject._CompanyID != null)
			|| (_CompanyID != null && existingobject._CompanyID == null)
			|| (_CompanyID != null && !_CompanyID.Equals(existingobject._CompanyID)))
		{
			return false;
		}
		
		
		// Ordinal string equality, with two nulls treated as equal.
		if (!Object.Equals(_Detail, existingobject._Detail))
		{
			return false;
		}
		
		
		if (!Object.Equals(_DetailName, existingobject._DetailName))
		{
			return false;
		}
		
		
		if (!Object.Equals(_DetailDataType, existingobject._DetailDataType))
		{
			return false;
		}
		return true;
	}
}
}
