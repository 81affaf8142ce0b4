namespace BririLor
{
    /// <summary>
    /// Version and environment read from resources/manifest.json inside a store-server jar.
    /// </summary>
    public class PmStoreServerManifest
    {
        public string appVersionCode { get; set; }
        public string appVersionName { get; set; }
        public string Environment { get; set; }
    }
}
