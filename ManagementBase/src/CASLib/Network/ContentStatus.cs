namespace CASLib.Network
{
    /// <summary>
    /// Status a receiver reports for a queued content element.
    /// </summary>
    public enum ContentStatus
    {
        DOWNLOADED
    }
}
