// Stand-in for the older Amazon SDK's AWSClientFactory: creates the served SDK's S3 client.
using Amazon.S3;

namespace Amazon
{
    public static class AWSClientFactory
    {
        public static IAmazonS3 CreateAmazonS3Client(string awsAccessKey, string awsSecretAccessKey, AmazonS3Config config)
        {
            return new AmazonS3Client(awsAccessKey, awsSecretAccessKey, config);
        }

        public static IAmazonS3 CreateAmazonS3Client(string awsAccessKey, string awsSecretAccessKey, RegionEndpoint region)
        {
            return new AmazonS3Client(awsAccessKey, awsSecretAccessKey, region);
        }
    }
}
