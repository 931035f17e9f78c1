// Stand-in for the older Amazon SDK's short S3Region names, pointing at the served SDK's regions.
namespace Amazon.S3
{
    public static class S3RegionLegacyNames
    {
        extension(S3Region)
        {
            public static S3Region US => S3Region.USEast1;

            public static S3Region USW1 => S3Region.USWest1;

            public static S3Region USW2 => S3Region.USWest2;

            public static S3Region APN1 => S3Region.APNortheast1;

            public static S3Region APS1 => S3Region.APSoutheast1;

            public static S3Region APS2 => S3Region.APSoutheast2;

            public static S3Region EU => S3Region.EUWest1;

            public static S3Region SAE1 => S3Region.SAEast1;
        }
    }
}
