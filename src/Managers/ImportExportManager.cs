/*
 * Moves connections between the open session list and outside files, in both directions. The
 * password-checked exports (zipped CSV and XML, HTML) first test SecurityManager.CanExport and the
 * password. They then flatten or filter the connections, expand variables and write the text out.
 * Most exports finish by logging the exported connections. Imports sort file names into ones whose
 * content is copied and ones that are only linked, build Connection objects from .rdp lines or
 * from deserialized native files, and hand the result to the duplicate-resolving add step or to
 * SessionMenuManager. WriteToRDP and ImportFromRDPFile map the same key:type:value lines in
 * opposite directions, and the only shared state is the static add-on list.
 */
using Daldevel.RemoteDesktopManager.Business;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.Utils;
using System.Windows.Forms;
using System.Data;
using Daldevel.RemoteDesktopManager.Controls;

using System.Security;
using Daldevel.RemoteDesktopManager.Business.Connectors;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Decorators;



namespace Daldevel.RemoteDesktopManager.Managers
{		
    public static class ImportExportManager
	{
        /// <summary>
        /// Filled only by RegisterAddOn; nothing in this class removes or reorders entries, so
        /// add-ons appear in registration order.
        /// </summary>
        static readonly List<global::RemoteDesktopManager.AddOn.ISessionImportAddOn> sessionImportAddOns = new List<global::RemoteDesktopManager.AddOn.ISessionImportAddOn>();
        /// <summary>
        /// ToArray returns a new array on every read, so callers can enumerate or alter the result
        /// without touching the backing list.
        /// </summary>
        public static global::RemoteDesktopManager.AddOn.ISessionImportAddOn[] ImportAddOns { get { return sessionImportAddOns.ToArray(); } }


		#region Write File
        /// <summary>
        /// Appends the element as its own line. With ignoreIfEmpty set, a null or empty value
        /// writes nothing at all, which is how optional elements such as Group or Url are left out
        /// of the XML export instead of appearing as empty tags.
        /// </summary>
        public static void AddXmlNode(StringBuilder xml, string name, string value, bool ignoreIfEmpty = false)
        {
            if (ignoreIfEmpty && string.IsNullOrEmpty(value))
                return;

            xml.AppendLine(GetXmlNode(name, value));
        }

        public static string ExistList(string computer, string ip)
        {
            List<string> list = new List<string>();
            foreach (Connection c in ConnectionManager.Connections)
            {
                if (!string.IsNullOrEmpty(ip) && StringUtils.AreCaseInsensitiveEquals(c.Host, ip))
                    list.Add(c.Name);
                else if (!string.IsNullOrEmpty(computer) && StringUtils.AreCaseInsensitiveEquals(c.Host, computer))
                    list.Add(c.Name);
            }

            if (list.Count == 0)
                return string.Empty;

            return string.Join(", ", list.ToArray());

        }

        /// <summary>
        /// Writes every given connection, plus its direct children, as one CSV whose columns are
        /// the union of a fixed set and the columns each connection type contributes. The text is
        /// then stored inside a password-protected zip. Two passes are needed: the first discovers
        /// every column so the header and row width are known, and the second fills the rows by
        /// column name. Without export rights it returns silently; with an empty password it shows
        /// a message and writes nothing.
        /// </summary>
        public static void ExportConnectionToCsvFile(IEnumerable<Connection> connections, string fileName, string password)
        {
            if (!SecurityManager.CanExport)
                return;

            if (string.IsNullOrEmpty(password))
            {
                UIManager.ShowValidationMessage(MsgResources.ThePasswordIsRequired);
                return;
            }

            Csv csv = new Csv();

            // The order of these first eight names fixes the header positions 0 to 7 that the row
            // pass writes by index, so reordering or inserting here shifts every fixed value into
            // the wrong column.
            var mappings = new List<string>();

            mappings.Add("ConnectionType");
            mappings.Add("ConnectionSubType");
            mappings.Add("SubMode");
            mappings.Add("Name");
            mappings.Add("Group");
            mappings.Add("Description");
            mappings.Add("Expiration");
            mappings.Add("Parent");

            // Remembers, per descriptor, the longest column array returned by any connection of
            // that type. The value pass reuses that array to place each row's values, so rows
            // whose own column list is shorter still map to the same header slots.
            var dataEntryConnectionTypeDescriptors = new Dictionary<DataEntryConnectionTypeDescriptor, string[]>();
            var connectionTypeDescriptors = new Dictionary<ConnectionTypeDescriptor, string[]>();

            // The SessionTool filter runs only on the top-level list; children are appended
            // afterwards without this filter.
            connections = connections.Where(c => c.ConnectionType != ConnectionType.SessionTool).ToList();

            // Flattens one level only: each connection is followed immediately by its direct
            // children, and grandchildren are not visited. The flattened list replaces
            // connections, so both passes and the final log see the children too.
            var allConnections = new List<Connection>();
            connections.ForEach(c =>
            {
                allConnections.Add(c);
                if (c.Children != null)
                    foreach (var child in c.Children)
                        allConnections.Add(child);
            });
            connections = allConnections.ToList();

            // Retreive all connection types used with csv columns
            connections.ForEach(c =>
            {
                if (c.ConnectionType == ConnectionType.DataEntry)
                {
                    if (!mappings.Contains("Url")) // Url is set on the main DataEntry but available on csv object : mean only one column
                        mappings.Add("Url");

                    c.DataEntry.ConnectionTypes.ForEach((connectionTypeInfo) =>
                    {
                        // Data entries can carry several connection types, so a single data entry
                        // can contribute columns from more than one descriptor.
                        DataEntryConnectionTypeDescriptor desc = DataEntryConnectionTypeManager.Find(connectionTypeInfo.DataEntryConnectionType, connectionTypeInfo.SubConnectionType);
                        var columns = desc.GetCsvColumnns(c);

                        // Keeps the longest column array seen for this descriptor. Example: a
                        // first connection yields 3 columns and a later one yields 5, so the
                        // dictionary ends with the 5-column array. A later array with equal or
                        // fewer columns, or a null one, leaves the stored array unchanged.
                        if (!dataEntryConnectionTypeDescriptors.Keys.Contains(desc))
                            dataEntryConnectionTypeDescriptors.Add(desc, columns);
                        else if (columns != null && columns.Length > dataEntryConnectionTypeDescriptors[desc].Length)
                            dataEntryConnectionTypeDescriptors[desc] = columns;

                        // AddColumns appends only names not yet present, so a column offered by
                        // several types shares one header slot and keeps the position where it
                        // first appeared.
                        AddColumns(columns, mappings);
                    });
                }
                else
                {
                    // Connection types without a descriptor contribute no columns and later get
                    // only the eight fixed values.
                    var desc = ConnectionTypeManager.Find(c.ConnectionType, c.ConnectionSubType);
                    if (desc != null)
                    {
                        var columns = desc.GetCsvColumns(c);

                        if (!connectionTypeDescriptors.Keys.Contains(desc))
                            connectionTypeDescriptors.Add(desc, columns);
                        else if (columns != null && columns.Length > connectionTypeDescriptors[desc].Length)
                            connectionTypeDescriptors[desc] = columns;

                        AddColumns(columns, mappings);
                    }
                }
            });

            // Assign Csv row columns values
            connections.ForEach(c =>
            {
                // Reassigning the lambda parameter only changes which object this row reads from;
                // the flattened list used for the final log keeps the objects it already held.
                c = VariableManager.ApplyVariables(false, false, c);

                // The row is sized to the full header count, so columns that belong to other
                // connection types receive no value from this row.
                CsvRow csvRow = new CsvRow(mappings.Count);
                csv.AddRow(csvRow);

                // Indexes 0 to 7 here must stay in step with the first eight names added to
                // mappings.
                csvRow.SetValue(0, ConnectionTypeManager.GetTypeName(c));
                csvRow.SetValue(1, c.ConnectionSubType);
                csvRow.SetValue(2, c.SubMode.ToString(CultureInfo.InvariantCulture));
                csvRow.SetValue(3, c.Name);
                csvRow.SetValue(4, c.Group);
                // Description precedence is plain text, then RTF converted to plain text, then the
                // formatted description URL. When all three are empty, column 5 is never set for
                // this row.
                if (!string.IsNullOrEmpty(c.Description))
                    csvRow.SetValue(5, c.Description);
                else if (!string.IsNullOrEmpty(c.DescriptionRtf))
                {
                    string desc = RtfHelper.ToText(c.DescriptionRtf);
                    csvRow.SetValue(5, desc);
                }
                else if (!string.IsNullOrEmpty(c.DescriptionUrl))
                    csvRow.SetValue(5, c.DescriptionUrlFormatted);

                // Expiration is rendered with the UI date format rather than an invariant one, so
                // the text depends on the current display settings; without an expiration the
                // column is set to an empty string.
                if (c.MetaInformation.Expiration != null)
                    csvRow.SetValue(6, c.MetaInformation.Expiration.GetValueOrDefault().ToString(UIManager.GetDateFormat(false)));
                else
                    csvRow.SetValue(6, string.Empty);

                // Only the parent's name is written, not its ID, so a reader of the CSV can relate
                // rows only by name.
                if (c.Parent != null)
                    csvRow.SetValue(7, c.Parent.Name);
                else
                    csvRow.SetValue(7, string.Empty);

                if (c.ConnectionType == ConnectionType.DataEntry)
                {
                    c.DataEntry.ConnectionTypes.ForEach(connectionType =>
                    {
                        // The Url column is looked up by name and set on every loop turn with the
                        // same value. Because it sits inside the loop, a data entry with no
                        // connection types gets no Url value.
                        csvRow.SetValue(mappings.IndexOf("Url"), c.DataEntry.Url);
                        DataEntryConnectionTypeDescriptor desc = DataEntryConnectionTypeManager.Find(connectionType.DataEntryConnectionType, connectionType.SubConnectionType);
                        var values = desc.GetCsvValues(c);
                        // This return leaves only the current lambda call. For a data entry it
                        // skips just this descriptor's values and moves on to the next type; the
                        // fixed columns already written stay in the row.
                        if (values == null)
                            return;
                        // Uses the longest array recorded in the first pass, not this connection's
                        // own list, and AssignColumnValues pairs it positionally with the values.
                        // The descriptor's columns and values must therefore come in the same
                        // order.
                        var columns = dataEntryConnectionTypeDescriptors[desc];
                        AssignColumnValues(columns, mappings, values, csvRow);
                    });

                }
                else
                {
                    var desc = ConnectionTypeManager.Find(c.ConnectionType, c.ConnectionSubType);
                    if (desc != null)
                    {
                        var values = desc.GetCsvValues(c);
                        if (values == null)
                            return;
                        var columns = connectionTypeDescriptors[desc];
                        AssignColumnValues(columns, mappings, values, csvRow);
                    }
                }
            });

            // Write file
            csv.SetHeader(mappings.ToArray());
            // The header is set after all rows exist so it contains every column discovered. The
            // zip entry name is the output file name with a .csv extension; for example
            // "export.zip" gives an entry named "export.csv". ZipHelper writes the content under
            // that name, protected by the given password.
            var content = csv.ToString();
            var fileNameExtract = Path.ChangeExtension(Path.GetFileName(fileName), ".csv");
            ZipHelper.CreateZipFileFromString(fileName, fileNameExtract, content, password);

            // Logs every row's connection, including children, because connections now refers to
            // the flattened list.
            connections.ForEach(c => LogManager.LogConnectionExported(c, LogConnectionExportedFormat.Csv));
        }

