// Stand-in for the IIS administration library (Microsoft.Web.Administration). It reads and writes
// the sites, applications, virtual directories, bindings and application pools of an IIS
// applicationHost.config file; IIS itself is not part of this build.
using System;
using System.IO;
using System.Xml.Linq;

namespace Microsoft.Web.Administration
{
    public enum ManagedPipelineMode
    {
        Integrated = 0,
        Classic = 1
    }

    public enum ProcessModelIdentityType
    {
        LocalSystem = 0,
        LocalService = 1,
        NetworkService = 2,
        SpecificUser = 3,
        ApplicationPoolIdentity = 4
    }

    public sealed class ServerManager : IDisposable
    {
        private readonly string path;
        private readonly XDocument document;

        public ServerManager(string applicationHostConfigurationPath)
        {
            this.path = Environment.ExpandEnvironmentVariables(applicationHostConfigurationPath);
            this.document = XDocument.Load(this.path);
            XElement host = Child(this.document.Root, "system.applicationHost");
            this.Sites = new SiteCollection(Child(host, "sites"));
            this.ApplicationPools = new ApplicationPoolCollection(Child(host, "applicationPools"));
        }

        public ApplicationPoolCollection ApplicationPools { get; private set; }
        public SiteCollection Sites { get; private set; }

        public void CommitChanges()
        {
            string temp = this.path + ".tmp";
            this.document.Save(temp);
            File.Copy(temp, this.path, true);
            File.Delete(temp);
        }

        /// <summary>
        /// Does nothing in this stub; the document lives in memory and no file stays open after
        /// loading, so there is nothing to release.
        /// </summary>
        public void Dispose()
        {
        }

        internal static XElement Child(XElement parent, string name)
        {
            XElement child = parent.Element(name);
            if (child == null)
            {
                child = new XElement(name);
                parent.Add(child);
            }

            return child;
        }
    }
}
