/*
 * Holds one overlay record as nineteen nullable properties, each backed by a protected field, and
 * raises change notifications through the base class on every property assignment. Values move
 * between objects in two ways. InternalCopy writes the backing fields directly and raises no
 * notifications. Copy goes through the public setters and raises a changing/changed pair for each
 * property. IsEqual compares every property against another ICntOverlay, so a property added here
 * needs a matching enum member, lines in both copy methods and a check in IsEqual to keep them
 * consistent.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Web;
using System.Web.Caching;
using PersistentLib;

namespace BririLor
{
	public class CntOverlay_Base : PersistentLib.BaseTable, ICntOverlay
	{
		/// <summary>
		/// The members mirror the property names one for one, in the same order as the properties
		/// below, and match the strings passed to SendPropertyChanging and SendPropertyChanged.
		/// </summary>
		public enum Fields
		{
			_ID,
			_ContentID,
			_Type,
			_Path,
			_OverlayInterval,
			_CornerChangeInterval,
			_DisplayPercentageWidth,
			_DisplayPercentageHeight,
			_Distance,
			_MaxXMove,
			_MaxYMove,
			_ChangeTimestamp,
			_Transparency,
			_TopLeft,
			_TopRight,
			_BottomLeft,
			_BottomRight,
			_MovementInCorner,
			_CornersAndMovement
		}


		/// <summary>
		/// Every property follows the same pattern: SendPropertyChanging receives the new value
		/// before the backing field is assigned, and SendPropertyChanged comes afterwards, so a
		/// handler on the first call can still read the old value through the getter.
		/// </summary>
		protected Guid? _p_id;
		public virtual Guid? _ID { get { return _p_id; } set { SendPropertyChanging("_ID", value); _p_id = value; SendPropertyChanged("_ID"); } }


		protected Guid? _p_contentid;
		public virtual Guid? _ContentID { get { return _p_contentid; } set { SendPropertyChanging("_ContentID", value); _p_contentid = value; SendPropertyChanged("_ContentID"); } }


		protected byte? _p_type;
		/// <summary>
		/// The byte? and short? properties widen the value to int? before handing it to
		/// SendPropertyChanging, so a _Type of 3 is reported as the int 3 and a null stays null,
		/// while the field keeps its narrow type.
		/// </summary>
		public virtual byte? _Type { get { return _p_type; } set { SendPropertyChanging("_Type", value == null ? null : (int?)value.GetValueOrDefault()); _p_type = value; SendPropertyChanged("_Type"); } }


		protected string _p_path;
		public virtual string _Path { get { return _p_path; } set { SendPropertyChanging("_Path", value); _p_path = value; SendPropertyChanged("_Path"); } }


		protected long? _p_overlayinterval;
		public virtual long? _OverlayInterval { get { return _p_overlayinterval; } set { SendPropertyChanging("_OverlayInterval", value); _p_overlayinterval = value; SendPropertyChanged("_OverlayInterval"); } }


		protected long? _p_cornerchangeinterval;
		public virtual long? _CornerChangeInterval { get { return _p_cornerchangeinterval; } set { SendPropertyChanging("_CornerChangeInterval", value); _p_cornerchangeinterval = value; SendPropertyChanged("_CornerChangeInterval"); } }


		protected byte? _p_displaypercentagewidth;
		public virtual byte? _DisplayPercentageWidth { get { return _p_displaypercentagewidth; } set { SendPropertyChanging("_DisplayPercentageWidth", value == null ? null : (int?)value.GetValueOrDefault()); _p_displaypercentagewidth = value; SendPropertyChanged("_DisplayPercentageWidth"); } }


		protected byte? _p_displaypercentageheight;
		public virtual byte? _DisplayPercentageHeight { get { return _p_displaypercentageheight; } set { SendPropertyChanging("_DisplayPercentageHeight", value == null ? null : (int?)value.GetValueOrDefault()); _p_displaypercentageheight = value; SendPropertyChanged("_DisplayPercentageHeight"); } }


		protected short? _p_distance;
		public virtual short? _Distance { get { return _p_distance; } set { SendPropertyChanging("_Distance", value == null ? null : (int?)value.GetValueOrDefault()); _p_distance = value; SendPropertyChanged("_Distance"); } }


		protected short? _p_maxxmove;
		public virtual short? _MaxXMove { get { return _p_maxxmove; } set { SendPropertyChanging("_MaxXMove", value == null ? null : (int?)value.GetValueOrDefault()); _p_maxxmove = value; SendPropertyChanged("_MaxXMove"); } }


		protected short? _p_maxymove;
		public virtual short? _MaxYMove { get { return _p_maxymove; } set { SendPropertyChanging("_MaxYMove", value == null ? null : (int?)value.GetValueOrDefault()); _p_maxymove = value; SendPropertyChanged("_MaxYMove"); } }


		protected long? _p_changetimestamp;
		public virtual long? _ChangeTimestamp { get { return _p_changetimestamp; } set { SendPropertyChanging("_ChangeTimestamp", value); _p_changetimestamp = value; SendPropertyChanged("_ChangeTimestamp"); } }


		protected byte? _p_transparency;
		public virtual byte? _Transparency { get { return _p_transparency; } set { SendPropertyChanging("_Transparency", value == null ? null : (int?)value.GetValueOrDefault()); _p_transparency = value; SendPropertyChanged("_Transparency"); } }


		protected bool? _p_topleft;
		public virtual bool? _TopLeft { get { return _p_topleft; } set { SendPropertyChanging("_TopLeft", value); _p_topleft = value; SendPropertyChanged("_TopLeft"); } }


		protected bool? _p_topright;
		public virtual bool? _TopRight { get { return _p_topright; } set { SendPropertyChanging("_TopRight", value); _p_topright = value; SendPropertyChanged("_TopRight"); } }


		protected bool? _p_bottomleft;
		public virtual bool? _BottomLeft { get { return _p_bottomleft; } set { SendPropertyChanging("_BottomLeft", value); _p_bottomleft = value; SendPropertyChanged("_BottomLeft"); } }


		protected bool? _p_bottomright;
		public virtual bool? _BottomRight { get { return _p_bottomright; } set { SendPropertyChanging("_BottomRight", value); _p_bottomright = value; SendPropertyChanged("_BottomRight"); } }


		protected bool? _p_movementincorner;
		public virtual bool? _MovementInCorner { get { return _p_movementincorner; } set { SendPropertyChanging("_MovementInCorner", value); _p_movementincorner = value; SendPropertyChanged("_MovementInCorner"); } }


		protected bool? _p_cornersandmovement;
		public virtual bool? _CornersAndMovement { get { return _p_cornersandmovement; } set { SendPropertyChanging("_CornersAndMovement", value); _p_cornersandmovement = value; SendPropertyChanged("_CornersAndMovement"); } }


		/// <summary>
		/// Copies raw backing fields from another instance of this class or a subclass, bypassing
		/// the setters so that no change notifications fire. A null argument leaves this object
		/// unchanged.
		/// </summary>
		protected virtual void InternalCopy( CntOverlay_Base existingobject)
		{
			if (existingobject == null)
				return;

			this._p_id = existingobject._p_id;
			this._p_contentid = existingobject._p_contentid;
			this._p_type = existingobject._p_type;
			this._p_path = existingobject._p_path;
			this._p_overlayinterval = existingobject._p_overlayinterval;
			this._p_cornerchangeinterval = existingobject._p_cornerchangeinterval;
			this._p_displaypercentagewidth = existingobject._p_displaypercentagewidth;
			this._p_displaypercentageheight = existingobject._p_displaypercentageheight;
			this._p_distance = existingobject._p_distance;
			this._p_maxxmove = existingobject._p_maxxmove;
			this._p_maxymove = existingobject._p_maxymove;
			this._p_changetimestamp = existingobject._p_changetimestamp;
			this._p_transparency = existingobject._p_transparency;
			this._p_topleft = existingobject._p_topleft;
			this._p_topright = existingobject._p_topright;
			this._p_bottomleft = existingobject._p_bottomleft;
			this._p_bottomright = existingobject._p_bottomright;
			this._p_movementincorner = existingobject._p_movementincorner;
			this._p_cornersandmovement = existingobject._p_cornersandmovement;
		}
		
		/// <summary>
		/// Copies through the public setters from any ICntOverlay, so each of the 19 assignments
		/// raises its changing and changed notification even when the value does not differ. A null
		/// source returns without touching anything.
		/// </summary>
		public virtual void Copy(ICntOverlay existingobject)
		{
			if (existingobject == null)
				return;
			this._ID = existingobject._ID;
			this._ContentID = existingobject._ContentID;
			this._Type = existingobject._Type;
			this._Path = existingobject._Path;
			this._OverlayInterval = existingobject._OverlayInterval;
			this._CornerChangeInterval = existingobject._CornerChangeInterval;
			this._DisplayPercentageWidth = existingobject._DisplayPercentageWidth;
			this._DisplayPercentageHeight = existingobject._DisplayPercentageHeight;
			this._Distance = existingobject._Distance;
			this._MaxXMove = existingobject._MaxXMove;
			this._MaxYMove = existingobject._MaxYMove;
			this._ChangeTimestamp = existingobject._ChangeTimestamp;
			this._Transparency = existingobject._Transparency;
			this._TopLeft = existingobject._TopLeft;
			this._TopRight = existingobject._TopRight;
			this._BottomLeft = existingobject._BottomLeft;
			this._BottomRight = existingobject._BottomRight;
			this._MovementInCorner = existingobject._MovementInCorner;
			this._CornersAndMovement = existingobject._CornersAndMovement;
		}
		
		/// <summary>
		/// Returns true only when all 19 properties match, and returns false for a null argument.
		/// Lifted equality on nullables treats two nulls as equal and a null against any value as
		/// unequal, so a null _ID never equals a set one.
		/// </summary>
		public virtual bool IsEqual(ICntOverlay existingobject)
		{
			if (existingobject == null)
				return false;

			if (this._ID != existingobject._ID)
				return false;
			if (this._ContentID != existingobject._ContentID)
				return false;
			// Both sides are widened to int? before comparing. A byte 5 against 5 is equal and
			// null against null is equal, but null against 0 is not.
			if ((this._Type == null ? (int?)null : (int?)this._Type.Value) != (existingobject._Type == null ? (int?)null : (int?)existingobject._Type.Value))
				return false;
			// String inequality compares content ordinally and case-sensitively, so "a" and "A"
			// differ, while two null paths count as equal.
			if (this._Path != existingobject._Path)
				return false;
			if (this._OverlayInterval != existingobject._OverlayInterval)
				return false;
			if (this._CornerChangeInterval != existingobject._CornerChangeInterval)
				return false;
			if ((this._DisplayPercentageWidth == null ? (int?)null : (int?)this._DisplayPercentageWidth.Value) != (existingobject._DisplayPercentageWidth == null ? (int?)null : (int?)existingobject._DisplayPercentageWidth.Value))
				return false;
			if ((this._DisplayPercentageHeight == null ? (int?)null : (int?)this._DisplayPercentageHeight.Value) != (existingobject._DisplayPercentageHeight == null ? (int?)null : (int?)existingobject._DisplayPercentageHeight.Value))
				return false;
			if ((this._Distance == null ? (int?)null : (int?)this._Distance.Value) != (existingobject._Distance == null ? (int?)null : (int?)existingobject._Distance.Value))
				return false;
			if ((this._MaxXMove == null ? (int?)null : (int?)this._MaxXMove.Value) != (existingobject._MaxXMove == null ? (int?)null : (int?)existingobject._MaxXMove.Value))
				return false;
			if ((this._MaxYMove == null ? (int?)null : (int?)this._MaxYMove.Value) != (existingobject._MaxYMove == null ? (int?)null : (int?)existingobject._MaxYMove.Value))
				return false;
			if (this._ChangeTimestamp != existingobject._ChangeTimestamp)
				return false;
			if ((this._Transparency == null ? (int?)null : (int?)this._Transparency.Value) != (existingobject._Transparency == null ? (int?)null : (int?)existingobject._Transparency.Value))
				return false;
			if (this._TopLeft != existingobject._TopLeft)
				return false;
			if (this._TopRight != existingobject._TopRight)
				return false;
			if (this._BottomLeft != existingobject._BottomLeft)
				return false;
			if (this._BottomRight != existingobject._BottomRight)
				return false;
			if (this._MovementInCorner != existingobject._MovementInCorner)
				return false;
			if (this._CornersAndMovement != existingobject._CornersAndMovement)
				return false;
			return true;
		}
	}
}