        /// <summary>
        /// Unlike the CSV and XML exports, the HTML output is written directly to the target path
        /// rather than into a zip. The password goes to HtmlExportManager, and the file name
        /// without its extension is passed along with the connections. A null array returns quietly
        /// before the password check.
        /// </summary>
        public static void ExportConnectionToHtmlFile(Connection[] connections, string fileName, string password)
        {
            if (!SecurityManager.CanExport)
                return;

            if (connections == null)
                return;

            if (string.IsNullOrEmpty(password))
            {
                UIManager.ShowValidationMessage(MsgResources.ThePasswordIsRequired);
                return;
            }

            // SessionTool connections are not filtered here, so whatever HtmlExportManager keeps
            // from the array is exported.
            var content = HtmlExportManager.Export(connections, Path.GetFileNameWithoutExtension(fileName), password, true);
            File.WriteAllText(fileName, content);

            connections.ForEach(c => LogManager.LogConnectionExported(c, LogConnectionExportedFormat.Html));
        }

        /// <summary>
        /// Builds the XML by string concatenation: one element per connection, named after its
        /// ConnectionType, holding common fields followed by the fragment each type descriptor
        /// produces. The text is then reparsed and saved into a password-protected zip. Like the
        /// CSV path it returns silently without export rights and warns on an empty password.
        /// </summary>
        public static void ExportConnectionToXmlFile(Connection[] connections, string fileName, string password)
        {
            if (!SecurityManager.CanExport)
                return;

            if (connections == null)
                return;

            if (string.IsNullOrEmpty(password))
            {
                UIManager.ShowValidationMessage(MsgResources.ThePasswordIsRequired);
                return;
            }

            StringBuilder xml = new StringBuilder();
            xml.AppendLine("<?xml version='1.0' encoding='UTF-8'?>");
            xml.AppendLine("<Connections>");
            // SessionTool connections are skipped here, while the log call at the end iterates the
            // unfiltered array.
            connections.Where(c => c.ConnectionType != ConnectionType.SessionTool).ForEach(c =>
            {
                c = VariableManager.ApplyVariables(false, false, c);

                // The element name is the enum member's name, and the same string closes the
                // element, so the open and close tags always match.
                var str = c.ConnectionType.ToString();
                xml.AppendLine(string.Format("<{0}>", str));

                // Type and Name are always emitted even when empty, while Group is omitted when
                // empty through AddXmlNode's ignore flag.
                xml.Append(GetXmlNode("Type", ConnectionTypeManager.GetTypeName(c)));
                xml.Append(GetXmlNode("Name", c.Name));
                AddXmlNode(xml, "Group", c.Group, true);
                if (c.MetaInformation.Expiration != null)
                    xml.Append(GetXmlNode("Expiration", c.MetaInformation.Expiration.GetValueOrDefault().ToString(UIManager.GetDateFormat(false))));

                // Same description precedence as the CSV export: plain text, then RTF converted to
                // text, then the formatted URL. Nothing is written when all three are empty.
                if (!string.IsNullOrEmpty(c.Description))
                    xml.Append(GetXmlNode("Description", c.Description));
                else if (!string.IsNullOrEmpty(c.DescriptionRtf))
                {
                    string desc = RtfHelper.ToText(c.DescriptionRtf);
                    xml.Append(GetXmlNode("Description", desc));
                }
                else if (!string.IsNullOrEmpty(c.DescriptionUrl))
                    xml.Append(GetXmlNode("Description", c.DescriptionUrlFormatted));

                if (c.ConnectionType == ConnectionType.DataEntry)
                {
                    // Url exists only on data entries and is left out when empty; each of the
                    // entry's connection types then appends its own fragment.
                    AddXmlNode(xml, "Url", c.DataEntry.Url, true);
                    c.DataEntry.ConnectionTypes.ForEach(connectionTypeInfo =>
                    {      
                        DataEntryConnectionTypeDescriptor desc = DataEntryConnectionTypeManager.Find(connectionTypeInfo.DataEntryConnectionType, connectionTypeInfo.SubConnectionType);
                        // Descriptor fragments are inserted raw into the text, so each must be
                        // well-formed XML; otherwise LoadXml below throws before any file is
                        // written.
                        xml.AppendLine(desc.ExportToXml(c));
                    });

                }
                else
                {
                    var desc = ConnectionTypeManager.Find(c.ConnectionType, c.ConnectionSubType);
                    if (desc != null)
                    {
                        xml.AppendLine(desc.ExportToXml(c));
                    }
                }
                xml.AppendLine(string.Format("</{0}>", str));
            });            

            xml.AppendLine("</Connections>");

            
            // Parsing the assembled string checks that the hand-built markup is well-formed, and
            // saving it reserializes the document in one consistent layout. Setting XmlResolver to
            // null keeps LoadXml from resolving any external resource referenced by the text.
            var doc = new System.Xml.XmlDocument();
            doc.XmlResolver = null;
			doc.LoadXml(xml.ToString());          

            // Path.ChangeExtension inserts the dot when the new extension lacks one, so
            // "backup.zip" becomes the entry name "backup.xml".
            var fileNameExtract = Path.ChangeExtension(Path.GetFileName(fileName), "xml");

            using (StringWriter stringWriter = new StringWriter())
            {
                doc.Save(stringWriter);
                ZipHelper.CreateZipFileFromString(fileName, fileNameExtract, stringWriter.GetStringBuilder().ToString(), password);
            }
                
            connections.ForEach(c => LogManager.LogConnectionExported(c, LogConnectionExportedFormat.Xml));
       
        }

        /// <summary>
        /// Serializes a single data source, wrapped in a DataSourceExporter list, to the given
        /// file. It quietly does nothing for a null source or empty name.
        /// </summary>
        public static void ExportDataSource(string fileName, BaseConnectionDataSource dataSource)
        {
            if (dataSource == null || string.IsNullOrEmpty(fileName))
                return;

            // These two properties are blanked on the caller's own object before saving, so the
            // instance passed in keeps the empty values afterwards.
            dataSource.VersionStamp = string.Empty;
            dataSource.Yubikey = string.Empty;

            DataSourceExporter exporter = new DataSourceExporter();
            exporter.DataSourceList.Add(dataSource);

            SerializationManager.SaveObjectToFile(fileName, exporter);
        }

		/// <summary>
		/// Writes a plain host list, not zipped. With includeDetails it writes a header and five
		/// columns per connection; without it, one column holding the host and no header.
		/// Connections with an empty Host produce no line. Host and Description go through
		/// FormatAddhoc, so variables are expanded per connection.
		/// </summary>
		public static void ExportToCsvFile(string fileName, Connection[] connections, bool includeDetails)
		{
            StringBuilder strBuilder = new StringBuilder();

            if (includeDetails)
            {
                var columns = Csv.WriteCsvItems("Host", "Description", "Display Name", "Group", "Security Group");
                strBuilder.AppendLine(columns);
            }
                

            // The security group table is loaded once, only when details are wanted, and reused
            // for every row's group name lookup.
            DataTable groupInfos = null;
            if (includeDetails)
            {
                groupInfos = SecurityManager.GetAllGroupInfos();
            }

            foreach (Connection connection in connections)
            {
                if (!string.IsNullOrEmpty(connection.Host))
                {
                    var line = string.Empty;

                    if(includeDetails)
                        line = Csv.WriteCsvItems(VariableManager.FormatAddhoc(connection.Host, false, connection), VariableManager.FormatAddhoc(connection.Description, false, connection), connection.NameFormatted, connection.Group, SecurityManager.GetSecurityGroupName(connection.SecurityGroup, groupInfos));
                    else
                        line = Csv.WriteCsvItem(VariableManager.FormatAddhoc(connection.Host, false, connection));

                    strBuilder.AppendLine(line);
                }
            }

            // Only the write and the logging are guarded. A failure there is logged and shown to
            // the user instead of being thrown, while exceptions raised while building lines still
            // propagate. The log covers every connection passed in, including those skipped for
            // having no host.
            try{
                File.WriteAllText(fileName, strBuilder.ToString());

                connections.ForEach(c => LogManager.LogConnectionExported(c, LogConnectionExportedFormat.Csv));
            }

            catch(Exception ex){
                LogManager.LogDebugError(ex);
                UIManager.ShowErrorMessage(MsgResources.UnableToExportHostList);
            }
		}

