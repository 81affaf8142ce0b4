/*
 * Declares the state of the partial Workspace class, which implements INotifyPropertyChanged. The
 * fields are grouped into #region blocks by area and cover loading and saving flags, search texts,
 * selected items, step summaries, upload and import progress, and collections of domain objects.
 * Nothing in these declarations reads, writes or raises notifications for the fields. A field with
 * no initializer therefore starts at its C# default: false, 0 or null. The only initializers set
 * libRootFirstTime and three GridEnable flags to true, four ActiveStep counters to 1,
 * _p_AdminEnvironment to an empty string, and two group selections to null.
 */
using BririLor.MyServices;
using Microsoft.WindowsAzure.Storage.Blob;
using PersistentLib;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using BririLor.WeldevikReportPersons;

namespace BririLor
{
    public partial class Workspace : INotifyPropertyChanged
    {
        #region Fields

        #region AppMPApps

        /// <summary>
        /// Holds a PmApp_Ex reference that is null until assigned. It is a separate field from
        /// _p_SelectedApp, which has the same type, so assigning one leaves the other unchanged.
        /// </summary>
        PmApp_Ex _p_SelectedAdminPmApp;

        /// <summary>
        /// Starts false, as every bool without an initializer does.
        /// </summary>
        bool _p_AppsResolved;

        #endregion

        #region CompanyApps

        /// <summary>
        ///     Flag indicating that the app list is currently being loaded.
        /// </summary>
        private bool _p_LoadingApps;

        /// <summary>
        ///     Stores all apps the selected company/user can see.
        /// </summary>
        private List<PmApp_Ex> _p_AllAppsList;

        /// <summary>
        ///     String indicating how to filter the shown apps.
        /// </summary>
        private string _p_SearchAppNameTxt;

        /// <summary>
        ///     Stores the currently selected company app.
        /// </summary>
        private PmApp_Ex _p_SelectedApp;

        /// <summary>
        ///     Store an app UIID to load the corresponding app icons from the cloud.
        /// </summary>
        private int _p_SelectedAppUiID;
        #endregion

        #region PlayMe

        /// <summary>
        /// This region mixes bool flags, plain List&lt;T&gt; fields and single selected references.
        /// A List&lt;T&gt; raises no CollectionChanged event, so adding or removing items in these
        /// lists is not reported the way it is for the ObservableCollection fields declared further
        /// down.
        /// </summary>
        private bool _p_LoadingPlayMeList;

        private bool _p_PlayMeResolved;

        /// <summary>
        /// A List&lt;PlayMe_Ex&gt; that stays null until assigned; anything that enumerates it
        /// before then gets a NullReferenceException.
        /// </summary>
        private List<PlayMe_Ex> _p_AllPlayMe;

        private PlayMe_Ex _p_SelectedPlayMe;

        private bool _p_LoadingPlayMeCategList;

        private bool _p_PlayMeCategResolved;

        /// <summary>
        /// A List&lt;PlayMeCateg_Ex&gt; that is separate from _p_AllPlayMe, with its own loading
        /// flag (_p_LoadingPlayMeCategList) and resolved flag (_p_PlayMeCategResolved), both
        /// starting false.
        /// </summary>
        private List<PlayMeCateg_Ex> _p_AllPlayMeCategs;

        private string _p_SearchPlayMeCategsText;

        /// <summary>
        /// The new name is held as raw text that starts null, not empty; the same holds for the
        /// other New…Name string fields in this class.
        /// </summary>
        private string _p_NewPlayMeName;

        private bool _p_SavingPlayMe;

        private string _p_NewPlayMeCategName;

        private bool _p_SavingPlayMeCateg;

        private string _p_SearchPlayMeDeviceCodeText;

        private string _p_SearchPlayMeDeviceNameText;

        private Device_Ex _p_SelectedPlayMeDevice;

        private PlayMeCustomDataDevice _p_SelectedPlayMeCustomDataDevice;

        #endregion

        #region TeachMe

        /// <summary>
        /// The TeachMe flags come in two independent pairs, one for the TeachMe list and one for
        /// its categories. All four start false, and nothing here links one pair to the other.
        /// </summary>
        private bool _p_LoadingTeachMeList;

        private bool _p_TeachMeResolved;

        private bool _p_LoadingTMCategList;

        private bool _p_TMCategResolved;

        /// <summary>
        /// These are plain Lists like the PlayMe ones, so item-level changes raise no collection
        /// events.
        /// </summary>
        private List<TeachMe_Ex> _p_AllTeachMe;

        private string _p_SearchTeachMeText;

        private List<TMCateg_Ex> _p_AllTMCategories;

        private string _p_SearchTMCategoriesText;

        private TMCateg_Ex _p_SelectedTMCateg;

        private TeachMe_Ex _p_SelectedTeachMe;

        private string _p_NewTeachMeName;

        private bool _p_SavingTeachMe;

        private bool _p_SavingTMCateg;

        /// <summary>
        /// The category name and the description (next field) are two independent strings, and each
        /// starts null.
        /// </summary>
        private string _p_NewTMCategName;

        private string _p_NewTMCategDescription;

        #endregion

        #region BdDetails

        /// <summary>
        /// Starts false, like the other flags in the BdDetails region.
        /// </summary>
        private bool _p_ShowDeleteButlerPrices;

        private List<CompanyBranchDeviceColumn_Ex> _p_BdDetailsColumns;

        /// <summary>
        /// An ObservableCollection&lt;BranchDeviceDetail_Ex&gt;, while _p_BdDetailsListOld below is
        /// a plain List of the same element type. The two containers are independent, so changing
        /// membership in one does not change the other, even when both hold the same objects.
        /// </summary>
        private ObservableCollection<BranchDeviceDetail_Ex> _p_BdDetailsList;

        private List<BranchDeviceDetail_Ex> _p_BdDetailsListOld;

        private bool _p_LoadingBdDetailsData;

        private bool _p_GetBdDetailsWithDataOnly;

        private bool _p_SavingBdDetailsChanges;

        /// <summary>
        /// A single BranchDeviceDetail_Ex reference that is null until assigned and separate from
        /// both detail containers.
        /// </summary>
        private BranchDeviceDetail_Ex _p_BdDetailToUpdateInUiWithChanges;

        private bool _p_SelectingButlerPriceRightForAll;

        private bool _p_CheckingBdDetailsImportData;

        private bool _p_ImportBdDetailsHasErrorMessage;

        /// <summary>
        /// The error text is kept apart from the _p_ImportBdDetailsHasErrorMessage flag. Nothing
        /// here keeps the flag and the text consistent, so both must be set together.
        /// </summary>
        private string _p_ImportBdDetailsErrorMessage;

        private bool _p_CanExecuteImportBdDetails;

        /// <summary>
        /// An ObservableCollection, so each add, remove or replace raises CollectionChanged for any
        /// listener.
        /// </summary>
        private ObservableCollection<BranchDeviceDetail_Ex> _p_ImportBdDetailsDataList;

        private bool _p_ImportBdDetailsFinished;


        #endregion

        #region PricingLogs

        /// <summary>
        ///     Flag indicating that the pricing logs are loading.
        /// </summary>
        private bool _p_PricingLogResolving;

        /// <summary>
        ///     Stores all pricing logs for the company.
        /// </summary>
        private ObservableCollection<PricingLog_Ex> _p_PricingLogs;

        #endregion

        #region ButlerLogs

        /// <summary>
        ///     Flag indicating that the butler logs are loading.
        /// </summary>
        private bool _p_ButlerSpLogResolving;

        /// <summary>
        ///     Stores the butler logs.
        /// </summary>
        private ObservableCollection<ButlerSpLog_Ex> _p_ButlerSpLogs;

        #endregion

        #region AppUpdateReport

        /// <summary>
        /// The device search and store search texts are separate strings, and each starts null
        /// rather than empty.
        /// </summary>
        private string _p_AppUpdateReportDeviceSearch;

        private string _p_AppUpdateReportStoreSearch;

        private ObservableCollection<AppUpdateStatus_Ex> _p_NoAppUpdatedDevices;

        /// <summary>
        /// Starts at 0, like every int field here without an initializer.
        /// </summary>
        private int _p_ReportAppUpdateNum;

        private ObservableCollection<AppUpdatedReportData> _p_AppUpdatedReportResults;

        /// <summary>
        /// The three Has… flags (this one and the next two) are independent bools. Each starts
        /// false, and none of them is derived from _p_AppUpdatedReportResults or
        /// _p_NoAppUpdatedDevices.
        /// </summary>
        private bool _p_HasAppUpdatedReportData;

        private bool _p_HasNoAppUpdated;

        private bool _p_HasUpdated;

        private string _p_AndroidLastVersion;

        /// <summary>
        /// Starts false.
        /// </summary>
        private bool _p_ExportingAppUpdateStatus;
        #endregion

        #region Versions

