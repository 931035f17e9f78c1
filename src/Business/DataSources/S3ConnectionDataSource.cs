/*
 * Stores all connections as one serialized Connection array in a single object, named by KeyName,
 * inside an Amazon S3 bucket. Every change reads the whole array with Load, edits it in memory and
 * writes the whole array back with Save, so no connection is stored on its own. Load and Save both
 * go through GetService. GetService builds one client for the US East 1 region from the access key
 * pair, checks it by listing buckets and caches it in amazonS3Client. The secret key is persisted
 * only in encrypted form through SafeSecretAccessKey.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Serialization;
using Amazon;
using Amazon.Auth.AccessControlPolicy;
using Amazon.Runtime;
using Amazon.S3;
using Amazon.S3.Model;
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Frames.DataSources;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    [Serializable()]
    [XmlSerializerAssembly("RemoteDesktopManager.Core.XmlSerializers")]
    public class S3ConnectionDataSource : BaseConnectionDataSource
    {
        public string AccessKeyId { get; set; }

        public string BucketName { get; set; }

        public override DataSourceCategory Category { get { return DataSourceCategory.Enterprise; } }

        public override DataSourceType DataSourceType { get { return DataSourceType.S3; } }

        public override Image ImageLarge { get { return Resources.DataSourceS3Large; } }

        public override Image ImageSmall { get { return Resources.DataSourceS3Small; } }

        public override Boolean IsUpgradeRequired { get { return false; } }

        public string KeyName { get; set; }

        /// <summary>
        /// Serialized, encrypted form that the SecretAccessKey setter writes.
        /// </summary>
        public string SafeSecretAccessKey { get; set; }

        /// <summary>
        /// Plain-text view that encrypts on set and decrypts on get with the class key; null or
        /// empty stores an empty string.
        /// </summary>
        [XmlIgnore]
        public string SecretAccessKey
        {
            get
            {
                if (string.IsNullOrEmpty(this.SafeSecretAccessKey))
                {
                    return string.Empty;
                }
                return SecurityManager.DecryptBasic(this.SafeSecretAccessKey, S3ConnectionDataSource.Key());
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    this.SafeSecretAccessKey = string.Empty;
                    return;
                }

                this.SafeSecretAccessKey = SecurityManager.EncryptBasic(value, S3ConnectionDataSource.Key());
            }
        }

        public override string TypeName { get { return "Amazon S3"; } }

        [XmlIgnore]
        public override int Version
        {
            // Always reports version 0 and ignores assignments, in line with IsUpgradeRequired
            // being false and Upgrade just returning true.
            get { return 0; }
            set { }
        }

        /// <summary>
        /// Matches the certificate validation callback signature and accepts a certificate only
        /// when no SSL policy errors were reported.
        /// </summary>
        public static bool TrustAllCertificateValidation(object sender, X509Certificate cert, X509Chain chain, SslPolicyErrors errors)
        {
            return errors == SslPolicyErrors.None;
        }

        public override void Assign(BaseConnectionDataSource dataSource)
        {
            base.Assign(dataSource);

            S3ConnectionDataSource s3Ds = dataSource as S3ConnectionDataSource;

            if (s3Ds == null)
            {
                return;
            }

            // Copies from this instance into the argument; the secret key is decrypted here and
            // encrypted again by the target's setter.
            s3Ds.KeyName = this.KeyName;
            s3Ds.BucketName = this.BucketName;
            s3Ds.SecretAccessKey = this.SecretAccessKey;
            s3Ds.AccessKeyId = this.AccessKeyId;
        }

        public override FreBaseDataSource CreateFrame()
        {
            return new FreS3DataSource();
        }

        /// <summary>
        /// Read-modify-write of the whole array: the current list is loaded, DoRemove is applied
        /// for connection, and the rest is serialized back. Save does not report failure, so the
        /// result is always true.
        /// </summary>
        public override bool DeleteConnection(Connection connection)
        {
            List<Connection> connections = new List<Connection>();

            Connection[] t = GetConnections();
            if (!ArrayUtils.IsNullOrEmpty(t))
            {
                connections.AddRange(t);
            }

            BaseConnectionDataSource.DoRemove(connections, connection);

            Save(SerializationManager.SaveObjectToString(connections.ToArray()));
            return true;
        }

        public override Connection[] GetConnections()
        {
            string xmlFile = Load();

            // An empty object gives an empty array rather than null.
            if (string.IsNullOrEmpty(xmlFile))
            {
                return new Connection[0];
            }

            return (Connection[])SerializationManager.LoadObjectFromString(xmlFile, typeof(Connection[]), false, null);
        }

        public override Boolean? SaveConnection(Connection connection)
        {
            List<Connection> connections = new List<Connection>();

            Connection[] t = GetConnections();
            // A missing or empty stored array leaves the list empty, so the first save writes an
            // array with one entry.
            if (!ArrayUtils.IsNullOrEmpty(t))
            {
                connections.AddRange(t);
            }

            // DoRemove runs on the loaded list before connection is appended at the end, and the
            // full array then replaces the stored object.
            BaseConnectionDataSource.DoRemove(connections, connection);

            connections.Add(connection);

            Save(SerializationManager.SaveObjectToString(connections.ToArray()));
            return true;
        }

        public override void SetDefaultSettings()
        {
            base.SetDefaultSettings();

            // Only blank values are filled in, so settings already loaded are kept.
            if (string.IsNullOrWhiteSpace(this.KeyName))
            {
                this.KeyName = "connections.xml";
            }

            if (string.IsNullOrWhiteSpace(this.Name))
            {
                this.Name = "Amazon S3";
            }
        }

        public override bool Upgrade(bool silent)
        {
            return true;
        }

        private static string Key()
        {
            return "{S3-DATASOURCE-KEY-PLACEHOLDER}";
        }

        /// <summary>
        /// Credential errors (InvalidAccessKeyId, InvalidSecurity) show a message to the user and
        /// NoSuchBucket is ignored. Any other error, including one without an error code, is logged
        /// silently together with the action text.
        /// </summary>
        private static void ManageAmazonS3Exception(AmazonS3Exception amazonS3Exception, string action)
        {
            if (amazonS3Exception.ErrorCode != null)
            {
                if (amazonS3Exception.ErrorCode.Equals("InvalidAccessKeyId") || amazonS3Exception.ErrorCode.Equals("InvalidSecurity"))
                {
                    UIManager.ShowErrorMessage(MsgResources.PleaseCheckTheProvidedAWSCredentials, false);
                    return;
                }
            }

            if (amazonS3Exception.ErrorCode != null && amazonS3Exception.ErrorCode.Equals("NoSuchBucket"))
            {
                return;
            }

            LogManager.LogSilentError(string.Format("An Error, number {0}, occurred when {1} with the message '{2}",
                    amazonS3Exception.ErrorCode, action, amazonS3Exception.Message));
        }

        /// <summary>
        /// Cached client shared by Load and Save. Both assign GetService's result back to it, so a
        /// failed creation leaves it null and the next call builds a new one.
        /// </summary>
        private IAmazonS3 amazonS3Client;

        private IAmazonS3 GetService()
        {
            if (amazonS3Client != null)
            {
                return amazonS3Client;
            }

            using (new WaitCursor())
            {
                try
                {
                    var config = new AmazonS3Config { RegionEndpoint = RegionEndpoint.USEast1 };

                    // The client is stored before the check, but if ListBuckets fails GetService
                    // returns null, and the callers write that null back into the field.
                    amazonS3Client = AWSClientFactory.CreateAmazonS3Client(AccessKeyId, SecretAccessKey, config);

                    // Called only to prove the credentials and connectivity; the bucket list
                    // itself is not used.
                    amazonS3Client.ListBuckets();

                    return amazonS3Client;
                }
                catch (AmazonS3Exception amazonS3Exception)
                {
                    ManageAmazonS3Exception(amazonS3Exception, "getting S3 Connection and listing buckets");
                    return null;
                }
                catch (Exception userException)
                {
                    LogManager.LogSilentError(userException, true);
                    return null;
                }
            }
        }

        private string Load()
        {
            this.amazonS3Client = this.GetService();

            using (new WaitCursor())
            {
                try
                {
                    var request = new GetObjectRequest { BucketName = BucketName, Key = KeyName };

                    using (GetObjectResponse response = amazonS3Client.GetObject(request))
                    {
                        using (Stream responseStream = response.ResponseStream)
                        {
                            // The response is copied into memory and rewound to position 0 before
                            // being read as text.
                            MemoryStream stream = new MemoryStream();

                            StreamUtils.Copy(responseStream, stream);
                            stream.Position = 0;

                            StreamReader sr = new StreamReader(stream);

                            return sr.ReadToEnd();
                        }
                    }
                }
                catch (AmazonS3Exception exception)
                {
                    // S3 errors are reported and then rethrown, so GetConnections and its callers
                    // see the exception.
                    ManageAmazonS3Exception(exception, "reading an object");
                    throw;
                }
            }
        }

        private void Save(string content)
        {
            this.amazonS3Client = this.GetService();

            using (new WaitCursor())
            {
                try
                {
                    // With ContentBody the text itself becomes the object body, replacing any
                    // object already stored under KeyName.
                    var request = new PutObjectRequest
                        {AutoCloseStream = true, ContentBody = content, BucketName = BucketName, Key = KeyName};

                    amazonS3Client.PutObject(request);
                }
                catch (AmazonS3Exception exception)
                {
                    // Unlike Load, failures here are reported or logged and not rethrown.
                    ManageAmazonS3Exception(exception, "writing an object");
                }
                catch (Exception userException)
                {
                    LogManager.LogSilentError(userException, true);
                }
            }
        }
    }
}