        /// <summary>
        /// Writes the native file: each connection is deep-cloned so the live objects are never
        /// altered, credentials are optionally stripped, related connections are optionally added,
        /// and the array is serialized and optionally encrypted. Nothing happens for a null or
        /// empty array or an empty file name.
        /// </summary>
        public static void ExportToRDMFile(string fileName, Connection[] connections, bool includeCredentials, bool logExport, bool inludeRelated, SecureString masterKey = null)
        {
            if (ArrayUtils.IsNullOrEmpty(connections) || connections.Length == 0 || string.IsNullOrEmpty(fileName))
                return;

            List<Connection> connectionsToExport = new List<Connection>();
            foreach (Connection connection in connections)
            {
                Connection cloneConn = connection.Clone(true);
                // The source ID is copied onto the clone so the exported copy carries the same ID
                // as the original; ImportFromRDMFile relies on that ID to detect duplicates on the
                // way back in.
                cloneConn.ID = connection.ID;

                // Credentials are removed from the clone only, leaving the live connection
                // untouched.
                if (!includeCredentials)
                    ClearCredentials(cloneConn);

                connectionsToExport.Add(cloneConn);
            }

            if (inludeRelated)
            {
                // Iterates a snapshot because the list grows inside the loop. Connections added
                // here are therefore not scanned for their own links, apart from the credential
                // link of the VPN session handled below. Every addition is guarded by an ID check,
                // so a referenced connection is added once.
                foreach (var conn in connectionsToExport.ToArray())
                {
                    AddLinkedConnection(conn.CredentialConnectionID, connectionsToExport);
                    AddLinkedConnection(conn.RDP.GatewayCredentialConnectionID, connectionsToExport);
                    AddLinkedConnection(conn.DataEntry.CredentialConnectionID, connectionsToExport);
                    AddLinkedConnection(conn.Tools.CredentialConnectionID, connectionsToExport);
                    AddLinkedConnection(conn.RunAsConnection.CredentialConnectionID, connectionsToExport);

                    // A VPN that reuses an existing session pulls in that session as a clone,
                    // stripped of credentials when requested. It also pulls in that session's
                    // credential connection, looked up from the live object rather than the clone.
                    var existingSessionID = conn.VPN.ExistingSessionID;
                    if (!string.IsNullOrEmpty(existingSessionID))
                    {
                        Connection linkedConnection = ConnectionManager.FindConnection(existingSessionID);
                        if (linkedConnection != null &&
                            !connectionsToExport.Exists(item => item.ID == linkedConnection.ID))
                        {
                            Connection linkedClone = linkedConnection.Clone(true, true);
                            connectionsToExport.Add(linkedClone);
                            if (!includeCredentials)
                                ClearCredentials(linkedClone);

                            AddLinkedConnection(linkedConnection.CredentialConnectionID, connectionsToExport);
                        }
                    }
                }
            }

            // Only the originally selected connections are logged, not the related ones added
            // above.
            var content = Protect(connectionsToExport.ToArray(), masterKey);
            File.WriteAllText(fileName, content);

            if (logExport)
                connections.ForEach(c => LogManager.LogConnectionExported(c, LogConnectionExportedFormat.Native));
        }

        /// <summary>
        /// The text is written as UTF-16 (Encoding.Unicode) to the full path resolved by
        /// FileManager, overwriting any existing file.
        /// </summary>
        public static void ExportToRDPFile(Connection connection, string fileName, OpenConnectionMode openConnectionMode)
        {
            var str = WriteToRDP(connection, openConnectionMode);
            File.WriteAllText(FileManager.GetFullPath(fileName), str, Encoding.Unicode);
        }
		#endregion
		
		#region Loading from File
        /// <summary>
        /// Handles files dropped on the main window. If AttachmentManager recognizes them as
        /// attachment files, each is attached to the focused connection, provided attachments are
        /// supported. Otherwise the user is asked about the current group and the files go through
        /// the import-or-link flow without a menu.
        /// </summary>
        public static void ImportDropppedFiles(DragEventArgs e)
        {
            var fileNames = (String[])e.Data.GetData(DataFormats.FileDrop);

            if (AttachmentManager.IsAttachmentFiles(fileNames))
            {
                if (!AttachmentManager.IsSupported)
                    return;

                foreach (var file in fileNames)
                    AttachmentManager.AddAttachment(UIManager.FrmMain.CurrentFocusedConnection, file);

            }
            else
            {
                var currentGroup = GetCurrentGroupUserChoice();
                ImportOrLinkFiles(null, fileNames, currentGroup);                
            }
        }

        /// <summary>
        /// Returns the current group only when one is selected and the user confirms the prompt.
        /// Otherwise it returns null, which callers treat as importing without a group prefix.
        /// </summary>
        public static string GetCurrentGroupUserChoice()
        {
            if (!string.IsNullOrEmpty(UIManager.FrmMain.CurrentGroup) && UIManager.ShowConfirmationMessage(MsgResources.DoYouWantToImportTheSessionInTheCurrentGroup + System.Environment.NewLine + UIManager.FrmMain.CurrentGroup))
                return UIManager.FrmMain.CurrentGroup;

            return null;
        }

        /// <summary>
        /// The element name passes through XmlConvert.EncodeName, which escapes characters not
        /// allowed in names; for example "Display Name" becomes "Display_x0020_Name". The value is
        /// escaped separately by StringUtils.XmlEncode.
        /// </summary>
        public static string GetXmlNode(string name, string value)
        {
           return string.Format("<{0}>{1}</{0}>", System.Xml.XmlConvert.EncodeName(name), StringUtils.XmlEncode(value));
        }

        /// <summary>
        /// Adds every data source found in the file to the caller's list, in file order, and
        /// returns the last one added. It returns null when the file is missing or holds no data
        /// sources.
        /// </summary>
        public static BaseConnectionDataSource ImportDataSource(string fileName, SortableBindingList<BaseConnectionDataSource> dataSourceList)
        {
            if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
                return null;

            fileName = FileManager.GetFullPath(fileName);
            

            var exporter = (DataSourceExporter)SerializationManager.LoadObjectFromFile(fileName, typeof(DataSourceExporter));
            BaseConnectionDataSource lastDS = null;
            foreach (var ds in exporter.DataSources)
            {
                dataSourceList.Add(ds);
                lastDS = ds;
            }

            return lastDS;
        }

        /// <summary>
        /// A file that is invalid, or whose master-key prompt is cancelled, comes back as null and
        /// passes through the other overload as a null result.
        /// </summary>
        public static Connection[] ImportFromRDMFile(string currentGroup, string fileName)
        {
            Connection[] connections = ReadConnectionsFromRDMFile(fileName);
            return ImportFromRDMFile(currentGroup, connections);
        }

        /// <summary>
        /// Adds deserialized connections to the current data source after resolving ID clashes.
        /// duplicateAction starts as Cancel, which here means "ask": only the three All values skip
        /// the dialog, so Ignore, Overwrite and Add apply to one connection and the next clash asks
        /// again. Example: three clashing IDs where the user picks IgnoreAll on the first skip the
        /// other two silently. Cancelling returns null before the add loop runs, so nothing at all
        /// is added.
        /// </summary>
        public static Connection[] ImportFromRDMFile(string currentGroup, Connection[] connections, bool callBeforeImportFromFile = true)
        {
            if (ArrayUtils.IsNullOrEmpty(connections))
                return null;

            if (callBeforeImportFromFile)
                connections = ConnectionManager.DataSource.BeforeImportFromFile(connections);

            if (!string.IsNullOrEmpty(currentGroup))
            {
                foreach (Connection connection in connections)
                {
                    // GroupMain, not Group, is prefixed with the chosen group here.
                    connection.Group = FileUtils.Combine(currentGroup, connection.GroupMain);
                }
            }

            DuplicateAction duplicateAction = DuplicateAction.Cancel;
            List<Connection> connectionsToAdd = new List<Connection>();
            foreach (Connection connection in connections)
            {
                if (ConnectionManager.Exists(connection.ID))
                {
                    if (duplicateAction == DuplicateAction.IgnoreAll) continue;
                    else if (duplicateAction == DuplicateAction.OverwriteAll) connectionsToAdd.Add(connection);
                    else if (duplicateAction == DuplicateAction.AddAll)
                    {
                        // A fresh ID makes the copy coexist with the existing connection, and its
                        // Group is reset to the first entry of Groups.
                        connection.ID = Guid.NewGuid();
                        connection.Group = connection.Groups[0];
                        connectionsToAdd.Add(connection);
                    }
                    else
                    {
                        string msg = string.Format(MsgResources.TheSessionXAlreadyExistsPleaseSelectAnAction, connection.Name);

                        using (var dlg = new FrmDuplicateConnectionMessage(msg))
                        {
                            // The All choices are offered only when more than one connection is
                            // being imported.
                            dlg.IsAllEnabled = connections.Length > 1;
                            if (dlg.ShowDialog(UIManager.OwnerForm) == DialogResult.Cancel)
                                return null;

                            duplicateAction = dlg.Action;
                            switch (duplicateAction)
                            {
                                case DuplicateAction.Cancel:
                                    return null;
                                case DuplicateAction.Ignore:
                                case DuplicateAction.IgnoreAll:
                                    continue;

                                case DuplicateAction.Overwrite:
                                case DuplicateAction.OverwriteAll:
                                    connectionsToAdd.Add(connection);
                                    break;

                                case DuplicateAction.Add:
                                case DuplicateAction.AddAll:
                                    connection.ID = Guid.NewGuid();
                                    connection.Group = connection.Groups[0];
                                    connectionsToAdd.Add(connection);
                                    break;
                            }
                        }
                    }
                }
                else
                    connectionsToAdd.Add(connection);
            }

            int current = 0;
            var total = connectionsToAdd.Count;
            foreach (Connection connection in connectionsToAdd)
            {
                current++;

                // A clear-text password carried in the file is stored through SetHostPassword and
                // then blanked, so the added connection does not keep the value in
                // ClearTextPassword.
                if (!string.IsNullOrEmpty(connection.ClearTextPassword))
                {
                    ConnectionTypeManager.SetHostPassword(connection, connection.ClearTextPassword);
                    connection.ClearTextPassword = string.Empty;
                }

                ConnectionManager.AddConnection(ConnectionManager.DataSource, connection, connection.SharedTemplate);

                // Progress is reported after every add. The backstage view is closed and the
                // progress hidden only once the loop finishes, and the returned array holds
                // exactly the connections that were added.
                UIManager.ShowWaitProgress(current, total, MsgResources.Copying);
            }
            DecoratorManager.RibbonControlDecorator.CloseBackstageView();
            UIManager.HideWaitProgress();
            return connectionsToAdd.ToArray();
        }