        /// <summary>
        /// Each upload target keeps its progress twice: once as an int (such as _p_ApkUploadProg)
        /// and once as a string (such as _p_ApkUploadProgPerc). These are independent fields, so
        /// the number and its text agree only if both are written.
        /// </summary>
        private bool _p_LoadingApk;

        private string _p_NewAndroidPackage;

        private string _p_NewVersionCode;

        private string _p_NewVersionNumber;

        private string _p_ApkUploadProgPerc;

        private int _p_ApkUploadProg;

        /// <summary>
        /// Holds ApplicationVersion_Ex items. The next field holds ApplicationVersionTest_Ex, a
        /// different element type, so items cannot be moved between the two collections without
        /// conversion.
        /// </summary>
        private ObservableCollection<ApplicationVersion_Ex> _p_AndroidVersions;

        private ObservableCollection<ApplicationVersionTest_Ex> _p_AndroidVersionsTest;

        /// <summary>
        /// Starts false.
        /// </summary>
        private bool _p_AndroidUpdateModeTest;

        private string _p_SetupFileUploadProgPerc;

        private int _p_SetupFileUploadProg;

        /// <summary>
        /// A single string that starts null. It is separate from the setup-file progress pair just
        /// above it.
        /// </summary>
        private string _p_WindowsUploadingActiveFile;

        private ObservableCollection<ApplicationVersion_Ex> _p_WindowsAppVersions;

        private bool _p_LoadingPiJar;

        private string _p_NewVersionCodePi;

        private string _p_NewVersionNumberPi;

        private string _p_NewPiPackage;

        private ObservableCollection<ApplicationVersion_Ex> _p_PiVersions;

        private string _p_JavaVersionUploadProgPerc;

        private int _p_JavaVersionUploadProg;

        private ObservableCollection<ApplicationVersion_Ex> _p_JavaAppVersions;

        /// <summary>
        /// The Nuc fields mirror the Pi fields above them: a loading flag, a version code and
        /// number held as strings, a package string and a version collection. The two sets are
        /// fully independent.
        /// </summary>
        private bool _p_LoadingNucJar;

        private string _p_NewVersionCodeNuc;

        private string _p_NewVersionNumberNuc;

        private string _p_NewNucPackage;

        private ObservableCollection<ApplicationVersion_Ex> _p_NucVersions;

        private string _p_NucVersionUploadProgPerc;

        private int _p_NucVersionUploadProg;

        /// <summary>
        /// Declared apart from _p_NucVersions, although both are
        /// ObservableCollection&lt;ApplicationVersion_Ex&gt;. They are two distinct collections
        /// that may hold the same objects.
        /// </summary>
        private ObservableCollection<ApplicationVersion_Ex> _p_NucAppVersions;

        private ObservableCollection<ApplicationVersion_Ex> _p_WpVersions;

        private ObservableCollection<ApplicationVersion_Ex> _p_IosVersions;

        #endregion

        #region CompVersions

        /// <summary>
        /// The company version collection, its selected item and the new-version selections are
        /// independent fields. A selected item is not guaranteed to be a member of the collection.
        /// </summary>
        private ObservableCollection<CompanyAppVersion_Ex> _p_CompanyAppVersions;

        private CompanyAppVersion_Ex _p_SelectedCompanyVersion;

        private bool _p_LoadingCompanyVersion;

        /// <summary>
        /// A Company_Ex reference that is separate from _p_SelectedCompany in the PmAdmin region.
        /// </summary>
        private Company_Ex _p_NewAndroidVersionSelectedCompany;

        private ApplicationVersion_Ex _p_NewCompanyVersionSelectedVersion;

        private bool _p_SavingNewCompanyVersion;

        /// <summary>
        /// Starts false.
        /// </summary>
        private bool _p_EditingNewCompanyVersion;
        #endregion

        #region StorePlanReplace

        /// <summary>
        /// The three step summaries of this region are independent strings, and each starts null.
        /// </summary>
        private string _p_StorePlanReplaceStep1Summary;

        private string _p_StorePlanReplaceStep2Summary;

        private string _p_StorePlanReplaceStep3Summary;

        private bool _p_ShowSelectedStorePlanReplaceStoresBtn;

        private bool _p_ShowSelectedStorePlanReplaceStores;

        /// <summary>
        /// The selected stores and _p_StorePlanReplaceStores (declared below) are two
        /// ObservableCollection&lt;Branch_Ex&gt; instances. Items can appear in both, but
        /// membership in one does not imply membership in the other.
        /// </summary>
        private ObservableCollection<Branch_Ex> _p_StorePlanReplaceSelectedStores;

        /// <summary>
        /// The device to insert and the device to replace (next field) are separate Device_Ex
        /// references, and both start null.
        /// </summary>
        private Device_Ex _p_SelectedDevice2Insert;

        private Device_Ex _p_SelectedDevice2Replace;

        private bool _p_ReplacingStorePlanDevice;

        private ObservableCollection<Branch_Ex> _p_StorePlanReplaceStores;

        private bool _p_LoadingStorePlanReplaceStores;

        #endregion

        #region StorePlanInsert

        /// <summary>
        /// This region has four step summaries, where the replace region has three. The fourth is
        /// declared after the show flags, and all four start null.
        /// </summary>
        private string _p_StorePlanInsertStep1Summary;

        private string _p_StorePlanInsertStep2Summary;

        private string _p_StorePlanInsertStep3Summary;

        private bool _p_ShowSelectedStorePlanInsertStores;

        private bool _p_ShowSelectedStorePlanInsertStoresBtn;

        private string _p_StorePlanInsertStep4Summary;

        private ObservableCollection<Branch_Ex> _p_StorePlanInsertSelectedStores;

        /// <summary>
        /// A single Device_Ex reference that is separate from _p_SelectedDevice2Insert in the
        /// replace region.
        /// </summary>
        private Device_Ex _p_StorePlanInsertDevice;

        /// <summary>
        /// A Spot_Ex reference that starts null.
        /// </summary>
        private Spot_Ex _p_StorePlanInsertSpot;

        private bool _p_InsertingStorePlanDevices;

        private ObservableCollection<Branch_Ex> _p_StorePlanInsertStores;

        private bool _p_LoadingStorePlanInsertStores;

        #endregion

        #region StorePlanInsert - New position creator

        /// <summary>
        /// Three independent bools (this one and the next two), all starting false. Nothing in
        /// these declarations stops more than one of them being true at the same time.
        /// </summary>
        private bool _p_CreatePositionEnd;

        private bool _p_CreatePositionNumber;

        private bool _p_ReplaceSpecificPosition;

        /// <summary>
        /// The position numbers are held as string, not int, so their text must be parsed wherever
        /// a number is needed.
        /// </summary>
        private string _p_PositionNumberToCreate;

        private string _p_PositionNumberToReplace;

        /// <summary>
        /// The main and paired selections are two independent flags, and both start false.
        /// </summary>
        private bool _p_InsertMainPositionSelected;

        private bool _p_InsertPairedPositionSelected;

        #endregion

        #region StorePlanRemove

        /// <summary>
        /// This region has two step summaries, and both start null.
        /// </summary>
        private string _p_StorePlanRemoveStep1Summary;

        private string _p_StorePlanRemoveStep2Summary;

        private bool _p_ShowSelectedStorePlanRemoveDevicesBtn;

        private bool _p_ShowSelectedStorePlanRemoveStoresBtn;

        /// <summary>
        /// The selected stores and selected devices (declared below) are separate
        /// ObservableCollections, each with its own show flag and button flag.
        /// </summary>
        private ObservableCollection<Branch_Ex> _p_StorePlanRemoveSelectedStores;

        private bool _p_ShowSelectedStorePlanRemoveStores;

        private ObservableCollection<Device_Ex> _p_StorePlanRemoveSelectedDevices;

        private bool _p_ShowSelectedStorePlanRemoveDevices;

        private ObservableCollection<Branch_Ex> _p_StorePlanRemoveStores;

        /// <summary>
        /// Starts false.
        /// </summary>
        private bool _p_RemovingStorePlanDevices;

        private bool _p_LoadingStorePlanRemoveStores;

        #endregion

        #region StorePlanReplaceSpot

        /// <summary>
        /// The three step summaries start null.
        /// </summary>
        private string _p_StorePlanReplaceSpotStep1Summary;

        private string _p_StorePlanReplaceSpotStep2Summary;

        private string _p_StorePlanReplaceSpotStep3Summary;

        private bool _p_ShowStorePlanReplaceSpotPositionsBtn;

        private bool _p_ShowStorePlanReplaceSpotPositions;

        private bool _p_ShowSelectedStorePlanReplaceSpotStoresBtn;

        private bool _p_ShowSelectedStorePlanReplaceSpotStores;

        private ObservableCollection<Branch_Ex> _p_StorePlanReplaceSpotSelectedStores;

        private bool _p_ReplacingStorePlanSpots;

