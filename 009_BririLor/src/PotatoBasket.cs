/*
 * Maps a two-column table, an int ID and a string Potato, onto an object. The same two values pass
 * through a DataRow in ParseRow and ToRow, through a reader in ReadReader, and through SQL
 * parameters built in BuildDataParams and filled in UpdateDataParameters. The insert and update
 * texts refer to those parameters. The names @ID and @Potato must stay identical between the query
 * strings and the parameter dictionary. Copying runs through the setters via the IPotatoBasket
 * overload.
 */
using System;
using System.Data;
using System.Xml.Serialization;
using PersistentLib;

namespace BririLor
{
/// <summary>
/// The PotatoBasket class.
/// </summary>
[Serializable()]
	[TableAttribute("PotatoBasket")]
	public class PotatoBasket : PersistentTable, IPotatoBasket
	{

	/// <summary>
	/// The Fields enum.
	/// </summary>
	public enum Fields
	{
		_ID,
		_Potato,
	}
	protected int? _p_id;

	[ColumnAttribute("ID", typeof(int?), false)]
	[ParameterAttribute("@ID", SqlDbType.Int, "ID")]
	public virtual int? _ID
	{
		get { return _p_id; }
		set { SendPropertyChanging("_ID", value); _p_id = value; SendPropertyChanged("_ID"); }
	}


	protected string _p_potato;

	/// <summary>
	/// Both attributes give the length as 2147483647, which is int.MaxValue.
	/// </summary>
	[ColumnAttribute("Potato", typeof(string), 2147483647)]
	[ParameterAttribute("@Potato", SqlDbType.NVarChar, 2147483647, "Potato")]
	public virtual string _Potato
	{
		get { return _p_potato; }
		set { SendPropertyChanging("_Potato", value); _p_potato = value; SendPropertyChanged("_Potato"); }
	}


	public override string PhysicalTableName { get { return "PotatoBasket"; } }
	
	protected static string DefaultInsertQuery = "Insert into PotatoBasket ( ID, Potato) Values ( @ID, @Potato )";

	public override string InsertCommandText { get { return DefaultInsertQuery; } }
	
	#region " Updating "
	

	/// <summary>
	/// ID appears in the SET list, so an update also writes the ID column from the object's current
	/// _ID.
	/// </summary>
	protected static string DefaultUpdateSetQuery = "ID = @ID, Potato = @Potato";

	public override string UpdateCommandSetText { get { return DefaultUpdateSetQuery; } }

	#endregion

	#region " Copy "
	
	#region " InternalCopy "
protected virtual void InternalCopy(PotatoBasket existingobject)
	{
		if(existingobject == null)
			return;
		_p_id = existingobject._p_id;
		_p_potato = existingobject._p_potato;
	}
	#endregion

	public virtual void Copy(IPotatoBasket existingobject)
	{
		if(existingobject == null)
			return;
		_ID = existingobject._ID;
		_Potato = existingobject._Potato;
	}
	
	public virtual bool IsEqual(IPotatoBasket existingobject)
	{
		if(existingobject == null)
			return false;
		if(_ID != existingobject._ID)
			return false;
		if(_Potato != existingobject._Potato)
			return false;

		return true;
	}
	#endregion
	#region " Database Parsing "


	public override void ParseRow(DataRow row)
	{
		_ID = (int?)GetRowValue(row, "ID");
		_Potato = (string)GetRowValue(row, "Potato");
	}

	/// <summary>
	/// Writes into the item passed in, not into this object. An item that is not a PotatoBasket
	/// throws InvalidCastException.
	/// </summary>
	public override void ReadReader(PersistentObject item, ReaderWrapper reader)
	{
		((PotatoBasket)item)._ID = (int?)reader.GetField("ID");
		((PotatoBasket)item)._Potato = (string)reader.GetField("POTATO");
	}


	/// <summary>
	/// Fills the caller's row between BeforeToRow and AfterToRow and returns that same row, not a
	/// new one.
	/// </summary>
	public override DataRow ToRow(DataRow row)
	{
		base.BeforeToRow(row);
		SetRowValue(row, "ID", _ID);
		SetRowValue(row, "Potato", _Potato);
		base.AfterToRow(row);
		return row;
	}

	#endregion

	#region " Updating "


	public override void BuildDataParams()
	{
		DataParams = new SqlParamDictionary();
		IDbDataParameter param_id = SqlFactory.CreateParam("@ID", SqlDbType.Int);
		param_id.SourceColumn = "ID";
		DataParams.Add("@ID", param_id);
		IDbDataParameter param_potato = SqlFactory.CreateParam("@Potato", SqlDbType.NVarChar);
		param_potato.SourceColumn = "Potato";
		DataParams.Add("@Potato", param_potato);
	}

		
	public override void UpdateDataParameters(SqlParamDictionary paramlist)
	{
		SetParameterValue(paramlist, "@ID", _ID);
		SetParameterValue(paramlist, "@Potato", _Potato);
	}


	#endregion
	#region " ICopyable Members "

	/// <summary>
	/// The cast to IPotatoBasket is what selects the interface overload. Without it, the call would
	/// resolve back to this method and recurse without end. InitializeObject runs before any
	/// property values are copied.
	/// </summary>
	public virtual void Copy(PotatoBasket existingobject)
	{
		InitializeObject(existingobject);
		Copy(((IPotatoBasket)(existingobject)));
	}

	public virtual PotatoBasket Copy()
	{
		var copyobj = new PotatoBasket();
		copyobj.Copy(this);
		return copyobj;
	}
	/// <summary>
	/// Lets a caller get a copy typed as a subclass: new T() is filled through Copy(PotatoBasket).
	/// </summary>
	public virtual T Copy<T>() where T : PotatoBasket, new()
	{
		var copyobj = new T();
		copyobj.Copy(this);
		return copyobj;
	}
	#endregion

	private System.Xml.Serialization.XmlSerializer GetXmlSerializer()
	{
		return new System.Xml.Serialization.XmlSerializer(typeof(PotatoBasket));
	}

	#region "  Cloneable Members "

	public override void CopyDataFrom(PersistentObject existing)
	{
		Copy(((IPotatoBasket)existing));
	}
	public override PersistentObject GetCopy()
	{
		var copy = new PotatoBasket();
		copy.InitializeObject(this);
		copy.Copy(this);
		return copy;
	}
	/// <summary>
	/// A null argument passes the cast and yields false. A non-null argument that does not
	/// implement IPotatoBasket throws InvalidCastException instead of returning false.
	/// </summary>
	public override bool IsEqual(PersistentObject copy)
	{
		return IsEqual((IPotatoBasket)copy);
	}

	#endregion



}
}
