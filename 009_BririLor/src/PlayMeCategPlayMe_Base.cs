/*
 * Holds the same three values as PlayMeCategPlayMe on a BaseTable subclass and has no table, SQL
 * or row mapping. Each setter writes its field between SendPropertyChanging and
 * SendPropertyChanged, while InternalCopy bypasses both; Copy takes values from any
 * IPlayMeCategPlayMe, and IsEqual compares all three values.
 */
namespace BririLor
{
	using System;
	using System.Data.SqlClient;
	using System.Xml.Serialization;
	using PersistentLib;
    using BririLor;

	public class PlayMeCategPlayMe_Base : BaseTable, IPlayMeCategPlayMe
	{
		public enum Fields
		{
			_PlayMeID,
            _PlayMeCategID,
            _No
		}

		protected System.Nullable<System.Guid> _p_playmeid;
		public virtual System.Nullable<System.Guid> _PlayMeID
		{
			get { return this._p_playmeid; }
			set 
			{
                SendPropertyChanging("_PlayMeID", value);
                this._p_playmeid = value;
                SendPropertyChanged("_PlayMeID");
			}
		}

		protected System.Nullable<System.Guid> _p_playmecategid;
		public virtual System.Nullable<System.Guid> _PlayMeCategID
		{
			get { return this._p_playmecategid; }
			set 
			{
                SendPropertyChanging("_PlayMeCategID", value);
                this._p_playmecategid = value;
                SendPropertyChanged("_PlayMeCategID");
			}
		}

		protected System.Nullable<int> _p_no;
		public virtual System.Nullable<int> _No
		{
			get { return this._p_no; }
			set 
			{
                SendPropertyChanging("_No", value);
                this._p_no = value;
                SendPropertyChanged("_No");
			}
		}

		/// <summary>
		/// Copies the fields straight from another PlayMeCategPlayMe_Base and makes no change
		/// calls; a null source is ignored.
		/// </summary>
		protected virtual void InternalCopy(PlayMeCategPlayMe_Base existingobject)
		{
			if (existingobject == null) return;
            this._p_playmeid = existingobject._p_playmeid;
            this._p_playmecategid = existingobject._p_playmecategid;
            this._p_no = existingobject._p_no;
		}

		/// <summary>
		/// Copies the values of an existing PlayMeCategPlayMe object into this object.
		/// </summary>
		/// <param name="existingobject">The existing DE.BO.PlayMeCategPlayMe object that contains the values you want to copy.</param>
		public virtual void Copy(IPlayMeCategPlayMe existingobject) 
		{
			// Goes through the setters, so each of the three assignments makes its change calls
			// even when the value is the same.
			if (existingobject == null) return;
            this._PlayMeID = existingobject._PlayMeID;
            this._PlayMeCategID = existingobject._PlayMeCategID;
            this._No = existingobject._No;
		}

		public virtual bool IsEqual(IPlayMeCategPlayMe existingobject)
		{
			if (existingobject == null) return false;

            // The comparison is the lifted nullable one, so a null equals another null and differs
            // from any value.
            if (this._PlayMeID != existingobject._PlayMeID) return false;
            if (this._PlayMeCategID != existingobject._PlayMeCategID) return false;
            if (this._No != existingobject._No) return false;
			return true;
		}
	}
}