        /// <summary>
        /// Deserializes the string directly, without the master-key step used for files, then
        /// follows the same duplicate and add path.
        /// </summary>
        public static Connection[] ImportFromRDMString(string currentGroup, string value)
        {
            Connection[] connections = (Connection[])SerializationManager.LoadObjectFromString(value, typeof(Connection[]), false);
            return ImportFromRDMFile(currentGroup, connections);
        }

        /// <summary>
        /// Fills the given connection from a .rdp file, one line at a time. Most keys are matched
        /// by exact text or prefix including the value, so an unrecognized value or key is simply
        /// ignored, and a key appearing twice keeps the last value. The name is set to the file
        /// name with its extension only when empty. Any exception, including a missing or
        /// unreadable file, shows an error and returns false.
        /// </summary>
        public static bool ImportFromRDPFile(Connection connection, string fileName)
		{
			try
			{
				var fi = new FileInfo(FileManager.GetFullPath(fileName));
				using (FileStream fs = fi.OpenRead())
				{
					if (string.IsNullOrEmpty(connection.Name))
					{
						connection.Name = Path.GetFileName(fileName);
					}
					using (var sr = new StreamReader(fs))
					{
						// Once a full-screen mode line is seen, later width and height lines are
						// ignored and the size mapping after the loop is skipped. Width and height
						// lines read earlier are parsed but go unused.
						var customScreenSize = true;
						int heigth = 0;
						int width = 0;
						for (var str = sr.ReadLine(); str != null; str = sr.ReadLine())
						{
							if (str.Equals("screen mode id:i:2"))
							{
								connection.ScreenSize = ScreenSize.FullScreen;
								customScreenSize = false;
							}
							else if (str.StartsWith("desktopwidth:i:") && customScreenSize != false)
							{
								// 15 is the length of "desktopwidth:i:", and 16 for the height
								// key. A failed TryParse leaves 0, which leads to
								// ScreenSize.Default below.
								Int32.TryParse(str.Substring(15), out width);
							}
							else if (str.StartsWith("desktopheight:i:") && customScreenSize != false)
							{
								Int32.TryParse(str.Substring(16), out heigth);
							}
							else if (str.StartsWith("server port:i:"))
							{
                                int port;
                                // The port is assigned only when the value parses, so a malformed
                                // port line keeps the current HostPort.
                                if (Int32.TryParse(str.Substring(14), out port))
                                {
                                    connection.HostPort = port;
                                }
							}
							else if (str.StartsWith("full address:s:"))
							{
								// The full address is stored verbatim in Url, including any port
								// suffix the file puts there.
								connection.Url = str.Substring(15);
							}
							else if (str.Equals("redirectdrives:i:1"))
							{
                                connection.UsesHardDrives = true;
							}
                            else if (str.Equals("drivestoredirect:s:*"))
                            {
                                // Both the older redirectdrives flag and the newer
                                // drivestoredirect wildcard turn drive redirection on;
                                // drivestoredirect values other than "*" match no branch.
                                connection.UsesHardDrives = true;
                            }
                            else if (str.Equals("devicestoredirect:s:*"))
                            {
                                connection.UsesDevices = true;
                            }
							else if (str.Equals("redirectdrives:i:0"))
							{
                                connection.UsesHardDrives = false;
							}
							else if (str.Equals("redirectprinters:i:1"))
                            {
                                connection.UsesPrinters = true;
							}
							else if (str.Equals("redirectprinters:i:0"))
                            {
                                connection.UsesPrinters = false;
							}	
							else if (str.StartsWith("username:s:"))
							{
								connection.UserName = str.Substring(11);
							}
							else if (str.StartsWith("domain:s:"))
							{
								connection.Domain = str.Substring(9);
							}
							else if (str.Equals("connect to console:i:1"))
							{
								connection.Console = true;
							}
							else if (str.Equals("connect to console:i:0"))
							{
								connection.Console = false;
							}
                            else if (str.Equals("administrative session:i:1"))
                            {
                                // Administrative session and connect-to-console both drive the
                                // single Console flag, so whichever appears later in the file
                                // decides it.
                                connection.Console = true;
                            }
                            else if (str.Equals("administrative session:i:0"))
                            {
                                connection.Console = false;
                            }
							else if (str.Equals("compression:i:0"))
							{
								connection.RDP.Compression = false;
							}
							else if (str.Equals("compression:i:1"))
							{
								connection.RDP.Compression = true;
							}
							else if (str.Equals("disable wallpaper:i:1"))
							{
								connection.DisableWallpaper = true;
							}
							else if (str.Equals("disable wallpaper:i:0"))
							{
								connection.DisableWallpaper = false;
							}
							else if (str.Equals("disable full window drag:i:1"))
							{
								connection.DisableFullWindowDrag = true;
							}
							else if (str.Equals("disable full window drag:i:0"))
							{
								connection.DisableFullWindowDrag = false;
							}
							else if (str.Equals("disable menu anims:i:1"))
							{
								connection.DisableMenuAnims = true;
							}
							else if (str.Equals("disable menu anims:i:0"))
							{
								connection.DisableMenuAnims = false;
							}
							else if (str.Equals("disable themes:i:1"))
							{
								connection.DisableThemes = true;
							}
							else if (str.Equals("disable themes:i:0"))
							{
								connection.DisableThemes = false;
							}
							else if (str.Equals("bitmapcachepersistenable:i:1"))
							{
								// The file states whether the persistent bitmap cache is enabled,
								// while the connection stores the opposite, so the value is
								// inverted here and again in WriteToRDP.
								connection.DisableBitmapCache = false;
							}
							else if (str.Equals("bitmapcachepersistenable:i:0"))
							{
								connection.DisableBitmapCache = true;
							}
						    else if (str.Equals("prompt for credentials:i:1"))
							{
								connection.PromptCredentials = true;
							}
							else if (str.Equals("prompt for credentials:i:0"))
							{
								connection.PromptCredentials = false;
							}
							else if (str.Equals("networkautodetect:i:1"))
							{
								connection.RDP.NetworkAutoDetect = true;
							}
							else if (str.Equals("networkautodetect:i:0"))
							{
								connection.RDP.NetworkAutoDetect = false;
							}
							else if (str.Equals("enablecredsspsupport:i:1"))
							{
								// One key sets both the tri-state CredSSP option and the network
								// level authentication flag together.
								connection.RDP.EnableCredSSPSupport = DefaultBoolean.True;
                                connection.RDP.NetworkLevelAuthentication = true;
							}
							else if (str.Equals("enablecredsspsupport:i:0"))
							{
								connection.RDP.EnableCredSSPSupport = DefaultBoolean.False;
                                connection.RDP.NetworkLevelAuthentication = false;
							}
							else if (str.StartsWith("allow desktop composition:i:1"))
							{
								connection.DesktopComposition = true;
							}
							else if (str.StartsWith("allow desktop composition:i:0"))
							{
								connection.DesktopComposition = false;
							}
							else if (str.StartsWith("disable cursor setting:i:1"))
							{
								connection.DisableCursorSetting = true;
							}
							else if (str.StartsWith("disable cursor setting:i:0"))
							{
								connection.DisableCursorSetting = false;
							}
							else if (str.StartsWith("allow font smoothing:i:0"))
							{
								connection.FontSmoothing = false;
							}
							else if (str.StartsWith("allow font smoothing:i:1"))
							{
								connection.FontSmoothing = true;
							}
							else if (str.StartsWith("autoreconnection enabled:i:0"))
							{
								connection.AutoReconnection = false;
							}
							else if (str.StartsWith("autoreconnection enabled:i:1"))
							{
								connection.AutoReconnection = true;
							}
							else if (str.StartsWith("redirectclipboard:i:0"))
							{
								connection.UsesClipboard = false;
							}
							else if (str.StartsWith("redirectclipboard:i:1"))
							{
								connection.UsesClipboard = true;
							}
							else if (str.StartsWith("redirectsmartcards:i:0"))
							{
								connection.UsesSmartDevices = false;
							}
							else if (str.StartsWith("redirectsmartcards:i:1"))
							{
								connection.UsesSmartDevices = true;
							}
							else if (str.StartsWith("redirectcomports:i:0"))
							{
								connection.UsesSerialPorts = false;
							}
							else if (str.StartsWith("redirectcomports:i:1"))
							{
								connection.UsesSerialPorts = true;
							}	
							else if (str.StartsWith("session bpp:i:8"))
							{
								connection.ScreenColor = ScreenColor.C256;
							}
							else if (str.StartsWith("session bpp:i:15"))
							{
								connection.ScreenColor = ScreenColor.C15Bits;
							}
							else if (str.StartsWith("session bpp:i:16"))
							{
								connection.ScreenColor = ScreenColor.C16Bits;
							}
							else if (str.StartsWith("session bpp:i:24"))
							{
								connection.ScreenColor = ScreenColor.C24Bits;
							}
							else if (str.StartsWith("session bpp:i:32"))
							{
								connection.ScreenColor = ScreenColor.C32Bits;
							}
							else if (str.StartsWith("audiomode:i:0"))
							{
								connection.SoundHook = SoundHook.BringToThisComputer;
							}
							else if (str.StartsWith("audiomode:i:1"))
							{
								connection.SoundHook = SoundHook.LeaveAtRemoteComputer;
							}
							else if (str.StartsWith("audiomode:i:2"))
							{
								connection.SoundHook = SoundHook.DoNotPlay;
							}
							else if (str.StartsWith("keyboardhook:i:2"))
							{
								connection.KeyboardHook = KeyboardHook.InFullScreenMode;
							}
							else if (str.StartsWith("keyboardhook:i:0"))
							{
								connection.KeyboardHook = KeyboardHook.OnTheLocalComputer;
							}
							else if (str.StartsWith("keyboardhook:i:1"))
							{
								connection.KeyboardHook = KeyboardHook.OnTheRemoteComputer;
							}
							else if (str.StartsWith("authentication level:i:0"))
							{
								connection.AuthentificationLevel = AuthentificationLevel.ConnectDontWarnMe;
							}
							else if (str.StartsWith("authentication level:i:1"))
							{
								connection.AuthentificationLevel = AuthentificationLevel.DontConnect;
							}
							else if (str.StartsWith("authentication level:i:2"))
							{
								connection.AuthentificationLevel = AuthentificationLevel.WarnMe;
							}
                            else if (str.StartsWith("BBarPinned:i:0"))
                            {
                                connection.RDP.BarPinned = false;
                            }
                            else if (str.StartsWith("BBarPinned:i:1"))
                            {
                                connection.RDP.BarPinned = true;
                            }
                            else if (str.StartsWith("smart sizing:i:1"))
                            {
                                connection.SmartSizing = true;
                            }
                            else if (str.StartsWith("gatewaycredentialssource:i:0"))
                            {
                                connection.RDP.GatewayCredentialsSource = RDPGatewayCredentialsSource.UserPassword;
                            }
                            else if (str.StartsWith("gatewaycredentialssource:i:1"))
                            {
                                connection.RDP.GatewayCredentialsSource = RDPGatewayCredentialsSource.Smartcard;
                            }
                            else if (str.StartsWith("gatewaycredentialssource:i:4"))
                            {
                                connection.RDP.GatewayCredentialsSource = RDPGatewayCredentialsSource.AskMeLater;
                            }
                            else if (str.StartsWith("gatewayhostname:s:"))
                            {
                                connection.RDP.GatewayHostname = str.Substring(18);
                            }
                            else if (str.StartsWith("gatewayprofileusagemethod:i:0"))
                            {
                                connection.RDP.GatewayProfileUsageMethod = RDPGatewayProfileUsageMethod.Default;
                            }
                            else if (str.StartsWith("gatewayprofileusagemethod:i:1"))
                            {
                                connection.RDP.GatewayProfileUsageMethod = RDPGatewayProfileUsageMethod.Explicit;
                            }
                            else if (str.StartsWith("gatewayusagemethod:i:0"))
                            {
                                connection.RDP.GatewayUsageMethod = RDPGatewayUsageMethod.ProxyModeNoneDirect;
                            }
                            else if (str.StartsWith("gatewayusagemethod:i:1"))
                            {
                                connection.RDP.GatewayUsageMethod = RDPGatewayUsageMethod.ModeDirect;
                            }
                            else if (str.StartsWith("gatewayusagemethod:i:2"))
                            {
                                connection.RDP.GatewayUsageMethod = RDPGatewayUsageMethod.ProxyModeDetect;
                            }
                            else if (str.StartsWith("gatewayusagemethod:i:3"))
                            {
                                connection.RDP.GatewayUsageMethod = RDPGatewayUsageMethod.ProxyModeDefault;
                            }
                            else if (str.StartsWith("gatewayusagemethod:i:4"))
                            {
                                connection.RDP.GatewayUsageMethod = RDPGatewayUsageMethod.NoneDetect;
                            }
                            else if (str.StartsWith("promptcredentialonce:i:0"))
                            {
                                connection.RDP.PromptCredentialOnce = false;
                            }
                            else if (str.StartsWith("promptcredentialonce:i:1"))
                            {
                                connection.RDP.PromptCredentialOnce = true;
                            }
                            else if (str.StartsWith("use multimon:i:0"))
                            {
                                connection.RDP.MultiMonitors = false;
                            }
                            else if (str.StartsWith("use multimon:i:1"))
                            {
                                connection.RDP.MultiMonitors = true;
                            }
                            else if (str.StartsWith("redirectdirectx:i:0"))
                            {
                                connection.RDP.RedirectDirectX = false;
                            }
                            else if (str.StartsWith("redirectdirectx:i:1"))
                            {
                                connection.RDP.RedirectDirectX = true;
                            }
                            else if (str.StartsWith("audiocapturemode:i:0"))
                            {
                                connection.RDP.AudioCaptureRedirectionMode = false;
                            }
                            else if (str.StartsWith("audiocapturemode:i:1"))
                            {
                                connection.RDP.AudioCaptureRedirectionMode = true;
                            }
                            else if (str.StartsWith("videoplaybackmode:i:0"))
                            {
                                connection.RDP.VideoPlaybackMode = RDPVideoPlaybackMode.Disabled;
                            }
                            else if (str.StartsWith("videoplaybackmode:i:1"))
                            {
                                connection.RDP.VideoPlaybackMode = RDPVideoPlaybackMode.Default;
                            }
                            else if (str.StartsWith("connection type:i:0"))
                            {
                                connection.RDP.ConnectionType = RDPNetworkConnectionType.Default;
                            }
                            else if (str.StartsWith("connection type:i:1"))
                            {
                                connection.RDP.ConnectionType = RDPNetworkConnectionType.Modem;
                            }
                            else if (str.StartsWith("connection type:i:2"))
                            {
                                connection.RDP.ConnectionType = RDPNetworkConnectionType.LowSpeedBroadband;
                            }
                            else if (str.StartsWith("connection type:i:3"))
                            {
                                connection.RDP.ConnectionType = RDPNetworkConnectionType.Satellite;
                            }
                            else if (str.StartsWith("connection type:i:4"))
                            {
                                connection.RDP.ConnectionType = RDPNetworkConnectionType.HighSpeedBroadband;
                            }
                            else if (str.StartsWith("connection type:i:5"))
                            {
                                connection.RDP.ConnectionType = RDPNetworkConnectionType.WAN;
                            }
                            else if (str.StartsWith("connection type:i:6"))
                            {
                                connection.RDP.ConnectionType = RDPNetworkConnectionType.LAN;
                            }
                            else if (str.ToLower().StartsWith("loadbalanceinfo:s:cookie: mstshash="))
                            {
                                try
                                {
                                    // 35 is the length of "loadbalanceinfo:s:cookie: mstshash=".
                                    // For the value "web#web_IN_3", the text before the first '#'
                                    // gives AzureRoleName "web", and the digits after the last '_'
                                    // give AzureInstanceID 3. This is the layout WriteToRDP
                                    // produces.
                                    var val = str.Substring(35);
                                    var val1 = val.IndexOf('#');

                                    // With no '#' in the value, IndexOf returns -1 and Substring
                                    // throws. The empty catch then leaves the line without any
                                    // effect, and since this is an else-if, LoadBalanceInfo is not
                                    // set either.
                                    var azureSite = val.Substring(0, val1);
                                    connection.RDP.AzureRoleName = azureSite;

                                    var val2 = val.LastIndexOf('_');
                                    var azureInstanceID = val.Substring(val2+1, val.Length - val2 - 1);
                                    int azureInstanceID2 = 0;
                                    // A non-numeric suffix leaves AzureInstanceID unchanged, but
                                    // the role name and the RDPType are still set.
                                    if (Int32.TryParse(azureInstanceID, out azureInstanceID2))
                                    {
                                        connection.RDP.AzureInstanceID = azureInstanceID2;
                                    }

                                    connection.RDP.RDPType = RDPType.Azure;

                                }
                                catch { }
                            }
                            else if (str.ToLower().StartsWith("remoteapplicationprogram:s:"))
                            {
                                // RemoteApp is switched on only when a program name is present; an
                                // empty value leaves the RemoteApp flag as it was.
                                connection.RDP.RemoteApplicationProgram = GetRDPStringValue(str, "remoteapplicationprogram");
                                if (!string.IsNullOrEmpty(connection.RDP.RemoteApplicationProgram))
                                    connection.RDP.RemoteApp = true;
                            }
                            else if (str.ToLower().StartsWith("shell working directory:s:"))
                            {
                                connection.ShellWorkingDirectory = GetRDPStringValue(str, "shell working directory");
                            }
                            else if (str.ToLower().StartsWith("remoteapplicationcmdline:s:"))
                            {
                                connection.RDP.RemoteApplicationCmdLine = GetRDPStringValue(str, "remoteapplicationcmdline");
                            }
                            else if (str.ToLower().StartsWith("loadbalanceinfo:s:"))
                            {
                                connection.RDP.LoadBalanceInfo = GetRDPStringValue(str, "loadbalanceinfo");
                            }
                            else if (str.ToLower().StartsWith("workspace id:s:"))
                            {
                                connection.RDP.WorkspaceId = GetRDPStringValue(str, "workspace id");
                            }
                            else if (str.ToLower().StartsWith("alternate full address:s:"))
                            {
                                connection.RDP.AlternateFullAddress = GetRDPStringValue(str, "alternate full address");
                            }
                            else if (str.ToLower().StartsWith("use redirection server name:i:"))
                            {
                                // GetRDPBoolValue treats only the value "1" as true, so any other
                                // value, including a missing one, turns the option off.
                                connection.RDP.UseRedirectionServerName = GetRDPBoolValue(str, "use redirection server name");
                            }
                            else if (str.ToLower().StartsWith("bandwidthautodetect:i:"))
                            {
                                connection.RDP.BandWidthAutoDetect = GetRDPBoolValue(str, "bandwidthautodetect");
                            }
						}
						
						  
						// Only the listed width and height pairs map to preset sizes. Any other
						// pair, including one left at 0 by a missing or unparsable line, becomes
						// ScreenSize.Default; a custom size is never produced here.
						if (customScreenSize)
						{
							if (width == 640 && heigth == 480)
							{
								connection.ScreenSize = ScreenSize.R640x480;
							}
							else if (width == 800 && heigth == 600)
							{
								connection.ScreenSize = ScreenSize.R800x600;
							}
							else if (width == 1024 && heigth == 768)
							{
								connection.ScreenSize = ScreenSize.R1024x768;
							}
							else if (width == 1152 && heigth == 864)
							{
								connection.ScreenSize = ScreenSize.R1152x864;
							}
							else if (width == 1280 && heigth == 1024)
							{
								connection.ScreenSize = ScreenSize.R1152x864;
							}
							else if (width == 1440 && heigth == 900)
							{
								connection.ScreenSize = ScreenSize.R1440x900;
							}
							else if (width == 1600 && heigth == 1200)
							{
								connection.ScreenSize = ScreenSize.R1600x1200;
							}
                            else if (width == 1680 && heigth == 1050)
                            {
                                connection.ScreenSize = ScreenSize.R1680x1050;
                            }
                            else if (width == 1920 && heigth == 1200)
                            {
                                connection.ScreenSize = ScreenSize.R1920x1200;
                            }
							else
							{
								connection.ScreenSize = ScreenSize.Default;
							}
						}
					}
				}
				return true;
			}
			catch
			{
                UIManager.ShowErrorMessage(MsgResources.InvalidRemoteDesktopSession);
                return false;
            }
        }

