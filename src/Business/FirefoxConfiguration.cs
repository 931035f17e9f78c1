using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// Settings of the former Firefox add-on, stored as XML in the add-on properties; read once
    /// when such an entry is migrated to a web browser entry.
    /// </summary>
    public class FirefoxConfiguration
    {
        public bool AutoFillLogin { get; set; }

        public string DefautURL { get; set; }

        public string Domain { get; set; }

        public string DomainControlId { get; set; }

        public string Password { get; set; }

        public string PasswordControlId { get; set; }

        public string SubmitControlId { get; set; }

        /// <summary>
        /// Numeric value of the WebTabPageMode the add-on used.
        /// </summary>
        public int TabMode { get; set; }

        public string UserName { get; set; }

        public string UserNameControlId { get; set; }

        public static FirefoxConfiguration FromXml(string parameters)
        {
            if (String.IsNullOrEmpty(parameters))
            {
                return new FirefoxConfiguration();
            }

            using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(parameters)))
            {
                return (FirefoxConfiguration)new XmlSerializer(typeof(FirefoxConfiguration)).Deserialize(stream);
            }
        }
    }
}
