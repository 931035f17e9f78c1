/*
 * Per-session settings for the VMware console add-on, exchanged as XML through FromXml and ToXml.
 * The password is held only in encrypted form in SafePassword. Password encrypts on write and
 * decrypts on read through AddOnServices, using a fixed key for this class.
 */
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;

namespace RemoteDesktopManager.AddOn.VmrcAddon
{
    public class VmrcConfiguration
    {
        #region Constructors

        public VmrcConfiguration()
        {
            // Strings start as empty rather than null, so callers can test them with
            // IsNullOrEmpty.
            this.Hostname = string.Empty;
            this.Password = string.Empty;
            this.UserName = string.Empty;
            this.VMPathAndFile = string.Empty;
            this.VMid = string.Empty;
            this.VMName = string.Empty;
        }

        #endregion

        #region Properties

        public bool AuthPassthrough { get; set; }

        public bool Fullsreen { get; set; }

        public string Hostname { get; set; }

        public string Password
        {
            get
            {
                // An empty or null SafePassword is returned as it is, so the result can be null;
                // any other value is decrypted.
                return string.IsNullOrEmpty(this.SafePassword) ? SafePassword : AddOnServices.Decrypt(SafePassword, Key());
            }
            set
            {
                // Every assignment, including an empty one, is encrypted; a Password element read
                // during deserialization also arrives here.
                this.SafePassword = AddOnServices.Encrypt(value, Key());
            }
        }

        [DefaultValue("")]
        public string SafePassword { get; set; }

        [DefaultValue(false)]
        public bool UseVMPlayer { get; set; }

        [DefaultValue("")]
        public string UserName { get; set; }

        [DefaultValue("")]
        public string VMName { get; set; }

        [DefaultValue("")]
        public string VMPathAndFile { get; set; }

        [DefaultValue(VMWareConsoleType.Default)]
        public VMWareConsoleType VMWareConsole { get; set; }

        [DefaultValue("")]
        public string VMid { get; set; }

        #endregion

        #region Methods

        public static VmrcConfiguration FromXml(string param)
        {
            // Null or empty input yields a default configuration instead of a parse error.
            if (string.IsNullOrEmpty(param))
                return new VmrcConfiguration();

            var serializer = new XmlSerializer(typeof(VmrcConfiguration));
            // The string is turned into UTF-8 bytes so XmlSerializer can read it from a stream.
            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(param)))
            {
				return (VmrcConfiguration)serializer.Deserialize(stream);
            }
        }

        public bool ShouldSerializePassword()
        {
            // XmlSerializer writes the Password element only when this returns true. Because the
            // getter reads as empty whenever SafePassword is empty, the secret is carried in
            // SafePassword.
            return !string.IsNullOrEmpty(this.Password) && string.IsNullOrEmpty(this.SafePassword);
        }

        public string ToXml()
        {
            var serializer = new XmlSerializer(typeof(VmrcConfiguration));

            using (var stream = new MemoryStream())
            {
                serializer.Serialize(stream, this);
                // Decodes the bytes XmlSerializer wrote as UTF-8 and returns the XML text.
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        /// <summary>
        /// Key passed to both AddOnServices.Encrypt and AddOnServices.Decrypt for SafePassword.
        /// </summary>
        private static string Key()
        {
            return "6B712A73-6DD8-4E01-9AA0-757A100E0CDD";
        }

        #endregion
    }
}
