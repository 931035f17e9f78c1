/*
 * Declares the Azure storage explorer entry type to the program. It gives a fixed name,
 * description and images, an ID parsed from ADDON_ID, and FreAzureStorageExplorerEditor as its
 * editor. It overrides nothing about connecting, so the base class defaults apply: no embedded or
 * external support, and both open paths return null.
 */
using System;
using System.Drawing;
using Daldevel.RemoteDesktopManager;
using Daldevel.RemoteDesktopManager.Properties;

namespace RemoteDesktopManager.AddOn.AzureStorageExplorerAddOn
{
    /// <summary>
    /// The Azure storage explorer entry type: an account whose containers and blobs are browsed
    /// in the file explorer (AzureStorageSessionFileExplorer).
    /// </summary>
    public class AzureStorageExplorerAddOn : BaseSessionAddOn3
    {
        public const string ADDON_ID = "{8F0C6B1E-52D4-4A3F-B7E9-1D2C3A4B5E6F}";

        public override string AddOnDescription
        {
            get { return "Azure Storage Explorer AddOn"; }
        }

        public override Guid AddOnID
        {
            // A new Guid is parsed on every read; the braces in the string are accepted by the
            // Guid constructor.
            get { return new Guid(ADDON_ID); }
        }

        public override Image LargeImage
        {
            get { return Resources.AzureStorageExplorerLarge; }
        }

        public override string Name
        {
            get { return "Azure Storage Explorer"; }
        }

        public override Image SmallImage
        {
            get { return Resources.AzureStorageExplorerSmall; }
        }

        public override ISessionEditorUserControl CreateEditor()
        {
            return new FreAzureStorageExplorerEditor();
        }
    }
}
