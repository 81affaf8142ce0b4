/*
 * Maps one row of the ButlerRole table to an object with three nullable columns, each kept in a
 * protected backing field whose setter raises change notifications. Values travel between the
 * object and storage through DataRow (ParseRow, ToRow), a reader (ReadReader) and named SQL
 * parameters (BuildDataParams, UpdateDataParameters), which the insert text and update SET text
 * refer to by the same @ID, @Code and @Description names. The Copy, GetCopy and IsEqual overloads
 * all end in the interface-level copy and compare, so copies and comparisons cover just these
 * three columns.
 */
using System;
using System.Xml.Serialization;
using System.Reflection;
using System.Data;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using PersistentLib;

namespace BririLor
{
[PersistentLib.TableAttribute("ButlerRole")]
[Serializable()]
public class ButlerRole : PersistentTable, IButlerRole
{

    #region Constructors and copiers
    public ButlerRole() : base()
    {
    }

    /// <summary>
    /// The @ placeholders here must match the keys that BuildDataParams and UpdateDataParameters
    /// use, or the command will run with unbound parameters.
    /// </summary>
    protected static string DefaultInsertQuery = "Insert into ButlerRole ( ID, Code, Description) Values ( @ID, @Code, @Description )";
    protected static string DefaultUpdateSetQuery = "ID = @ID, Code = @Code, Description = @Description";

    /// <summary>
    /// Parsable ENUM type to access/query properties generically. If you add members to this class, make sure to keep this up to date, You can run CodeRush peroperty refactoring to get a new list.
    /// </summary>
    public enum Fields 
    {
        /// <summary>
        /// Member names mirror the property names, so the enum can be parsed to reach a property by
        /// name.
        /// </summary>
        _ID,
        _Code,
        _Description,
    }
    #endregion 

    #region Code for Column Name ID
    /// <summary>
    /// Standard property for the database column ID
    /// </summary>
    protected Guid? _p_id;
    /// <summary>
    /// Property wrapper for _p_id
    /// <para></para>
    /// </summary>
    [PersistentLib.ColumnAttribute("ID", typeof( Guid? ),false)]
    [PersistentLib.ParameterAttribute("@ID", System.Data.SqlDbType.UniqueIdentifier, "ID" )]
    public virtual Guid? _ID
    {
        get
        {
            return _p_id;
        }
        set
        {
            SendPropertyChanging("_ID",value);
            _p_id = value;
            SendPropertyChanged("_ID");
        }
    } // _ID
    #endregion Code for Column Name ID


    #region Code for Column Name Code
    /// <summary>
    /// Standard property for the database column Code
    /// </summary>
    protected int? _p_code;
    /// <summary>
    /// Property wrapper for _p_code
    /// <para></para>
    /// </summary>
    [PersistentLib.ColumnAttribute("Code", typeof( int? ),false)]
    [PersistentLib.ParameterAttribute("@Code", System.Data.SqlDbType.Int, "Code" )]
    public virtual int? _Code
    {
        get
        {
            return _p_code;
        }
        set
        {
            SendPropertyChanging("_Code",value);
            _p_code = value;
            SendPropertyChanged("_Code");
        }
    } // _Code
    #endregion Code for Column Name Code


    #region Code for Column Name Description
    /// <summary>
    /// Standard property for the database column Description
    /// </summary>
    protected string _p_description;
    /// <summary>
    /// Property wrapper for _p_description
    /// <para></para>
    /// </summary>
    [PersistentLib.ColumnAttribute("Description", typeof( string ),50)]
    [PersistentLib.ParameterAttribute("@Description", System.Data.SqlDbType.NVarChar, 50, "Description" )]
    public virtual string _Description
    {
        get
        {
            return _p_description;
        }
        set
        {
            SendPropertyChanging("_Description",value);
            _p_description = value;
            SendPropertyChanged("_Description");
        }
    } // _Description
    #endregion Code for Column Name Description
    #region Data Functions
    public override string PhysicalTableName
    {
        get
        {
            return "ButlerRole";
        }
    }

    public override string InsertCommandText
    {
        get
        {
            return DefaultInsertQuery;
        }
    }
    
    public override string UpdateCommandSetText
    {
        get
        {
            return DefaultUpdateSetQuery;
        }
    }
    
    /// <summary>
    /// Assigns the backing fields directly, so no change notifications are raised; a null source
    /// leaves this object untouched.
    /// </summary>
    protected virtual void InternalCopy(ButlerRole existingobject)
    {
        if(existingobject == null)
           return;
        _p_id = existingobject._p_id;
        _p_code = existingobject._p_code;
        _p_description = existingobject._p_description;
    } // public void یCopy( [ButlerRole] existingobject )

    /// <summary>
    /// Goes through the property setters, so each of the three assignments raises changing and
    /// changed notifications; a null source is ignored.
    /// </summary>
    public virtual void Copy(IButlerRole existingobject)
    {
        if(existingobject == null)
           return;
        this._ID = existingobject._ID;
        this._Code = existingobject._Code;
        this._Description = existingobject._Description;
    } // public void یCopyFromInterface( [ButlerRole] existingobject )

