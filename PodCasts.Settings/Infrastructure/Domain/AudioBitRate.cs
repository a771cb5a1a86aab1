namespace PodCasts.Infrastructure.Domain
{
    /// <summary>
    /// Bit rate of the encoded audio; Original keeps the source's.
    /// </summary>
    public enum AudioBitRate
    {
        Original,
        Kbps64,
        Kbps128,
        Kbps192,
        Kbps256,
        Kbps320
    }
}
