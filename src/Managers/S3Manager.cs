/*
 * Creates Amazon S3 clients and supplies region and endpoint names for S3 settings screens.
 * Clients come either from a stored S3Connection, whose provider picks a region or a fixed service
 * URL, or from raw keys plus a region. Both show a wait cursor and return null on failure. S3
 * service errors from the client and bucket methods pass through ManageAmazonS3Exception, which
 * tells the user about credential errors and logs the rest. GetRegionArray,
 * GetDefaultEndpointNameForProvider and ReplaceStringIfDefault share the same per-provider names,
 * so a combo filled by LoadEndpointsInCombo contains the default that ReplaceStringIfDefault
 * blanks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Daldevel.RemoteDesktopManager.Business;
using Amazon;
using Amazon.S3;
using Amazon.S3.Model;
using Daldevel.Utils;
using Daldevel.RemoteDesktopManager.Forms;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class S3Manager
    {
        /// <summary>
        /// Amazon gets the USEast1 region, and the other two providers get a fixed service URL
        /// instead. A provider value outside the switch keeps the default config. Any exception is
        /// reported and null is returned, so callers must check the result before use.
        /// </summary>
        public static IAmazonS3 GetS3Client(S3Connection connection)
        {
            using (new Daldevel.RemoteDesktopManager.AddOn.Controls.WaitCursor())
            {
                try
                {
                    var config = new AmazonS3Config();

                    switch (connection.S3Provider)
                    {
                        case S3ProviderType.AmazonAws:
                            config.RegionEndpoint = Amazon.RegionEndpoint.USEast1;
                            break;
                        case S3ProviderType.GreenQloud:
                            config.ServiceURL = "https://s.greenqloud.com";
                            break;
                        case S3ProviderType.HostEurope:
                            config.ServiceURL = "https://cs.hosteurope.de";
                            break;
                    }

                    return AWSClientFactory.CreateAmazonS3Client(connection.AccessKeyId, connection.SecretAccessKeyID, config);
                }
                catch (AmazonS3Exception amazonS3Exception)
                {
                    ManageAmazonS3Exception(amazonS3Exception, "getting S3 Connection");
                    return null;
                }
                catch (Exception ex)
                {
                    LogManager.LogSilentError(ex, true);
                    return null;
                }
            }
        }

        /// <summary>
        /// Creates and returns a S3 client for the with the provided credentials and selected region
        /// </summary>
        /// <param name="awsAccessKey"></param>
        /// <param name="awsSecretAccessKey"></param>
        /// <param name="region"></param>
        public static IAmazonS3 GetS3Client(string awsAccessKey, string awsSecretAccessKey, RegionEndpoint region)
        {
            using (new Daldevel.RemoteDesktopManager.AddOn.Controls.WaitCursor())
            {
                try
                {
                    return Amazon.AWSClientFactory.CreateAmazonS3Client(awsAccessKey, awsSecretAccessKey, region);
                }
                catch (AmazonS3Exception amazonS3Exception)
                {
                    ManageAmazonS3Exception(amazonS3Exception, "getting S3 Connection with region");
                    return null;
                }
                catch (Exception ex)
                {
                    LogManager.LogSilentError(ex, true);
                    return null;
                }
            }
        }

        /// <summary>
        /// The null check comes first because ErrorCode can be null. The two codes are matched
        /// exactly and case-sensitively and shown to the user as a credential problem, while every
        /// other code is only logged. action is placed after "occurred when" in the log text, so it
        /// should read as a gerund phrase such as "creating a bucket".
        /// </summary>
        public static void ManageAmazonS3Exception(AmazonS3Exception amazonS3Exception, string action)
        {
            if (amazonS3Exception.ErrorCode != null
                && (amazonS3Exception.ErrorCode.Equals("InvalidAccessKeyId") || amazonS3Exception.ErrorCode.Equals("InvalidSecurity")))
            {
                UIManager.ShowErrorMessage(Daldevel.RemoteDesktopManager.Properties.MsgResources.PleaseCheckTheProvidedAWSCredentials, false);
            }
            else
            {
                LogManager.LogSilentError(string.Format("An Error, number {0}, occurred when {1} with the message '{2}",
                amazonS3Exception.ErrorCode, action, amazonS3Exception.Message));
            }
        }

        /// <summary>
        /// Matches regionEndpointName exactly against each SDK region's DisplayName, then maps
        /// eight specific regions to S3Region values. Example: the EUWest1 display name returns
        /// S3Region.EU. A name that matches a region outside those eight, or matches nothing
        /// (including null or empty), falls through the loop, is logged and gets S3Region.US.
        /// </summary>
        public static S3Region GetAwsRegionFromEndpoint(string regionEndpointName)
        {
            foreach (var regionEndpoint in RegionEndpoint.EnumerableAllRegions)
            {
                if (regionEndpoint.DisplayName == regionEndpointName)
                {
                    if (regionEndpoint == RegionEndpoint.USEast1)
                        return S3Region.US;
                    
                    if (regionEndpoint == RegionEndpoint.USWest1)
                        return S3Region.USW1;

                    if (regionEndpoint == RegionEndpoint.USWest2)
                        return S3Region.USW2;
                    
                    if (regionEndpoint == RegionEndpoint.APNortheast1)
                        return S3Region.APN1;
                    
                    if (regionEndpoint == RegionEndpoint.APSoutheast1)
                        return S3Region.APS1;
                    
                    if (regionEndpoint == RegionEndpoint.APSoutheast2)
                        return S3Region.APS2;
                    
                    if (regionEndpoint == RegionEndpoint.EUWest1)
                        return S3Region.EU;
                    
                    if (regionEndpoint == RegionEndpoint.SAEast1)
                        return S3Region.SAE1;
                }
            }
            LogManager.LogSilentError("Returning default region in GetAwsRegionFromEndpoint, had received EndPointName : " + regionEndpointName);

            return S3Region.US;
        }

        /// <summary>
        /// Errors are reported through ManageAmazonS3Exception or the silent log, and the method
        /// then returns normally. A caller therefore cannot tell from this call whether the bucket
        /// was created.
        /// </summary>
        public static void CreateBucket(S3Connection connection, IAmazonS3 client, string newBucketName, string regionEndpoint)
        {
            try
            {
                PutBucketRequest putBucketRequest = new PutBucketRequest();
                putBucketRequest.BucketName = newBucketName;

                client.PutBucket(putBucketRequest);
            }
            catch (AmazonS3Exception amazonS3Exception)
            {
                ManageAmazonS3Exception(amazonS3Exception, "creating a bucket");
            }
            catch (Exception ex)
            {
                LogManager.LogSilentError(ex, true);
            }
        }

        /// <summary>
        /// Amazon yields every SDK region display name in the SDK's enumeration order. Each other
        /// known provider yields one fixed name, and an unknown provider yields an empty array.
        /// </summary>
        public static string[] GetRegionArray(S3ProviderType provider)
        {
            List<string> endpoints = new List<string>();
            switch (provider)
            {
                case S3ProviderType.AmazonAws:
                    endpoints.AddRange(Amazon.RegionEndpoint.EnumerableAllRegions.Select(enumerableAllRegion => enumerableAllRegion.DisplayName));
                    break;
                
                case S3ProviderType.GreenQloud:
                    endpoints.Add("GreenQloud.ICELAND");
                    break;
                
                case S3ProviderType.HostEurope:
                    endpoints.Add("HostEurope");
                    break;
            }
            return endpoints.ToArray();
        }

        /// <summary>
        /// Clearing first keeps names from a previously selected provider out of the list.
        /// </summary>
        public static void LoadEndpointsInCombo(System.Windows.Forms.ComboBox comboBox, S3ProviderType providerType)
        {
            comboBox.Items.Clear();
            comboBox.Items.AddRange(GetRegionArray(providerType));
        }

        /// <summary>
        /// These names match entries that GetRegionArray produces for the same provider; an unknown
        /// provider gives an empty string.
        /// </summary>
        public static string GetDefaultEndpointNameForProvider(S3ProviderType providerType)
        {
            switch (providerType)
            {
                case (S3ProviderType.AmazonAws):
                    return RegionEndpoint.USEast1.DisplayName;
                case (S3ProviderType.GreenQloud):
                    return "GreenQloud.ICELAND";
                case (S3ProviderType.HostEurope):
                    return "HostEurope";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Example: Amazon with the USEast1 display name returns an empty string, while any other
        /// region name is returned unchanged.
        /// </summary>
        public static string ReplaceStringIfDefault(string displayValue, S3ProviderType providerType)
        {
            return displayValue == GetDefaultEndpointNameForProvider(providerType) ? string.Empty : displayValue;
        }

    }
}