        /// <summary>
        /// A Spot_Ex reference that is separate from _p_StorePlanInsertSpot and _p_SelectedSpot, so
        /// each area keeps its own spot selection.
        /// </summary>
        private Spot_Ex _p_SelectedSpot2Replace;

        private ObservableCollection<Branch_Ex> _p_StorePlanReplaceSpotStores;

        private bool _p_LoadingStorePlanReplaceSpotStores;

        /// <summary>
        /// Two ObservableCollection&lt;Position_Ex&gt; instances (this one and the next) that are
        /// independent of each other. An item in one need not be in the other.
        /// </summary>
        private ObservableCollection<Position_Ex> _p_ReplaceSpotAllPositions;

        private ObservableCollection<Position_Ex> _p_ReplaceSpotPositions;

        #endregion

        #region WhereAdd

        /// <summary>
        /// The step-one summary title and its body (the next field) are separate strings. Together
        /// with the step two to four summaries, all five start null.
        /// </summary>
        private string _p_WhereAddStep1SummaryTitle;

        private string _p_WhereAddStep1Summary;

        private string _p_WhereAddStep2Summary;

        private string _p_WhereAddStep3Summary;

        private string _p_WhereAddStep4Summary;

        private bool _p_ShowWhereAddSelectedCampaignsBtn;

        private bool _p_ShowWhereAddSelectedCampaigns;

        /// <summary>
        /// An ObservableCollection&lt;Campaign_Ex&gt;. It is separate from the single Campaign_Ex
        /// held in _p_ContentWhereSelectedContent.
        /// </summary>
        private ObservableCollection<Campaign_Ex> _p_WhereAddSelectedCampaigns;

        private bool _p_ShowWhereContentBySpotSummary;

        private bool _p_ShowWhereContentByDeviceSummary;

        private bool _p_ShowWhereContentByStoreSummary;

        private string _p_WhereAddVideoWallSyncNameSearch;

        /// <summary>
        /// This flag and _p_ContentWhereAddDevices are independent bools, and both start false.
        /// </summary>
        private bool _p_ContentWhereAddVideoWallSync;

        private bool _p_ContentWhereAddDevices;

        /// <summary>
        /// The selected stores, devices, video walls and spots of the earlier steps are kept in
        /// collections separate from the LastStep collections declared below. Clearing one set
        /// leaves the other untouched.
        /// </summary>
        private ObservableCollection<Branch_Ex> _p_WhereAddSelectedStores;

        private bool _p_ShowWhereAddSelectedStoresBtn;

        private bool _p_ShowWhereAddSelectedStores;

        private ObservableCollection<Device_Ex> _p_WhereAddSelectedDevices;

        private bool _p_ShowWhereAddSelectedDevicesBtn;

        private bool _p_ShowWhereAddSelectedDevices;

        private ObservableCollection<VideoWall_Ex> _p_WhereAddSelectedVideoSyncs;

        private bool _p_ShowWhereAddSelectedVideoSyncs;

        private ObservableCollection<Spot_Ex> _p_WhereAddSelectedSpots;

        private bool _p_ShowWhereAddSelectedSpotsBtn;

        private bool _p_ShowWhereAddSelectedSpots;

        /// <summary>
        /// The LastStep collections start null, like every collection field here without an
        /// initializer.
        /// </summary>
        private ObservableCollection<Branch_Ex> _p_WhereAddSelectedLastStepStores;

        private bool _p_ShowWhereAddSelectedLastStepStores;

        private ObservableCollection<Device_Ex> _p_WhereAddSelectedLastStepDevices;

        private bool _p_ShowWhereAddSelectedLastStepDevicesBtn;

        private bool _p_ShowWhereAddSelectedLastStepDevices;

        private ObservableCollection<VideoWall_Ex> _p_WhereAddSelectedLastStepVideoSyncs;

        private bool _p_ShowWhereAddSelectedLastStepVideoSyncs;

        private bool _p_ShowWhereContentByStoreLastStepSummary;

        private bool _p_ShowWhereContentByDeviceLsatStepSummary;

        /// <summary>
        /// A single Campaign_Ex reference that starts null.
        /// </summary>
        private Campaign_Ex _p_ContentWhereSelectedContent;

        /// <summary>
        /// The by-device and by-spot flags (this one and the next) start false.
        /// _p_ContentWhereByStore is declared near the end of the class and also starts false.
        /// </summary>
        private bool _p_ContentWhereByDevice;

        private bool _p_ContentWhereBySpot;

        /// <summary>
        /// The option texts for steps three and four are independent strings, and each starts null.
        /// </summary>
        private string _p_SelectByOptionStep3Txt;

        private string _p_SelectByOptionStep4Txt;

        /// <summary>
        /// The candidate devices, video walls and stores each pair an ObservableCollection with a
        /// separate loading flag that starts false.
        /// </summary>
        private ObservableCollection<Device_Ex> _p_ContentWhereDevices;

        private bool _p_LoadingContentWhereDevices;

        private ObservableCollection<VideoWall_Ex> _p_ContentWhereVideoWallSync;

        private bool _p_LoadingContentWhereVideoWallSync;

        private ObservableCollection<Branch_Ex> _p_ContentWhereStores;

        private bool _p_LoadingContentWhereStores;

        private bool _p_SavingContentWhere;

        /// <summary>
        /// The main and paired position flags start false. They are separate from
        /// _p_WhereAddSpotAllPositions, which is declared near the end of the class.
        /// </summary>
        private bool _p_WhereAddSpotMainPositions;

        private bool _p_WhereAddSpotPairedPositions;

        #endregion

        #region WhereRemove

        /// <summary>
        /// The WhereRemove fields mirror the WhereAdd region. They are a separate set, so state on
        /// one side does not carry over to the other.
        /// </summary>
        private string _p_WhereRemoveStep1SummaryTitle;

        private string _p_WhereRemoveStep1Summary;

        private string _p_WhereRemoveStep2Summary;

        private string _p_WhereRemoveStep3Summary;

        private string _p_WhereRemoveStep4Summary;

        private bool _p_ShowWhereRemoveBySpotSummary;

        private bool _p_ShowWhereRemoveByDeviceSummary;

        private bool _p_ShowWhereRemoveByStoreSummary;

        private ObservableCollection<Branch_Ex> _p_WhereRemoveSelectedStores;

        private bool _p_ShowWhereRemoveSelectedStoresBtn;

        private bool _p_ShowWhereRemoveSelectedStores;

        private ObservableCollection<Device_Ex> _p_WhereRemoveSelectedDevices;

        private bool _p_ShowWhereRemoveSelectedDevicesBtn;

        private bool _p_ShowWhereRemoveSelectedDevices;

        private ObservableCollection<Spot_Ex> _p_WhereRemoveSelectedSpots;

        private bool _p_ShowWhereRemoveSelectedSpotsBtn;

        private bool _p_ShowWhereRemoveSelectedSpots;

        private bool _p_ShowWhereRemoveByStoreLastStepSummary;

        private bool _p_ShowWhereRemoveByDeviceLastStepSummary;

        private ObservableCollection<Branch_Ex> _p_WhereRemoveSelectedLastStepStores;

        private bool _p_ShowWhereRemoveSelectedLastStepStores;

        private ObservableCollection<Device_Ex> _p_WhereRemoveSelectedLastStepDevices;

        private bool _p_ShowWhereRemoveSelectedLastStepDevicesBtn;

        private bool _p_ShowWhereRemoveSelectedLastStepDevices;

        private bool _p_WhereRemoveForVideoSync;

        /// <summary>
        /// The selected content and the selected campaign (next field) are two separate Campaign_Ex
        /// references, and both start null.
        /// </summary>
        private Campaign_Ex _p_WhereRemoveSelectedContent;

        private Campaign_Ex _p_WhereRemoveSelectedCampaign;

        private bool _p_LoadingWhereRemoveData;

        /// <summary>
        /// Two plain Lists (this one and the next) with different element types, DeviceCampaign_Ex
        /// and VideoWallWhere_Ex. They raise no collection events.
        /// </summary>
        private List<DeviceCampaign_Ex> _p_WhereRemoveData;

        private List<VideoWallWhere_Ex> _p_WhereRemoveVideoSyncData;

        /// <summary>
        /// This loading flag, the next one and _p_LoadingWhereRemoveData are three independent
        /// bools, and all start false.
        /// </summary>
        private bool _p_LoadingWhereRemoveDataLists;

        private bool _p_LoadingWhereRemoveLastStep;

        /// <summary>
        /// The stores, devices, video walls and spots available for removal are
        /// ObservableCollections. They are separate from the Selected… and SelectedLastStep…
        /// collections in this region.
        /// </summary>
        private ObservableCollection<Branch_Ex> _p_WhereRemoveStores;

        private ObservableCollection<Device_Ex> _p_WhereRemoveDevices;

        private ObservableCollection<VideoWall_Ex> _p_WhereRemoveVideoSyncs;