        /// <summary>
        /// Guards on readiness and an expired data source, then splits the files.
        /// SplitImportOrLinkFiles may ask the user and can cancel. The method builds imported and
        /// linked connections and hands them together to SessionMenuManager, whose result it
        /// returns. A null from either builder, meaning an .rdp import failed and was already
        /// reported, or no connections at all, returns false.
        /// </summary>
        public static bool ImportOrLinkFiles(ToolStripMenuImportItem menu, string[] fileNames, string currentGroup, bool? forcelinkRDP = null)
        {
            if (!ConnectionManager.IsReady || fileNames == null)
                return false;

            if (ConnectionManager.DataSource.IsExpired)
            {
                UIManager.ShowExpiredSubscriptionMessage();
                return false;
            }


            string[] filesToImport;
            string[] filesToLink;
            if (!SplitImportOrLinkFiles(fileNames, out filesToImport, out filesToLink, forcelinkRDP))
                return false;

            Connection[] connections = GetConnectionFiles(filesToImport, currentGroup);
            Connection[] linkedConnections = GetLinkedConnectionFiles(filesToLink, currentGroup);

            if (connections == null || linkedConnections == null)
                return false;

            if (connections.Length == 0 && linkedConnections.Length == 0)
                return false;

            List<Connection> list = new List<Connection>();
            foreach (Connection connection in connections)
                list.Add(connection);

            foreach (Connection connection in linkedConnections)
                list.Add(connection);

            return SessionMenuManager.SelectImportSessionList(menu, list.ToArray());
        }

