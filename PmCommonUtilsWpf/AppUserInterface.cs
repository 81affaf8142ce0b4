namespace PmCommonUtilsWpf
{
    /// <summary>
    /// The user-interface id of an app, as an app packet's _UiID holds it (the same numbers as
    /// PmAppsHelper.PmAppsUiID).
    /// </summary>
    public enum AppUserInterface
    {
        PlayMe = 1
    }
}