        private ObservableCollection<VideoWall_Ex> _p_WhereRemoveSelectedVideoSyncs;

        private bool _p_ShowWhereRemoveSelectedVideoSyncs;

        private ObservableCollection<VideoWall_Ex> _p_WhereRemoveSelectedLastStepVideoSyncs;

        private bool _p_ShowWhereRemoveSelectedLastStepVideoSyncs;

        private ObservableCollection<Spot_Ex> _p_WhereRemoveSpots;

        private bool _p_WhereRemoveByDevice;

        private bool _p_WhereRemoveBySpot;

        /// <summary>
        /// The step three and step four texts start null.
        /// </summary>
        private string _p_WhereRemoveStep3Txt;

        private string _p_WhereRemoveStep4Txt;

        private bool _p_SavingWhereRemove;

        /// <summary>
        /// The main and paired position flags start false.
        /// </summary>
        private bool _p_WhereRemoveSpotMainPositions;

        private bool _p_WhereRemoveSpotPairedPositions;

        #endregion
        #region Butler jobs
        /// <summary>
        /// A single BundleOperationsLog_Ex reference that is separate from the _p_BoLogs and
        /// _p_ActiveTasks collections.
        /// </summary>
        private BundleOperationsLog_Ex _p_SelectedBoLog;

        private ObservableCollection<BundleOperationsLog_Ex> _p_BoLogs;

        private bool _p_ShowActiveTasks;

        /// <summary>
        /// The task collection, the _p_HasActiveTasks flag and the _p_ActiveTasksNo count are
        /// declared independently, starting as null, false and 0. Nothing here keeps the count or
        /// the flag in step with the collection's Count.
        /// </summary>
        private ObservableCollection<BundleOperationsLog_Ex> _p_ActiveTasks;

        private bool _p_HasActiveTasks;

        private int _p_ActiveTasksNo;

        private bool _p_ActiveTasksAnimation;
        #endregion

        #region Collectors

        /// <summary>
        /// The collectors collection, the new-collector saving flag and the update flag are
        /// independent, starting as null, false and false.
        /// </summary>
        private bool _p_LoadingCollectors;

        private ObservableCollection<Collector_Ex> _p_Collectors;

        private bool _p_SavingNewCollector;

        private bool _p_UpdatingCollector;
        #endregion

        #region TagTemplate

        /// <summary>
        ///     The available templates as a list.
        /// </summary>
        private ObservableCollection<TagTemplate_Ex> _p_TagTemplates;

        /// <summary>
        ///     The text fields in the UI.
        /// </summary>
        private ObservableCollection<TagTextField_Ex> _p_TagTextFileds;

        /// <summary>
        ///     Flags active template.
        /// </summary>
        private TagTemplate_Ex _p_SelectedTagTemplate;

        #endregion

        #region DevicesStatisticsDashboar

        /// <summary>
        /// A string that starts null. It is not tied to _p_LoadingDeviceStateLogs or to any other
        /// flag.
        /// </summary>
        private string _p_LoadingDataTxt;

        private DeviceDetailSettings_Ex _p_DeviceDetailSettings;

        private bool _p_ShowDeviceStateLogsDashboard;

        private bool _p_SolvatiaOnlyDashboard;

        private bool _p_SolvatiaContentUser;

        private bool _p_ShowContent;

        private bool _p_DslExpiredStores;

        /// <summary>
        /// The from and to bounds are nullable DateTime values that start null, which is distinct
        /// from any actual date. Nothing here enforces that the from value precedes the to value.
        /// </summary>
        private DateTime? _p_DslFromDate;

        private DateTime? _p_DslToDate;

        private Branch_Ex _p_DslSelectedStore;

        /// <summary>
        /// Store groups and device groups (declared below) are separate
        /// ObservableCollection&lt;PmGroup_Ex&gt; instances, each with its own selected PmGroup_Ex.
        /// </summary>
        private ObservableCollection<PmGroup_Ex> _p_DslStoreGroups;

        private PmGroup_Ex _p_DslSelectedStoreGroup;

        private Device_Ex _p_DslSelectedDevice;

        private ObservableCollection<PmGroup_Ex> _p_DslDeviceGroups;

        private PmGroup_Ex _p_DslSelectedDeviceGroup;

        private bool _p_LoadingDeviceStateLogs;

        private ObservableCollection<DeviceStateLog_Ex> _p_DeviceStateLogs;

        /// <summary>
        /// A collection of DslStatistic items, next to a single DslGeneralStats object that starts
        /// null.
        /// </summary>
        private ObservableCollection<DslStatistic> _p_DslStatisticsList;

        private DslGeneralStats _p_DslGeneralStats;

        private bool _p_ExportingDslData;

        private bool _p_SavingNewSubState;

        private ObservableCollection<Subscription_Ex> _p_AllSubscriptions;

        private bool _p_LoadingSubStates;

        /// <summary>
        /// The subscription states collection is separate from _p_AllSubscriptions, which holds
        /// Subscription_Ex rather than SubscriptionState_Ex.
        /// </summary>
        private ObservableCollection<SubscriptionState_Ex> _p_SubStates;

        private Subscription_Ex _p_SubStateSelectedSubForNew;

        private Branch_Ex _p_SubStateSelectedStoreForNew;

        private Device_Ex _p_SubStateSelectedDeviceForNew;

        /// <summary>
        /// The from and to values for a new entry are nullable and start null.
        /// </summary>
        private DateTime? _p_SubStateFromForNew;

        private DateTime? _p_SubStateToForNew;

        /// <summary>
        /// The price is held as a string, not a numeric type, so it must be parsed before any
        /// arithmetic.
        /// </summary>
        private string _p_SubStatePriceForNew;

        private SubscriptionState_Ex _p_SelectedSubStateToEdit;

        private bool _p_ResolvingDeviceStateLogStates;

        /// <summary>
        /// The reasons collection and its selected item are independent. The selection is not
        /// guaranteed to be an element of the collection.
        /// </summary>
        private ObservableCollection<DeviceStateReason_Ex> _p_DeviceStateReasons;

        private DeviceStateReason_Ex _p_SelectedDeviceStateReason;

        private bool _p_LoadingDeviceStateExtras;

        /// <summary>
        /// A DeviceStateLog_Ex reference that is separate from the items in _p_DeviceStateLogs.
        /// </summary>
        private DeviceStateLog_Ex _p_DeviceStateLogForExtras;

        #endregion

        #region WeldevikReports

        private bool _p_ExportingStoreHours;

        private string _p_SearchWeldevikReportPersonText;

        /// <summary>
        /// A plain List&lt;WeldevikDeviceReportPerson&gt;, so it raises no collection events. Its
        /// element type has no _Ex suffix, unlike most element types here.
        /// </summary>
        private List<WeldevikDeviceReportPerson> _p_WeldevikReportPersons;

        private WeldevikDeviceReportPerson _p_SelectedWeldevikReportPerson;

        private bool _p_LoadingWeldevikReportPersons;

        /// <summary>
        /// The loading and resolved flags are two separate bools that start false.
        /// </summary>
        private bool _p_WeldevikReportPersonsResolved;

        private bool _p_SavingNewWeldevikReportPerson;
        #endregion
        #region Groups

        /// <summary>
        /// The new group name starts null, and _p_Groups is an ObservableCollection separate from
        /// the store and device group collections.
        /// </summary>
        private string _p_NewGroupName;

        private bool _p_SavingGroup;

        private ObservableCollection<PmGroup_Ex> _p_Groups;

        private PmGroup_Ex _p_SelectedGroup;

        #endregion

        #region ImportStorePlan

        private bool _p_ShowSelectedImportStorePlanStoresBtn;

        private string _p_ImportStorePlanStep1Summary;

        private string _p_ImportStorePlanStep2Summary;

        /// <summary>
        /// The flag that shows the selected stores is separate from
        /// _p_ShowSelectedImportStorePlanStoresBtn, and both start false.
        /// </summary>
        private bool _p_ShowImportStorePlanSelectedStores;

        private ObservableCollection<Branch_Ex> _p_ImportStorePlanSelectedStores;

        private bool _p_GoingToNextStep;

        private Category_Ex _p_ImportStorePlanSelectedCategory;

        private bool _p_LoadingImportSpExcelData;

        private string _p_ImportStorePlanStoreNameSearch;

        private ObservableCollection<Branch_Ex> _p_ImportStorePlanStores;

        private bool _p_ImportingStorePlan;

        /// <summary>
        /// A List&lt;string&gt; that starts null, so it must be created before any file names are
        /// added.
        /// </summary>
        private List<string> _p_Files2Import;

        private string _p_ErrorImportFile;

        private string _p_ImportSpErrorMessage;

        private bool _p_ImportSpHasErrorMessage;

        /// <summary>
        /// Import progress is kept as a text, a percentage string and an int, three separate fields
        /// starting as null, null and 0.
        /// </summary>
        private string _p_ImportSpProgressTxt;

