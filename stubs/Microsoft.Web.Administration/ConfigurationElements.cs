// Stand-in for the IIS administration library (Microsoft.Web.Administration): the elements of
// applicationHost.config, each reading and writing its XML element directly.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Xml.Linq;

namespace Microsoft.Web.Administration
{
    public abstract class ElementCollection<T> : IEnumerable<T>
    {
        private readonly XElement parent;
        private readonly string elementName;
        private readonly Func<XElement, T> create;

        protected ElementCollection(XElement parent, string elementName, Func<XElement, T> create)
        {
            this.parent = parent;
            this.elementName = elementName;
            this.create = create;
        }

        public int Count
        {
            get { return this.parent.Elements(this.elementName).Count(); }
        }

        public T this[int index]
        {
            get { return this.create(this.parent.Elements(this.elementName).ElementAt(index)); }
        }

        public IEnumerator<T> GetEnumerator()
        {
            return this.parent.Elements(this.elementName).Select(this.create).ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        protected T AddElement(XElement element)
        {
            this.parent.Add(element);
            return this.create(element);
        }
    }

    public class Site
    {
        private readonly XElement element;

        internal Site(XElement element)
        {
            this.element = element;
        }

        public ApplicationCollection Applications
        {
            get { return new ApplicationCollection(this.element); }
        }

        public BindingCollection Bindings
        {
            get { return new BindingCollection(ServerManager.Child(this.element, "bindings")); }
        }

        public long Id
        {
            get { return long.Parse((string)this.element.Attribute("id") ?? "0", CultureInfo.InvariantCulture); }
        }

        public string Name
        {
            get { return (string)this.element.Attribute("name") ?? string.Empty; }
        }
    }

    public class SiteCollection : ElementCollection<Site>
    {
        internal SiteCollection(XElement sites)
            : base(sites, "site", e => new Site(e))
        {
        }
    }

    public class Application
    {
        private readonly XElement element;

        internal Application(XElement element)
        {
            this.element = element;
        }

        /// <summary>
        /// Gives an empty string when the attribute is absent, without the fallback to
        /// applicationDefaults that the real library applies.
        /// </summary>
        public string ApplicationPoolName
        {
            get { return (string)this.element.Attribute("applicationPool") ?? string.Empty; }
            set { this.element.SetAttributeValue("applicationPool", value); }
        }

        public string Path
        {
            get { return (string)this.element.Attribute("path") ?? string.Empty; }
        }

        public VirtualDirectoryCollection VirtualDirectories
        {
            get { return new VirtualDirectoryCollection(this.element); }
        }

        public void Delete()
        {
            this.element.Remove();
        }
    }

    public class ApplicationCollection : ElementCollection<Application>
    {
        private readonly XElement site;

        internal ApplicationCollection(XElement site)
            : base(site, "application", e => new Application(e))
        {
            this.site = site;
        }

        /// <summary>
        /// A path that is already in use is added again here, whereas the real library rejects a
        /// duplicate application path.
        /// </summary>
        public Application Add(string path, string physicalPath)
        {
            var element = new XElement("application", new XAttribute("path", path),
                                       new XElement("virtualDirectory", new XAttribute("path", "/"), new XAttribute("physicalPath", physicalPath)));
            XElement last = this.site.Elements("application").LastOrDefault();
            if (last != null)
            {
                last.AddAfterSelf(element);
                return new Application(element);
            }

            return this.AddElement(element);
        }
    }

    public class VirtualDirectory
    {
        private readonly XElement element;

        internal VirtualDirectory(XElement element)
        {
            this.element = element;
        }

        public string PhysicalPath
        {
            get { return (string)this.element.Attribute("physicalPath") ?? string.Empty; }
        }
    }

    public class VirtualDirectoryCollection : ElementCollection<VirtualDirectory>
    {
        internal VirtualDirectoryCollection(XElement application)
            : base(application, "virtualDirectory", e => new VirtualDirectory(e))
        {
        }
    }