        /// <summary>
        /// A file counts as valid XML here only if FileUtils accepts it and SerializationManager
        /// does not find it empty; the content is not parsed.
        /// </summary>
        public static bool IsValidXmlFile(string filename)
        {
            if (!FileUtils.FileIsValid(filename))
                return false;

            if (SerializationManager.IsEmptyXmlFile(filename))
                return false;

            return true;
        }

        /// <summary>
        /// Turns files into full connection copies. An .rdp file becomes a new connection named
        /// after the file without its extension, and one failed .rdp returns null for the whole
        /// batch. Native files are read and unprotected, and each connection's Group is prefixed
        /// with currentGroup. Missing files are skipped quietly, unsupported ones show a message
        /// and are skipped, and every resulting connection records its source file name.
        /// </summary>
        private static Connection[] GetConnectionFiles(string[] fileNames, string currentGroup)
        {
            if (ArrayUtils.IsNullOrEmpty(fileNames))
                return new Connection[0];

            List<Connection> list = new List<Connection>();

            foreach (string fileName in fileNames)
            {
                if (!string.IsNullOrEmpty(fileName) && File.Exists(fileName))
                {
                    if (FileManager.IsRDPConfigurationFile(fileName))
                    {
                        string file = FileManager.GetFullPath(fileName);

                        Connection c = new Connection { Group = currentGroup, Name = Path.GetFileNameWithoutExtension(file) };

                        if (!ImportFromRDPFile(c, file))
                            return null;

                        c.ImportSource = Path.GetFileName(file);
                        list.Add(c);
                    }
                    else if (FileManager.IsRDMFile(fileName) || FileManager.IsPVMFile(fileName))
                    {
                        // A cancelled master-key prompt or an invalid file yields null or empty
                        // here, and that file then contributes nothing.
                        Connection[] connections = ReadConnectionsFromRDMFile(fileName);
                        if (!ArrayUtils.IsNullOrEmpty(connections))
                        {
                            foreach (Connection c in connections)
                            {
                                if (!string.IsNullOrEmpty(currentGroup))
                                    c.Group = FileUtils.Combine(currentGroup, c.Group);

                                c.ImportSource = Path.GetFileName(fileName);
                            }
                            list.AddRange(connections);
                        }
                    }
                    else
                    {
                        UIManager.ShowValidationMessage(MsgResources.OnlyRDPAndRDMFileSupported);
                    }
                }
            }

            return list.ToArray();
        }

        /// <summary>
        /// Creates connections that point at the configuration file's path instead of copying its
        /// settings, so later changes to the file take effect when the connection is opened.
        /// Unsupported files show a message and are skipped.
        /// </summary>
        private static Connection[] GetLinkedConnectionFiles(string[] fileNames, string currentGroup)
        {
            if (ArrayUtils.IsNullOrEmpty(fileNames))
                return new Connection[0];

            List<Connection> list = new List<Connection>();

            foreach (string fileName in fileNames)
            {
                if (!string.IsNullOrEmpty(fileName) && File.Exists(fileName))
                {
                    string file = FileManager.GetFullPath(fileName);
                    Connection c = new Connection { Group = currentGroup, Name = Path.GetFileNameWithoutExtension(file) };

                    if (FileManager.IsRDPConfigurationFile(file))
                    {
                        c.RDPFileName = file;
                        c.ConnectionType = ConnectionType.RDPFilename;
                    }
                    else if (FileManager.IsVNCConfigurationFile(file))
                    {
                        c.VNC.ConfigFileName = file;
                        c.ConnectionType = ConnectionType.VNC;
                    }
                    else
                    {
                        UIManager.ShowValidationMessage(MsgResources.OnlyRDPAndVNCFileSupported);
                        continue;
                    }

                    c.ImportSource = Path.GetFileName(file);
                    list.Add(c);
                }
            }

            return list.ToArray();
        }

        /// <summary>
        /// The value starts right after the key and ":i:". Example: "bandwidthautodetect:i:1" has a
        /// 22-character prefix, so Substring(22) is "1" and the result is true. A line no longer
        /// than the prefix gives false. Only the prefix length matters, so a line matched
        /// case-insensitively by the caller still splits correctly.
        /// </summary>
        private static bool GetRDPBoolValue(string line, string propertyName)
        {
            var posStart = (propertyName + ":i:").Length;

            if (line.Length <= posStart)
                return false;

            var val = line.Substring(posStart).Trim();
            return val == "1";
        }

        /// <summary>
        /// Returns everything after the key and ":s:" without trimming, or an empty string when
        /// nothing follows the prefix.
        /// </summary>
        private static string GetRDPStringValue(string line, string propertyName)
        {
            var posStart = (propertyName+":s:").Length;

            if (line.Length <= posStart)
                return string.Empty;

            return line.Substring(posStart);
        }

		/// <summary>
		/// An empty name gives an empty array, while an invalid file shows an error and gives null.
		/// Unprotect returns null when the user cancels or the key keeps failing, and that result
		/// is passed on to deserialization as it is.
		/// </summary>
		public static Connection[] ReadConnectionsFromRDMFile(string fileName)
		{
            if (string.IsNullOrEmpty(fileName))
                 return new Connection[0];

            fileName = FileManager.GetFullPath(fileName);

            if (!FileUtils.FileIsValid(fileName))
            {
                var fileNameShort = Path.GetFileName(fileName);
                UIManager.ShowErrorMessage(string.Format(MsgResources.TheFileXisEmptyOrInvalid, fileNameShort));
                return null;
            }

            string content = FileUtils.ReadAllText(fileName);
            content = Unprotect(content);

			return (Connection[])SerializationManager.LoadObjectFromString(content, typeof(Connection[]), false);
		}


        /// <summary>
        /// Empty input returns null rather than reaching the deserializer.
        /// </summary>
        public static Connection ReadConnectionFromString(string str)
        {
            if (string.IsNullOrEmpty(str))
                return null;

            return (Connection)SerializationManager.LoadObjectFromString(str, typeof(Connection), false);
        }

        /// <summary>
        /// Same as the single-connection reader, but it expects a serialized array.
        /// </summary>
        public static Connection[] ReadConnectionsFromString(string str)
        {
            if (string.IsNullOrEmpty(str))
                return null;

            return (Connection[])SerializationManager.LoadObjectFromString(str, typeof(Connection[]), false);
        }
        #endregion

        /// <summary>
        /// Null add-ons and ones with an empty AddOnID are ignored. No duplicate check is made, so
        /// registering the same add-on twice lists it twice.
        /// </summary>
        public static void RegisterAddOn(global::RemoteDesktopManager.AddOn.ISessionImportAddOn sessionImportAddOn, bool isAddOn)
        {
            if (sessionImportAddOn == null || sessionImportAddOn.AddOnID == Guid.Empty)
                return;

            sessionImportAddOns.Add(sessionImportAddOn);
        }