        private string _p_ImportSpProgressPerc;

        private int _p_ImportSpProgress;

        private string _p_SelectedFileToImportStorePlan;

        /// <summary>
        /// A System.Data DataSet, which can hold several DataTables. It starts null.
        /// </summary>
        private DataSet _p_ImportStorePlanDataSet;

        /// <summary>
        /// An ObservableCollection&lt;ImportSpRow&gt; that is separate from the DataSet above. Rows
        /// in the DataSet do not appear here unless they are copied in.
        /// </summary>
        private ObservableCollection<ImportSpRow> _p_ImportStorePlanDataList;

        #endregion

        #region BrowseLibrary

        /// <summary>
        /// The library collection and the root, hovered, selected and parent items are independent
        /// LibraryMedia_Ex fields, and all start null.
        /// </summary>
        private ObservableCollection<LibraryMedia_Ex> _p_Library;

        private LibraryMedia_Ex _p_LibraryRootItem;

        private LibraryMedia_Ex _p_LibraryHoveredItem;

        private string _p_NewFolderName;

        private bool _p_SavingNewFolder;

        private LibraryMedia_Ex _p_LibrarySelectedItem;

        private LibraryMedia_Ex _p_LibrarySelectedParent;

        private bool _p_Uploading;

        /// <summary>
        /// This dictionary and the next use string keys, while _p_CCSelectedItems uses Guid keys.
        /// Dictionary.Add throws on a duplicate key, while the indexer overwrites the existing
        /// entry.
        /// </summary>
        private Dictionary<string, List<LibraryMedia_Ex>> _p_DeletedFoldersToRemove;

        private Dictionary<string, List<LibraryMedia_Ex>> _p_MovedFoldersToRemove;

        private Dictionary<Guid, List<LibraryMedia_Ex>> _p_CCSelectedItems;

        /// <summary>
        /// A List&lt;Guid&gt; that starts null.
        /// </summary>
        private List<Guid> _p_ActivePastes;

        /// <summary>
        /// Written with its full namespace because System.Collections.Specialized is not imported.
        /// A NameValueCollection allows several values per key: after Add("k","x") and
        /// Add("k","y"), Get("k") returns "x,y".
        /// </summary>
        private System.Collections.Specialized.NameValueCollection _p_CopyDestination;
        #endregion

        #region Monitoring

        /// <summary>
        /// The two server loading flags start false.
        /// </summary>
        private bool _p_LoadingServerStatusData;

        private bool _p_LoadingServerStatusDataList;

        private string _p_StoreServerStatusInterval;

        /// <summary>
        /// This field and the next two are public, unlike the private fields around them, so any
        /// code holding a Workspace can read or replace them directly.
        /// </summary>
        public ObservableCollection<StatusData> _p_ServerStatusDataList;

        public ObservableCollection<StatusData> _p_ServerStatusSyncDataList;

        public ObservableCollection<StatusData> _p_ServerStatusAppUpdatedDataList;

        /// <summary>
        /// Starts false.
        /// </summary>
        private bool _p_ServerChartGridAll;

        private bool _p_LoadingServerStatusChart;

        private bool _p_LoadingServerSyncChart;

        private bool _p_LoadingServerAppUpdatedChart;

        /// <summary>
        /// The paging state is kept as a bool, three ints and a text, starting as false, 0, 0, 0
        /// and null.
        /// </summary>
        private bool _p_StoreServerStatusHasPaging;

        private int _p_StoreServerStatusNumOfPages;

        private int _p_StoreServerStatusActivePage;

        private int _p_StoreServerFetchCount;

        private string _p_StoreServerActivePageText;

        private bool _p_StoreServerStatusAutoRefresh;

        private bool _p_StoreServerStatusPageActive;

        private SortColumnItem _p_StoreServerSortColumnSelectedItem;

        /// <summary>
        /// Eight StoreServerSortState fields, one per sortable column. Each starts at
        /// default(StoreServerSortState) and is set independently of the others.
        /// </summary>
        private StoreServerSortState _p_ServerStatusSortState;

        private StoreServerSortState _p_ServerStoreSortState;

        private StoreServerSortState _p_ServerSyncedSortState;

        private StoreServerSortState _p_ServerAppUpdatedSortState;

        private StoreServerSortState _p_ServerLastOnlineSortState;

        private StoreServerSortState _p_ServerCpuSortState;

        private StoreServerSortState _p_ServerRamSortState;

        private StoreServerSortState _p_ServerSpaceSortState;

        /// <summary>
        /// An ObservableCollection&lt;StoreServerVersion_Ex&gt;. It is separate from the upload
        /// progress pair below, which is again an int and a string.
        /// </summary>
        private ObservableCollection<StoreServerVersion_Ex> _p_StoreServerVersions;

        private string _p_JarUploadProgPerc;

        private int _p_JarUploadProg;

        private bool _p_LoadingJar;

        private string _p_NewStoreServerVersionCode;

        private string _p_NewStoreServerVersionNumber;

        private bool _p_StatusStoreFiltersOpened;

        private string _p_StatusStoreSearchText;

        private Branch_Ex _p_StatusSelectedStore;

        private string _p_StatusStoreGroupSearchText;

        /// <summary>
        /// The explicit null is the same value the field would get by default.
        /// </summary>
        private PmGroup_Ex _p_StatusSelectedStoreGroup = null;

        private bool _p_StatusDeviceFiltersOpened;

        private string _p_StatusDeviceNameSearch;

        private string _p_StatusDeviceCodeSearch;

        private Device_Ex _p_StatusSelectedDevice;

        private string _p_StatusDeviceGroupSearchText;

        private PmGroup_Ex _p_StatusSelectedDeviceGroup = null;

        private string _p_StatusSpotNameSearch;

        private Spot_Ex _p_StatusSelectedSpot;

        /// <summary>
        /// The status, connection, app and CEC filters are independent bools that all start false.
        /// Nothing in these declarations makes any pair of them exclusive.
        /// </summary>
        private bool _p_StatusOnline;

        private bool _p_StatusOffline;

        private bool _p_StatusSynced;

        private bool _p_StatusNoSynced;

        private bool _p_StatusCharging;

        private bool _p_StatusNotCharging;

        private bool _p_StatusSpApplied;

        private bool _p_StatusSpNotApplied;

        private bool _p_StatusSpChangedFromButler;

        private bool _p_StatusClosed;

        private bool _p_StatusUnlocked;

        private bool _p_StatusShow;

        private bool _p_StatusProtect;

        private bool _p_StatusSleeping;

        private bool _p_StatusAlarming;

        private bool _p_ConnectionEthernet;

        private bool _p_ConnectionWiFi;

        private bool _p_Connection2G;

        private bool _p_Connection3G;

        private bool _p_Connection4G;

        private bool _p_AppUpdated;

        private bool _p_AppNotUpdated;

        private bool _p_CecOn;

        private bool _p_CecOff;

        private bool _p_CecStandby;

        private bool _p_CecUnknown;

        private bool _p_StoreStatusResolved;

        private bool _p_LoadingStatusData;

        /// <summary>
        /// A StoreStatusResponse reference that starts null.
        /// </summary>
        private StoreStatusResponse _p_UpdateStatusUiChartResult;

        private ObservableCollection<Position_Ex> _p_StatusPositions;

        /// <summary>
        /// Six plain List&lt;ApplicationVersion_Ex&gt; fields that are separate from the
        /// ObservableCollection version lists in the Versions region. Filling one does not fill the
        /// other.
        /// </summary>
        private List<ApplicationVersion_Ex> _p_AndroidVersions4StoreMonitor;

        private List<ApplicationVersion_Ex> _p_WindowsVersions4StoreMonitor;

        private List<ApplicationVersion_Ex> _p_WpVersions4StoreMonitor;

        private List<ApplicationVersion_Ex> _p_IosVersions4StoreMonitor;

        private List<ApplicationVersion_Ex> _p_RaspberryVersions4StoreMonitor;

        private List<ApplicationVersion_Ex> _p_NucVersions4StoreMonitor;

        private bool _p_LoadingStatusDataList;

        /// <summary>
        /// This field and the next five are public, unlike the surrounding fields.
        /// </summary>
        public ObservableCollection<StatusData> _p_StatusDataList;

        public ObservableCollection<StatusData> _p_StatusSyncDataList;

        public ObservableCollection<StatusData> _p_StatusBatteryDataList;

        public ObservableCollection<StatusData> _p_StatusStorePlanDataList;

        public ObservableCollection<StatusData> _p_StatusModeDataList;

        public ObservableCollection<StatusData> _p_StatusAppUpdatedDataList;

        /// <summary>
        /// Starts false.
        /// </summary>
        private bool _p_ChartGridAll;

        private bool _p_LoadingStatusChart;

        private bool _p_LoadingSyncChart;

        private bool _p_LoadingBatteryChart;

        private bool _p_LoadingSpChart;

        private bool _p_LoadingModeChart;

