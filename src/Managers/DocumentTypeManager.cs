/*
 * Gives access to documents stored in connections and matches each document connection to a
 * descriptor that supplies its file filter, its support for embedded and external opening, and its
 * connector. Content comes from one of three places: an attachment, bytes embedded in the
 * connection, or a path that may be an http or https URL, which is downloaded into the temp
 * directory first. The static constructor fills the descriptor list once, and lookups scan it in
 * that order, so the first matching descriptor wins.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using System.IO;
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using System.Net;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static partial class DocumentTypeManager
    {
        /// <summary>
        /// Filled once by Load and never changed afterwards; Find returns the first descriptor
        /// whose type and subtype match.
        /// </summary>
        private static List<DocumentTypeDescriptor> descriptors;

        static DocumentTypeManager()
        {
            descriptors = new List<DocumentTypeDescriptor>();
            Load();
        }

        #region Properties
        /// <summary>
        /// Returns a copy, so callers cannot add to or remove from the internal list.
        /// </summary>
        public static DocumentTypeDescriptor[] Descriptors
        {
            get { return descriptors.ToArray(); }
        }
        #endregion

        #region Public
        /// <summary>
        /// Saves the URL's last path segment into the temp directory under the same name; a URL
        /// with no file name returns null. Any download failure is logged, reported to the user,
        /// and returns null.
        /// </summary>
        public static string DownloadWebFile(string httpFilename, bool useDefaultCredentials)
        {
            using (new WaitCursor())
            {
                Cursor.Current = Cursors.WaitCursor;
                string filename = Path.GetFileName(httpFilename);
                if (string.IsNullOrEmpty(filename))
                    return null;

                string filenameOut = FileUtils.Combine(FileManager.TempDirectory, filename);
                // Files exported for viewing are marked read-only, so the attribute is cleared
                // first to let a repeated download overwrite the previous copy.
                FileUtils.SetFileReadOnly(filenameOut, false);
                try
                {
                    WebClient client = new WebClient();
                    if (useDefaultCredentials)
                        client.Credentials = CredentialCache.DefaultCredentials;
                    client.DownloadFile(httpFilename, filenameOut);

                    if (File.Exists(filenameOut))
                        return filenameOut;
                    else
                        return null;
                }
                catch (Exception ex)
                {
                    LogManager.LogSilentError(ex);
                    UIManager.ShowErrorMessage(string.Format(MsgResources.UnableToRetrieveX, filename));
                    return null;
                }
            }
        }

        /// <summary>
        /// Embedded data is read from the attachment store or the connection itself; a path that is
        /// an http or https URL is downloaded, read and the temporary copy deleted; any other path
        /// is read directly.
        /// </summary>
        public static byte[] ExportDocumentToBytes(Connection connection)
        {
            switch (connection.Document.DocumentDataMode)
            {
                case DocumentDataMode.EmbeddedInAttachment:
                    return AttachmentManager.ExportToBytesEmbeddedAttachment(connection.ID.ToString(), string.Empty);
                case DocumentDataMode.EmbeddedInConnection:
                    return ExportToBytesEmbeddedDataInConnection(connection);
                default:                    
                    if (IsValidWebUrl(connection.Document.Filename))
                    {
                        string filename = DownloadWebFile(connection.Document.Filename, connection.Document.UseWebDefaultCredentials);
                        if (string.IsNullOrEmpty(filename))
                            return null;

                        byte[] retVal = FileUtils.ReadAllBytes(filename);
                        File.Delete(filename);
                        return retVal;
                    }
                    return FileUtils.ReadAllBytes(connection.Document.Filename);
            }
        }

        /// <summary>
        /// Returns a path the caller can open. Downloaded web files are left in the temp directory
        /// as read-only. When webSupportedDirectly is true the URL itself is returned, for handlers
        /// that open web addresses on their own.
        /// </summary>
        public static string ExportDocumentToFile(Connection connection, bool webSupportedDirectly = false)
        {
            switch (connection.Document.DocumentDataMode)
            {
                case DocumentDataMode.EmbeddedInAttachment:
                    return AttachmentManager.ExportToFileEmbeddedAttachment(connection.ID.ToString(), string.Empty, true, connection.Document.Filename);
                case DocumentDataMode.EmbeddedInConnection:
                    return ExportToFileEmbeddedDataInConnection(connection, true, connection.Document.Filename);
                default:                    
                    if (!webSupportedDirectly && IsValidWebUrl(connection.Document.Filename))
                    {
                        string filename = DownloadWebFile(connection.Document.Filename, connection.Document.UseWebDefaultCredentials);
                        if (string.IsNullOrEmpty(filename))
                            return null;

                        FileUtils.SetFileReadOnly(filename, true);
                        return filename;
                    }
                    else
                        return connection.Document.Filename;

            }
        }

        public static string ExportDocumentToString(Connection connection)
        {
            return StringUtils.FromBytes(ExportDocumentToBytes(connection));
        }

        /// <summary>
        /// Only document connections match. Subtypes are compared upper-cased with null treated as
        /// empty, so a null subtype matches a descriptor with an empty one.
        /// </summary>
        public static DocumentTypeDescriptor Find(Connection connection)
        {
            if (connection == null || connection.ConnectionType != ConnectionType.Document)
                return null;

            foreach (DocumentTypeDescriptor descriptor in descriptors)
            {
                if (descriptor.ConnectionType == connection.Document.DocumentType && StringUtils.NullToEmpty(descriptor.SubType).ToUpper() == StringUtils.NullToEmpty(connection.Document.ConnectionSubType).ToUpper())
                    return descriptor;
            }
            return null;
        }

        public static DocumentTypeDescriptor Find(DocumentConnectionType connectionType, string connectionSubType)
        {
            foreach (DocumentTypeDescriptor descriptor in descriptors)
            {
                if (descriptor.ConnectionType == connectionType && StringUtils.NullToEmpty(descriptor.SubType).ToUpper() == StringUtils.NullToEmpty(connectionSubType).ToUpper())
                    return descriptor;
            }
            return null;
        }

        /// <summary>
        /// Falls back to an all-files filter when no descriptor matches the type and subtype.
        /// </summary>
        public static string GetFilter(DocumentConnectionType documentConnectionType, string connectionSubType)
        {
            DocumentTypeDescriptor desc = Find(documentConnectionType, connectionSubType);
            if (desc == null)
                return "All Files (*.*)|*.*";

            return desc.Filter;
        }

        public static string GetFilter(Connection connection)
        {
            DocumentTypeDescriptor desc = Find(connection);
            if (desc == null)
                return "All Files (*.*)|*.*";

            return desc.Filter;
        }

        /// <summary>
        /// The Document type always yields "Doc" followed by its enum name, ignoring the subtype;
        /// other types give the enum name alone when the subtype is empty, or the name directly
        /// followed by the subtype.
        /// </summary>
        public static string GetTypeID(DocumentConnectionType connectionType, string connectionSubType)
        {
            if (connectionType == DocumentConnectionType.Document)
                return "Doc" + connectionType;
            if (string.IsNullOrEmpty(connectionSubType))
                return connectionType.ToString();
            return connectionType + connectionSubType;
        }

        /// <summary>
        /// Null when no descriptor matches; otherwise a new connector is created for this call and
        /// its Connect result returned.
        /// </summary>
        public static ConnectionResult Open(Connection connection, OpenConnectionMode openConnectionMode = OpenConnectionMode.Default)
        {
            DocumentTypeDescriptor desc = Find(connection.Document.DocumentType, connection.Document.ConnectionSubType);
            if (desc == null)
                return null;

            BaseConnector connector = desc.CreateConnector(connection, openConnectionMode);
            return connector.Connect(connection, openConnectionMode);
        }
       
        /// <summary>
        /// Same as ExportDocumentToFile with web download enabled, so the returned path always
        /// points to a local file for web documents.
        /// </summary>
        public static string PrepareDocument(Connection connection)
        {
            return ExportDocumentToFile(connection);
        }

        public static bool SupportEmbedded(Connection connection)
        {
            DocumentTypeDescriptor desc = Find(connection);
            if (desc == null)
                return false;

            return desc.SupportEmbedded;
        }

        public static bool SupportExternal(Connection connection)
        {
            DocumentTypeDescriptor desc = Find(connection);
            if (desc == null)
                return false;

            return desc.SupportExternal;
        }
        #endregion

        #region Private
        static byte[] ExportToBytesEmbeddedDataInConnection(Connection connection)
        {
            if (connection == null)
                return null;

            return connection.Document.Data;
        }

        /// <summary>
        /// Writes the embedded bytes to the temp directory under the document's file name. An
        /// existing copy is made writable and deleted first, since an earlier export with readOnly
        /// set would block the write.
        /// </summary>
        static string ExportToFileEmbeddedDataInConnection(Connection connection, bool readOnly, string fileName)
        {
            if (connection == null)
                return null;

            string Filename = Path.GetFileName(fileName);
            Filename = FileUtils.Combine(FileManager.TempDirectory, Filename);

            byte[] data = connection.Document.Data;
            if (File.Exists(Filename))
            {
                FileUtils.SetFileReadOnly(Filename, false);
                File.Delete(Filename);
            }

            File.WriteAllBytes(Filename, data);

            if (readOnly)
                FileUtils.SetFileReadOnly(Filename, true);
            return Filename;
        }

        /// <summary>
        /// Requires a well-formed absolute URI with an http or https scheme, compared without case;
        /// UNC and local paths return false.
        /// </summary>
        private static bool IsValidWebUrl(string url)
        {
            if (!System.Uri.IsWellFormedUriString(url, UriKind.Absolute))
                return false;

            if (url.StartsWith("http://", StringComparison.InvariantCultureIgnoreCase) || 
                url.StartsWith("https://", StringComparison.InvariantCultureIgnoreCase))
                return true;
            return false;
        }

        #endregion

        #region Load connector

        /// <summary>
        /// The default descriptor is added first and takes part in the same first-match search as
        /// the others.
        /// </summary>
        static void Load()
        {
            descriptors.Add(new DefaultDocumentTypeDescriptor());

            descriptors.Add(new WordDocumentTypeDescriptor());
            descriptors.Add(new ExcelDocumentTypeDescriptor());
            descriptors.Add(new PowerPointDocumentTypeDescriptor());
            descriptors.Add(new CertificateDocumentTypeDescriptor());
            descriptors.Add(new OneNoteDocumentTypeDescriptor());
            descriptors.Add(new PDFDocumentTypeDescriptor());
            descriptors.Add(new VisioDocumentTypeDescriptor());
            descriptors.Add(new TextDocumentTypeDescriptor());
            descriptors.Add(new ImageDocumentTypeDescriptor());
            descriptors.Add(new PhonebookDocumentTypeDescriptor());
        }

        #endregion
    }
}
