/*
 * Builds a single self-contained HTML page from a set of entries, with localized password prompts
 * and per-type styles. Export calls WriteBody first, which sends each entry to a generator for its
 * kind (data entry, contact or connection). Along the way that generator collects every type
 * descriptor it uses into two lists owned by Export. WriteEntryStyles then turns those lists into
 * CSS, so styles are emitted only for types that actually appear. The public row and block helpers
 * return or append raw markup fragments. The ExportToHtml methods of the descriptors can reuse
 * them to build their sections, including encrypted values that are revealed in the browser.
 */
using ClientConnectionTypeDescriptor = Daldevel.RemoteDesktopManager.Business.ConnectionTypeDescriptor;
using ClientDataEntryConnectionTypeDescriptor = Daldevel.RemoteDesktopManager.Business.DataEntryConnectionTypeDescriptor;
using EntryConnectionType = Daldevel.RemoteDesktopManager.ConnectionType;

namespace Daldevel.RemoteDesktopManager.Managers
{
    using System;
    using System.Collections.Generic;
    using System.Drawing.Imaging;
    using System.Net;
    using System.Text;
    using Daldevel.RemoteDesktopManager.Business;
    using Daldevel.RemoteDesktopManager.Properties;
    using Daldevel.Utils;

    /// <summary>
    /// Html Export manager
    /// </summary>
    public static class HtmlExportManager
    {
        #region Public Methods

        #region Static

        /// <summary>
        /// Returns the complete page as one string. A non-empty password adds the decryption script
        /// to the head and is handed down to every section writer for protected values. withHeader
        /// controls whether each entry gets its name/group title table.
        /// </summary>
        public static string Export(IEnumerable<Connection> connections, string title, string password, bool withHeader = true)
        {
            var html = new StringBuilder();
            var body = new StringBuilder();
            var style = new StringBuilder();

            // These two lists start empty and are filled as a side effect of WriteBody; they hold
            // each descriptor once, in first-seen order.
            var connectionTypeDescriptors = new List<ClientConnectionTypeDescriptor>();
            var dataEntryConnectionTypeDescriptor = new List<ClientDataEntryConnectionTypeDescriptor>();

            // The body must be generated before the styles, because WriteEntryStyles reads the
            // descriptor lists that only WriteBody populates.
            WriteBody(connections, password, withHeader, connectionTypeDescriptors, dataEntryConnectionTypeDescriptor, body);
            WriteEntryStyles(dataEntryConnectionTypeDescriptor, style, connectionTypeDescriptors);

            html.AppendLine("<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Strict//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-strict.dtd\">");
            html.AppendLine("<html xmlns=\"http://www.w3.org/1999/xhtml\">");

            html.AppendLine("<head>");
            // The title comes from the caller, so it is HTML-encoded before being placed in the
            // title element.
            html.AppendFormat("    <title>{0}</title>", WebUtility.HtmlEncode(title));
            html.AppendLine();
            html.AppendLine("    <meta charset=\"UTF-8\">");
            html.AppendLine();
            // Base stylesheet shared by all exports, loaded from an embedded resource; per-type
            // styles are appended later in a separate style element.
            html.Append(ReportDescriptor.GetCssText("Daldevel.RemoteDesktopManager.Resources.ExportHtmlStyle.css", new Guid("{66079BB7-D174-4E0A-895B-CC9025F52975}")));
            html.AppendLine();

            // Script encryption
            StringBuilder script = new StringBuilder();
            if (!string.IsNullOrEmpty(password))
            {
                // The script template holds %Name% placeholders that are swapped for localized UI
                // strings below; an empty or null password skips the script entirely.
                script.Append(ManifestManager.GetText("Daldevel.RemoteDesktopManager.Resources.jsencryption.js"));
                script.Replace("%PleaseEnterThePassword%", UIResources.lblPleaseEnterThePassword);
                script.Replace("%InvalidDecryptionKey%", UIResources.lblInvalidPassword);
                script.Replace("%EnterPassword%", UIResources.lblEnterPassword);
                script.Replace("%Cancel%", UIResources.butCancel);
                script.Replace("%OK%", UIResources.butOk);
                script.Replace("%BadKey%", UIResources.lblBadKey);
                script.Replace("%DecryptionErrorMaybeBadCipher%", UIResources.lblDecryptionErrorMaybeBadCipher);
                script.Replace("%DecryptionErrorMaybeBadKey%", UIResources.lblDecryptionErrorMaybeBadKey);
                script.Replace("%InvalidKeySizeSpecified%", UIResources.lblInvalidKeySizeSpecified);
                html.Append(script);                
            }

            html.AppendLine();

            // Write styles
            if (style.Length > 0)
            {
                html.AppendLine("<style type=\"text/css\">");
                html.Append(style);
                html.AppendLine();
                html.AppendLine("</style>");
            }

            html.AppendLine("</head>");

            // The body string already carries its own body open and close tags from WriteBody.
            html.Append(body);

            html.AppendLine("</html>");

            return html.ToString();
        }

