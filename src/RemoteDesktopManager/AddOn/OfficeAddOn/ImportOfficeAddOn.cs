/*
 * Imports the Office documents the user picks on disk. ListItem opens a file dialog and turns each
 * chosen path into an ImportItem whose Host carries the path. Import then makes one add-on entry
 * per item, whose stored settings link to that path rather than embed the file. The two calls pass
 * data only through the ImportItem array.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager;
using Daldevel.RemoteDesktopManager.Properties;

namespace RemoteDesktopManager.AddOn.OfficeAddOn
{
    /// <summary>
    /// Imports Office documents chosen on disk as Office entries linking to each file.
    /// </summary>
    public class ImportOfficeAddOn : ISessionImportAddOn
    {
        /// <summary>
        /// This is the importer's own ID, which AddOnID turns into a Guid on each read.
        /// </summary>
        public const string ADDON_ID = "{3E5D9F2A-7C41-4B8E-A6D3-9B1F0C2E4A77}";

        public string AddOnDescription
        {
            get { return "Office documents import"; }
        }

        public Guid AddOnID
        {
            get { return new Guid(ADDON_ID); }
        }

        public string AddOnVersion
        {
            get { return GetType().Assembly.GetName().Version.ToString(); }
        }

        public Image LargeImage
        {
            get { return Resources.DocumentOfficeLarge; }
        }

        public string MenuText
        {
            get { return "Office documents"; }
        }

        public string Name
        {
            get { return "Office documents import"; }
        }

        public Image SmallImage
        {
            get { return Resources.DocumentOfficeSmall; }
        }

        /// <summary>
        /// An Office entry, linked to its file, for each chosen document.
        /// </summary>
        public ISession[] Import(string group, ImportItem[] items)
        {
            var sessions = new ISession[items.Length];
            for (int i = 0; i < items.Length; i++)
            {
                // The name comes from the item, but the group comes from the parameter; the item's
                // Group and Tag are not read.
                var entry = AddOnServices.CreateNewConnection(items[i].Name, null, group, string.Empty, ConnectionKind.AddOn);
                // Link mode stores the path, so the entry follows the file on disk.
                var configuration = new OfficeConfiguration { DocumentDataMode = DocumentDataMode.Link, Filename = items[i].Host };
                entry.SetProperty("AddOn", "Properties", configuration.ToXml());
                // The subtype holds OfficeAddOn.ADDON_ID in Guid.ToString() form, which is
                // lowercase and has no braces. It is not this importer's ADDON_ID.
                entry.SetProperty(string.Empty, "ConnectionSubType", new Guid(OfficeAddOn.ADDON_ID).ToString());
                sessions[i] = entry;
            }
            return sessions;
        }

        /// <summary>
        /// The Office documents the user picks; the path travels as the item's host.
        /// </summary>
        public ImportItem[] ListItem()
        {
            using (var dialog = new OpenFileDialog { Multiselect = true, Filter = "Office documents|*.doc;*.docx;*.xls;*.xlsx;*.ppt;*.pptx;*.vsd;*.vsdx|All files|*.*" })
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    // A cancelled dialog gives an empty list, and Import then returns an empty
                    // array.
                    return new ImportItem[0];
                }
                // For example, C:\Docs\Budget.xlsx gives the name "Budget", and the full path as
                // both host and tag.
                return Array.ConvertAll(dialog.FileNames, file => new ImportItem(string.Empty, Path.GetFileNameWithoutExtension(file), file, file));
            }
        }
    }
}
