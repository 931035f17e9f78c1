/*
 * Describes a software serial data entry and converts its stored XML into HTML, an XML fragment
 * and CSV. Each export parses the XML with SerialDataEntryConfiguration.FromXml. It then splits
 * the Serial text on Environment.NewLine with empty entries removed, so one entry can carry
 * several serial numbers, one per line. The base-class export runs only if FromXml yields null.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Net;
using System.Text;
using System.Xml.Linq;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using DevExpress.Utils;

namespace RemoteDesktopManager.AddOn.SerialDataEntryAddOn
{
    public class SerialDataEntryAddOn : BaseDataEntryAddOn2
    {
        /// <summary>
        /// Returned by AddOnID; a different value would give the add-on a different identity.
        /// </summary>
        public static readonly Guid ADDON_ID = new Guid("{A067CAF6-848A-4f33-9926-D03F9702AAF5}");

        public override string AddOnDescription
        {
            get
            {
                return "Software serial data entry";
            }
        }

        public override Guid AddOnID
        {
            get
            {
                return ADDON_ID;
            }
        }

        /// <summary>
        /// Reports the version of the assembly that contains this add-on type.
        /// </summary>
        public override string AddOnVersion
        {
            get
            {
                return this.GetType().Assembly.GetName().Version.ToString();
            }
        }

        public override Image LargeImage
        {
            get
            {
                return Resources.DataEntrySerialLarge;
            }
        }

        public override string Name
        {
            get
            {
                return "Software/Serial";
            }
        }

        public override Image SmallImage
        {
            get
            {
                return Resources.DataEntrySerialSmall;
            }
        }

        public override IDataEntryEditorUserControl CreateEditor()
        {
            return new FreSerialDataEntryEditor();
        }

        /// <summary>
        /// Produces a div with the given style class around a table: rows for software, version and
        /// registration name, then one row per serial. Only the first serial row carries the label
        /// and later rows get an empty one. So with Serial "AAA\r\nBBB" the table ends with a
        /// labelled AAA row and an unlabelled BBB row.
        /// </summary>
        public override string ExportToHtml(string xml, string htmlStyleName, string password)
        {
            SerialDataEntryConfiguration configuration = SerialDataEntryConfiguration.FromXml(xml);
            if (configuration != null)
            {
                StringBuilder builder = new StringBuilder();

                builder.AppendFormat("<div class=\"DataEntryType {0}\">", htmlStyleName);

                builder.Append("<table>");

                builder.Append(GetRow("Software", UIResources.lblSoftware, configuration.Software));
                builder.Append(GetRow("Version", UIResources.lblVersion, configuration.Version));
                builder.Append(GetRow("RegistrationName", UIResources.lblRegistrationName, configuration.RegistrationName));

                string[] serials = configuration.Serial.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);

                bool first = true;
                foreach (string serial in serials)
                {
                    string serialAnony = serial;
                    if (first)
                    {
                        builder.Append(GetRow("Serial", UIResources.lblSerial, serialAnony));
                        first = false;
                    }
                    else
                    {
                        builder.Append(GetRow("Serial", string.Empty, serialAnony));
                    }
                }

                builder.Append("</table>");

                builder.Append("</div>");

                return builder.ToString();
            }

            return base.ExportToHtml(xml, htmlStyleName, password);
        }

        /// <summary>
        /// Writes a Serial element containing Software, Version, RegistrationName and a Serials
        /// list with one Serial element per non-empty line, each appended on its own line.
        /// </summary>
        public override string ExportToXml(string xml)
        {
            SerialDataEntryConfiguration configuration = SerialDataEntryConfiguration.FromXml(xml);
            if (configuration != null)
            {
                StringBuilder builder = new StringBuilder();

                builder.AppendLine("<Serial>");

                builder.AppendLine(GetXmlNode("Software", configuration.Software));
                builder.AppendLine(GetXmlNode("Version", configuration.Version));
                builder.AppendLine(GetXmlNode("RegistrationName", configuration.RegistrationName));

                string[] serials = configuration.Serial.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);

                builder.AppendLine("<Serials>");
                foreach (string serial in serials)
                {
                    builder.AppendLine(GetXmlNode("Serial", serial));
                }
                builder.AppendLine("</Serials>");

                builder.AppendLine("</Serial>");

                return builder.ToString();
            }

            return base.ExportToXml(xml);
        }

        /// <summary>
        /// Column list that lines up with GetCsvValues: five fixed columns, then SerialNumber1,
        /// SerialNumber2 and so on, one per non-empty serial line. Two serial lines give seven
        /// columns. Blank lines are dropped, so "AAA\r\n\r\nBBB" still gives only SerialNumber1 and
        /// SerialNumber2.
        /// </summary>
        public override string[] GetCsvColumnns(string xml)
        {
            SerialDataEntryConfiguration configuration = SerialDataEntryConfiguration.FromXml(xml);
            if (configuration != null)
            {
                string[] serials = configuration.Serial.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);

                List<string> result = new List<string>(5 + serials.Length);

                result.Add("SerialSoftware");
                result.Add("SerialVersion");
                result.Add("SerialRegistrationName");
                result.Add("SerialExpires");
                result.Add("SerialExpirationDate");

                for (int i = 0; i < serials.Length; i++)
                {
                    int index = i + 1;
                    string str = index.ToString(CultureInfo.InvariantCulture);
                    result.Add("SerialNumber" + str);
                }

                return result.ToArray();
            }

            return null;
        }

        /// <summary>
        /// Values in the same order as GetCsvColumnns; the SerialExpires and SerialExpirationDate
        /// columns always get empty strings.
        /// </summary>
        public override string[] GetCsvValues(string xml)
        {
            SerialDataEntryConfiguration configuration = SerialDataEntryConfiguration.FromXml(xml);
            if (configuration != null)
            {
                string[] serials = configuration.Serial.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);

                List<string> result = new List<string>(5 + serials.Length);
                result.Add(configuration.Software);
                result.Add(configuration.Version);
                result.Add(configuration.RegistrationName);
                result.Add(string.Empty);
                result.Add(string.Empty);
                result.AddRange(serials);

                return result.ToArray();
            }

            return null;
        }

        /// <summary>
        /// Both label and value are HTML-encoded. className is inserted into both class attributes
        /// as given, after "label" and "value".
        /// </summary>
        private static string GetRow(string className, string labelValue, string value)
        {
            return string.Format("<tr><td class=\"label {0}\">{1}</td><td class=\"value {0}\">{2}</td></tr>", className, WebUtility.HtmlEncode(labelValue), WebUtility.HtmlEncode(value));
        }

        /// <summary>
        /// XElement escapes the text for XML, and a null value yields an empty element.
        /// </summary>
        private static string GetXmlNode(string name, string value)
        {
            return new XElement(name, value).ToString();
        }
    }
}