        /// <summary>
        /// Produces the CSS rule for an entry box icon: the image is resized to 24x24, PNG-encoded
        /// to base64 and inlined as a data URI. The class is "{htmlStyleName}Icon", matching the
        /// div written by WriteItemContentStart. Doubled braces are literal braces inside
        /// string.Format. For example, "Phone" yields a ".PhoneIcon{...}" rule.
        /// </summary>
        public static string GetDefaultHtmlStyle(System.Drawing.Image largeImage, string htmlStyleName)
        {
            var icon = ImageUtils.ResizeImage(largeImage, 24, 24);

            if (icon != null)
            {
                return string.Format(
                    @".{0}Icon{{
    display: block;
	height: 36px;
	width: 36px;
	left: -2px;
	position: absolute;
	border-radius: 3px 0 0 3px;
    -moz-border-radius: 3px 0 0 3px;
    -webkit-border-radius: 3px 0 0 3px;
	top: 8px;
	border: 1px solid silver;
	border-right: none;
	background-color: #F5F5F5;

	background-position: 6px 5px;
    background-repeat: no-repeat;
    background-size: 24px auto;
    background-image:url(data:image/png;base64,{1});}}",
                    htmlStyleName,
                    ImageUtils.ImageToBase64(icon, ImageFormat.Png));
            }