    /// <summary>
    /// Uses the nullable == operators, so two nulls count as equal and null against a value does
    /// not; Description is compared by string value. A null argument gives false.
    /// </summary>
    public virtual bool IsEqual(IButlerRole existingobject)
    {
        if(existingobject == null)
        {
            return false;
        }

        if(this._ID != existingobject._ID)
        {
            return false;
        }

        if(this._Code != existingobject._Code)
        {
            return false;
        }

        if(this._Description != existingobject._Description)
        {
            return false;
        }

        return true;
    } // public bool یIsEqual( [ButlerRole] existingobject )

    #endregion Data Functions
    #region Synchronous Functions
    /// <summary>
    /// Each column is read by its DataRow name and cast to the property type, and the setters fire
    /// notifications as values load.
    /// </summary>
    public override void ParseRow(DataRow row)
    {
            _ID = (Guid?)GetRowValue(row,"ID");
            _Code = (int?)GetRowValue(row,"Code");
            _Description = (string)GetRowValue(row,"Description");
    } // public override void یParseRow( [System.Data.DataRow] row )

    /// <summary>
    /// Fills the passed item, not this object; the cast throws InvalidCastException when item is
    /// not a ButlerRole.
    /// </summary>
    public override void ReadReader(PersistentObject item, ReaderWrapper reader)
    {
            ((ButlerRole)item)._ID = (Guid?)reader.GetField("ID");
            ((ButlerRole)item)._Code = (int?)reader.GetField("CODE");
            ((ButlerRole)item)._Description = (string)reader.GetField("DESCRIPTION");
    } // public override void یReadReader( [PersistentLib.PersistentObject] item; [PersistentLib.ReaderWrapper] reader )

    /// <summary>
    /// The three writes sit between BeforeToRow and AfterToRow, and the same row instance is
    /// returned.
    /// </summary>
    public override DataRow ToRow(DataRow row)
    {
        base.BeforeToRow(row);
        SetRowValue(row,"ID",_ID);
        SetRowValue(row,"Code",_Code);
        SetRowValue(row,"Description",_Description);
        base.AfterToRow(row);
        return row;
    } // public override DataRow یToRow( [System.Data.DataRow] row )

    /// <summary>
    /// Replaces DataParams with a fresh dictionary; SourceColumn ties each parameter to the DataRow
    /// column of the same name.
    /// </summary>
    public override void BuildDataParams()
    {
    DataParams = new SqlParamDictionary();
            {
                IDbDataParameter param = SqlFactory.CreateParam("@ID",SqlDbType.UniqueIdentifier);
                param.SourceColumn = "ID";
                DataParams.Add("@ID", param);
            }
            {
                IDbDataParameter param = SqlFactory.CreateParam("@Code",SqlDbType.Int);
                param.SourceColumn = "Code";
                DataParams.Add("@Code", param);
            }
            {
                IDbDataParameter param = SqlFactory.CreateParam("@Description",SqlDbType.NVarChar);
                param.SourceColumn = "Description";
                DataParams.Add("@Description", param);
            }
    }

    /// <summary>
    /// Writes current values into an existing dictionary by key, so the keys must already be there,
    /// as BuildDataParams creates them.
    /// </summary>
    public override void UpdateDataParameters(SqlParamDictionary paramlist)
    {
        SetParameterValue(paramlist,"@ID",_ID);
        SetParameterValue(paramlist,"@Code",_Code);
        SetParameterValue(paramlist,"@Description",_Description);
    } // public override void یUpdateParameters( [PersistentLib.SqlParamDictionary] paramlist )

    public virtual void Copy(ButlerRole existingobject)
    {
        // InitializeObject runs before the column values are copied through the setters.
        InitializeObject(existingobject);
        this.Copy((IButlerRole)existingobject);
    }

    public virtual ButlerRole Copy( )
    {
        // Because this is typed ButlerRole, the call resolves to Copy(ButlerRole), so the new
        // object is initialized from this one as well as given its values.
        ButlerRole tmp = new ButlerRole();
        tmp.Copy(this);
        return tmp;
    }

    public virtual T Copy< T >() where T : ButlerRole, new()
    {
        // Lets a subclass get a copy of its own type, but only the three ButlerRole columns are
        // carried over.
        T tmp = new T();
        tmp.Copy(this);
        return tmp;
    }

    private XmlSerializer GetXmlSerializer()
    {
        // A new serializer for ButlerRole is built on each call.
        return new XmlSerializer(typeof(ButlerRole));
    } // private XmlSerializer یGetXmlSerializer( )

    public override void CopyDataFrom(PersistentObject existing)
    {
        // Copies data only, with no InitializeObject; the cast throws when existing does not
        // implement IButlerRole.
        Copy((IButlerRole)existing);
    } // public override void یCopyDataFrom( PersistentObject existing )

    public override PersistentObject GetCopy()
    {
        ButlerRole origcopy = new ButlerRole();
        // Copy(this) below also resolves to Copy(ButlerRole), which calls InitializeObject again
        // before copying values.
        origcopy.InitializeObject(this);
        origcopy.Copy(this);
        return origcopy;
    } // public override PersistentObject یGetCopy( )

    public override bool IsEqual( PersistentObject copy)
    {
        // A null copy casts to null and yields false; an object that does not implement
        // IButlerRole throws InvalidCastException.
        return IsEqual((IButlerRole)copy);
    } // public override bool یIsEqual( PersistentObject copy )

    #endregion Synchronous Functions
} // public class ButlerRole
}
