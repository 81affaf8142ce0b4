/*
 * Holds an int ID and a string Potato behind setters that call SendPropertyChanging before each
 * assignment and SendPropertyChanged after it. InternalCopy writes the fields directly without
 * those calls. Copy goes through the setters. IsEqual compares both values with the != operator.
 */
using PersistentLib;

namespace BririLor
{
public class PotatoBasket_Base : BaseTable, IPotatoBasket {

    public enum Fields
    {
        _ID,
        _Potato,
    }

	protected int? _p_id;

	public virtual int? _ID
	{
		get { return _p_id; }
		set { SendPropertyChanging("_ID", value);
            _p_id = value;
            SendPropertyChanged("_ID"); }
	}

	protected string _p_potato;

	public virtual string _Potato
	{
		get { return _p_potato; }
		set { SendPropertyChanging("_Potato", value);
            _p_potato = value;
            SendPropertyChanged("_Potato"); }
	}


    #region " InternalCopy "

    protected virtual void InternalCopy(PotatoBasket_Base existingobject)
    {
        if (existingobject == null)
            return;

        _p_id = existingobject._p_id;
        _p_potato = existingobject._p_potato;
    }
    #endregion


    #region " Copy "
  

    public virtual void Copy(IPotatoBasket existingobject)
    {
        if (existingobject == null)
            return;


        _ID = existingobject._ID;
        _Potato = existingobject._Potato;
    }



    public virtual bool IsEqual(IPotatoBasket existingobject)
	{
        if (existingobject == null)
            return false;

        if (_ID != existingobject._ID)
            return false;
        // Strings compare by content, so two distinct instances with the same characters count as
        // equal, and null equals only null.
        if (_Potato != existingobject._Potato)
            return false;

		return true;
	}
	#endregion



}
}