            // When the resize yields null, no rule is produced and the caller appends only an
            // empty line.
            return string.Empty;
        }

        /// <summary>
        /// Inserts all three arguments verbatim. The pre element keeps line breaks in the value, so
        /// any escaping must already be done by the caller.
        /// </summary>
        public static string GetDivLabelValueMemo(string className, string labelValue, string value)
        {
            return string.Format("<div><div class=\"label {0}\">{1}</div><div class=\"value {0}\"><pre>{2}</pre></div></div>", className, labelValue, value);
        }

        public static string GetLabelValueRow(string className, string labelValue, string value)
        {
            return string.Format("<tr><td class=\"label {0}\">{1}</td><td class=\"value {0}\">{2}</td></tr>", className, labelValue, value);
        }

        /// <summary>
        /// Slots 3 and 4 wrap the value in a link to itself when href is true; slots 5 and 6 wrap
        /// it in pre when pre is true. Example: ("DescriptionUrl", "L", "x", true, false) gives a
        /// value cell of &lt;a href = "x"&gt;x&lt;/a&gt;, while pre=true alone gives
        /// &lt;pre&gt;x&lt;/pre&gt;.
        /// </summary>
        public static string GetLabelValueRowAdvanced(string className, string labelValue, string value, bool href = false, bool pre = false)
        {
            return string.Format("<tr><td class=\"label {0}\">{1}</td><td class=\"value {0}\">{5}{3}{2}{4}{6}</td></tr>", className, labelValue, value, href ? string.Format("<a href = \"{0}\">", value) : string.Empty, href ? "</a>" : string.Empty, pre ? "<pre>" : string.Empty, pre ? "</pre>" : string.Empty);
        }

        public static string GetLabelValueRowWithReturns(string className, string labelValue, string value)
        {
            return string.Format("<tr><td class=\"label {0}\">{1}</td><td class=\"value {0}\"><pre>{2}</pre></td></tr>", className, labelValue, value);
        }

        /// <summary>
        /// Returns a placeholder link in place of the value, with the value AES-encrypted under the
        /// password and stored in the span's data attribute. A fresh Guid per call gives each span
        /// a unique id, which is passed to the onclick handler so it can find its own block. Null
        /// or empty data returns an empty string, so row writers that skip empty values will drop
        /// the row.
        /// </summary>
        public static string GetProtectedBlock(string data, string password)
        {
            if (string.IsNullOrEmpty(data))
            {
                return string.Empty;
            }

            return string.Format(
               "<span id=\"{0}\" data=\"{1}\"><a class=\"encrypted\" onclick=\"javascript:decryptText('{0}')\">******</a></span>",
                Guid.NewGuid(),
                 EncryptionUtils.GibberishAesEncrypt(data, password));
        }       

        public static string GetTitleRow(string className, string value)
        {
            return string.Format("<tr><td colspan=\"2\" class=\"value header {0}\">{1}</td></tr>", className, value);
        }

        /// <summary>
        /// The value is used both as the link target and as the visible text, inserted unencoded.
        /// </summary>
        public static string GetTitleRowUrl(string className, string value)
        {
            return string.Format("<tr><td colspan=\"2\" class=\"value {0}\">{2}{1}{3}</td></tr>", className, value,  string.Format("<a href = \"{0}\">", value), "</a>");
        }

        public static string GetValueColumn(string className, string value)
        {
            return string.Format("<td class=\"value {0}\">{1}</td>", className, value);
        }

        /// <summary>
        /// A null date becomes an empty string, which makes WriteLabelRow omit the row; otherwise
        /// the format comes from UIManager.
        /// </summary>
        public static string ToDateString(DateTime? dateTime)
        {
            if (dateTime == null)
            {
                return string.Empty;
            }
            else
            {
                return dateTime.GetValueOrDefault().ToString(UIManager.GetDateFormat());
            }
        }


        /// <summary>
        /// Wraps a prepared section in an entry box with the style's icon and a table. A null or
        /// empty section writes nothing, so no empty box appears.
        /// </summary>
        public static void WriteItemContent(StringBuilder section, string htmlStyleName, StringBuilder div)
        {
            if (section == null || String.IsNullOrEmpty(section.ToString()))
            {
                return;
            }

            WriteItemContentStart(htmlStyleName, true, div);
            div.Append(section);
            WriteItemContentEnd(true, div);
        }

        /// <summary>
        /// Closes what WriteItemContentStart opened: the optional table, then the Container div and
        /// the DataEntryType div. The table flag must match the one passed to the start call, or
        /// the markup will be unbalanced.
        /// </summary>
        public static void WriteItemContentEnd(bool table, StringBuilder div)
        {
            if (div == null)
            {
                return;
            }

            if (table)
            {
                div.Append("</table>");
            }

            div.Append("</div>");
            div.Append("</div>");
        }

        /// <summary>
        /// Opens the outer DataEntryType div, the icon div whose class matches
        /// GetDefaultHtmlStyle's rule, the Container div and, optionally, a table. A null builder
        /// is ignored rather than throwing.
        /// </summary>
        public static void WriteItemContentStart(string htmlStyleName, bool table, StringBuilder div)
        {
            if (div == null)
            {
                return;
            }

            div.AppendFormat("<div class=\"DataEntryType {0}\">", htmlStyleName);
            div.AppendFormat("<div class=\"{0}Icon\"></div>", htmlStyleName);
            div.AppendFormat("<div class=\"Container\">");
            if (table)
            {
                div.AppendFormat("<table>");
            }
        }

        /// <summary>
        /// Rows with null or empty values are skipped entirely, so only fields that have data are
        /// shown.
        /// </summary>
        public static void WriteLabelRow(string className, string label, string value, StringBuilder body)
        {
            if (string.IsNullOrEmpty(value))
            {
                return;
            }

            body.Append(GetLabelValueRow(className, label, value));
        }

        public static void WriteLabelRowWithReturns(string className, string labelValue, string value, StringBuilder div)
        {
            if (string.IsNullOrEmpty(value))
            {
                return;
            }

            div.Append(GetLabelValueRowWithReturns(className, labelValue, value));
        }

        #endregion

        #endregion

        #region Private Methods

        /// <summary>
        /// Variables are expanded into the entry before anything is written, and the returned
        /// connection replaces the parameter. Child connections are written inside the parent's
        /// entry, because the parent's closing WriteEntryEnd comes after the loop. Children use the
        /// sub-connection title style.
        /// </summary>
        private static void GenerateHtmlConnection(Connection connection, bool withHeader, string password, StringBuilder body, List<ClientConnectionTypeDescriptor> connectionTypeDescriptors)
        {
            connection = VariableManager.ApplyVariables(false, false, connection);

            WriteEntryStart(body);

            if (withHeader)
            {
                WriteTitleSection(connection, body);
            }

            WriteGeneralSectionConnection(connection, body);

            WriteConnectionSection(connection, password, body, connectionTypeDescriptors);

            foreach (var subConnection in connection.Children)
            {
                WriteEntryStart(body);

                if (withHeader)
                {
                    WriteTitleSection(subConnection, body, true);
                }

                WriteGeneralSectionConnection(subConnection, body);

                WriteConnectionSection(subConnection, password, body, connectionTypeDescriptors);

                WriteEntryEnd(body);
            }

            WriteEntryEnd(body);
        }

        /// <summary>
        /// Contacts get the common title and connection-type section, with a general section of
        /// their own.
        /// </summary>
        private static void GenerateHtmlContact(Connection connection, bool withHeader, string password, StringBuilder body, List<ClientConnectionTypeDescriptor> connectionTypeDescriptors)
        {
            WriteEntryStart(body);
            if (withHeader)
            {
                WriteTitleSection(connection, body);
            }

            WriteGeneralSectionContact(body);

            WriteConnectionSection(connection, password, body, connectionTypeDescriptors);

            WriteEntryEnd(body);
        }

        /// <summary>
        /// Data entries use their own descriptor list, so their styles are gathered apart from
        /// connection styles.
        /// </summary>
        private static void GenerateHtmlDataEntry(Connection connection, bool withHeader, string password, StringBuilder body, List<ClientDataEntryConnectionTypeDescriptor> dataEntryConnectionTypeDescriptors)
        {
            WriteEntryStart(body);

            if (withHeader)
            {
                WriteTitleSection(connection, body);
            }

            WriteGeneralSectionDataEntry(connection, body);

            WriteDataEntrySection(connection, password, body, dataEntryConnectionTypeDescriptors);

            WriteEntryEnd(body);
        }

        /// <summary>
        /// Dispatches on the entry's type: data entries and contacts have their own generators,
        /// session tools produce no output, and every other type is written as a connection.
        /// </summary>
        private static void WriteBody(IEnumerable<Connection> connections,
            string password,
            bool withHeader,
            List<ClientConnectionTypeDescriptor> connectionTypeDescriptors,
            List<ClientDataEntryConnectionTypeDescriptor> dataEntryConnectionTypeDescriptor,
            StringBuilder body)
        {
            body.AppendLine("<body>");
            connections.ForEach(
                c =>
                {
                    if (c.ConnectionType == EntryConnectionType.DataEntry)
                    {
                        GenerateHtmlDataEntry(c, withHeader, password, body, dataEntryConnectionTypeDescriptor);
                    }
                    else if (c.ConnectionType == EntryConnectionType.Contact)
                    {
                        GenerateHtmlContact(c, withHeader, password, body, connectionTypeDescriptors);
                    }
                    else if (c.ConnectionType == EntryConnectionType.SessionTool)
                    {
                    }
                    else
                    {
                        GenerateHtmlConnection(c, withHeader, password, body, connectionTypeDescriptors);
                    }
                });
            body.AppendLine("</body>");

        }

        /// <summary>
        /// Picks one description source in priority order: plain text, then RTF converted to text,
        /// then the formatted URL as a link. Only the first non-empty source is shown. The text is
        /// encoded and wrapped in pre so its line breaks survive.
        /// </summary>
        private static void WriteConnectionDescription(Connection connection, StringBuilder body)
        {
            if (!string.IsNullOrEmpty(connection.Description))
            {
                body.Append(GetLabelValueRowAdvanced("DescriptionText", UIResources.lblDescription, WebUtility.HtmlEncode(connection.Description), false, true));
            }
            else if (!string.IsNullOrEmpty(connection.DescriptionRtf))
            {
                var txt = Daldevel.RemoteDesktopManager.Business.RtfHelper.ToText(connection.DescriptionRtf);
                body.Append(GetLabelValueRowAdvanced("DescriptionRtf", UIResources.lblDescription, WebUtility.HtmlEncode(txt), false, true));
            }
            else if (!string.IsNullOrEmpty(connection.DescriptionUrl))
            {
                body.Append(GetLabelValueRowAdvanced("DescriptionUrl", UIResources.lblDescription, WebUtility.HtmlEncode(connection.DescriptionUrlFormatted), true, false));
            }
        }

        /// <summary>
        /// The descriptor is looked up by type and subtype; if none is found, nothing is written
        /// and nothing is recorded. The Contains check keeps each descriptor once, so its style is
        /// emitted a single time even when many entries share it.
        /// </summary>
        private static void WriteConnectionSection(Connection connection,
            string password,
            StringBuilder body,
            List<ClientConnectionTypeDescriptor> connectionTypeDescriptors)
        {
            var connectionTypeDescriptor = ConnectionTypeManager.Find(connection.ConnectionType, connection.ConnectionSubType);
            if (connectionTypeDescriptor != null)
            {
                if (!connectionTypeDescriptors.Contains(connectionTypeDescriptor))
                {
                    connectionTypeDescriptors.Add(connectionTypeDescriptor);
                }

                body.AppendLine(connectionTypeDescriptor.ExportToHtml(connection, password));
            }
        }

        /// <summary>
        /// A data entry can carry several connection types, and each one writes its own section. A
        /// type with no descriptor is logged and skipped, so the export continues without it.
        /// </summary>
        private static void WriteDataEntrySection(Connection connection,
            string password,
            StringBuilder body,
            List<ClientDataEntryConnectionTypeDescriptor> dataEntryConnectionTypeDescriptors)
        {
            connection.DataEntry.ConnectionTypes.ForEach(
                connectionType =>
                {
                    var dataEntryConnectionTypeDescriptor = DataEntryConnectionTypeManager.Find(connectionType.DataEntryConnectionType, connectionType.SubConnectionType);
                    if (dataEntryConnectionTypeDescriptor != null)
                    {
                        if (!dataEntryConnectionTypeDescriptors.Contains(dataEntryConnectionTypeDescriptor))
                        {
                            dataEntryConnectionTypeDescriptors.Add(dataEntryConnectionTypeDescriptor);
                        }

                        body.AppendLine(dataEntryConnectionTypeDescriptor.ExportToHtml(connection, password));
                    }
                    else
                    {
                        LogManager.LogInfo(string.Format("No type descriptor for {0}-{1}", connectionType.DataEntryConnectionType, connectionType.SubConnectionType));
                    }
                });
        }

        /// <summary>
        /// Closes the outer DataEntry or DataEntrySubConnection div that WriteEntryTitleStart
        /// leaves open.
        /// </summary>
        private static void WriteEntryEnd(StringBuilder body)
        {
            body.AppendLine("</div>");
        }

        private static void WriteEntryStart(StringBuilder body)
        {
        }

        /// <summary>
        /// Order of the emitted CSS: connection type styles, then data entry styles, then the two
        /// generic icon rules "General" and "Phone" built from embedded images. "General" matches
        /// the class used by the general sections below.
        /// </summary>
        private static void WriteEntryStyles(List<ClientDataEntryConnectionTypeDescriptor> dataEntryConnectionTypeDescriptor, StringBuilder style, List<ClientConnectionTypeDescriptor> connectionTypeDescriptors)
        {
            // Write Connection styles
            connectionTypeDescriptors.ForEach(connectionTypeDescriptor =>
            {
                style.AppendLine(connectionTypeDescriptor.GetHtmlStyle());
            });

            // Write data entries styles
            dataEntryConnectionTypeDescriptor.ForEach(connectionTypeDescriptor =>
            {
                style.AppendLine(connectionTypeDescriptor.GetHtmlStyle());
            });

            // Generic
            style.AppendLine(GetDefaultHtmlStyle(Resources.InformationLarge, "General"));
            style.AppendLine(GetDefaultHtmlStyle(Resources.PhoneLarge, "Phone"));
        }

        /// <summary>
        /// Closes only the table and the DataEntryInfos div. The outer entry div stays open so the
        /// sections can be written inside it, until WriteEntryEnd closes it.
        /// </summary>
        private static void WriteEntryTitleEnd(StringBuilder body)
        {
            body.AppendLine("</table>");
            body.AppendLine("</div>");
        }

        /// <summary>
        /// Sub-connections get a different outer class so nested entries can be styled apart from
        /// top-level ones.
        /// </summary>
        private static void WriteEntryTitleStart(StringBuilder body, bool isSubConnection = false)
        {
            body.AppendFormat(!isSubConnection ? "<div class=\"DataEntry\">" : "<div class=\"DataEntrySubConnection\">");
            body.AppendLine("<div class=\"DataEntryInfos\">");
            body.AppendLine("<table>");
        }

        /// <summary>
        /// Rows are gathered in a separate builder first, so the General box is opened only when at
        /// least one row exists.
        /// </summary>
        private static void WriteGeneralSectionConnection(Connection connection, StringBuilder body)
        {
            var section = new StringBuilder();

            WriteConnectionDescription(connection, body);

            WriteLabelRow("Expiration", UIResources.lblExpiration, ToDateString(connection.MetaInformation.Expiration), section);

            // An entry without an expiration date produces no General box at all.
            if (String.IsNullOrEmpty(section.ToString()))
            {
                return;
            }

            WriteItemContentStart("General", true, body);

            body.Append(section);

            WriteItemContentEnd(true, body);
        }

        /// <summary>
        /// Uses the same collect-then-check pattern as the other general sections: the box is
        /// written only if the section builder holds content.
        /// </summary>
        private static void WriteGeneralSectionContact(StringBuilder body)
        {
            var section = new StringBuilder();

            if (String.IsNullOrEmpty(section.ToString()))
            {
                return;
            }

            WriteItemContentStart("General", true, body);

            body.Append(section);

            WriteItemContentEnd(true, body);
        }

        /// <summary>
        /// Collects website, expiration, description, employee and machine name rows. Each field is
        /// HTML-encoded and skipped when empty, and the General box is written only if at least one
        /// row was produced.
        /// </summary>
        private static void WriteGeneralSectionDataEntry(Connection connection, StringBuilder body)
        {
            var section = new StringBuilder();

            WriteLabelRow("Url", UIResources.lblWebsite, WebUtility.HtmlEncode(connection.DataEntry.Url), section);
            WriteLabelRow("Expiration", UIResources.lblExpiration, ToDateString(connection.MetaInformation.Expiration), section);

            WriteConnectionDescription(connection, section);

            WriteLabelRow("Employee", UIResources.lblEmployee, WebUtility.HtmlEncode(connection.DataEntry.Employee), section);
            WriteLabelRow("MachineName", UIResources.lblMachineName, WebUtility.HtmlEncode(connection.DataEntry.Host), section);

            if (String.IsNullOrEmpty(section.ToString()))
            {
                return;
            }

            WriteItemContentStart("General", true, body);

            body.Append(section);

            WriteItemContentEnd(true, body);
        }

        /// <summary>
        /// Writes the title table with the expanded name and main group. The connection type row
        /// appears only for real connections, since contacts and data entries are identified by
        /// their own sections.
        /// </summary>
        private static void WriteTitleSection(Connection connection, StringBuilder body, bool isSubConnection = false)
        {
            WriteEntryTitleStart(body, isSubConnection);
            body.Append(GetTitleRow("Name", WebUtility.HtmlEncode(connection.NameExpanded)));
            body.Append(GetTitleRow("Group", WebUtility.HtmlEncode(connection.GroupMain)));
            if (connection.ConnectionType != EntryConnectionType.Contact && connection.ConnectionType != EntryConnectionType.DataEntry)
            {
                body.Append(GetTitleRow("ConnectionType", WebUtility.HtmlEncode(ConnectionTypeManager.GetTypeName(connection))));
            }
            WriteEntryTitleEnd(body);
        }

        #endregion
    }
}