    /// <summary>
    /// A site binding; for http and https the binding information reads "address:port:host".
    /// </summary>
    public class Binding
    {
        private readonly XElement element;

        internal Binding(XElement element)
        {
            this.element = element;
        }

        public string BindingInformation
        {
            get { return (string)this.element.Attribute("bindingInformation") ?? string.Empty; }
        }

        public IPEndPoint EndPoint
        {
            get
            {
                string[] parts = this.BindingInformation.Split(':');
                int port;
                if (parts.Length < 2 || !int.TryParse(parts[parts.Length - 2], out port))
                {
                    return null;
                }

                string address = string.Join(":", parts, 0, parts.Length - 2);
                IPAddress ip;
                return new IPEndPoint(address == "*" || !IPAddress.TryParse(address.Trim('[', ']'), out ip) ? IPAddress.Any : ip, port);
            }
        }

        public string Host
        {
            get
            {
                string[] parts = this.BindingInformation.Split(':');
                return parts.Length < 3 ? string.Empty : parts[parts.Length - 1];
            }
        }

        public string Protocol
        {
            get { return (string)this.element.Attribute("protocol") ?? string.Empty; }
        }
    }

    public class BindingCollection : ElementCollection<Binding>
    {
        internal BindingCollection(XElement bindings)
            : base(bindings, "binding", e => new Binding(e))
        {
        }
    }

    public class ProcessModel
    {
        private readonly XElement pool;

        internal ProcessModel(XElement pool)
        {
            this.pool = pool;
        }

        public ProcessModelIdentityType IdentityType
        {
            get
            {
                ProcessModelIdentityType value;
                XElement model = this.pool.Element("processModel");
                return model != null && Enum.TryParse((string)model.Attribute("identityType"), true, out value) ? value : ProcessModelIdentityType.ApplicationPoolIdentity;
            }
            set { ServerManager.Child(this.pool, "processModel").SetAttributeValue("identityType", value.ToString()); }
        }
    }

    public class ApplicationPool
    {
        private readonly XElement element;

        internal ApplicationPool(XElement element)
        {
            this.element = element;
        }

        /// <summary>
        /// A missing attribute falls back to Integrated here, and to ApplicationPoolIdentity in
        /// ProcessModel; this stub never reads applicationPoolDefaults, whereas the real library
        /// gives a pool the values set there.
        /// </summary>
        public ManagedPipelineMode ManagedPipelineMode
        {
            get
            {
                ManagedPipelineMode value;
                return Enum.TryParse((string)this.element.Attribute("managedPipelineMode"), true, out value) ? value : ManagedPipelineMode.Integrated;
            }
            set { this.element.SetAttributeValue("managedPipelineMode", value.ToString()); }
        }

        /// <summary>
        /// Gives an empty string when the attribute is absent, where the real library returns the
        /// inherited or schema default.
        /// </summary>
        public string ManagedRuntimeVersion
        {
            get { return (string)this.element.Attribute("managedRuntimeVersion") ?? string.Empty; }
            set { this.element.SetAttributeValue("managedRuntimeVersion", value); }
        }

        public string Name
        {
            get { return (string)this.element.Attribute("name") ?? string.Empty; }
        }

        public ProcessModel ProcessModel
        {
            get { return new ProcessModel(this.element); }
        }
    }

    public class ApplicationPoolCollection : ElementCollection<ApplicationPool>
    {
        internal ApplicationPoolCollection(XElement pools)
            : base(pools, "add", e => new ApplicationPool(e))
        {
        }

        /// <summary>
        /// A name that is already present is added again as a second add element, whereas the real
        /// library rejects a duplicate pool name.
        /// </summary>
        public ApplicationPool Add(string name)
        {
            return this.AddElement(new XElement("add", new XAttribute("name", name)));
        }
    }
}
