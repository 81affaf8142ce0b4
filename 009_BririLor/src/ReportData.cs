namespace BririLor
{
    /// <summary>
    /// A row of the store-sync report (Workspace._p_SyncReportResults); no screen fills it yet.
    /// </summary>
    public class SyncReportData
    {
    }

    /// <summary>
    /// A row of the app-update report (Workspace._p_AppUpdatedReportResults); no screen fills it yet.
    /// </summary>
    public class AppUpdatedReportData
    {
    }
}
