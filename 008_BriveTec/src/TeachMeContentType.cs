namespace BriveTec
{
    /// <summary>
    /// The kind of a TeachMe media file (TMMedia.Type).
    /// </summary>
    public enum TeachMeContentType : byte
    {
        PNG
    }
}
