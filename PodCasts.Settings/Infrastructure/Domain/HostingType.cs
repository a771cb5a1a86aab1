namespace PodCasts.Infrastructure.Domain
{
    /// <summary>
    /// Where podcasts are published.
    /// </summary>
    public enum HostingType
    {
        YouTube
    }
}
