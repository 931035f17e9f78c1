/*
 * A static gateway through which add-on code reaches the host program's services. Init stores one
 * IAddOnServices6 instance in a static field. After that, every property and method forwards its
 * arguments unchanged to that instance and returns its result. Init must run before any other
 * member; until then every call throws InvalidOperationException from the private Services getter.
 * Calling Init again replaces the instance for all later calls. Init does not check for null, so
 * Init(null) puts the class back in the uninitialized state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RemoteDesktopManager.AddOn
{
    /// <summary>
    /// The add-ons' way into the program: the program hands its services in with Init at start,
    /// and each call here is passed on to them.
    /// </summary>
    public static class AddOnServices
    {
        #region Fields

        /// <summary>
        /// This is the one instance every member forwards to; it is null until Init is called.
        /// </summary>
        private static IAddOnServices6 services;

        #endregion

        #region Properties

        public static string ApplicationName
        {
            get { return Services.ApplicationName; }
        }

        public static string TempDirectory
        {
            get { return Services.TempDirectory; }
        }

        /// <summary>
        /// Every public member goes through this getter. As a result, a call made before Init fails
        /// with a clear InvalidOperationException rather than a NullReferenceException.
        /// </summary>
        private static IAddOnServices6 Services
        {
            get
            {
                if (services == null)
                {
                    throw new InvalidOperationException("The add-on services are not initialized.");
                }
                return services;
            }
        }

        #endregion

        #region Methods

        public static ISessionDataEntry CreateNewConnection(string name, string host, string group, string template, ConnectionKind kind)
        {
            return Services.CreateNewConnection(name, host, group, template, kind);
        }

        /// <summary>
        /// Both encryption calls take the add-on's ID along with the value; what the ID changes is
        /// left to the host's implementation.
        /// </summary>
        public static string Decrypt(string encryptedValue, string addOnID)
        {
            return Services.Decrypt(encryptedValue, addOnID);
        }

        public static string Encrypt(string value, string addOnID)
        {
            return Services.Encrypt(value, addOnID);
        }

        public static bool EnsureConfiguredInstallationPath(string applicationName)
        {
            return Services.EnsureConfiguredInstallationPath(applicationName);
        }

        public static string GetInstallationPath(string applicationName)
        {
            return Services.GetInstallationPath(applicationName);
        }

        public static Image GetResourceImage(string imageName)
        {
            return Services.GetResourceImage(imageName);
        }

        public static string GetResourceString(string resourceName)
        {
            return Services.GetResourceString(resourceName);
        }

        public static void Init(IAddOnServices6 addOnServices)
        {
            services = addOnServices;
        }

        public static void LogDebugError(Exception exception)
        {
            Services.LogDebugError(exception);
        }

        public static void LogSilentError(Exception exception)
        {
            Services.LogSilentError(exception);
        }

        /// <summary>
        /// The two overloads differ only in the third parameter: one default path or an array of
        /// them. A literal null there matches both overloads and will not compile without a cast.
        /// </summary>
        public static void RegisterInstallationPath(string description, string name, string defaultPath, string[] checkFileNames, string title, string group, string downloadUrl, Image smallImage, Image largeImage)
        {
            Services.RegisterInstallationPath(description, name, defaultPath, checkFileNames, title, group, downloadUrl, smallImage, largeImage);
        }

        public static void RegisterInstallationPath(string description, string name, string[] defaultPaths, string[] checkFileNames, string title, string group, string downloadUrl, Image smallImage, Image largeImage)
        {
            Services.RegisterInstallationPath(description, name, defaultPaths, checkFileNames, title, group, downloadUrl, smallImage, largeImage);
        }

        public static bool ShowErrorMessage(string message)
        {
            return Services.ShowErrorMessage(message);
        }

        public static void ShowMessage(string message)
        {
            Services.ShowMessage(message);
        }

        public static void ShowRequiredInstall(string message, string url, string applicationName, Image image)
        {
            Services.ShowRequiredInstall(message, url, applicationName, image);
        }

        public static void ShowValidationMessage(string message)
        {
            Services.ShowValidationMessage(message);
        }

        public static void ShowValidationMessage(string message, Control control)
        {
            Services.ShowValidationMessage(message, control);
        }

        #endregion
    }
}
