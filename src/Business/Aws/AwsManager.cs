/*
 * Wraps Amazon EC2 calls (instances, key pairs, security groups, images, availability zones)
 * behind static methods that take an AwsApiCallInfo holding credentials and region. Each call
 * builds its own AmazonEC2Client, so the only state shared between calls is the SDK setting made
 * once in the static constructor. Failures from the service come back as a null or false result,
 * plus an AwsErrorInfo out value filled in by ManageException, which also logs the exception.
 * Instances read back are normalised (state code masked to its low byte, empty platform set to
 * "linux") and can be wrapped as AwsInstance. CreateConnection and QuickConnect turn an
 * AwsInstance into an RDP or PuTTY connection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Xml;
using System.Xml.Serialization;
using Amazon;
using Amazon.EC2;
using Amazon.EC2.Model;
using Amazon.Runtime;
using Daldevel.RemoteDesktopManager.Business.Aws;
using Daldevel.RemoteDesktopManager.Forms.Aws;
using Daldevel.RemoteDesktopManager.Managers;
using AmazonEC2Instance = Amazon.EC2.Model.Instance;

namespace Daldevel.RemoteDesktopManager.Business.Aws
{
    /// <summary>
    /// Stateless apart from the SDK setting in the static constructor, so its methods can be called
    /// in any order; callers must check both the return value and awsErrorInfo.
    /// </summary>
    public static class AwsManager
    {
        static AwsManager()
        {
            // The served SDK leaves request lists null unless asked; the calls below add to them.
            AWSConfigs.InitializeCollections = true;
        }

        /// <summary>
        /// Values are the EC2 instance state codes, which line up with codes after FixInstanceState
        /// has kept only their low byte (for example 16 for running, 80 for stopped).
        /// </summary>
        public enum MyInstanceState
        {
            Pending = 0,
            Running = 16,
            ShuttingDown = 32,
            Terminated = 48,
            Stopping = 64,
            Stopped = 80,
        }

        /// <summary>
        /// Credentials and region endpoint that every API method passes to the AmazonEC2Client
        /// constructor; none of the three values is checked here before use.
        /// </summary>
        public class AwsApiCallInfo
        {
            public string AccessKeyId { get; set; }

            public RegionEndpoint Endpoint { get; set; }

            public string SecretAccessKey { get; set; }
        }

        /// <summary>
        /// Flattened copy of the fields of an AmazonEC2Exception, so callers can show or log the
        /// service error without handling the SDK exception type.
        /// </summary>
        public class AwsErrorInfo
        {
            public string ErrorCode { get; set; }

            public string ErrorType { get; set; }

            public string Message { get; set; }

            public string RequestId { get; set; }

            public HttpStatusCode StatusCode { get; set; }

            /// <summary>
            /// ErrorType is turned into its string name; the other fields are copied as they are
            /// from the exception.
            /// </summary>
            public static AwsManager.AwsErrorInfo CreateFromAmazonEC2Exception(AmazonEC2Exception amazonEc2Exception)
            {
                return new AwsManager.AwsErrorInfo()
                {
                    ErrorCode = amazonEc2Exception.ErrorCode,
                    ErrorType = amazonEc2Exception.ErrorType.ToString(),
                    Message = amazonEc2Exception.Message,
                    RequestId = amazonEc2Exception.RequestId,
                    StatusCode = amazonEc2Exception.StatusCode
                };
            }
        }

        /// <summary>
        /// Sends the request as given and returns nothing; success is shown only by awsErrorInfo
        /// staying null. The ippermissions argument is not read by the method body.
        /// </summary>
        public static void AuthorizeSecurityGroupEgress(AwsManager.AwsApiCallInfo awsApiCallInfo, AuthorizeSecurityGroupEgressRequest authorizeSecurityGroupEgressRequest, List<IpPermission> ippermissions, out AwsManager.AwsErrorInfo awsErrorInfo)
        {
            // Reset first so a successful call always leaves awsErrorInfo null, even if the caller
            // passed a variable holding an earlier error.
            awsErrorInfo = (AwsManager.AwsErrorInfo)null;
            try
            {
                AmazonEC2Client amazonEc2Client = new AmazonEC2Client(awsApiCallInfo.AccessKeyId, awsApiCallInfo.SecretAccessKey, awsApiCallInfo.Endpoint);
                amazonEc2Client.AuthorizeSecurityGroupEgress(authorizeSecurityGroupEgressRequest);
            }
            catch (AmazonEC2Exception ex)
            {
                AwsErrorInfo awsErrorInfo1;
                // ManageException always returns true for an AmazonEC2Exception, so in practice
                // this copies the error details out.
                if (!AwsManager.ManageException((Exception)ex, out awsErrorInfo1))
                    return;
                awsErrorInfo = awsErrorInfo1;
            }
        }

        /// <summary>
        /// Same pattern as the egress call: no result value, and a null awsErrorInfo means the
        /// service accepted the rule.
        /// </summary>
        public static void AuthorizeSecurityGroupIngress(AwsManager.AwsApiCallInfo awsApiCallInfo, AuthorizeSecurityGroupIngressRequest authorizeSecurityGroupIngressRequest, out AwsManager.AwsErrorInfo awsErrorInfo)
        {
            awsErrorInfo = (AwsManager.AwsErrorInfo)null;
            try
            {
                AmazonEC2Client amazonEc2Client = new AmazonEC2Client(awsApiCallInfo.AccessKeyId, awsApiCallInfo.SecretAccessKey, awsApiCallInfo.Endpoint);
                amazonEc2Client.AuthorizeSecurityGroupIngress(authorizeSecurityGroupIngressRequest);
            }
            catch (AmazonEC2Exception ex)
            {
                AwsErrorInfo awsErrorInfo1;
                if (!AwsManager.ManageException((Exception)ex, out awsErrorInfo1))
                    return;
                awsErrorInfo = awsErrorInfo1;
            }
        }

        /// <summary>
        /// A null platform becomes a PuTTY connection on port 22 with SubMode 2 and a fixed login
        /// name; a platform equal to "windows" in any letter case keeps the RDP type. Any other
        /// platform value is logged as unknown and no connection is added.
        /// </summary>
        public static void CreateConnection(AwsInstance awsInstance)
        {
            ConnectionType type = ConnectionType.RDPConfigured;
            string platform = awsInstance.Platform;
            if (platform != null && platform == "")
                type = ConnectionType.Putty;
            Connection instance = ConnectionManager.CreateConnectionInstance(type, true);
            if (awsInstance.Platform == null)
            {
                instance.ConnectionType = ConnectionType.Putty;
                instance.SubMode = 2;
                instance.HostPort = 22;
                instance.UserName = "ec2-user";
                instance.Putty.LoginName = "ec2-user";
            }
            else if (string.Compare(awsInstance.Platform, "windows", StringComparison.OrdinalIgnoreCase) != 0)
            {
                LogManager.LogSilentError("Received unknown platform from AWS EC2");
                return;
            }
            // Host and name are set only on the paths that did not return above, so a connection
            // is only ever added with the instance's public DNS name as host.
            instance.Host = awsInstance.PublicDnsName;
            instance.Name = awsInstance.NameOrDnsName;
            instance.OpenEmbedded = true;
            ActionManager.AddConnection(instance, true);
        }

        /// <summary>
        /// Creates the key pair through the overload below, then writes the returned private key
        /// text to fileName, creating or overwriting that file. Returns false on a service error
        /// (with awsErrorInfo set) and also on any file error (with awsErrorInfo left null).
        /// </summary>
        public static bool CreateKeyPair(AwsManager.AwsApiCallInfo awsApiCallInfo, string keyName, string fileName, out AwsManager.AwsErrorInfo awsErrorInfo)
        {
            awsErrorInfo = (AwsManager.AwsErrorInfo)null;
            try
            {
                string keyMaterial;
                // If the service call fails, nothing is written, so an existing file at fileName
                // is left untouched.
                if (!AwsManager.CreateKeyPair(awsApiCallInfo, keyName, out keyMaterial, out awsErrorInfo))
                    return false;
                using (StreamWriter text = File.CreateText(fileName))
                {
                    text.Write(keyMaterial);
                    return true;
                }
            }
            catch (Exception)
            {
                // This broad catch also covers I/O and access errors from writing the file, which
                // are not logged and give no AwsErrorInfo.
                return false;
            }
        }

        /// <summary>
        /// The key material comes only from the CreateKeyPair response; it is the one chance to get
        /// the private key, so callers must keep it. On failure keyMaterial stays null.
        /// </summary>
        public static bool CreateKeyPair(AwsManager.AwsApiCallInfo awsApiCallInfo, string keyName, out string keyMaterial, out AwsManager.AwsErrorInfo awsErrorInfo)
        {
            awsErrorInfo = (AwsManager.AwsErrorInfo)null;
            keyMaterial = (string)null;
            try
            {
                AmazonEC2Client amazonEc2Client = new AmazonEC2Client(awsApiCallInfo.AccessKeyId, awsApiCallInfo.SecretAccessKey, awsApiCallInfo.Endpoint);
                CreateKeyPairRequest keyPairRequest = new CreateKeyPairRequest();
                keyPairRequest.KeyName = keyName;
                CreateKeyPairResponse keyPairResponse = amazonEc2Client.CreateKeyPair(keyPairRequest);
                // Returns true as soon as the key material is read; the text is not checked for
                // being empty.
                keyMaterial = keyPairResponse.KeyPair.KeyMaterial;
                return true;
            }
            catch (AmazonEC2Exception ex)
            {
                AwsErrorInfo awsErrorInfo1;
                if (AwsManager.ManageException((Exception)ex, out awsErrorInfo1))
                    awsErrorInfo = awsErrorInfo1;
                return false;
            }
        }

        /// <summary>
        /// Returns the id of the new group, or null with awsErrorInfo set when the service rejects
        /// the request. vpcId is passed on unchanged, including when it is null.
        /// </summary>
        public static string CreateSecurityGroup(AwsManager.AwsApiCallInfo awsApiCallInfo, string securityGroupName, string securityGroupDescription, string vpcId, out AwsManager.AwsErrorInfo awsErrorInfo)
        {
            awsErrorInfo = (AwsManager.AwsErrorInfo)null;
            try
            {
                AmazonEC2Client amazonEc2Client = new AmazonEC2Client(awsApiCallInfo.AccessKeyId, awsApiCallInfo.SecretAccessKey, awsApiCallInfo.Endpoint);
                CreateSecurityGroupRequest securityGroupRequest = new CreateSecurityGroupRequest();
                securityGroupRequest.GroupName = securityGroupName;
                securityGroupRequest.Description = securityGroupDescription;
                securityGroupRequest.VpcId = vpcId;
                CreateSecurityGroupResponse groupResponse = amazonEc2Client.CreateSecurityGroup(securityGroupRequest);
                return groupResponse.GroupId;
            }
            catch (AmazonEC2Exception ex)
            {
                AwsErrorInfo awsErrorInfo1;
                if (AwsManager.ManageException((Exception)ex, out awsErrorInfo1))
                    awsErrorInfo = awsErrorInfo1;
                return (string)null;
            }
        }

        /// <summary>
        /// Lists all availability zones for the endpoint's region. Unlike most methods here, it
        /// catches every exception, so a network error also gives a null list, but with
        /// awsErrorInfo left null.
        /// </summary>
        public static List<AvailabilityZone> DescribeAvailabilityZones(AwsManager.AwsApiCallInfo awsApiCallInfo, out AwsManager.AwsErrorInfo awsErrorInfo)
        {
            awsErrorInfo = (AwsManager.AwsErrorInfo)null;
            List<AvailabilityZone> availabilityZoneList = new List<AvailabilityZone>();
            try
            {
                AmazonEC2Client amazonEc2Client = new AmazonEC2Client(awsApiCallInfo.AccessKeyId, awsApiCallInfo.SecretAccessKey, awsApiCallInfo.Endpoint);
                DescribeAvailabilityZonesRequest availabilityZonesRequest = new DescribeAvailabilityZonesRequest();
                DescribeAvailabilityZonesResponse availabilityZonesResponse = amazonEc2Client.DescribeAvailabilityZones(availabilityZonesRequest);
                availabilityZoneList.AddRange((IEnumerable<AvailabilityZone>)availabilityZonesResponse.AvailabilityZones);
                return availabilityZoneList;
            }
            catch (Exception ex)
            {
                AwsErrorInfo awsErrorInfo1;
                // For an exception that is not an AmazonEC2Exception, ManageException still logs
                // it but returns false, so awsErrorInfo stays null while the list returned is
                // null.
                if (AwsManager.ManageException(ex, out awsErrorInfo1))
                    awsErrorInfo = awsErrorInfo1;
                return (List<AvailabilityZone>)null;
            }
        }

        /// <summary>
        /// Keeps only the low 8 bits of the state code, mutating the instance's State object in
        /// place. Example: a code of 272 (256 + 16) becomes 272 &amp; 255 = 16, which matches
        /// MyInstanceState.Running.
        /// </summary>
        public static void FixInstanceState(ref AmazonEC2Instance instance)
        {
            int code = (int)instance.State.Code;
            instance.State.Code = code & (int)byte.MaxValue;
        }

        /// <summary>
        /// Returns the images owned by the accounts in ownerList, or null with awsErrorInfo set on
        /// a service error.
        /// </summary>
        public static List<Amazon.EC2.Model.Image> GetAmi(AwsManager.AwsApiCallInfo awsApiCallInfo, List<string> ownerList, out AwsManager.AwsErrorInfo awsErrorInfo)
        {
            awsErrorInfo = (AwsManager.AwsErrorInfo)null;
            List<Amazon.EC2.Model.Image> imageList = new List<Amazon.EC2.Model.Image>();
            try
            {
                AmazonEC2Client amazonEc2Client = new AmazonEC2Client(awsApiCallInfo.AccessKeyId, awsApiCallInfo.SecretAccessKey, awsApiCallInfo.Endpoint);
                DescribeImagesRequest imagesRequest = new DescribeImagesRequest();
                // The owner list is handed to the request as the same list object, so the filter
                // is exactly what the caller passes.
                imagesRequest.Owners = ownerList;
                DescribeImagesResponse imagesResponse = amazonEc2Client.DescribeImages(imagesRequest);
                imageList.AddRange((IEnumerable<Amazon.EC2.Model.Image>)imagesResponse.Images);
            }
            catch (AmazonEC2Exception ex)
            {
                AwsErrorInfo awsErrorInfo1;
                if (AwsManager.ManageException((Exception)ex, out awsErrorInfo1))
                    awsErrorInfo = awsErrorInfo1;
                return (List<Amazon.EC2.Model.Image>)null;
            }
            return imageList;
        }

        /// <summary>
        /// Asks for the status of a single instance and returns the first entry of the response, or
        /// null with awsErrorInfo set when the service reports an error.
        /// </summary>
        public static InstanceStatus GetInstanceStatus(AwsManager.AwsApiCallInfo awsApiCallInfo, string instanceId, out AwsManager.AwsErrorInfo awsErrorInfo)
        {
            awsErrorInfo = (AwsManager.AwsErrorInfo)null;
            try
            {
                AmazonEC2Client amazonEc2Client = new AmazonEC2Client(awsApiCallInfo.AccessKeyId, awsApiCallInfo.SecretAccessKey, awsApiCallInfo.Endpoint);
                DescribeInstanceStatusRequest instanceStatusRequest = new DescribeInstanceStatusRequest();
                instanceStatusRequest.InstanceIds = new List<string>()
                {
                    instanceId
                };
                DescribeInstanceStatusResponse instanceStatusResponse = amazonEc2Client.DescribeInstanceStatus(instanceStatusRequest);
                return instanceStatusResponse.InstanceStatuses[0];
            }
            catch (AmazonEC2Exception ex)
            {
                AwsErrorInfo awsErrorInfo1;
                if (AwsManager.ManageException((Exception)ex, out awsErrorInfo1))
                    awsErrorInfo = awsErrorInfo1;
                return (InstanceStatus)null;
            }
        }

        /// <summary>
        /// Returns every key pair the credentials can see in the region; an account with none gives
        /// an empty list, not null.
        /// </summary>
        public static List<KeyPairInfo> GetKeyPairs(AwsManager.AwsApiCallInfo awsApiCallInfo, out AwsManager.AwsErrorInfo awsErrorInfo)
        {
            awsErrorInfo = (AwsManager.AwsErrorInfo)null;
            List<KeyPairInfo> keyPairInfoList = new List<KeyPairInfo>();
            try
            {
                AmazonEC2Client amazonEc2Client = new AmazonEC2Client(awsApiCallInfo.AccessKeyId, awsApiCallInfo.SecretAccessKey, awsApiCallInfo.Endpoint);
                DescribeKeyPairsRequest keyPairsRequest = new DescribeKeyPairsRequest();
                DescribeKeyPairsResponse keyPairsResponse = amazonEc2Client.DescribeKeyPairs(keyPairsRequest);
                keyPairInfoList.AddRange((IEnumerable<KeyPairInfo>)keyPairsResponse.KeyPairs);
                return keyPairInfoList;
            }
            catch (AmazonEC2Exception ex)
            {
                AwsErrorInfo awsErrorInfo1;
                if (AwsManager.ManageException((Exception)ex, out awsErrorInfo1))
                    awsErrorInfo = awsErrorInfo1;
                return (List<KeyPairInfo>)null;
            }
        }

        /// <summary>
        /// Reads this machine's public IP address as plain text from an external HTTP service and
        /// strips newline characters. Network errors are not caught here and reach the caller.
        /// </summary>
        public static string GetPublicIpAddress()
        {
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create("http://ifconfig.me/ip");
            // The user agent is set to "curl" so the service replies with a bare address rather
            // than a page.
            httpWebRequest.UserAgent = "curl";
            string s = string.Empty;
            httpWebRequest.Method = "GET";
            using (WebResponse response = httpWebRequest.GetResponse())
            {
                Stream responseStream = response.GetResponseStream();
                if (responseStream != null)
                {
                    using (StreamReader streamReader = new StreamReader(responseStream))
                    {
                        s = streamReader.ReadToEnd();
                        return s.Replace("\n", string.Empty);
                    }
                }
            }
            return s;
        }

        /// <summary>
        /// Despite the name, no state filter is set on the request, so instances in every state are
        /// returned. The instances from all reservations are flattened into one list, and each is
        /// normalised before return. A null Reservations list or a service error gives null.
        /// </summary>
        public static List<Amazon.EC2.Model.Instance> GetRunningInstances(AwsManager.AwsApiCallInfo awsApiCallInfo, out AwsManager.AwsErrorInfo awsErrorInfo)
        {
            Daldevel.RemoteDesktopManager.Managers.LogManager.LogDebug("GetRunningInstances - Enter", DebugLevel.Debug);
            awsErrorInfo = (AwsManager.AwsErrorInfo)null;
            List<Amazon.EC2.Model.Instance> instanceList = new List<Amazon.EC2.Model.Instance>();
            try
            {
                Daldevel.RemoteDesktopManager.Managers.LogManager.LogDebug("CreateAmazonEC2Client - Before", DebugLevel.Debug);
                AmazonEC2Client amazonEc2Client = new AmazonEC2Client(awsApiCallInfo.AccessKeyId, awsApiCallInfo.SecretAccessKey, awsApiCallInfo.Endpoint);
                Daldevel.RemoteDesktopManager.Managers.LogManager.LogDebug("CreateAmazonEC2Client - After", DebugLevel.Debug);
                DescribeInstancesRequest instancesRequest = new DescribeInstancesRequest();
                Daldevel.RemoteDesktopManager.Managers.LogManager.LogDebug("DescribeInstances - Before", DebugLevel.Debug);
                DescribeInstancesResponse instancesResponse = amazonEc2Client.DescribeInstances(instancesRequest);
                if (instancesResponse.Reservations == null)
                {
                    Daldevel.RemoteDesktopManager.Managers.LogManager.LogDebug("DescribeInstances - After : got null reservations", DebugLevel.Debug);
                    return (List<Amazon.EC2.Model.Instance>)null;
                }
                Daldevel.RemoteDesktopManager.Managers.LogManager.LogDebug(string.Format("DescribeInstances - After : got {0} instances", (object)instancesResponse.Reservations.Count), DebugLevel.Debug);
                // Each reservation can hold several instances; SelectMany joins them in
                // reservation order, so two reservations of 2 and 3 instances give a list of 5.
                instanceList.AddRange(instancesResponse.Reservations.SelectMany<Reservation, AmazonEC2Instance>((Func<Reservation, IEnumerable<AmazonEC2Instance>>)(reservation => (IEnumerable<AmazonEC2Instance>)reservation.Instances)));
                Daldevel.RemoteDesktopManager.Managers.LogManager.LogDebug(string.Format("AddRange affected {0} instances in the resulting list", (object)instanceList.Count), DebugLevel.Debug);
                // Instance is a reference type, so the ref calls change the objects held in the
                // list even though they work on the loop variable.
                using (List<AmazonEC2Instance>.Enumerator enumerator = instanceList.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        AmazonEC2Instance instance = enumerator.Current;
                        AwsManager.FixInstanceState(ref instance);
                        AwsManager.FixPlatform(ref instance);
                    }
                }
            }
            catch (AmazonEC2Exception ex)
            {
                AwsErrorInfo awsErrorInfo1;
                if (AwsManager.ManageException((Exception)ex, out awsErrorInfo1))
                    awsErrorInfo = awsErrorInfo1;
                Daldevel.RemoteDesktopManager.Managers.LogManager.LogDebug("GetRunningInstances - Exit by exception handling block", DebugLevel.Debug);
                return (List<Amazon.EC2.Model.Instance>)null;
            }
            Daldevel.RemoteDesktopManager.Managers.LogManager.LogDebug("GetRunningInstances - Exit normally", DebugLevel.Debug);
            return instanceList;
        }

        /// <summary>
        /// Runs GetRunningInstances and wraps each instance as an AwsInstance in the same order. A
        /// null from the inner call is passed on as null, with the inner call's awsErrorInfo
        /// already in the out value.
        /// </summary>
        public static List<AwsInstance> GetRunningInstancesWrapped(AwsManager.AwsApiCallInfo awsApiCallInfo, out AwsManager.AwsErrorInfo awsErrorInfo)
        {
            Daldevel.RemoteDesktopManager.Managers.LogManager.LogDebug("GetRunningInstancesWrapped - Enter", DebugLevel.Debug);
            awsErrorInfo = (AwsManager.AwsErrorInfo)null;
            List<AwsInstance> awsInstanceList = new List<AwsInstance>();
            try
            {
                Daldevel.RemoteDesktopManager.Managers.LogManager.LogDebug("GetRunningInstancesWrapped - about to call GetRunningInstances", DebugLevel.Debug);
                // awsErrorInfo is written directly by the inner call, so a service error there
                // reaches the caller without going through the catch below.
                List<Amazon.EC2.Model.Instance> runningInstances = AwsManager.GetRunningInstances(awsApiCallInfo, out awsErrorInfo);
                if (runningInstances == null)
                {
                    Daldevel.RemoteDesktopManager.Managers.LogManager.LogDebug("GetRunningInstancesWrapped - GetRunningInstances returned null", DebugLevel.Debug);
                    return (List<AwsInstance>)null;
                }
                // An empty instance list gives an empty wrapped list, which callers can tell apart
                // from the null error result.
                if (runningInstances.Count > 0)
                    awsInstanceList.AddRange(runningInstances.Select<Amazon.EC2.Model.Instance, AwsInstance>((Func<Amazon.EC2.Model.Instance, AwsInstance>)(runningInstance => new AwsInstance(runningInstance))));
            }
            catch (AmazonEC2Exception ex)
            {
                AwsErrorInfo awsErrorInfo1;
                if (AwsManager.ManageException((Exception)ex, out awsErrorInfo1))
                    awsErrorInfo = awsErrorInfo1;
                Daldevel.RemoteDesktopManager.Managers.LogManager.LogDebug("GetRunningInstancesWrapped - Exit from exception catch", DebugLevel.Debug);
                return (List<AwsInstance>)null;
            }
            Daldevel.RemoteDesktopManager.Managers.LogManager.LogDebug("GetRunningInstancesWrapped - Exit normally", DebugLevel.Debug);
            return awsInstanceList;
        }

        /// <summary>
        /// Returns every security group the request describes, or null with awsErrorInfo set. The
        /// ownerList argument is not added to the request.
        /// </summary>
        public static List<SecurityGroup> GetSecurityGroups(AwsManager.AwsApiCallInfo awsApiCallInfo, List<string> ownerList, out AwsManager.AwsErrorInfo awsErrorInfo)
        {
            awsErrorInfo = (AwsManager.AwsErrorInfo)null;
            List<SecurityGroup> securityGroupList = new List<SecurityGroup>();
            try
            {
                AmazonEC2Client amazonEc2Client = new AmazonEC2Client(awsApiCallInfo.AccessKeyId, awsApiCallInfo.SecretAccessKey, awsApiCallInfo.Endpoint);
                DescribeSecurityGroupsRequest securityGroupsRequest = new DescribeSecurityGroupsRequest();
                DescribeSecurityGroupsResponse securityGroupsResponse = amazonEc2Client.DescribeSecurityGroups(securityGroupsRequest);
                securityGroupList.AddRange((IEnumerable<SecurityGroup>)securityGroupsResponse.SecurityGroups);
            }
            catch (AmazonEC2Exception ex)
            {
                AwsErrorInfo awsErrorInfo1;
                if (AwsManager.ManageException((Exception)ex, out awsErrorInfo1))
                    awsErrorInfo = awsErrorInfo1;
                return (List<SecurityGroup>)null;
            }
            return securityGroupList;
        }

        /// <summary>
        /// Runs the request as the caller built it and returns the reservation of the launched
        /// instances. Its contents are only logged, not checked.
        /// </summary>
        public static Reservation LaunchInstance(AwsManager.AwsApiCallInfo awsApiCallInfo, RunInstancesRequest runInstancesRequest, out AwsManager.AwsErrorInfo awsErrorInfo)
        {
            awsErrorInfo = (AwsManager.AwsErrorInfo)null;
            try
            {
                AmazonEC2Client amazonEc2Client = new AmazonEC2Client(awsApiCallInfo.AccessKeyId, awsApiCallInfo.SecretAccessKey, awsApiCallInfo.Endpoint);
                RunInstancesResponse instancesResponse = amazonEc2Client.RunInstances(runInstancesRequest);
                // The three cases (no reservation, no instances, or a count with the reservation
                // id) only choose what is logged; none of them changes the result.
                if (instancesResponse.Reservation == null)
                    LogManager.LogSilentError("AwsManager.LaunchInstance returned RunInstanceResponse with null Reservation");
                else if (instancesResponse.Reservation.Instances == null)
                    LogManager.LogDebug("AwsManager.LaunchInstance RunInstanceResponse contains null Instances", DebugLevel.Debug);
                else
                    LogManager.LogDebug(string.Format("AwsManager.LaunchInstance RunInstanceResponse.Instances has {0} instances, reservationID is {1}", (object)instancesResponse.Reservation.Instances.Count, (object)instancesResponse.Reservation.ReservationId), DebugLevel.Debug);
                // May return null without any error info if the response had no reservation, so
                // callers must null-check even when awsErrorInfo is null.
                return instancesResponse.Reservation;
            }
            catch (AmazonEC2Exception ex)
            {
                AwsErrorInfo awsErrorInfo1;
                if (AwsManager.ManageException((Exception)ex, out awsErrorInfo1))
                    awsErrorInfo = awsErrorInfo1;
                return (Reservation)null;
            }
        }

        /// <summary>
        /// Opens a connection right away without saving it: "windows" gives RDP, an empty platform
        /// gives PuTTY on port 22 after the user fills in details, and any other value, null
        /// included, returns without doing anything.
        /// </summary>
        public static void QuickConnect(AwsInstance awsInstance)
        {
            ConnectionType connectionType;
            string platform = awsInstance.Platform;
            // The match is exact and case-sensitive, so "Windows" or "linux" leads to the early
            // return.
            if (platform != null)
            {
                if (!(platform == "windows"))
                {
                    if (!(platform == ""))
                        return;
                    connectionType = ConnectionType.Putty;
                }
                else
                    connectionType = ConnectionType.RDPConfigured;
            }
            else
                return;
            Connection instance = ConnectionManager.CreateConnectionInstance(connectionType, true);
            // SSH settings are applied before host and name so the details form below sees a
            // connection that is already filled in.
            if (platform == "")
            {
                instance.SubMode = 2;
                instance.HostPort = 22;
            }
            instance.Host = awsInstance.PublicDnsName;
            instance.Name = awsInstance.NameOrDnsName;
            // For the PuTTY case the form can cancel the connection; a false result clears the
            // instance so nothing is opened.
            if (awsInstance.Platform == string.Empty && !FrmAwsQuickConnect.GetConnectionDetails(awsInstance, instance))
                instance = (Connection)null;
            if (instance == null)
                return;
            ConnectionManager.OpenConnection(instance, OpenConnectionMode.Default);
        }

        /// <summary>
        /// Asks for a reboot of one instance; success is taken to mean the response carries a
        /// non-empty request id, since the reboot response has no per-instance result.
        /// </summary>
        public static bool RebootInstance(AwsManager.AwsApiCallInfo awsApiCallInfo, string instanceId, out AwsManager.AwsErrorInfo awsErrorInfo)
        {
            awsErrorInfo = (AwsManager.AwsErrorInfo)null;
            try
            {
                AmazonEC2Client amazonEc2Client = new AmazonEC2Client(awsApiCallInfo.AccessKeyId, awsApiCallInfo.SecretAccessKey, awsApiCallInfo.Endpoint);
                RebootInstancesRequest instancesRequest = new RebootInstancesRequest();
                // Adding to InstanceIds depends on the SDK collection setting made in the static
                // constructor.
                instancesRequest.InstanceIds.Add(instanceId);
                RebootInstancesResponse instancesResponse = amazonEc2Client.RebootInstances(instancesRequest);
                return !string.IsNullOrEmpty(instancesResponse.ResponseMetadata.RequestId);
            }
            catch (AmazonEC2Exception ex)
            {
                AwsErrorInfo awsErrorInfo1;
                if (AwsManager.ManageException((Exception)ex, out awsErrorInfo1))
                    awsErrorInfo = awsErrorInfo1;
                return false;
            }
        }

        public static void RevokeSecurityGroupIngress(AwsManager.AwsApiCallInfo awsApiCallInfo, RevokeSecurityGroupIngressRequest revokeSecurityGroupIngressRequest, out AwsManager.AwsErrorInfo awsErrorInfo)
        {
            awsErrorInfo = (AwsManager.AwsErrorInfo)null;
            try
            {
                AmazonEC2Client amazonEc2Client = new AmazonEC2Client(awsApiCallInfo.AccessKeyId, awsApiCallInfo.SecretAccessKey, awsApiCallInfo.Endpoint);
                amazonEc2Client.RevokeSecurityGroupIngress(revokeSecurityGroupIngressRequest);
            }
            catch (AmazonEC2Exception ex)
            {
                AwsErrorInfo awsErrorInfo1;
                if (!AwsManager.ManageException((Exception)ex, out awsErrorInfo1))
                    return;
                awsErrorInfo = awsErrorInfo1;
            }
        }

        /// <summary>
        /// Serialises any object to an indented XML string with its XML declaration, using the
        /// runtime type of the object. A null argument fails at the GetType call.
        /// </summary>
        public static string SerializeObjectToString(object theObject)
        {
            // The serializer is built from GetType rather than a compile-time type, so a derived
            // object is written with all of its own public members.
            XmlSerializer xmlSerializer = new XmlSerializer(theObject.GetType());
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Encoding = (System.Text.Encoding)new System.Text.UnicodeEncoding(false, false);
            settings.Indent = true;
            settings.OmitXmlDeclaration = false;
            using (StringWriter stringWriter = new StringWriter())
            {
                // The XmlWriter is disposed before ToString so its buffered output is flushed into
                // the StringWriter; reading earlier could give a partial document.
                using (XmlWriter xmlWriter = XmlWriter.Create((TextWriter)stringWriter, settings))
                    xmlSerializer.Serialize(xmlWriter, theObject);
                return stringWriter.ToString();
            }
        }

        /// <summary>
        /// Returns true only if the response lists at least one starting instance; a response with
        /// none is logged as a silent error and gives false with awsErrorInfo still null.
        /// </summary>
        public static bool StartInstance(AwsManager.AwsApiCallInfo awsApiCallInfo, string instanceId, out AwsManager.AwsErrorInfo awsErrorInfo)
        {
            awsErrorInfo = (AwsManager.AwsErrorInfo)null;
            try
            {
                AmazonEC2Client amazonEc2Client = new AmazonEC2Client(awsApiCallInfo.AccessKeyId, awsApiCallInfo.SecretAccessKey, awsApiCallInfo.Endpoint);
                StartInstancesRequest instancesRequest = new StartInstancesRequest();
                instancesRequest.InstanceIds.Add(instanceId);
                StartInstancesResponse instancesResponse = amazonEc2Client.StartInstances(instancesRequest);
                // Zero instances is not a service exception, so this log line is its only trace.
                if (instancesResponse.StartingInstances.Count == 0)
                    LogManager.LogSilentError("AwsManager.StartInstance started 0 instances");
                return instancesResponse.StartingInstances.Count > 0;
            }
            catch (AmazonEC2Exception ex)
            {
                AwsErrorInfo awsErrorInfo1;
                if (AwsManager.ManageException((Exception)ex, out awsErrorInfo1))
                    awsErrorInfo = awsErrorInfo1;
                return false;
            }
        }

        /// <summary>
        /// Same rule as StartInstance: true means the stopping list is non-empty, and an empty list
        /// is logged and returns false without error info.
        /// </summary>
        public static bool StopInstance(AwsManager.AwsApiCallInfo awsApiCallInfo, string instanceId, out AwsManager.AwsErrorInfo awsErrorInfo)
        {
            awsErrorInfo = (AwsManager.AwsErrorInfo)null;
            try
            {
                AmazonEC2Client amazonEc2Client = new AmazonEC2Client(awsApiCallInfo.AccessKeyId, awsApiCallInfo.SecretAccessKey, awsApiCallInfo.Endpoint);
                StopInstancesRequest instancesRequest = new StopInstancesRequest();
                instancesRequest.InstanceIds.Add(instanceId);
                StopInstancesResponse instancesResponse = amazonEc2Client.StopInstances(instancesRequest);
                if (instancesResponse.StoppingInstances.Count == 0)
                    LogManager.LogSilentError("AwsManager.StopInstance stopped 0 instances");
                return instancesResponse.StoppingInstances.Count > 0;
            }
            catch (AmazonEC2Exception ex)
            {
                AwsErrorInfo awsErrorInfo1;
                if (AwsManager.ManageException((Exception)ex, out awsErrorInfo1))
                    awsErrorInfo = awsErrorInfo1;
                return false;
            }
        }

        /// <summary>
        /// Termination is judged the same way, by a non-empty terminating list; an empty list logs
        /// a silent error and returns false.
        /// </summary>
        public static bool TerminateInstance(AwsManager.AwsApiCallInfo awsApiCallInfo, string instanceId, out AwsManager.AwsErrorInfo awsErrorInfo)
        {
            awsErrorInfo = (AwsManager.AwsErrorInfo)null;
            try
            {
                AmazonEC2Client amazonEc2Client = new AmazonEC2Client(awsApiCallInfo.AccessKeyId, awsApiCallInfo.SecretAccessKey, awsApiCallInfo.Endpoint);
                TerminateInstancesRequest instancesRequest = new TerminateInstancesRequest();
                instancesRequest.InstanceIds.Add(instanceId);
                TerminateInstancesResponse instancesResponse = amazonEc2Client.TerminateInstances(instancesRequest);
                if (instancesResponse.TerminatingInstances.Count == 0)
                    LogManager.LogSilentError("AwsManager.TerminateInstance terminated 0 instances");
                return instancesResponse.TerminatingInstances.Count > 0;
            }
            catch (AmazonEC2Exception ex)
            {
                AwsErrorInfo awsErrorInfo1;
                if (AwsManager.ManageException((Exception)ex, out awsErrorInfo1))
                    awsErrorInfo = awsErrorInfo1;
                return false;
            }
        }

        /// <summary>
        /// Replaces an empty platform with "linux"; any other value, null included, is left as it
        /// is.
        /// </summary>
        private static void FixPlatform(ref AmazonEC2Instance runningInstance)
        {
            if ((string)runningInstance.Platform != string.Empty)
                return;
            runningInstance.Platform = (PlatformValues)"linux";
        }

        /// <summary>
        /// Single error path for all API methods: logs the exception, then fills awsErrorInfo and
        /// returns true only for an AmazonEC2Exception, so any other exception gives false and a
        /// null awsErrorInfo.
        /// </summary>
        private static bool ManageException(Exception exception, out AwsManager.AwsErrorInfo awsErrorInfo)
        {
            awsErrorInfo = (AwsManager.AwsErrorInfo)null;
            // Logging comes before the type check, so every exception passed in is recorded
            // whether or not error info can be built from it.
            LogManager.LogSilentError(exception, true);
            AmazonEC2Exception amazonEc2Exception = exception as AmazonEC2Exception;
            if (amazonEc2Exception != null)
            {
                awsErrorInfo = AwsManager.AwsErrorInfo.CreateFromAmazonEC2Exception(amazonEc2Exception);
                return true;
            }
            return false;
        }
    }
}
