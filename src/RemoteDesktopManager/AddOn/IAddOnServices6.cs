/*
 * The contract the host program implements and passes to AddOnServices.Init; add-ons reach it only
 * through that static class, which forwards each member one to one. It covers host information,
 * entry creation, encryption keyed by add-on ID, installation path registration and lookup,
 * resources, error logging and user messages.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RemoteDesktopManager.AddOn
{
    /// <summary>
    /// The services the program gives its add-ons (reached through AddOnServices).
    /// </summary>
    public interface IAddOnServices6
    {
        string ApplicationName { get; }

        string TempDirectory { get; }

        ISessionDataEntry CreateNewConnection(string name, string host, string group, string template, ConnectionKind kind);

        /// <summary>
        /// Both encryption calls take the add-on's ID string alongside the value.
        /// </summary>
        string Decrypt(string encryptedValue, string addOnID);

        string Encrypt(string value, string addOnID);

        bool EnsureConfiguredInstallationPath(string applicationName);

        string GetInstallationPath(string applicationName);

        Image GetResourceImage(string imageName);

        string GetResourceString(string resourceName);

        void LogDebugError(Exception exception);

        void LogSilentError(Exception exception);

        /// <summary>
        /// The two overloads differ only in the third parameter: a single default path or an array
        /// of them.
        /// </summary>
        void RegisterInstallationPath(string description, string name, string defaultPath, string[] checkFileNames, string title, string group, string downloadUrl, Image smallImage, Image largeImage);

        void RegisterInstallationPath(string description, string name, string[] defaultPaths, string[] checkFileNames, string title, string group, string downloadUrl, Image smallImage, Image largeImage);

        bool ShowErrorMessage(string message);

        void ShowMessage(string message);

        void ShowRequiredInstall(string message, string url, string applicationName, Image image);

        void ShowValidationMessage(string message);

        void ShowValidationMessage(string message, Control control);
    }
}
