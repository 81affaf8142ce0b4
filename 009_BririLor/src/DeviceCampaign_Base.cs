/*
 * Holds the same four nullable Guid values as DeviceCampaign on top of BaseTable, with change
 * notification, copying and null-aware equality. It declares none of DeviceCampaign's column or
 * parameter attributes, SQL text or row conversion. Copy(IDeviceCampaign) assigns through the
 * setters and so raises SendPropertyChanging and SendPropertyChanged for each property.
 * InternalCopy writes the backing fields directly and raises neither.
 */
using PersistentLib;
using System;
using System.Collections.Generic;

namespace BririLor
{
   public class DeviceCampaign_Base : BaseTable, IDeviceCampaign
   {
      protected System.Nullable<System.Guid> _p_id;
      protected System.Nullable<System.Guid> _p_branchid;
      protected System.Nullable<System.Guid> _p_deviceid;
      protected System.Nullable<System.Guid> _p_campaignid;
      public virtual System.Nullable<System.Guid> _ID 
      { 
         get { return _p_id; }
         set {
            // The changing call gets the new value while the getter still returns the old one; the
            // field is written only between the two calls.
            SendPropertyChanging("_ID", value);
            _p_id = value;
            SendPropertyChanged("_ID");
         }
      }
      public virtual System.Nullable<System.Guid> _BranchID 
      { 
         get { return _p_branchid; }
         set {
            SendPropertyChanging("_BranchID", value);
            _p_branchid = value;
            SendPropertyChanged("_BranchID");
         }
      }
      public virtual System.Nullable<System.Guid> _DeviceID 
      { 
         get { return _p_deviceid; }
         set {
            SendPropertyChanging("_DeviceID", value);
            _p_deviceid = value;
            SendPropertyChanged("_DeviceID");
         }
      }
      public virtual System.Nullable<System.Guid> _CampaignID 
      { 
         get { return _p_campaignid; }
         set {
            SendPropertyChanging("_CampaignID", value);
            _p_campaignid = value;
            SendPropertyChanged("_CampaignID");
         }
      }
      /// <summary>
      /// Ordinals match DeviceCampaign.Fields: 0 to 3 in the same column order.
      /// </summary>
      public enum Fields {
      _ID = 0, 
      _BranchID = 1, 
      _DeviceID = 2, 
      _CampaignID = 3, 
      }
      protected virtual void InternalCopy(DeviceCampaign_Base existingobject)
      {
         if (existingobject == null) return;
         _p_id = existingobject._p_id;
         _p_branchid = existingobject._p_branchid;
         _p_deviceid = existingobject._p_deviceid;
         _p_campaignid = existingobject._p_campaignid;
      }
      public virtual void Copy(IDeviceCampaign existingobject)
      {
         if (existingobject == null) return;
         _ID = existingobject._ID;
         _BranchID = existingobject._BranchID;
         _DeviceID = existingobject._DeviceID;
         _CampaignID = existingobject._CampaignID;
      }
      /// <summary>
      /// Equal only if every column is null on both sides or holds the same Guid on both, and a
      /// null argument gives false. For example, both _ID null and both _CampaignID equal still
      /// fails when only one _DeviceID is null.
      /// </summary>
      public virtual bool IsEqual(IDeviceCampaign existingobject)
      {
          if (existingobject == null) return false;
          if ((this._ID == null) != (existingobject._ID == null)) return false;
          if (this._ID == null) {
          }
          else if (this._ID.GetValueOrDefault() != existingobject._ID.GetValueOrDefault()) return false;
          if ((this._BranchID == null) != (existingobject._BranchID == null)) return false;
          if (this._BranchID == null) {
          }
          else if (this._BranchID.GetValueOrDefault() != existingobject._BranchID.GetValueOrDefault()) return false;
          if ((this._DeviceID == null) != (existingobject._DeviceID == null)) return false;
          if (this._DeviceID == null) {
          }
          else if (this._DeviceID.GetValueOrDefault() != existingobject._DeviceID.GetValueOrDefault()) return false;
          if ((this._CampaignID == null) != (existingobject._CampaignID == null)) return false;
          if (this._CampaignID == null) {
          }
          else if (this._CampaignID.GetValueOrDefault() != existingobject._CampaignID.GetValueOrDefault()) return false;

          return true;
      }
   }
}
