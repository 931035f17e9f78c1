/*
 * Turns the rows of a loaded CSV file into Connection objects, using a column layout that a
 * subclass chooses. A subclass says whether the file has its own header and supplies a fallback
 * header when it does not. It also maps column names to connection fields through GetMapping and
 * may reshape each row in TransformCsvFormat. Import walks every row and fills credential or data
 * entry fields by looking up columns by name with GetData. It places each connection under the
 * main form's current group and tallies each row as parsed, skipped or failed in three counters,
 * which the next Import resets.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.IO;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

using Daldevel.Utils;

#endregion

namespace Daldevel.RemoteDesktopManager.Business.Importers
{
    public abstract class CsvPasswordImporter
    {
        /// <summary>
        /// Only Import sets the three counters. Each row it reads adds one to exactly one of
        /// ParseCount, SkipCount and ErrorCount, so after a run their sum equals the number of
        /// rows.
        /// </summary>
        public int ErrorCount
        {
            get; private set;
        }

        /// <summary>
        /// When false, Import replaces the loaded header with GetDynamicHeader before reading rows
        /// and passes null to GetMapping. The file-name overload also passes this value to the CSV
        /// loader.
        /// </summary>
        public virtual bool HasHeader
        {
            get { return true; }
        }

        public int ParseCount
        {
            get; private set;
        }

        public virtual char Separator
        {
            get { return ','; }
        }

        public virtual char EscapeCharacter
        {
            get { return '"'; }
        }

        public int SkipCount
        {
            get; private set;
        }

        /// <summary>
        /// Returns the row value under the first header entry that equals the tag once quotes are
        /// stripped from both and both are upper-cased with the invariant culture. For example, a
        /// header entry "User Name" in quotes matches the tag user name. A null or empty tag, or a
        /// tag with no match, gives an empty string, so an unmapped field stays empty. The row
        /// needs at least as many values as the header, which Import checks before calling this.
        /// </summary>
        public static string GetData(CsvRow csvRow, string[] header, string tag)
        {
            if (string.IsNullOrEmpty(tag))
            {
                return string.Empty;
            }

            for (int i = 0; i < header.Length; i++)
            {
                if (StringUtils.RemoveQuotes(header[i]).ToUpperInvariant() == StringUtils.RemoveQuotes(tag).ToUpperInvariant())
                {
                    return StringUtils.RemoveQuotes(csvRow.Values[i]);
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// When the path does not exist, shows a file-not-found message and returns an empty array.
        /// Otherwise it loads the file, telling the loader whether the first line is a header, and
        /// passes the result to the Csv overload.
        /// </summary>
        public Connection[] Import(string fileName, bool dataEntry, DataEntryConnectionType dataEntryConnectionType)
        {
            if (!File.Exists(fileName))
            {
                UIManager.ShowErrorMessage(string.Format(MsgResources.FileNotFound, fileName));
                return new Connection[0];
            }

            return Import(Csv.LoadFromFile(fileName, HasHeader), dataEntry, dataEntryConnectionType);
        }

        public Connection[] Import(Csv csv, bool dataEntry, DataEntryConnectionType dataEntryConnectionType)
        {
            // A null Csv gives an empty array with no message, unlike the missing-file and no-rows
            // cases.
            if (csv == null)
            {
                return new Connection[0];
            }

            // This must run before the header is read below, so that a headerless format has named
            // columns for GetData and for the row length check.
            if (!HasHeader)
            {
                csv.SetHeader(GetDynamicHeader());
            }

            // No rows shows an error message and returns before the counters are reset, so they
            // keep the values of the previous run.
            if (csv.Rows.Length == 0)
            {
                UIManager.ShowErrorMessage(MsgResources.UnableToLoadTheData);
                return new Connection[0];
            }

            // GetMapping gets the file's own header only when the format has one and it is not
            // empty; otherwise it gets null.
            string[] csvHeader = null;
            if (HasHeader && csv.Header.Length > 0)
            {
                csvHeader = csv.Header;
            }

            CsvImportMapping mapping = GetMapping(csvHeader);
            // A null mapping ends the import with an empty array and no message.
            if (mapping == null)
            {
                return new Connection[0];
            }

            List<Connection> connections = new List<Connection>();
            ParseCount = 0;
            ErrorCount = 0;
            SkipCount = 0;

            // One-based row number, used only in the error log.
            int i = 0;
            foreach (CsvRow csvRow in csv.Rows)
            {
                i++;
                try
                {
                    // The subclass hook runs first, so the length check and every lookup see the
                    // reshaped row.
                    CsvRow newCsvRow = TransformCsvFormat(csvRow);

                    //To avoid index out of ranges exception when reading the file
                    if (newCsvRow.Values.Length < csv.Header.Length)
                    {
                        // For example, with a five-column header a row of four values counts as
                        // skipped and is never read.
                        SkipCount = SkipCount + 1;
                        continue;
                    }

                    // Every branch below that keeps the row sets ConnectionType again, so this
                    // initial type never survives.
                    Connection connection = ConnectionManager.CreateConnectionInstance(ConnectionType.RDPConfigured);
                    connection.Name = GetData(newCsvRow, csv.Header, mapping.NameFieldName);
                    connection.Description = GetData(newCsvRow, csv.Header, mapping.DescriptionFieldName);

                    // When dataEntry is true, a data entry connection is built whose kind comes
                    // from dataEntryConnectionType; otherwise a plain credential connection is
                    // built.
                    if (dataEntry)
                    {
                        if (dataEntryConnectionType == DataEntryConnectionType.Web)
                        {
                            connection.ConnectionType = ConnectionType.DataEntry;
                            connection.DataEntry.ConnectionTypes.Add(new DataEntryConnectionTypeInfo(DataEntryConnectionType.Web));
                            connection.DataEntry.WebUserName = GetData(newCsvRow, csv.Header, mapping.UserNameFieldName);
                            connection.DataEntry.WebDomain = GetData(newCsvRow, csv.Header, mapping.DomainFieldName);
                            connection.DataEntry.WebPassword = GetData(newCsvRow, csv.Header, mapping.PasswordFieldName);
                            connection.DataEntry.Url = GetData(newCsvRow, csv.Header, mapping.UrlFieldName);
                            connection.OpenEmbedded = true;

                            // Name falls back to the URL, so a row that holds only a URL is still
                            // kept.
                            if (string.IsNullOrEmpty(connection.Name))
                            {
                                connection.Name = connection.DataEntry.Url;
                            }

                            // The row is skipped only when every field read for it came back
                            // empty.
                            if (string.IsNullOrEmpty(connection.Name) && string.IsNullOrEmpty(connection.Description) && string.IsNullOrEmpty(connection.DataEntry.WebUserName) && string.IsNullOrEmpty(connection.DataEntry.WebDomain) && string.IsNullOrEmpty(connection.DataEntry.WebPassword) && string.IsNullOrEmpty(connection.DataEntry.Url))
                            {
                                SkipCount = SkipCount + 1;
                                continue;
                            }
                        }
                        else if (dataEntryConnectionType == DataEntryConnectionType.Serial)
                        {
                            // Serial rows read the software from the name column, the version from
                            // the URL column and the serials from the password column.
                            connection.DataEntry.Software = GetData(newCsvRow, csv.Header, mapping.NameFieldName);
                            connection.DataEntry.SoftwareVersion = GetData(newCsvRow, csv.Header, mapping.UrlFieldName);
                            connection.DataEntry.SoftwareUserName = GetData(newCsvRow, csv.Header, mapping.UserNameFieldName);
                            connection.DataEntry.SoftwareSerials = GetData(newCsvRow, csv.Header, mapping.PasswordFieldName);

                            // A row without software is skipped before any type is set. A kept
                            // serial entry is marked encrypted and, unlike the other branches, is
                            // not set to open embedded.
                            if (string.IsNullOrEmpty(connection.DataEntry.Software))
                            {
                                SkipCount = SkipCount + 1;
                                continue;
                            }

                            connection.Encrypt = true;
                            connection.ConnectionType = ConnectionType.DataEntry;
                            var serialInfo = new DataEntryConnectionTypeInfo(DataEntryConnectionType.Serial);
                            connection.DataEntry.ConnectionTypes.Add(serialInfo);
                        }
                        else
                        {
                            // Every dataEntryConnectionType value other than Web and Serial takes
                            // this credential data entry path.
                            connection.ConnectionType = ConnectionType.DataEntry;
                            connection.DataEntry.ConnectionTypes.Add(new DataEntryConnectionTypeInfo(DataEntryConnectionType.Credential));
                            connection.DataEntry.UserName = GetData(newCsvRow, csv.Header, mapping.UserNameFieldName);
                            connection.DataEntry.Domain = GetData(newCsvRow, csv.Header, mapping.DomainFieldName);
                            connection.DataEntry.Password = GetData(newCsvRow, csv.Header, mapping.PasswordFieldName);
                            connection.DataEntry.Url = GetData(newCsvRow, csv.Header, mapping.UrlFieldName);
                            connection.OpenEmbedded = true;

                            if (string.IsNullOrEmpty(connection.Name))
{
                                connection.Name = connection.DataEntry.Url;
                            }

                            if (string.IsNullOrEmpty(connection.Name) && string.IsNullOrEmpty(connection.Description) && string.IsNullOrEmpty(connection.DataEntry.UserName) && string.IsNullOrEmpty(connection.DataEntry.Domain) && string.IsNullOrEmpty(connection.DataEntry.Password) && string.IsNullOrEmpty(connection.DataEntry.Url))
                            {
                                SkipCount = SkipCount + 1;
                                continue;
                            }
                        }
                    }
                    else
                    {
                        connection.ConnectionType = ConnectionType.Credential;
                        connection.Credentials.UserName = GetData(newCsvRow, csv.Header, mapping.UserNameFieldName);
                        connection.Credentials.Domain = GetData(newCsvRow, csv.Header, mapping.DomainFieldName);
                        connection.Credentials.Password = GetData(newCsvRow, csv.Header, mapping.PasswordFieldName);
                        // Here the URL is stored on the connection itself, not on its credentials.
                        connection.Url = GetData(newCsvRow, csv.Header, mapping.UrlFieldName);

                        if (string.IsNullOrEmpty(connection.Name))
                        {
                            connection.Name = connection.Url;
                        }
                        
                        // The URL is not part of this test, but Name has already taken the URL
                        // when empty. For example, empty name, description, user, domain and
                        // password with URL host give a kept connection named host.
                        if (string.IsNullOrEmpty(connection.Name) && string.IsNullOrEmpty(connection.Description) && string.IsNullOrEmpty(connection.Credentials.UserName) && string.IsNullOrEmpty(connection.Credentials.Domain) && string.IsNullOrEmpty(connection.Credentials.Password))
                        {
                            SkipCount = SkipCount + 1;
                            continue;
                        }
                    }

                    // The group is resolved after the skip tests. An exception here counts the row
                    // as an error, and the row is not added.
                    connection.Group = GetGroup(newCsvRow, csv.Header, mapping.GroupFieldName);
                    connections.Add(connection);

                    ParseCount = ParseCount + 1;
                }
                catch (Exception ex)
                {
                    // An exception in any row is logged with the row number and the loop
                    // continues, so one bad row does not stop the import.
                    ErrorCount = ErrorCount + 1;
                    LogManager.LogSilentError(ex);
                    LogManager.LogSilentError("Import error at row " + i);
                }
            }

            return connections.ToArray();
        }

        /// <summary>
        /// The default passes rows through unchanged. Overrides can rebuild values to fit the
        /// header before any lookup.
        /// </summary>
        public virtual CsvRow TransformCsvFormat(CsvRow row)
        {
            return row;
        }

        /// <summary>
        /// With this default empty header, every row passes the length check but GetData finds no
        /// column, so every row ends up skipped as empty. Headerless subclasses supply their column
        /// names here.
        /// </summary>
        protected virtual string[] GetDynamicHeader()
        {
            return new string[0];
        }
        
        /// <summary>
        /// With no tag or no matching column, returns the main form's current group. On a match it
        /// passes that group and the row's unquoted value to FileUtils.Combine; for example,
        /// Imports and Servers. Unlike GetData, the tag itself is not unquoted before the
        /// case-insensitive comparison.
        /// </summary>
        private static string GetGroup(CsvRow csvRow, string[] header, string tag)
        {
            if (string.IsNullOrEmpty(tag))
            {
                return UIManager.FrmMain.CurrentGroup;
            }

            for (int i = 0; i < header.Length; i++)
            {
                if (StringUtils.RemoveQuotes(header[i]).ToUpperInvariant() == tag.ToUpperInvariant())
                {
                    return FileUtils.Combine(UIManager.FrmMain.CurrentGroup, StringUtils.RemoveQuotes(csvRow.Values[i]));
                }
            }

            return UIManager.FrmMain.CurrentGroup;
        }

        /// <summary>
        /// Receives the file header or null, as described in Import. Returning null cancels the
        /// import.
        /// </summary>
        protected abstract CsvImportMapping GetMapping(string[] csvHeader);

        /// <summary>
        /// Holds the header name read for each connection field. A null or empty name leaves that
        /// field empty, and for the group it puts connections directly in the current group.
        /// </summary>
        public class CsvImportMapping
        {
            /// <summary>
            /// In this short form GroupFieldName and DomainFieldName stay null, so the domain is
            /// never filled and connections go straight into the current group.
            /// </summary>
            public CsvImportMapping(string nameFieldName, string urlFieldName, string userNameFieldName, string passwordFieldName, string descriptionFieldName)
            {
                PasswordFieldName = passwordFieldName;
                UserNameFieldName = userNameFieldName;
                NameFieldName = nameFieldName;
                UrlFieldName = urlFieldName;
                DescriptionFieldName = descriptionFieldName;
            }

            public CsvImportMapping(string groupFieldName, string nameFieldName, string urlFieldName, string userNameFieldName, string domainFieldName, string passwordFieldName, string descriptionFieldName)
            {
                DescriptionFieldName = descriptionFieldName;
                NameFieldName = nameFieldName;
                GroupFieldName = groupFieldName;
                PasswordFieldName = passwordFieldName;
                UrlFieldName = urlFieldName;
                UserNameFieldName = userNameFieldName;
                DomainFieldName = domainFieldName;
            }

            public string DescriptionFieldName { get; private set; }
            public string GroupFieldName { get; private set; }
            public string NameFieldName { get; private set; }
            public string PasswordFieldName { get; private set; }
            public string UrlFieldName { get; private set; }
            public string UserNameFieldName { get; private set; }
            public string DomainFieldName { get; private set; }
        }
    }
}