        private bool _p_LoadingAppUpdatedChart;

        private string _p_Interval;

        /// <summary>
        /// A second set of paging fields, independent of the StoreServer… paging fields above. The
        /// ints start at 0.
        /// </summary>
        private bool _p_StatusHasPaging;

        private int _p_NumOfPages;

        private int _p_ActivePage;

        private int _p_FetchCount;

        private string _p_ActivePageText;

        private bool _p_StatusAutoRefresh;

        private bool _p_StatusPageActive;

        private SortColumnItem _p_SortColumnSelectedItem;

        /// <summary>
        /// The SortState fields use a different type from the StoreServerSortState fields, so a
        /// value of one cannot be assigned to the other without conversion. Each field starts at
        /// default(SortState).
        /// </summary>
        private SortState _p_StatusSortState;

        private SortState _p_StoreSortState;

        private SortState _p_DeviceSortState;

        private SortState _p_ModeSortState;

        private SortState _p_BatteryStateSortState;

        private SortState _p_BatteryLevelSortState;

        private SortState _p_TempSortState;

        private SortState _p_SPSortState;

        private SortState _p_LastOnlineSortState;

        private SortState _p_UpTimeSortState;

        private SortState _p_SignalTypeSortState;

        private SortState _p_AppUpdatedSortState;

        private SortState _p_SignalStrengthSortState;

        /// <summary>
        /// Separate Branch_Ex and Device_Ex references, and both start null.
        /// </summary>
        private Branch_Ex _p_StoreStatusSelectedStoreDetails;

        private Device_Ex _p_StoreStatusSelectedDeviceDetails;
        #endregion

        #region Synchronization

        private string _p_SyncReportDeviceSearch;

        private string _p_SyncReportStoreSearch;

        /// <summary>
        /// Two ObservableCollection&lt;Position_Ex&gt; instances (this one and the next). The
        /// second is a separate collection, not a view of the first.
        /// </summary>
        private ObservableCollection<Position_Ex> _p_NoSyncedPositions;

        private ObservableCollection<Position_Ex> _p_NoSyncedPositionsPage;

        /// <summary>
        /// Starts at 0, alongside a separate paging flag that starts false.
        /// </summary>
        private int _p_NoSyncedPosPages;

        private bool _p_NoSyncPosHasPaging;

        private int _p_ReportPositionsNum;

        private ObservableCollection<SyncReportData> _p_SyncReportResults;

        /// <summary>
        /// The three Has… flags are independent bools, and none of them is derived from
        /// _p_SyncReportResults.
        /// </summary>
        private bool _p_HasNoSynced;

        private bool _p_HasSynced;

        private bool _p_HasSyncReportData;

        private bool _p_ExportingSyncStatus;
        #endregion

        #region ManageContents

        /// <summary>
        /// An int tab index that starts at 0.
        /// </summary>
        private int _p_ContentCampSelectedTab;

        private string _p_NewCampaignName;

        /// <summary>
        /// The full campaign list and the filtered list are two separate ObservableCollections.
        /// Filtering into the second leaves the first unchanged.
        /// </summary>
        private ObservableCollection<Campaign_Ex> _p_AllCampaigns;

        private ObservableCollection<Campaign_Ex> _p_CampaignsByFilter;

        private string _p_SearchCampaignText;

        private Campaign_Ex _p_SelectedCampaign;

        private Device_Ex _p_CampaignFilterSelectedDevice;

        private Branch_Ex _p_CampaignFilterSelectedBranch;

        private string _p_DeviceNameCampaignSearch;

        private string _p_StoreNameCampaignSearch;

        /// <summary>
        /// A List&lt;string&gt; that starts null.
        /// </summary>
        private List<string> _p_TimePeriods;
        #endregion

        #region CountMe

        /// <summary>
        /// The filter collection and its selected item are independent, and both start null.
        /// </summary>
        private ObservableCollection<CountMeFilter_Ex> _p_CountMeFilters;

        private string _p_NewFilterName;

        private CountMeFilter_Ex _p_SelectedCountMeFilter;

        private string _p_CountMeDeviceSearchText;

        private string _p_CountMeBranchSearchText;

        /// <summary>
        /// The gender and age option lists (this one and the next) are plain List&lt;string&gt;
        /// fields that start null.
        /// </summary>
        private List<string> _p_Genders;

        private List<string> _p_Ages;

        /// <summary>
        /// A string that starts null.
        /// </summary>
        private string _p_DateTimeAxisFormat;
        #endregion

        #region Questionnaires

        /// <summary>
        /// The name, question texts and answer count are strings. The answer count is not an int
        /// and must be parsed for numeric use.
        /// </summary>
        private string _p_NewQuestionnarieName;

        private ObservableCollection<Language_Ex> _p_Languages;

        private Language_Ex _p_SelectedFirstLanguage;

        private Language_Ex _p_SelectedSecondLanguage;

        private string _p_NewFirstQuestion;

        private string _p_NewSecondQuestion;

        private string _p_NumOfAnswers;

        /// <summary>
        /// The first and second answer collections are independent
        /// ObservableCollection&lt;Answer_Ex&gt; instances.
        /// </summary>
        private ObservableCollection<Answer_Ex> _p_FirstAnswers;

        private ObservableCollection<Answer_Ex> _p_SecondAnswers;

        private string _p_SearchDashboardQuestText;

        private string _p_QuestSearchText;

        /// <summary>
        /// The questionnaire collection and its selected item are independent. A separate dashboard
        /// selection is declared in the Questionnaire region.
        /// </summary>
        private ObservableCollection<Questionnarie_Ex> _p_Questionnaries;

        private Questionnarie_Ex _p_SelectedQuestionnarie;
        #endregion

        #region ParentCompAssets

        /// <summary>
        /// This region name appears twice in the class. Regions only group code in the editor, so
        /// both blocks declare ordinary fields of the same class.
        /// </summary>
        private Category_Ex _p_SelectedCategory;

        private Spot_Ex _p_SelectedSpot;

        private Branch_Ex _p_SelectedEditBranch;

        private Device_Ex _p_SelectedEditDevice;

        private string _p_OldPassword;

        private string _p_NewPassword;

        private string _p_NewPasswordConfirm;

        /// <summary>
        /// Country, branch and butler users each come with a loading flag and a resolved flag, all
        /// false at the start.
        /// </summary>
        private bool _p_LoadingCountryUsers;

        private bool _p_CountryUsersResolved;

        private ObservableCollection<PmUser_Ex> _p_CountryUsers;

        private bool _p_LoadingBranchUsers;

        private bool _p_BranchUsersResolved;

        private ObservableCollection<PmUser_Ex> _p_BranchUsers;

        private bool _p_LoadingButlerUsers;

        private bool _p_ButlerUsersResolved;

        private ObservableCollection<ButlerUser_Ex> _p_ButlerUsers;

        /// <summary>
        /// Holds ButlerRole_Ex items, next to the separate _p_ButlerUsers collection of
        /// ButlerUser_Ex.
        /// </summary>
        private ObservableCollection<ButlerRole_Ex> _p_ButlerRoles;

        private PmUser_Ex _p_SettingsSelectedCountryUser;

        private PmUser_Ex _p_SettingsSelectedBranchUser;

        private string _p_NewCountryUserName;

        private string _p_NewBranchUserName;

        private LCountry_Ex _p_NewCountryUser;

        private Branch_Ex _p_NewBranchUser;

        private string _p_NewCountryUserEmail;

        private string _p_NewBranchUserEmail;

        private string _p_NewButlerUserEmail;

        private Branch_Ex _p_NewButlerUserSelectedStore;

        /// <summary>
        /// Two separate ButlerUser_Ex references (this one and _p_NewButlerUserCreated below), and
        /// both start null.
        /// </summary>
        private ButlerUser_Ex _p_NewButlerUser;

        private PmUser_Ex _p_NewStoreUser;

        private ButlerUser_Ex _p_NewButlerUserCreated;

        private string _p_SearchDashboardStoreText;

        /// <summary>
        /// Three independent LibraryMedia_Ex selections (this one and the next two), separate from
        /// the BrowseLibrary region's selected item.
        /// </summary>
        private LibraryMedia_Ex _p_BrowseLibrarySelectedItem;

        private LibraryMedia_Ex _p_SelectedScreenSaverFile;

        private LibraryMedia_Ex _p_SelectedAlarmImageFile;

        private string _p_SearchManagementStoresText;

        /// <summary>
        /// An ObservableCollection&lt;Branch_Ex&gt; that starts null.
        /// </summary>
        private ObservableCollection<Branch_Ex> _p_Branches;
        #endregion

        #region CompanyLogic

        private bool _p_SupportVersion;

        /// <summary>
        /// The version text and the version value (next field) are separate strings.
        /// </summary>
        private string _p_AppVersionTxt;

        private string _p_AppVersion;

        private bool _p_ShowEnvDetail;

        private string _p_AppEnvironmentText;