        /// <summary>
        /// Pairs columns and values by position and places each value at its column's header index.
        /// Columns not found in mappings are skipped. The loop stops at the first mapped column
        /// that has no matching value. Example: columns [A, B, C] with values [x, y] set A to x and
        /// B to y, then break at C. A null column array writes nothing.
        /// </summary>
        private static void AssignColumnValues(string[] columns, List<string> mappings, string[] values, CsvRow csvRow)
        {
            if (columns == null)
                return;
            for (int i = 0; i < columns.Length; i++)
            {
                var columnIndex = mappings.IndexOf(columns[i]);
                if (columnIndex != -1)
                {
                    if (values.Length > i)
                        csvRow.SetValue(columnIndex, values[i]);
                    else
                        break;
                }
            }
        }

        /// <summary>
        /// Appends unseen names in first-seen order, which fixes the CSV header order; null input
        /// is ignored.
        /// </summary>
        private static void AddColumns(IEnumerable<string> columns, List<string> mappings)
        {
            if (columns != null)
                columns.ForEach(col =>
                {
                    if (!mappings.Contains(col))
                        mappings.Add(col);
                });
        }

        /// <summary>
        /// Resolves the referenced connection by its ID string. A clone is added only when the
        /// connection exists and no item with the same ID is already in the list, so repeated
        /// references add it once.
        /// </summary>
        private static void AddLinkedConnection(string credentialConnectionId, List<Connection> list)
        {
            if (!string.IsNullOrEmpty(credentialConnectionId))
            {
                Connection linkedConnection = ConnectionManager.FindConnection(credentialConnectionId);
                if (linkedConnection != null && !list.Exists(item => item.ID == linkedConnection.ID))
                {
                    list.Add(linkedConnection.Clone(true, true));
                }
            }
        }

        /// <summary>
        /// The connection loses its credential and its password history, while each child loses
        /// only its credential.
        /// </summary>
        private static void ClearCredentials(Connection connection)
        {
            connection.ClearCredential();
            connection.ClearPasswordHistory();

            foreach (Connection c in connection.Children)
                c.ClearCredential();
        }

        /// <summary>
        /// Serializes the connections and, when a master key is given, encrypts the text with that
        /// key. The same fixed salt argument is passed here and in Unprotect, so the two calls must
        /// stay in step for files to open again.
        /// </summary>
        public static string Protect(Connection[] connections, SecureString masterKey)
        {
            var content = SerializationManager.SaveObjectToString(connections);

            if (!StringUtils.IsNullOrEmpty(masterKey))
                return SecurityManager.EncryptWithSalt(content, StringUtils.FromSecureString(masterKey), Guid.Empty.ToString());

            return content;
        }

        /// <summary>
        /// Text that is empty, is XML, or contains a space after its first character is treated as
        /// plain serialized content and returned unchanged. Anything else is taken as encrypted,
        /// and the user is asked for the key up to four times. A cancelled prompt returns null at
        /// once. A failed decryption logs the error, shows it with the exception message and asks
        /// again, and after the fourth failure the method returns null.
        /// </summary>
        public static string Unprotect(string content)
        {
            if (string.IsNullOrEmpty(content) || content.IsXml() || content.IndexOf(" ", StringComparison.Ordinal) > 0)
                return content;

            var count = 0;

            while (count < 4)
            {
                count++;
                try
                {
                    using (FrmXmlDataSourceMasterKey dlg = new FrmXmlDataSourceMasterKey())
                    {
                        dlg.Title = MsgResources.FileMasterKey;
                        dlg.SubTitle = MsgResources.PleaseEnterTheMasterKeyToUnlockTheFile;
                        if (dlg.ShowDialog(UIManager.OwnerForm) != DialogResult.OK)
                            return null;

                        return SecurityManager.DecryptWithSalt(content, StringUtils.FromSecureString(dlg.MasterKey), Guid.Empty.ToString());
                    }
                }
                catch (Exception ex)
                {
                    LogManager.LogDebugError(ex);
                    UIManager.ShowErrorMessage(MsgResources.TheEnteredMasterkeyIsInvalid + "\r\n\r\n" + ex.Message);
                }
            }

            return null;
        }

        /// <summary>
        /// Sorts file names into import and link lists. When forcelinkRDP is null, the first .rdp
        /// file triggers one question that then applies to every .rdp file in the batch: Yes
        /// imports, No links, Cancel aborts with both outputs null. VNC files are always linked and
        /// native files always imported. Any other file lands in neither list.
        /// </summary>
        private static bool SplitImportOrLinkFiles(IEnumerable<string> fileNames, out string[] filesToImport, out string[] filesToLink, bool? forcelinkRDP = null)
        {
            List<string> importFiles = new List<string>();
            List<string> linkFiles = new List<string>();

            bool? linkRDPLaunchConfiguration = forcelinkRDP;
            foreach (string fileName in fileNames)
            {
                if (FileManager.IsRDPConfigurationFile(fileName))
                {
                    if (linkRDPLaunchConfiguration == null)
                    {
                        // Set to false before asking, so any answer other than Cancel or No,
                        // meaning Yes, imports the .rdp content.
                        linkRDPLaunchConfiguration = false;

                        DialogResult dlgResult = UIManager.ShowYesNoCancelMessage(Resources.RibbonImportLarge, MsgResources.LinkRDPOrImportContent, MsgResources.ImportRDPcontent, MsgResources.LinkToRDPfile);
                        switch (dlgResult)
                        {
                            case DialogResult.Cancel:
                                filesToImport = null;
                                filesToLink = null;
                                return false;
                            case DialogResult.No:
                                linkRDPLaunchConfiguration = true;
                                break;
                        }
                    }

                    if (linkRDPLaunchConfiguration.Value)
                        linkFiles.Add(fileName);
                    else
                        importFiles.Add(fileName);
                }
                else if (FileManager.IsVNCConfigurationFile(fileName))
                {
                    linkFiles.Add(fileName);
                }
                else if (FileManager.IsRDMFile(fileName) || FileManager.IsPVMFile(fileName))
                {
                    importFiles.Add(fileName);
                }
            }

            filesToImport = importFiles.ToArray();
            filesToLink = linkFiles.ToArray();

            return true;
        }

        /// <summary>
        /// A null connection returns null instead of being serialized.
        /// </summary>
        public static string WriteConnectionToString(Connection connection)
        {
            if (connection == null)
                return null;

            return SerializationManager.SaveObjectToString(connection);
        }

        public static string WriteConnectionsToString(Connection[] connections)
        {
            if (connections == null)
                return null;

            return SerializationManager.SaveObjectToString(connections);
        }

