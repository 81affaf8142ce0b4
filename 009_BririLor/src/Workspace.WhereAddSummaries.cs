/*
 * Builds and sends the request that swaps a selected spot across chosen stores, and computes the
 * summary text and visibility flags for a four-step "where to add" wizard. The request path runs
 * in order: the candidate stores are narrowed to the spot's category, then the selected stores and
 * the replacement positions are collected and serialized to JSON. A log entry is written next, and
 * the asynchronous call is started under the same new Guid that the completion handler later
 * passes on to update the task state. Each summary getter recomputes its text from the wizard's
 * mode flags, selection flags and active step. While doing so it also sets the "selected"
 * collections and show-button flags through their setters, and each of those setters raises
 * PropertyChanged. A value given to a summary setter lasts only until the next read.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Web.Script.Serialization;

namespace BririLor
{
  public partial class Workspace : INotifyPropertyChanged
  {
    /// <summary>
    /// Returns the branches whose category matches the category of the spot chosen for replacement,
    /// with one branch kept per distinct branch ID.
    /// </summary>
    public List<Branch_Ex> LoadStorePlanReplaceSpotStores()
    {
      List<Branch_Ex> branchExList = new List<Branch_Ex>();
      // Two categories match when both IDs are null, or when both have values and the values are
      // equal. A branch with no category ID never matches a spot that has one, and the reverse
      // also holds. This lambda reads _SelectedSpot2Replace._MyCategory for each branch, so a null
      // spot or category throws here.
      foreach (Branch_Ex branchEx in this._Branches.ToList<Branch_Ex>().FindAll((Predicate<Branch_Ex>) (i =>
      {
        Guid? id1 = i._MyCategory._ID;
        Guid? id2 = this._SelectedSpot2Replace._MyCategory._ID;
        if (id1.HasValue != id2.HasValue)
          return false;
        return !id1.HasValue || id1.GetValueOrDefault() == id2.GetValueOrDefault();
      })))
        branchExList.Add(branchEx);
      // Groups the matches by _ID and keeps the first of each group, so duplicates keep their
      // original order. For example, branches A(id 1), B(id 2), C(id 1) give A and B. Branches
      // whose IDs are null fall into one group and reduce to a single entry.
      return ((IEnumerable<Branch_Ex>) branchExList).GroupBy<Branch_Ex, Guid?>((Func<Branch_Ex, Guid?>) (o => o._ID)).Select<IGrouping<Guid?, Branch_Ex>, Branch_Ex>((Func<IGrouping<Guid?, Branch_Ex>, Branch_Ex>) (g => g.First<Branch_Ex>())).ToList<Branch_Ex>();
    }

    /// <summary>
    /// Returns the new log entry right after the asynchronous call is started, before the call
    /// completes. Any exception raised while building the request, logging it or starting the call
    /// makes the method return null.
    /// </summary>
    public BundleOperationsLog_Ex StorePlanReplaceSpot()
    {
      try
      {
        string stringId = this._SelectedSpot2Replace._ID.ToString();
        List<string> selected_stores_string_ids = new List<string>();
        List<Workspace.BundleOperationsPosition> bundleOperationsPositionList = new List<Workspace.BundleOperationsPosition>();
        // Only stores whose _StorePlanReplaceSpotSelected flag is set go into the request. An
        // empty selection still sends a request, with an empty ID list.
        foreach (Branch_Ex storePlanReplaceSpotStore in this._StorePlanReplaceSpotStores)
        {
          if (storePlanReplaceSpotStore._StorePlanReplaceSpotSelected)
            selected_stores_string_ids.Add(storePlanReplaceSpotStore._ID.ToString());
        }
        foreach (Position_Ex replaceSpotPosition in this._ReplaceSpotPositions)
        {
          // The paired device ID stays null when a position has no paired position, or when the
          // paired position has no device ID.
          string paired_device_sting_id = (string) null;
          if (replaceSpotPosition._PairedPosition != null && replaceSpotPosition._PairedPosition._DeviceID.HasValue)
            paired_device_sting_id = replaceSpotPosition._PairedPosition._DeviceID.ToString();
          // Reading _Code.Value throws when the code is null. That exception lands in the catch
          // below, so one position without a code makes the whole method return null.
          Workspace.BundleOperationsPosition operationsPosition = new Workspace.BundleOperationsPosition(replaceSpotPosition._DeviceID.ToString(), replaceSpotPosition._Code.Value, paired_device_sting_id);
          bundleOperationsPositionList.Add(operationsPosition);
        }
        Workspace.BundleOperationsPositions operationsPositions = new Workspace.BundleOperationsPositions(bundleOperationsPositionList);
        // The JSON text of the positions is what the service receives. The typed positions object
        // goes only to the log call.
        string json = new JavaScriptSerializer().Serialize((object) operationsPositions);
        // The same Guid names the log entry, travels with the asynchronous call and is captured by
        // the completion handler. That shared Guid is how a completion is tied back to its task.
        Guid guid = Guid.NewGuid();
        // The log is written before the call starts, so an entry exists for the handler to
        // reference even when the call fails.
        BundleOperationsLog_Ex operationsLog = this.LogStorePlanReplaceSpot(guid, this._User._ID.ToString(), this._SelectedCountry._ID.ToString(), stringId, selected_stores_string_ids, operationsPositions);
        BririLor.BundleOperations.BundleOperations bundleOperations = new BririLor.BundleOperations.BundleOperations();
        // The handler is attached before the call is started, so it cannot miss the completion.
        bundleOperations.StorePlanReplaceSpotCompleted += (sender, e) => this.bo_StorePlanReplaceSpotCompleted(guid, e);
        bundleOperations.StorePlanReplaceSpotAsync(this._User._ID.ToString(), this._SelectedCountry._ID.ToString(), stringId, selected_stores_string_ids.ToArray(), json, this._Environment, guid);
        return operationsLog;
      }
      catch (Exception)
      {
        return (BundleOperationsLog_Ex) null;
      }
    }

    /// <summary>
    /// Runs when the asynchronous call completes. A failed or cancelled call has no result: its task
    /// is read by the id it was started with, so the list shows what its log entry holds. Any
    /// exception from ChangeActiveTaskState is swallowed.
    /// </summary>
    private void bo_StorePlanReplaceSpotCompleted(Guid logID, BririLor.BundleOperations.StorePlanReplaceSpotCompletedEventArgs e)
    {
      try
      {
        this.ChangeActiveTaskState(e.Error == null && !e.Cancelled ? e.Result : logID);
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// The getter ignores any stored value and always derives the title from _ContentWhereStep1. A
    /// value set through the setter is overwritten on the next read. The getter writes the backing
    /// field directly, so a read raises no notification.
    /// </summary>
    public string _WhereAddStep1SummaryTitle
    {
      get
      {
        if (this._ContentWhereStep1)
          this._p_WhereAddStep1SummaryTitle = "1. Selected Content";
        else
          this._p_WhereAddStep1SummaryTitle = "1. Selected Campaign(s)";
        return this._p_WhereAddStep1SummaryTitle;
      }
      set
      {
        this._p_WhereAddStep1SummaryTitle = value;
        this.SendPropertyChanged("_WhereAddStep1SummaryTitle");
      }
    }

    /// <summary>
    /// Selected content takes precedence over campaigns. With no content selected, the text depends
    /// on how many campaigns are flagged _ContentWhereSelected: one gives that campaign's name,
    /// more than one gives the count, and none gives null.
    /// </summary>
    public string _WhereAddStep1Summary
    {
      get
      {
        if (this._ContentWhereSelectedContent != null)
        {
          this._p_WhereAddStep1Summary = this._ContentWhereSelectedContent._Name;
          // Choosing content clears the campaign list and hides its button and panel. These are
          // property setters, so each one raises its own change notification from inside this
          // getter.
          this._WhereAddSelectedCampaigns = (ObservableCollection<Campaign_Ex>) null;
          this._ShowWhereAddSelectedCampaignsBtn = false;
          this._ShowWhereAddSelectedCampaigns = false;
        }
        else if (this._WhereAddCampaigns.ToList<Campaign_Ex>().FindAll((Predicate<Campaign_Ex>) (i => i._ContentWhereSelected)).Count == 1)
        {
          this._p_WhereAddStep1Summary = this._WhereAddCampaigns.FirstOrDefault<Campaign_Ex>((Func<Campaign_Ex, bool>) (i => i._ContentWhereSelected))._Name;
          this._ShowWhereAddSelectedCampaignsBtn = false;
          this._ShowWhereAddSelectedCampaigns = false;
        }
        else if (this._WhereAddCampaigns.ToList<Campaign_Ex>().FindAll((Predicate<Campaign_Ex>) (i => i._ContentWhereSelected)).Count > 1)
        {
          // With three campaigns selected the summary reads "3". The names appear only in the
          // sorted list built on the next line.
          this._p_WhereAddStep1Summary = this._WhereAddCampaigns.ToList<Campaign_Ex>().FindAll((Predicate<Campaign_Ex>) (i => i._ContentWhereSelected)).Count.ToString();
          // The list is a new collection sorted by name. The show-button flag is turned on so the
          // user can open it.
          this._WhereAddSelectedCampaigns = new ObservableCollection<Campaign_Ex>(((IEnumerable<Campaign_Ex>) this._WhereAddCampaigns.ToList<Campaign_Ex>().FindAll((Predicate<Campaign_Ex>) (i => i._ContentWhereSelected))).OrderBy<Campaign_Ex, string>((Func<Campaign_Ex, string>) (i => i._Name)));
          this._ShowWhereAddSelectedCampaignsBtn = true;
        }
        else
        {
          // With no content and no campaign selected, every campaign-summary output is reset.
          this._p_WhereAddStep1Summary = (string) null;
          this._WhereAddSelectedCampaigns = (ObservableCollection<Campaign_Ex>) null;
          this._ShowWhereAddSelectedCampaignsBtn = false;
          this._ShowWhereAddSelectedCampaigns = false;
        }
        return this._p_WhereAddStep1Summary;
      }
      set
      {
        this._p_WhereAddStep1Summary = value;
        this.SendPropertyChanged("_WhereAddStep1Summary");
      }
    }

    public string _WhereAddStep2Summary
    {
      get
      {
        // Before step 2 is reached the summary is null. Later, the text depends on which mode flag
        // is set, checked in the order store, device, spot. If none is set, the backing field
        // keeps whatever it last held.
        if (this._ContentWhereActiveStep > 1)
        {
          if (this._ContentWhereByStore)
            this._p_WhereAddStep2Summary = "Store";
          else if (this._ContentWhereByDevice)
          {
            if (this._ContentWhereStep1)
            {
              // Device mode shows "VideoSync" when the chosen content or campaign is a video wall.
              // Reading _IsVideoWall.Value throws if it is null, and the campaign branch also
              // throws when no campaign is selected.
              if (this._ContentWhereSelectedContent._IsVideoWall.Value)
                this._p_WhereAddStep2Summary = "VideoSync";
              else
                this._p_WhereAddStep2Summary = "Device";
            }
            else if (this._AllCampaigns.FirstOrDefault<Campaign_Ex>((Func<Campaign_Ex, bool>) (i => i._ContentWhereSelected))._IsVideoWall.Value)
              this._p_WhereAddStep2Summary = "VideoSync";
            else
              this._p_WhereAddStep2Summary = "Device";
          }
          else if (this._ContentWhereBySpot)
          {
            // The spot options are checked in the order all, main, paired, so the first one set
            // wins. If none is set, the previous text stays.
            if (this._WhereAddSpotAllPositions)
              this._p_WhereAddStep2Summary = "Spot - All Positions";
            else if (this._WhereAddSpotMainPositions)
              this._p_WhereAddStep2Summary = "Spot - Main Positions";
            else if (this._WhereAddSpotPairedPositions)
              this._p_WhereAddStep2Summary = "Spot - Paired Positions";
          }
        }
        else
          this._p_WhereAddStep2Summary = (string) null;
        return this._p_WhereAddStep2Summary;
      }
      set
      {
        this._p_WhereAddStep2Summary = value;
        this.SendPropertyChanged("_WhereAddStep2Summary");
      }
    }

    public string _WhereAddStep3Summary
    {
      get
      {
        // The getter recomputes through GetContentWhereStep3Summary on every read. That method may
        // also set the step-3 selection collections and flags.
        this._p_WhereAddStep3Summary = this.GetContentWhereStep3Summary();
        return this._p_WhereAddStep3Summary;
      }
      set
      {
        this._p_WhereAddStep3Summary = value;
        this.SendPropertyChanged("_WhereAddStep3Summary");
      }
    }

    /// <summary>
    /// Summarizes the step-3 choice for the active mode: stores, devices, video walls or spots. In
    /// each list, exactly one selected item gives its name. More than one gives the count and fills
    /// a name-sorted collection with its button shown. None gives null and clears the collection,
    /// button and panel.
    /// </summary>
    public string GetContentWhereStep3Summary()
    {
      string str = (string) null;
      if (this._ContentWhereByStore)
      {
        if (this._WhereAddStores.ToList<Branch_Ex>().FindAll((Predicate<Branch_Ex>) (i => i._ContentWhereSelected)).Count == 1)
        {
          str = this._WhereAddStores.FirstOrDefault<Branch_Ex>((Func<Branch_Ex, bool>) (i => i._ContentWhereSelected))._Name;
          this._ShowWhereAddSelectedStoresBtn = false;
          this._ShowWhereAddSelectedStores = false;
        }
        else if (this._WhereAddStores.ToList<Branch_Ex>().FindAll((Predicate<Branch_Ex>) (i => i._ContentWhereSelected)).Count > 1)
        {
          str = this._WhereAddStores.ToList<Branch_Ex>().FindAll((Predicate<Branch_Ex>) (i => i._ContentWhereSelected)).Count.ToString();
          this._WhereAddSelectedStores = new ObservableCollection<Branch_Ex>(((IEnumerable<Branch_Ex>) this._WhereAddStores.ToList<Branch_Ex>().FindAll((Predicate<Branch_Ex>) (i => i._ContentWhereSelected))).OrderBy<Branch_Ex, string>((Func<Branch_Ex, string>) (i => i._Name)));
          this._ShowWhereAddSelectedStoresBtn = true;
        }
        else
        {
          str = (string) null;
          this._WhereAddSelectedStores = (ObservableCollection<Branch_Ex>) null;
          this._ShowWhereAddSelectedStoresBtn = false;
          this._ShowWhereAddSelectedStores = false;
        }
      }
      else if (this._ContentWhereByDevice)
      {
        // In device mode the device list is checked before video-wall sync. If both flags are set,
        // devices win. If neither is set, the result is null.
        if (this._ContentWhereAddDevices)
        {
          if (this._WhereAddDevices.ToList<Device_Ex>().FindAll((Predicate<Device_Ex>) (i => i._ContentWhereSelected)).Count == 1)
          {
            str = this._WhereAddDevices.FirstOrDefault<Device_Ex>((Func<Device_Ex, bool>) (i => i._ContentWhereSelected))._Name;
            this._ShowWhereAddSelectedDevicesBtn = false;
            this._ShowWhereAddSelectedDevices = false;
          }
          else if (this._WhereAddDevices.ToList<Device_Ex>().FindAll((Predicate<Device_Ex>) (i => i._ContentWhereSelected)).Count > 1)
          {
            str = this._WhereAddDevices.ToList<Device_Ex>().FindAll((Predicate<Device_Ex>) (i => i._ContentWhereSelected)).Count.ToString();
            this._WhereAddSelectedDevices = new ObservableCollection<Device_Ex>(((IEnumerable<Device_Ex>) this._WhereAddDevices.ToList<Device_Ex>().FindAll((Predicate<Device_Ex>) (i => i._ContentWhereSelected))).OrderBy<Device_Ex, string>((Func<Device_Ex, string>) (i => i._Name)));
            this._ShowWhereAddSelectedDevicesBtn = true;
          }
          else
          {
            str = (string) null;
            this._WhereAddSelectedDevices = (ObservableCollection<Device_Ex>) null;
            this._ShowWhereAddSelectedDevicesBtn = false;
            this._ShowWhereAddSelectedDevices = false;
          }
        }
        else if (this._ContentWhereAddVideoWallSync)
        {
          // The count here runs over _WhereAddVideoWallSyncList, which is rebuilt and filtered by
          // the name search on each read. Only walls that match the current search text are
          // counted. Video-wall selection uses _TasksWhereAddSelected rather than
          // _ContentWhereSelected.
          if (this._WhereAddVideoWallSyncList.ToList<VideoWall_Ex>().FindAll((Predicate<VideoWall_Ex>) (i => i._TasksWhereAddSelected)).Count == 1)
          {
            str = this._WhereAddVideoWallSyncList.FirstOrDefault<VideoWall_Ex>((Func<VideoWall_Ex, bool>) (i => i._TasksWhereAddSelected))._Name;
            // Video-wall sync shares the device show-button flag, _ShowWhereAddSelectedDevicesBtn,
            // but has its own panel flag.
            this._ShowWhereAddSelectedDevicesBtn = false;
            this._ShowWhereAddSelectedVideoSyncs = false;
          }
          else if (this._WhereAddVideoWallSyncList.ToList<VideoWall_Ex>().FindAll((Predicate<VideoWall_Ex>) (i => i._TasksWhereAddSelected)).Count > 1)
          {
            str = this._WhereAddVideoWallSyncList.ToList<VideoWall_Ex>().FindAll((Predicate<VideoWall_Ex>) (i => i._TasksWhereAddSelected)).Count.ToString();
            this._WhereAddSelectedVideoSyncs = new ObservableCollection<VideoWall_Ex>(((IEnumerable<VideoWall_Ex>) this._WhereAddVideoWallSyncList.ToList<VideoWall_Ex>().FindAll((Predicate<VideoWall_Ex>) (i => i._TasksWhereAddSelected))).OrderBy<VideoWall_Ex, string>((Func<VideoWall_Ex, string>) (i => i._Name)));
            this._ShowWhereAddSelectedDevicesBtn = true;
          }
          else
          {
            str = (string) null;
            this._WhereAddSelectedVideoSyncs = (ObservableCollection<VideoWall_Ex>) null;
            this._ShowWhereAddSelectedDevicesBtn = false;
            this._ShowWhereAddSelectedVideoSyncs = false;
          }
        }
      }
      else if (this._ContentWhereBySpot)
      {
        if (this._WhereAddSpots.ToList<Spot_Ex>().FindAll((Predicate<Spot_Ex>) (i => i._ContentWhereSelected)).Count == 1)
        {
          str = this._WhereAddSpots.FirstOrDefault<Spot_Ex>((Func<Spot_Ex, bool>) (i => i._ContentWhereSelected))._Name;
          this._ShowWhereAddSelectedSpotsBtn = false;
          this._ShowWhereAddSelectedSpots = false;
        }
        else if (this._WhereAddSpots.ToList<Spot_Ex>().FindAll((Predicate<Spot_Ex>) (i => i._ContentWhereSelected)).Count > 1)
        {
          str = this._WhereAddSpots.ToList<Spot_Ex>().FindAll((Predicate<Spot_Ex>) (i => i._ContentWhereSelected)).Count.ToString();
          this._WhereAddSelectedSpots = new ObservableCollection<Spot_Ex>(((IEnumerable<Spot_Ex>) this._WhereAddSpots.ToList<Spot_Ex>().FindAll((Predicate<Spot_Ex>) (i => i._ContentWhereSelected))).OrderBy<Spot_Ex, string>((Func<Spot_Ex, string>) (i => i._Name)));
          this._ShowWhereAddSelectedSpotsBtn = true;
        }
        else
        {
          str = (string) null;
          this._WhereAddSelectedSpots = (ObservableCollection<Spot_Ex>) null;
          this._ShowWhereAddSelectedSpotsBtn = false;
          this._ShowWhereAddSelectedSpots = false;
        }
      }
      // The result is null when no mode flag is set, and also in device mode when neither device
      // sub-option is set.
      return str;
    }

    public string _WhereAddStep4Summary
    {
      get
      {
        // Like step 3, this getter recomputes on every read, and the computation may change the
        // last-step collections and flags.
        this._p_WhereAddStep4Summary = this.GetContentWhereStep4Summary();
        return this._p_WhereAddStep4Summary;
      }
      set
      {
        this._p_WhereAddStep4Summary = value;
        this.SendPropertyChanged("_WhereAddStep4Summary");
      }
    }

    /// <summary>
    /// The last step flips the step-3 target. Store mode now picks devices or video walls inside
    /// the chosen stores, while device and spot modes pick stores. The rules for one item, many
    /// items and none match GetContentWhereStep3Summary.
    /// </summary>
    public string GetContentWhereStep4Summary()
    {
      string str = (string) null;
      if (this._ContentWhereByStore)
      {
        if (this._ContentWhereAddDevices)
        {
          // The last-step lists (_WhereAddLastStepDevices, _WhereAddLastStepVideoWallSync,
          // _WhereAddLastStepStores) are separate from the step-3 lists. Selections made at step 3
          // do not count here.
          if (this._WhereAddLastStepDevices.ToList<Device_Ex>().FindAll((Predicate<Device_Ex>) (i => i._ContentWhereSelected)).Count == 1)
          {
            str = this._WhereAddLastStepDevices.FirstOrDefault<Device_Ex>((Func<Device_Ex, bool>) (i => i._ContentWhereSelected))._Name;
            this._ShowWhereAddSelectedLastStepDevicesBtn = false;
            this._ShowWhereAddSelectedLastStepDevices = false;
          }
          else if (this._WhereAddLastStepDevices.ToList<Device_Ex>().FindAll((Predicate<Device_Ex>) (i => i._ContentWhereSelected)).Count > 1)
          {
            str = this._WhereAddLastStepDevices.ToList<Device_Ex>().FindAll((Predicate<Device_Ex>) (i => i._ContentWhereSelected)).Count.ToString();
            this._WhereAddSelectedLastStepDevices = new ObservableCollection<Device_Ex>(((IEnumerable<Device_Ex>) this._WhereAddLastStepDevices.ToList<Device_Ex>().FindAll((Predicate<Device_Ex>) (i => i._ContentWhereSelected))).OrderBy<Device_Ex, string>((Func<Device_Ex, string>) (i => i._Name)));
            this._ShowWhereAddSelectedLastStepDevicesBtn = true;
          }
          else
          {
            str = (string) null;
            this._WhereAddSelectedLastStepDevices = (ObservableCollection<Device_Ex>) null;
            this._ShowWhereAddSelectedLastStepDevicesBtn = false;
            this._ShowWhereAddSelectedLastStepDevices = false;
          }
        }
        else if (this._ContentWhereAddVideoWallSync)
        {
          if (this._WhereAddLastStepVideoWallSync.ToList<VideoWall_Ex>().FindAll((Predicate<VideoWall_Ex>) (i => i._TasksWhereAddSelected)).Count == 1)
          {
            str = this._WhereAddLastStepVideoWallSync.FirstOrDefault<VideoWall_Ex>((Func<VideoWall_Ex, bool>) (i => i._TasksWhereAddSelected))._Name;
            this._ShowWhereAddSelectedLastStepDevicesBtn = false;
            this._ShowWhereAddSelectedLastStepVideoSyncs = false;
          }
          else if (this._WhereAddLastStepVideoWallSync.ToList<VideoWall_Ex>().FindAll((Predicate<VideoWall_Ex>) (i => i._TasksWhereAddSelected)).Count > 1)
          {
            str = this._WhereAddLastStepVideoWallSync.ToList<VideoWall_Ex>().FindAll((Predicate<VideoWall_Ex>) (i => i._TasksWhereAddSelected)).Count.ToString();
            this._WhereAddSelectedLastStepVideoSyncs = new ObservableCollection<VideoWall_Ex>(((IEnumerable<VideoWall_Ex>) this._WhereAddLastStepVideoWallSync.ToList<VideoWall_Ex>().FindAll((Predicate<VideoWall_Ex>) (i => i._TasksWhereAddSelected))).OrderBy<VideoWall_Ex, string>((Func<VideoWall_Ex, string>) (i => i._Name)));
            this._ShowWhereAddSelectedLastStepDevicesBtn = true;
          }
          else
          {
            str = (string) null;
            this._WhereAddSelectedLastStepVideoSyncs = (ObservableCollection<VideoWall_Ex>) null;
            this._ShowWhereAddSelectedLastStepDevicesBtn = false;
            this._ShowWhereAddSelectedLastStepVideoSyncs = false;
          }
        }
      }
      else if (this._ContentWhereByDevice | this._ContentWhereBySpot)
      {
        // Device mode and spot mode share this one last-step store list.
        if (this._WhereAddLastStepStores.ToList<Branch_Ex>().FindAll((Predicate<Branch_Ex>) (i => i._ContentWhereSelected)).Count == 1)
        {
          str = this._WhereAddLastStepStores.FirstOrDefault<Branch_Ex>((Func<Branch_Ex, bool>) (i => i._ContentWhereSelected))._Name;
          this._ShowWhereAddSelectedLastStepStoresBtn = false;
          this._ShowWhereAddSelectedStores = false;
        }
        else if (this._WhereAddLastStepStores.ToList<Branch_Ex>().FindAll((Predicate<Branch_Ex>) (i => i._ContentWhereSelected)).Count > 1)
        {
          str = this._WhereAddLastStepStores.ToList<Branch_Ex>().FindAll((Predicate<Branch_Ex>) (i => i._ContentWhereSelected)).Count.ToString();
          // For example, stores "North" and "East" both selected give "2", and a collection
          // ordered East, North.
          this._WhereAddSelectedLastStepStores = new ObservableCollection<Branch_Ex>(((IEnumerable<Branch_Ex>) this._WhereAddLastStepStores.ToList<Branch_Ex>().FindAll((Predicate<Branch_Ex>) (i => i._ContentWhereSelected))).OrderBy<Branch_Ex, string>((Func<Branch_Ex, string>) (i => i._Name)));
          this._ShowWhereAddSelectedLastStepStoresBtn = true;
        }
        else
        {
          str = (string) null;
          this._WhereAddSelectedLastStepStores = (ObservableCollection<Branch_Ex>) null;
          this._ShowWhereAddSelectedLastStepStoresBtn = false;
          this._ShowWhereAddSelectedStores = false;
        }
      }
      return str;
    }

    /// <summary>
    /// Written by the step-1 summary getter. The setter raises a notification so any bound view
    /// updates.
    /// </summary>
    public bool _ShowWhereAddSelectedCampaignsBtn
    {
      get
      {
        return this._p_ShowWhereAddSelectedCampaignsBtn;
      }
      set
      {
        this._p_ShowWhereAddSelectedCampaignsBtn = value;
        this.SendPropertyChanged("_ShowWhereAddSelectedCampaignsBtn");
      }
    }

    public bool _ShowWhereAddSelectedCampaigns
    {
      get
      {
        return this._p_ShowWhereAddSelectedCampaigns;
      }
      set
      {
        this._p_ShowWhereAddSelectedCampaigns = value;
        this.SendPropertyChanged("_ShowWhereAddSelectedCampaigns");
      }
    }

    public ObservableCollection<Campaign_Ex> _WhereAddSelectedCampaigns
    {
      get
      {
        return this._p_WhereAddSelectedCampaigns;
      }
      set
      {
        this._p_WhereAddSelectedCampaigns = value;
        this.SendPropertyChanged("_WhereAddSelectedCampaigns");
      }
    }

    /// <summary>
    /// True only from step 3 onward and only in spot mode. Whatever was set through the setter is
    /// recomputed on the next read.
    /// </summary>
    public bool _ShowWhereContentBySpotSummary
    {
      get
      {
        if (this._ContentWhereActiveStep > 2)
        {
          if (this._ContentWhereBySpot)
            this._p_ShowWhereContentBySpotSummary = true;
          else
            this._p_ShowWhereContentBySpotSummary = false;
        }
        else
          this._p_ShowWhereContentBySpotSummary = false;
        return this._p_ShowWhereContentBySpotSummary;
      }
      set
      {
        this._p_ShowWhereContentBySpotSummary = value;
        this.SendPropertyChanged("_ShowWhereContentBySpotSummary");
      }
    }

    /// <summary>
    /// The device-mode counterpart of the spot flag above: true only at step 3 or later while
    /// _ContentWhereByDevice is set.
    /// </summary>
    public bool _ShowWhereContentByDeviceSummary
    {
      get
      {
        if (this._ContentWhereActiveStep > 2)
        {
          if (this._ContentWhereByDevice)
            this._p_ShowWhereContentByDeviceSummary = true;
          else
            this._p_ShowWhereContentByDeviceSummary = false;
        }
        else
          this._p_ShowWhereContentByDeviceSummary = false;
        return this._p_ShowWhereContentByDeviceSummary;
      }
      set
      {
        this._p_ShowWhereContentByDeviceSummary = value;
        this.SendPropertyChanged("_ShowWhereContentByDeviceSummary");
      }
    }

    /// <summary>
    /// The store-mode counterpart: true only at step 3 or later while _ContentWhereByStore is set.
    /// </summary>
    public bool _ShowWhereContentByStoreSummary
    {
      get
      {
        if (this._ContentWhereActiveStep > 2)
        {
          if (this._ContentWhereByStore)
            this._p_ShowWhereContentByStoreSummary = true;
          else
            this._p_ShowWhereContentByStoreSummary = false;
        }
        else
          this._p_ShowWhereContentByStoreSummary = false;
        return this._p_ShowWhereContentByStoreSummary;
      }
      set
      {
        this._p_ShowWhereContentByStoreSummary = value;
        this.SendPropertyChanged("_ShowWhereContentByStoreSummary");
      }
    }

    /// <summary>
    /// The setter also notifies _WhereAddVideoWallSyncList, because that list is computed from this
    /// search text and has no setter of its own.
    /// </summary>
    public string _WhereAddVideoWallSyncNameSearch
    {
      get
      {
        return this._p_WhereAddVideoWallSyncNameSearch;
      }
      set
      {
        this._p_WhereAddVideoWallSyncNameSearch = value;
        this.SendPropertyChanged("_WhereAddVideoWallSyncNameSearch");
        this.SendPropertyChanged("_WhereAddVideoWallSyncList");
      }
    }

    /// <summary>
    /// Each read builds a new collection. With no video walls the result is empty, and with a blank
    /// or whitespace-only search it holds every wall. Otherwise it keeps the walls whose names
    /// contain the trimmed search text, ignoring case, so a search of " lobby " matches "Main
    /// Lobby".
    /// </summary>
    public ObservableCollection<VideoWall_Ex> _WhereAddVideoWallSyncList
    {
      get
      {
        if (this._VideoWalls == null)
          return new ObservableCollection<VideoWall_Ex>();
        if ((this._WhereAddVideoWallSyncNameSearch ?? "").Trim() == "")
          return new ObservableCollection<VideoWall_Ex>((IEnumerable<VideoWall_Ex>) this._VideoWalls);
        return new ObservableCollection<VideoWall_Ex>((this._VideoWalls.ToList<VideoWall_Ex>() ?? new List<VideoWall_Ex>()).FindAll((Predicate<VideoWall_Ex>) (c => c._Name.ToUpper().Contains((this._WhereAddVideoWallSyncNameSearch ?? "").Trim().ToUpper()))));
      }
    }

    /// <summary>
    /// One of the two device-mode sub-options read by the step-3 and step-4 summaries.
    /// _ContentWhereAddDevices is checked first.
    /// </summary>
    public bool _ContentWhereAddVideoWallSync
    {
      get
      {
        return this._p_ContentWhereAddVideoWallSync;
      }
      set
      {
        this._p_ContentWhereAddVideoWallSync = value;
        this.SendPropertyChanged("_ContentWhereAddVideoWallSync");
      }
    }

    /// <summary>
    /// When this flag and _ContentWhereAddVideoWallSync are both true, the summaries use the device
    /// lists.
    /// </summary>
    public bool _ContentWhereAddDevices
    {
      get
      {
        return this._p_ContentWhereAddDevices;
      }
      set
      {
        this._p_ContentWhereAddDevices = value;
        this.SendPropertyChanged("_ContentWhereAddDevices");
      }
    }

    /// <summary>
    /// Filled with a name-sorted copy of the selected stores when more than one is chosen at step
    /// 3. It is set to null when none is chosen.
    /// </summary>
    public ObservableCollection<Branch_Ex> _WhereAddSelectedStores
    {
      get
      {
        return this._p_WhereAddSelectedStores;
      }
      set
      {
        this._p_WhereAddSelectedStores = value;
        this.SendPropertyChanged("_WhereAddSelectedStores");
      }
    }

    /// <summary>
    /// Turned on by the step-3 summary when more than one store is selected.
    /// </summary>
    public bool _ShowWhereAddSelectedStoresBtn
    {
      get
      {
        return this._p_ShowWhereAddSelectedStoresBtn;
      }
      set
      {
        this._p_ShowWhereAddSelectedStoresBtn = value;
        this.SendPropertyChanged("_ShowWhereAddSelectedStoresBtn");
      }
    }

    public bool _ShowWhereAddSelectedStores
    {
      get
      {
        return this._p_ShowWhereAddSelectedStores;
      }
      set
      {
        this._p_ShowWhereAddSelectedStores = value;
        this.SendPropertyChanged("_ShowWhereAddSelectedStores");
      }
    }

    /// <summary>
    /// Filled with a name-sorted copy of the selected devices when more than one is chosen at step
    /// 3. It is set to null when none is chosen.
    /// </summary>
    public ObservableCollection<Device_Ex> _WhereAddSelectedDevices
    {
      get
      {
        return this._p_WhereAddSelectedDevices;
      }
      set
      {
        this._p_WhereAddSelectedDevices = value;
        this.SendPropertyChanged("_WhereAddSelectedDevices");
      }
    }
  }
}