        /// <summary>
        /// A SqlServerFactory reference that starts null.
        /// </summary>
        private SqlServerFactory _p_SqlFactory;

        /// <summary>
        /// Two separate CloudBlobContainer references (this one and the next), both from the
        /// imported Azure Storage blob namespace. Each stays null until assigned.
        /// </summary>
        private CloudBlobContainer _p_Container;

        private CloudBlobContainer _p_GlobalContainer;

        /// <summary>
        /// The Loading/Resolved pairs for settings, contents, campaigns, store hours, video walls,
        /// employees, questionnaires and CountMe filters all start false.
        /// </summary>
        private bool _p_LoadingSettings;

        private bool _p_SettingsResolved;

        private bool _p_ReloadDeviceSettings;

        private bool _p_LoadingContents;

        private bool _p_ContentsResolved;

        private bool _p_LoadingCampaigns;

        private bool _p_CampaignsResolved;

        private bool _p_LoadingStoreHours;

        private bool _p_StoreHoursResolved;

        private bool _p_LoadingVideoWalls;

        private bool _p_VideoWallsResolved;

        private bool _p_LoadingEmployees;

        private bool _p_EmployeesResolved;

        private bool _p_LoadingQuests;

        private bool _p_QuestsResolved;

        private bool _p_LoadingCountMeFilters;

        private bool _p_CountMeFiltersResolved;

        private CompanyConfig_Ex _p_CompanyConfig;

        private Branch_Ex _p_SelectedBranch;

        private Device_Ex _p_SelectedDevice;

        private Country_Ex _p_SelectedCountry;

        /// <summary>
        /// Typed PmUser, not PmUser_Ex like _p_User and most other user fields, so those values are
        /// not interchangeable without conversion.
        /// </summary>
        private PmUser _p_SelectedCountryUser;

        /// <summary>
        /// A System.Drawing.Color struct whose default value equals Color.Empty until it is
        /// assigned.
        /// </summary>
        private Color _p_SelectedColor;

        private ObservableCollection<Page_Ex> _p_Pages;

        /// <summary>
        /// The store details popup and the device details popup (below) each pair a show flag with
        /// a selected item.
        /// </summary>
        private bool _p_ShowStoreDetailsPopup;

        private Branch_Ex _p_SelectedStoreForDetails;

        private bool _p_ShowDeviceDetailsPopup;

        private Device_Ex _p_SelectedDeviceForDetails;

        private bool _p_LoadingDeviceDetailsForPopup;

        /// <summary>
        /// The spot name and number are both strings that start null.
        /// </summary>
        private string _p_DeviceDetailsPopupSpotName;

        private string _p_DeviceDetailsPopupSpotNo;

        private bool _p_ShowStoreCommentPopup;

        private Branch_Ex _p_SelectedStoreForComment;

        private bool _p_SavingStoreComment;

        private string _p_LoginBtnGroupHeader;

        private bool _p_HasDashboardStoreComment;

        private bool _p_LogedIn;

        private string _p_Name;

        private string _p_Passsword;

        private bool _p_Remember;

        private Company_Ex _p_Company;

        private Country_Ex _p_Country;

        private PmUser_Ex _p_User;

        private string _p_LicenseDetails;

        private string _p_LoginMessage;

        private List<string> _p_Environments;

        /// <summary>
        /// Starts as an empty string rather than null, so string members can be called on it before
        /// the first assignment.
        /// </summary>
        private string _p_AdminEnvironment = "";

        #endregion

        #region PmAdmin

        /// <summary>
        /// Starts false.
        /// </summary>
        private bool _p_ResolvingCompany;

        private string _p_NewCompanyTitle;

        private LCountry_Ex _p_NewCompanyCountry;

        /// <summary>
        /// ObservableCollections of countries, roles and subscription types that all start null.
        /// </summary>
        private ObservableCollection<LCountry_Ex> _p_AllCountries;

        private ObservableCollection<Role_Ex> _p_Roles;

        private ObservableCollection<SubscriptionType_Ex> _p_SubscriptionTypes;

        private bool _p_LoadingCompanies;

        private ObservableCollection<Company_Ex> _p_Companies;

        private Company_Ex _p_SelectedCompany;

        private ObservableCollection<PmUser_Ex> _p_CompanyUsers;

        private PmUser_Ex _p_SelectedUser;

        /// <summary>
        /// A plain List, while _p_CompanyUsers is an ObservableCollection of the same element type.
        /// The two are independent containers.
        /// </summary>
        private List<PmUser_Ex> _p_AllPmAdminUsers;

        private List<Branch_Ex> _p_AllCompanyStores;

        private ObservableCollection<PmApp_Ex> _p_AllApps;

        private Company_Ex _p_LogSelectedCompany;

        private ObservableCollection<Dealer_Ex> _p_Dealers;

        private Dealer_Ex _p_SelectedDealer;

        private bool _p_SavingNewDealer;

        private bool _p_ResolvingDealer;

        private ObservableCollection<Company_Ex> _p_DealerCompSubscriptions;

        /// <summary>
        /// The invoice collection and _p_HistoryInvoices are independent: one is an
        /// ObservableCollection, the other a List.
        /// </summary>
        private ObservableCollection<Invoice_Ex> _p_CompanyInvoiceList;

        private string _p_SearchInvoicesTxt;

        private string _p_CompanyInvoiceSearchTitle;

        private Company_Ex _p_SelectedCompanyInvoice;

        private ObservableCollection<Subscription_Ex> _p_SubscriptionsForNewInvoiceList;

        private string _p_CompanyInvoiceHistorySearchTitle;

        private Company_Ex _p_SelectedCompanyInvoiceHistory;

        private bool _p_ResolvingInvoices;

        private List<Invoice_Ex> _p_HistoryInvoices;

        private string _p_SearchHistoryInvoicesTxt;

        private Invoice_Ex _p_SelectedHistoryInvoice;

        private bool _p_ImportingSubscriptions;

        /// <summary>
        /// Subscription import progress is kept as a string and an int, separately.
        /// </summary>
        private string _p_ImportSubscriptionsProgressPerc;

        private int _p_ImportSubscriptionsProgress;

        private bool _p_LoadingCcReports;

        /// <summary>
        /// A List&lt;RepEmail_Ex&gt; with a separate selected item and separate loading and saving
        /// flags.
        /// </summary>
        private List<RepEmail_Ex> _p_CcReports;

        private RepEmail_Ex _p_SelectedCcRerport;

        private bool _p_SavingNewCcRerport;

        #endregion

        #region ParentCompAssets

        /// <summary>
        /// The second block with this region name holds ordinary fields of the same class.
        /// </summary>
        private string _p_CategoryName;

        private ObservableCollection<Category_Ex> _p_Categories;

        private string _p_BranchName;

        private string _p_BranchCode;

        private string _p_LoginName;

        private string _p_ManagerName;

        private string _p_BranchEmail;

        private string _p_BranchMobile;

        private string _p_BranchPhone;

        private string _p_BranchAddress;

        private string _p_BranchCity;

        private string _p_BranchPostalCode;

        private Category_Ex _p_BranchCategory;

        private Country_Ex _p_BranchCountry;

        private string _p_SpotName;

        private Category_Ex _p_SpotCategory;

        private ObservableCollection<Spot_Ex> _p_Spots;

        private ObservableCollection<OS_Ex> _p_OSes;

        /// <summary>
        /// Three separate ObservableCollection&lt;Device_Ex&gt; fields (this one and the next two).
        /// A device may be referenced by more than one of them.
        /// </summary>
        private ObservableCollection<Device_Ex> _p_Devices;

        private ObservableCollection<Device_Ex> _p_ActiveDevices;

        private ObservableCollection<Device_Ex> _p_InactiveDevices;

        private bool _p_StorePlanShowDevices;

        /// <summary>
        /// Another Device_Ex collection, separate from the three above.
        /// </summary>
        private ObservableCollection<Device_Ex> _p_StorePlanSearchedDevices;

        private string _p_DeviceName;

        private string _p_DeviceModelNo;

        private OS_Ex _p_DeviceOs;

        private string _p_BranchPassword;

        private string _p_BranchPasswordConfirm;

        private bool _p_SavingCategory;

        private bool _p_SavingStore;

        private bool _p_SavingSpot;

        private bool _p_SavingDevice;

        /// <summary>
        /// A Device_Ex reference that starts null.
        /// </summary>
        private Device_Ex _p_CreatedDevice;

        private bool _p_ActivateDeactivateDevicesRunning;

        private string _p_ImportDevicesFilePath;

        private bool _p_ImportingDevices;

        /// <summary>
        /// Device import progress (text, percent text, int, error text, error flag). It is separate
        /// from the employee set with the Empl suffix further down.
        /// </summary>
        private string _p_ImportProgressTxt;

        private string _p_ImportProgressPerc;

        private int _p_ImportProgress;

        private string _p_ImportErrorMessage;

