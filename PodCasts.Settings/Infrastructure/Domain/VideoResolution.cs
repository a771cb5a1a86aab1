namespace PodCasts.Infrastructure.Domain
{
    /// <summary>
    /// Frame size of an encoded video, named by its height.
    /// </summary>
    public enum VideoResolution
    {
        Sd360,
        Sd480,
        Hd720,
        Hd1080
    }
}
