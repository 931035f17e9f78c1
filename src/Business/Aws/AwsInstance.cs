/*
 * Read-only wrapper around an EC2 instance from the AWS SDK. The name, the security group list and
 * the state name are worked out once in the constructor. All other properties read the wrapped
 * instance on each access, so they show its current values, while those three keep the values from
 * construction.
 */
using System;
using System.Linq;
using Amazon.EC2.Model;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business.Aws
{
    public class AwsInstance
    {
        private readonly string groupId;
        private readonly string name;
        private readonly string stateName;
        private readonly Amazon.EC2.Model.Instance wrappedInstance;

        public AwsInstance(Amazon.EC2.Model.Instance wrappedInstance)
        {
            if (wrappedInstance == null)
                throw new ArgumentNullException();

            this.wrappedInstance = wrappedInstance;

            // SingleOrDefault throws if more than one tag has the key Name. When there is none,
            // the name becomes an empty string.
            var nameTag = this.wrappedInstance.Tags.SingleOrDefault(tag => tag.Key == "Name");
            this.name = nameTag == null ? string.Empty : nameTag.Value;
            // Group ids are joined with the CharSpace resource between them, so two groups give
            // the first id, the separator and the second id, and no groups give an empty string.
            this.groupId = string.Join(BusinessResources.CharSpace, this.wrappedInstance.SecurityGroups.Select(groupIdentifier => groupIdentifier.GroupId).ToArray());
            // State.Name is an SDK constant type, and the explicit cast takes its string value.
            this.stateName = (string) this.wrappedInstance.State.Name;
        }

        public string GroupId
        {
            get { return this.groupId; }
        }

        public string InstanceId
        {
            get { return this.wrappedInstance.InstanceId; }
        }

        public string InstanceType
        {
            get { return (string)this.wrappedInstance.InstanceType; }
        }

        public string KeyName
        {
            get { return this.wrappedInstance.KeyName; }
        }

        public string Name
        {
            get { return this.name; }
        }

        /// <summary>
        /// The Name tag is used when present and non-empty. Otherwise the public DNS name is
        /// returned as it stands.
        /// </summary>
        public string NameOrDnsName
        {
            get
            {
                if (!string.IsNullOrEmpty(this.Name))
                    return this.name;

                return this.wrappedInstance.PublicDnsName;
            }
        }

        public string Platform
        {
            get { return (string)this.wrappedInstance.Platform; }
        }

        public string PrivateDnsName { get { return this.wrappedInstance.PrivateDnsName; } }
        public string PublicDnsName { get { return this.wrappedInstance.PublicDnsName; } }
        public string IpAddress { get { return this.wrappedInstance.PublicIpAddress; } }
        public string PrivateIpAddress { get { return this.wrappedInstance.PrivateIpAddress; } }

        public InstanceState State
        {
            get { return this.wrappedInstance.State; }
        }

        public string StateName
        {
            get { return this.stateName; }
        }
    }
}