        private bool _p_ImportHasErrorMessage;

        /// <summary>
        /// The current and old device preferences are two separate DevicePrefs_Ex fields, and both
        /// start null.
        /// </summary>
        private DevicePrefs_Ex _p_DevicePrefs;

        private DevicePrefs_Ex _p_OldDevicePrefs;

        private bool _p_SavingDeviceSettings;

        private ObservableCollection<VSubscriptions_Ex> _p_Subscriptions;

        private string _p_StoreLicensesSearchText;

        private VSubscriptions_Ex _p_SelectedSubscription;

        /// <summary>
        /// The active and inactive employee collections are separate from the plain List
        /// _p_AllEmployees.
        /// </summary>
        private ObservableCollection<Employee_Ex> _p_ActiveEmployees;

        private ObservableCollection<Employee_Ex> _p_InactiveEmployees;

        private List<Employee_Ex> _p_AllEmployees;

        private string _p_SearchEmployeeText;

        private string _p_NewEmployeeName;

        private string _p_NewEmployeeLastName;

        private string _p_NewEmployeeCode;

        private string _p_NewEmployeePhone;

        private string _p_NewEmployeeEmail;

        private bool _p_SavingEmployee;

        /// <summary>
        /// Employee import progress, independent of the device import fields.
        /// </summary>
        private string _p_ImportProgressTxtEmpl;

        private string _p_ImportProgressPercEmpl;

        private int _p_ImportProgressEmpl;

        private string _p_ImportErrorMessageEmpl;

        private bool _p_ImportHasErrorMessageEmpl;

        private bool _p_ImportingEmployees;

        /// <summary>
        /// The full content list and the filtered list are separate ObservableCollections.
        /// </summary>
        private ObservableCollection<Campaign_Ex> _p_AllContents;

        private ObservableCollection<Campaign_Ex> _p_ContentsByFilter;

        private string _p_SearchContentText;

        private string _p_NewContentName;

        private bool _p_SavingContent;

        private Campaign_Ex _p_SelectedContent;

        private Device_Ex _p_ContentFilterSelectedDevice;

        private Branch_Ex _p_ContentFilterSelectedBranch;

        /// <summary>
        /// A string that starts null.
        /// </summary>
        private string _p_ContentWhatSelectedTab;

        private string _p_DeviceNameSearch;

        private string _p_StoreNameSearch;

        private bool _p_CopyingContent;

        /// <summary>
        /// The video wall collection, search text, new name, saving flag and selection are
        /// independent fields.
        /// </summary>
        private ObservableCollection<VideoWall_Ex> _p_VideoWalls;

        private string _p_VideoWallsSearchNameTxt;

        private string _p_NewVideoWallName;

        private bool _p_SavingVideoWall;

        private VideoWall_Ex _p_SelectedVideoWall;
        #endregion

        #region Questionnaire

        /// <summary>
        /// Separate from _p_SelectedQuestionnarie, although both hold a Questionnarie_Ex.
        /// </summary>
        private Questionnarie_Ex _p_DashboardSelectedQuestionnarie;
        #endregion

        #region Steps, searches and filters

        /// <summary>
        /// Set while the sync or update policy store lists are being filtered, so the selection changes that the
        /// filtering makes do not filter again.
        /// </summary>
        private bool _filteringSyncPolicyStores;

        private bool _filteringUpdatePolicyStores;

        /// <summary>
        /// True until the library's first folder is selected.
        /// </summary>
        private bool libRootFirstTime = true;

        /// <summary>
        /// Four int fields (this one and the next three) that start at 0.
        /// </summary>
        private int _p_DslSelectedIgnore;

        private int _p_DslSelectedResolved;

        private int _p_DslSelectedState;

        private int _p_DslSelectedStoreHours;

        private bool _p_HasSelectFolder;

        /// <summary>
        /// Starts true, unlike most bools in the class, which start false.
        /// </summary>
        private bool _p_ImportingStorePlanGridEnable = true;

        private bool _p_ExportingCountMeExcel;

        private bool _p_HasAnswers;

        private bool _p_HasFreeText;

        private bool _p_LoadingCountMe;

        private bool _p_SavingNewQuest;

        private bool _p_SavingQuestionnarie;

        private string _p_SelectedAge;

        private string _p_SelectedBranchesText;

        /// <summary>
        /// A non-nullable DateTime, so it starts at default(DateTime), which is DateTime.MinValue,
        /// rather than null as the DateTime? fields do.
        /// </summary>
        private DateTime _p_SelectedDay;

        private string _p_SelectedDevicesText;

        private string _p_SelectedGender;

        private string _p_SelectedPeriod;

        private string _p_ManagementDeviceCodeSearch;

        private string _p_ManagementDeviceNameSearch;

        private string _p_StorePlanDeviceCodeSearch;

        private string _p_StorePlanDeviceNameSearch;

        private string _p_SearchPlayMeText;

        private bool _p_ButlerSpLogResolved;

        private string _p_SearchPriceLogDevice;

        private string _p_SearchPriceLogSource;

        private string _p_SearchPriceLogStore;

        private string _p_SearchPriceLogTimestamp;

        private string _p_SearchPriceLogType;

        private string _p_SearchPriceLogUser;

        /// <summary>
        /// Starts at 1, not 0. The other ActiveStep fields also start at 1.
        /// </summary>
        private int _p_ContentWhereActiveStep = 1;

        /// <summary>
        /// Boolean and bool are the same type, as are String and string in the fields below, so the
        /// mixed spellings have no effect.
        /// </summary>
        private Boolean _p_ContentWhereByStore;

        private Boolean _p_ContentWhereStep1;

        private Boolean _p_SavingWhereAddGridEnable;

        private Boolean _p_ShowWhereAddSelectedLastStepStoresBtn;

        private String _p_WhereAddCampaignSearch;

        private String _p_WhereAddContentSearch;

        private String _p_WhereAddDeviceCodeSearch;

        private String _p_WhereAddDeviceNameSearch;

        private String _p_WhereAddLastStepDeviceCodeSearch;

        private String _p_WhereAddLastStepDeviceNameSearch;

        private String _p_WhereAddLastStepStoreSearch;

        private String _p_WhereAddLastStepVideoWallSyncSearch;

        private Boolean _p_WhereAddSpotAllPositions;

        private String _p_WhereAddSpotSearch;

        private String _p_WhereAddStoreSearch;

        private string _p_WhereRemoveCampaignSearch;

        private string _p_ManagementEmployeeCodeSearch;

        private string _p_ManagementEmployeeNameSearch;

        private string _p_SearchDeviceName;

        /// <summary>
        /// Starts true.
        /// </summary>
        private bool _p_RemovingStorePlanDevicesGridEnable = true;

        private int _p_StorePlanRemoveActiveStep = 1;

        private string _p_StorePlanRemoveDeviceCodeSearch;

        private string _p_StorePlanRemoveDeviceNameSearch;

        private string _p_StorePlanRemoveStoreSearch;

        private int _p_NumOfPositions;

        private int _p_StorePlanReplaceSpotActiveStep = 1;

        private string _p_StorePlanReplaceSpotCategorySearch;

        /// <summary>
        /// Starts true.
        /// </summary>
        private bool _p_StorePlanReplaceSpotGridEnable = true;

        private string _p_StorePlanReplaceSpotNameSearch;

        private string _p_StorePlanReplaceSpotStoreNameSearch;

        private bool _p_ShowWhereRemoveSelectedLastStepStoresBtn;

        private int _p_WhereRemoveActiveStep = 1;

        private string _p_WhereRemoveContentSearch;

        private bool _p_WhereRemoveStep1Content;

        /// <summary>
        /// The resolved and resolving flags are separate, and both start false.
        /// </summary>
        private Boolean _p_BoLogResolved;

        private Boolean _p_BoLogResolving;

        /// <summary>
        /// The copy-or-cut flag and the separate _p_StartCopy and _p_StartCut flags below all start
        /// false.
        /// </summary>
        private bool _p_CopyOrCut;

        private Boolean _p_SavingWhereRemoveGridEnable;

        /// <summary>
        /// The four search texts start null.
        /// </summary>
        private string _p_SearchBoDate;

        private string _p_SearchBoFinishDate;

        private string _p_SearchBoOperation;

        private string _p_SearchBoUser;

        private bool _p_StartCopy;

        private bool _p_StartCut;

        private Boolean _p_WhereRemoveByStore;

        private string _p_WhereRemoveDeviceCodeSearch;

        private string _p_WhereRemoveDeviceNameSearch;

        /// <summary>
        /// Starts false. It is a separate field from the main and paired position flags of the
        /// WhereRemove region.
        /// </summary>
        private Boolean _p_WhereRemoveSpotAllPositions;

        private string _p_WhereRemoveSpotSearch;

        private string _p_WhereRemoveStoreSearch;

        private string _p_WhereRemoveVideoSyncNameSearch;

        #endregion

        #endregion
    }
}
