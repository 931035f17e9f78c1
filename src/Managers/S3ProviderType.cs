namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// The S3-compatible storage providers whose regions the program knows.
    /// </summary>
    public enum S3ProviderType
    {
        AmazonAws,
        GreenQloud,
        HostEurope
    }
}