		/// <summary>
		/// Builds the text of an .rdp file from a connection, the reverse of ImportFromRDPFile,
		/// with the open mode able to force console and credential prompting. Full screen writes
		/// mode 2 with the destination monitor's bounds. Other non-default sizes write mode 1 with
		/// explicit dimensions, and the Default size writes no screen lines, leaving the client's
		/// own choice.
		/// </summary>
		public static string WriteToRDP(Connection connection, OpenConnectionMode openConnectionMode)
		{
		    var sb = new StringBuilder();

            var destScreen = ScreenHelper.GetDestinationScreen(connection.DisplayMonitor);

            if (connection.ScreenSize == ScreenSize.FullScreen)
            {
                sb.AppendLine("screen mode id:i:2");
                sb.AppendLine("desktopwidth:i:" + destScreen.Bounds.Width);
                sb.AppendLine("desktopheight:i:" + destScreen.Bounds.Height);
            }
            else if (connection.ScreenSize != ScreenSize.Default)
            {
                sb.AppendLine("screen mode id:i:1");

                switch (connection.ScreenSize)
                {
                    case ScreenSize.Custom:
                        sb.AppendLine("desktopwidth:i:" + connection.RDP.CustomWidth);
                        sb.AppendLine("desktopheight:i:" + connection.RDP.CustomHeight);
                        break;
                    case ScreenSize.CurrentScreenSize:
                        sb.AppendLine("desktopwidth:i:" + destScreen.Bounds.Width);
                        sb.AppendLine("desktopheight:i:" + destScreen.Bounds.Height);
                        break;
                    case ScreenSize.CurrentWorkAreaSize:
                        sb.AppendLine("desktopwidth:i:" + destScreen.WorkingArea.Width);
                        sb.AppendLine("desktopheight:i:" + destScreen.WorkingArea.Height);
                        break;
                    default:
                        if (connection.ScreenSize != ScreenSize.Default)
                        {
                            sb.AppendLine("desktopwidth:i:" + connection.RdpScreenWidth);
                            sb.AppendLine("desktopheight:i:" + connection.RdpScreenHeight);
                        }
                        break;
                }
            }

            // The window position line is written unless the global option turns it off.
            if (!OptionManager.Options.DisableRDPWinposstr) 
                sb.AppendLine("winposstr:s:" + RDPManager.GetWinposstr(connection, openConnectionMode));

		    sb.AppendLine("session bpp:i:" + RDPManager.GetColorValue(connection.ScreenColor));
			sb.AppendLine("full address:s:" + connection.Url);
			sb.AppendLine("compression:i:" + RDPManager.GetBooleanValue(connection.RDP.Compression));
			sb.AppendLine("keyboardhook:i:" + RDPManager.GetKeyboardHookValue(connection.KeyboardHook));
			sb.AppendLine("audiomode:i:" + RDPManager.GetSoundHookValue(connection.SoundHook));
			// Newer clients get drivestoredirect. It is "*" when no drives are listed or the first
			// entry is the string "True" (bool.ToString() gives "True"), otherwise a
			// semicolon-joined drive list, and an empty value when drive redirection is off. Older
			// clients get the on/off redirectdrives flag.
			if(RemoteDesktopConnector.IsRemoteDesktop60)
            {
                if (connection.UsesHardDrives)
                {
                    if (ArrayUtils.IsNullOrEmpty(connection.RDP.RedirectedDrives) || 
                        connection.RDP.RedirectedDrives[0] == true.ToString())
                        sb.AppendLine("drivestoredirect:s:*");
                    else 
                        sb.AppendLine("drivestoredirect:s:" + StringUtils.Concat(connection.RDP.RedirectedDrives, ";"));
                }
                else
                    sb.AppendLine("drivestoredirect:s:");
            }
            else
			    sb.AppendLine("redirectdrives:i:" + RDPManager.GetBooleanValue(connection.UsesHardDrives));

            sb.AppendLine("redirectprinters:i:" + RDPManager.GetBooleanValue(connection.UsesPrinters));
            sb.AppendLine("redirectcomports:i:" + RDPManager.GetBooleanValue(connection.UsesSerialPorts));

            // Device redirection is written only when enabled; otherwise the key is left out
            // rather than written as empty.
            if (connection.UsesDevices)
            {
                sb.AppendLine("devicestoredirect:s:*");
            }

            // Smart Cards = redirect USB encryption keys (Yubikey)
            sb.AppendLine("redirectsmartcards:i:" + RDPManager.GetBooleanValue(connection.UsesSmartDevices));

            sb.AppendLine("redirectclipboard:i:" + RDPManager.GetBooleanValue(connection.UsesClipboard));
            // Point-of-service device redirection is always written as off, whatever the
            // connection's settings.
            sb.AppendLine("redirectposdevices:i:0");
            sb.AppendLine("displayconnectionbar:i:" + RDPManager.GetBooleanValue(connection.DisplayConnectionBar));

			// The network connection type is written only when it differs from Default.
			if(connection.RDP.ConnectionType != RDPNetworkConnectionType.Default) 
				sb.AppendLine("connection type:i:" + RDPManager.GetIntValue(connection.RDP.ConnectionType));

			sb.AppendLine("autoreconnection enabled:i:" + RDPManager.GetBooleanValue(connection.AutoReconnection));
			sb.AppendLine("networkautodetect:i:" + RDPManager.GetBooleanValue(connection.RDP.NetworkAutoDetect));

			sb.AppendLine("authentication level:i:" + RDPManager.GetAuthentificationLevel(connection.AuthentificationLevel));

			// CredSSP is written only when explicitly set, and the security layer negotiation
			// below is turned off only when CredSSP is explicitly False.
			if(connection.RDP.EnableCredSSPSupport != DefaultBoolean.Default) 
				sb.AppendLine("enablecredsspsupport:i:" + RDPManager.GetBooleanValue(connection.RDP.EnableCredSSPSupport));

            // Three open modes force the credential prompt on even when the connection itself does
            // not ask for it.
            if (connection.PromptCredentials || openConnectionMode == OpenConnectionMode.PromptCredentialLogon || openConnectionMode == OpenConnectionMode.ConsolePromptCredentialLogon || openConnectionMode == OpenConnectionMode.NoConsolePromptCredentialLogon)
                sb.AppendLine("prompt for credentials:i:1");
            else
                sb.AppendLine("prompt for credentials:i:0");

            if (connection.RDP.EnableCredSSPSupport == DefaultBoolean.False)
            {
                sb.AppendLine("negotiate security layer:i:0");
            }
            else
            {
                sb.AppendLine("negotiate security layer:i:1");
            }

            // The user name comes from RDP.UserNameFull, while the domain has variables expanded
            // before it is written.
            sb.AppendLine("username:s:" + connection.RDP.UserNameFull);

            sb.AppendLine("domain:s:" + VariableManager.ExpandVariables(connection.Domain));
           
            
            // RemoteApp output is used only when the flag is on and a program is set; otherwise a
            // normal desktop session with the connection's alternate shell is written.
            if (connection.RDP.RemoteApp && !string.IsNullOrEmpty(connection.RDP.RemoteApplicationProgram))
            {
                sb.AppendLine("remoteapplicationmode:i:1");

                string remoteApp = StringUtils.NullToEmpty(connection.RDP.RemoteApplicationProgram);
                string remoteAppNoQuotes = StringUtils.RemoveQuotes(remoteApp).ToUpper();

                // Names that, without quotes, end in .EXE or .BAT (case-insensitive through
                // ToUpper), or that already start with "||", are written unchanged together with a
                // display name. Anything else is prefixed with "||". Example: "notepad.exe" stays
                // as it is, while "Calc" becomes "||Calc".
                if (remoteAppNoQuotes.EndsWith(".EXE") || remoteAppNoQuotes.EndsWith(".BAT") || remoteApp.StartsWith("||"))
                {
                    sb.AppendLine("remoteapplicationprogram:s:" + connection.RDP.RemoteApplicationProgram);
                    sb.AppendLine("remoteapplicationname:s:" + connection.RDP.RemoteApplicationProgram);
                }
                else
                {
                    sb.AppendLine("remoteapplicationprogram:s:||" + connection.RDP.RemoteApplicationProgram);
                }


                if (!string.IsNullOrEmpty(connection.RDP.RemoteApplicationCmdLine))
                    sb.AppendLine("remoteapplicationcmdline:s:" + connection.RDP.RemoteApplicationCmdLine);

                sb.AppendLine("disableremoteappcapscheck:i:1");
                sb.AppendLine("alternate shell:s:rdpinit.exe");
                sb.AppendLine("shell working directory:s:");               
            }
            else
            {
                sb.AppendLine("remoteapplicationmode:i:0");
                sb.AppendLine("alternate shell:s:" + connection.AlternateShell);
                sb.AppendLine("shell working directory:s:" + connection.ShellWorkingDirectory);
            }

            sb.AppendLine("disable cursor setting:i:" + RDPManager.GetBooleanValue(connection.DisableCursorSetting));

            // Console starts from the connection flag or a console open mode, but the two
            // NoConsole modes override it to false even when the connection asks for console. The
            // result feeds both the console and the administrative session keys.
            bool console = connection.Console || openConnectionMode == OpenConnectionMode.Console || openConnectionMode == OpenConnectionMode.ConsolePromptCredentialLogon;
            if(openConnectionMode == OpenConnectionMode.NoConsole || openConnectionMode == OpenConnectionMode.NoConsolePromptCredentialLogon)
            {
                console = false;
            }

            sb.AppendLine("connect to console:i:" + RDPManager.GetBooleanValue(console));

            // For Windows 7, Win Server 2008 R2 and up
            sb.AppendLine("administrative session:i:" + RDPManager.GetBooleanValue(console));

            sb.AppendLine("disable wallpaper:i:" + RDPManager.GetBooleanValue(connection.DisableWallpaper));
	        sb.AppendLine("disable full window drag:i:" + RDPManager.GetBooleanValue(connection.DisableFullWindowDrag));
            sb.AppendLine("allow desktop composition:i:" + RDPManager.GetBooleanValue(connection.DesktopComposition));
			sb.AppendLine("allow font smoothing:i:" + RDPManager.GetBooleanValue(connection.FontSmoothing));
			sb.AppendLine("disable menu anims:i:" + RDPManager.GetBooleanValue(connection.DisableMenuAnims));
			sb.AppendLine("disable themes:i:" + RDPManager.GetBooleanValue(connection.DisableThemes));
	        // Inverted because the file states whether the cache is enabled, while the connection
	        // stores whether it is disabled.
	        sb.AppendLine("bitmapcachepersistenable:i:" + RDPManager.GetBooleanValue(!connection.DisableBitmapCache));
            sb.AppendLine("BBarPinned:i:" + RDPManager.GetBooleanValue(connection.RDP.BarPinned));
            sb.AppendLine("gatewaycredentialssource:i:" + RDPManager.GetIntValue(connection.RDP.GatewayCredentialsSource));
            sb.AppendLine("gatewayhostname:s:" + connection.RDP.GatewayHostname);
            sb.AppendLine("gatewayprofileusagemethod:i:" + RDPManager.GetIntValue(connection.RDP.GatewayProfileUsageMethod));
            sb.AppendLine("gatewayusagemethod:i:" + RDPManager.GetIntValue(connection.RDP.GatewayUsageMethod));
            sb.AppendLine("promptcredentialonce:i:" + RDPManager.GetBooleanValue(connection.RDP.PromptCredentialOnce));
            sb.AppendLine("smart sizing:i:" + RDPManager.GetBooleanValue(connection.SmartSizing));
            sb.AppendLine("use multimon:i:" + RDPManager.GetBooleanValue(connection.RDP.MultiMonitors));
            sb.AppendLine("videoplaybackmode:i:" + RDPManager.GetIntValue(connection.RDP.VideoPlaybackMode));
            sb.AppendLine("audiocapturemode:i:" + RDPManager.GetBooleanValue(connection.RDP.AudioCaptureRedirectionMode));
            sb.AppendLine("redirectdirectx:i:" + RDPManager.GetBooleanValue(connection.RDP.RedirectDirectX));
            // The alternate address, redirection server name and workspace ID are written only
            // when set.
            if (!string.IsNullOrEmpty(connection.RDP.AlternateFullAddress))
                sb.AppendLine("alternate full address:s:" + connection.RDP.AlternateFullAddress);
            if (connection.RDP.UseRedirectionServerName)
                sb.AppendLine("use redirection server name:i:" + RDPManager.GetBooleanValue(connection.RDP.UseRedirectionServerName));
            if (!string.IsNullOrEmpty(connection.RDP.WorkspaceId))
                sb.AppendLine("workspace id:s:" + connection.RDP.WorkspaceId);
            sb.AppendLine("bandwidthautodetect:i:" + RDPManager.GetBooleanValue(connection.RDP.BandWidthAutoDetect));

            // An AzureRoleName takes precedence over LoadBalanceInfo, and only one of the two
            // lines is written. Example: role "web" with instance 3 gives
            // "LoadBalanceInfo:s:Cookie: mstshash=web#web_IN_3", which ImportFromRDPFile parses
            // back into the same two values.
            if (!string.IsNullOrEmpty(connection.RDP.AzureRoleName))
            {
                sb.AppendLine(string.Format("LoadBalanceInfo:s:Cookie: mstshash={0}#{0}_IN_{1}", connection.RDP.AzureRoleName, connection.RDP.AzureInstanceID));
            }
            else if (!string.IsNullOrEmpty(connection.RDP.LoadBalanceInfo))
            {
                sb.AppendLine("loadbalanceinfo:s:" + connection.RDP.LoadBalanceInfo);
            }

			return sb.ToString();
		}
    }	
}
