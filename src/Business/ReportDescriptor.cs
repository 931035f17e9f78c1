using System;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Frames.Embedded;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// Represents a Report
    /// </summary>
    public class ReportDescriptor
    {
        private string m_title;

        #region Properties

        /// <summary>
        /// Category of the Report
        /// </summary>
        public ReportCategory Category { get; set; }

        /// <summary>
        /// Style name for HTML Report generation
        /// </summary>
        public virtual string CssName { get { return "ReportCss"; } }

        /// <summary>
        /// Gets the report description.
        /// </summary>
        /// <value>The report description.</value>
        public string Description { get; protected set; }

        /// <summary>
        /// Gets the report large image.
        /// </summary>
        /// <value>The report large image.</value>
        public System.Drawing.Image ImageLarge { get; protected set; }

        /// <summary>
        /// Gets the report small image.
        /// </summary>
        /// <value>The report small image.</value>
        public System.Drawing.Image ImageSmall { get; protected set; }

        /// <summary>
        /// Gets whether the report is customizable
        /// </summary>
        /// <value><c>true</c> if the report is customizable; otherwise, <c>false</c>.</value>
        public virtual bool IsCustomizable
        {
            get { return true; }
        }

        /// <summary>
        /// Gets whether the report is enabled
        /// </summary>
        /// <value><c>true</c> if the report is enabled; otherwise, <c>false</c>.</value>
        public virtual bool IsEnabled
        {
            get { return true; }
        }

        /// <summary>
        /// Determines if the report is Security Group Supported
        /// </summary>
        public virtual bool IsSecuritySupported
        {
            get { return false; }
        }

        /// <summary>
        /// Determines if the report is vault supported
        /// </summary>
        public virtual bool IsVaultSupported
        {
            get { return false; }
        }

        /// <summary>
        /// Gets whether the report is visible
        /// </summary>
        /// <value><c>true</c> if the report is visible; otherwise, <c>false</c>.</value>
        public virtual bool IsVisible
        {
            get { return true; }
        }

        /// <summary>
        /// Gets the report name.
        /// </summary>
        /// <value>The report name.</value>
        public string Name { get; protected set; }

        /// <summary>
        /// Gets the report UID.
        /// </summary>
        /// <value>The report UID.</value>
        public virtual Guid ReportID
        {
            get { return Guid.Empty; }
        }

        /// <summary>
        /// Gets or Sets the Report Title
        /// </summary>
        public virtual string Title
        {
            // An empty or null title falls back to the report name, so Title is never blank while
            // Name is set.
            get { return string.IsNullOrEmpty(m_title) ? Name : m_title; }
            protected set { m_title = value; }
        }

        #endregion

        protected ReportDescriptor()
        {
            ImageLarge = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonReportsLarge;
            ImageSmall = Daldevel.RemoteDesktopManager.Properties.Resources.RibbonReportsSmall;
        }

        /// <summary>
        /// Return Content of a CSS file
        /// </summary>
        /// <param name="defaultFileName">Css File name</param>
        /// <param name="reportID">Id of the report</param>
        /// <returns>If the file is in the Global Options then return that file content.
        /// If the option is not set then check embeded resources for "defaultFileName".
        /// If nothing is found return string.Empty</returns>
        public static string GetCssText(string defaultFileName, Guid reportID)
        {
            // Lookup order is the report's CSS from the options, then the embedded template
            // resource, then a resource named exactly as given; the first non-empty result wins.
            var output = ReportManager.GetOptionReportCSS(reportID);
            if (!string.IsNullOrEmpty(output))
                return output;

            // ".css" is appended only when missing, so "ReportCss" and "ReportCss.css" both
            // resolve to "...Templates.ReportCss.css".
            output = ManifestManager.GetText("Daldevel.RemoteDesktopManager.Resources.Templates." + defaultFileName + (!defaultFileName.EndsWith(".css") ? ".css" : string.Empty));
            if (!string.IsNullOrEmpty(output))
                return output;

            output = ManifestManager.GetText(defaultFileName);

            // Never returns null, so callers can append the result directly.
            return string.IsNullOrEmpty(output) ? string.Empty : output;
        }

        /// <summary>
        /// Configure the report execution. This method must be used to ask for parameters to the user that are required by the report execution.
        /// </summary>
        /// <returns>Report parameters</returns>
        public virtual ReportParameterInfo Configure()
        {
            return new ReportParameterInfo();
        }

        /// <summary>
        /// Executes the report and generate the result based on the specified parameters. 
        /// </summary>
        public virtual bool Execute()
        {
            // A null parameter from Configure means the user cancelled, and nothing is opened.
            var parameter = Configure();

            if (parameter == null) return false;

            // GetData may show a dialog; a null result means cancelled or no data.
            var data = GetData(parameter);

            if (data == null)
            {
                return false;
            }

            var result = Generate(data, parameter);

            // A report with empty content is not shown in the viewer.
            if (result == null || string.IsNullOrEmpty(result.Content))
            {
                return false;
            }

            EmbeddedViewManager.Open(null, new FreEmbeddedReportViewer(this, result), false, OpenConnectionMode.Default, false, ImageSmall);
            return true;
        }

        /// <summary>
        /// Generate a report based on an up to date Data set.
        /// </summary>
        /// <param name="reportParameterInfo">The report parameter info.</param>
        /// <returns></returns>
        public virtual ReportResult Refresh(ReportParameterInfo reportParameterInfo)
        {
            // Unlike Execute, this does not check for null data; each Generate override decides
            // what to return for it.
            var data = GetData(reportParameterInfo);
            return Generate(data, reportParameterInfo);
        }


        /// <summary>
        /// Executes the report and generate the result based on the specified parameters. 
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="parameter">The parameter.</param>
        /// <returns></returns>
        protected virtual ReportResult Generate(object data, ReportParameterInfo parameter)
        {
            // The base result has no content, so Execute returns false for a descriptor that does
            // not override Generate.
            return new ReportResult(this, null, parameter);
        }

        /// <summary>
        /// Gets the data.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <returns></returns>
        protected virtual object GetData(ReportParameterInfo parameter)
        {
            return null;
        }

        /// <summary>
        /// Return HTML attribute
        /// </summary>
        /// <param name="id">ID for attribute</param>
        /// <param name="classId">Class for attribute</param>
        /// <returns>Return the HtmlAttributes for id and classId</returns>
        protected static string HtmlAttributes(string id, string classId = null)
        {
            // Either part is left out when empty; with both empty the result is empty and callers
            // write the bare tag.
            var attribute = string.Empty;

            if (!string.IsNullOrEmpty(id))
            {
                attribute += string.Format(@" id=""{0}""", id);
            }

            if (!string.IsNullOrEmpty(classId))
            {
                attribute += string.Format(@" class=""{0}""", classId);
            }

            // Trim drops the leading space, so id "a" and class "b" yield: id="a" class="b".
            return attribute.Trim();
        }

        /// <summary>
        /// Generate the HTML footer
        /// </summary>
        /// <param name="content">Generated output</param>
        protected static void HtmlFooter(StringBuilder content)
        {
            content.Append("\r\n</body>\r\n</html>\r\n");
        }

        /// <summary>
        /// Generate a HTML H1 tag
        /// </summary>
        /// <param name="content">HTML Report buider</param>
        /// <param name="value">Value of the H1</param>
        /// <param name="id">Id attribute value of the tag (Optional)</param>
        /// <param name="classId">Class attribute value of the tag (Optional)</param>
        protected static void HtmlH1(StringBuilder content, string value, string id = null, string classId = null)
        {
            var attribute = HtmlAttributes(id, classId);

            if (string.IsNullOrEmpty(attribute))
            {
                // The value is written as given; callers must HTML-encode it themselves.
                content.AppendFormat("    <h1>{0}</h1>\r\n", value);
            }
            else
            {
                content.AppendFormat("    <h1 {0}>{1}</h1>\r\n", attribute, value);
            }
        }

        /// <summary>
        /// Generate the HTML header
        /// </summary>
        /// <param name="content">Generated output</param>
        /// <param name="title">Report title</param>
        /// <param name="cssName">CSS file name used</param>
        /// <param name="reportID">ID of the report</param>
        protected static void HtmlHeader(StringBuilder content, string title, string cssName, Guid reportID)
        {
            // The title is inserted without encoding.
            content.AppendLine(@"<!DOCTYPE html PUBLIC ""-//W3C//DTD XHTML 1.0 Transitional//EN"" ""http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd"">

<html xmlns=""http://www.w3.org/1999/xhtml"">
    <head>
      <meta http-equiv=""Content-Type"" content=""text/html; charset=utf8"" />
      <title>" + title + "</title>");

            // The ".css" suffix is added here, so cssName is passed without an extension.
            if (!string.IsNullOrEmpty(cssName))
            {
                // The stylesheet text is appended as it is loaded, with no surrounding style tag
                // added here.
                HtmlTemplate(content, cssName + ".css", reportID);
            }

            content.AppendLine(@"
    </head>
    <body>");
        }

        /// <summary>
        /// Generate a HTML LI tag (End)
        /// </summary>
        /// <param name="content">HTML Report buider</param>
        protected static void HtmlLiEnd(StringBuilder content)
        {
            content.Append(@"    </li>
");
        }

        /// <summary>
        /// Generate a HTML LI tag (Start)
        /// </summary>
        /// <param name="content">HTML Report buider</param>
        protected static void HtmlLiStart(StringBuilder content)
        {
            content.Append(@"    <li>
");
        }

        /// <summary>
        /// Generate a HTML TD tag
        /// </summary>
        /// <param name="content">HTML Report buider</param>
        /// <param name="value">Value of the TD</param>
        /// <param name="id">Id attribute value of the tag (Optional)</param>
        /// <param name="classId">Class attribute value of the tag (Optional)</param>
        protected static void HtmlTableColumn(StringBuilder content, string value, string id = null, string classId = null)
        {
            var attribute = HtmlAttributes(id, classId);

            if (string.IsNullOrEmpty(attribute))
            {
                content.AppendFormat("    <td>{0}</td>\r\n", value);
            }
            else
            {
                content.AppendFormat("    <td {0}>{1}</td>\r\n", attribute, value);
            }
        }

        /// <summary>
        /// Generate a HTML TD tag (End)
        /// </summary>
        /// <param name="content">HTML Report buider</param>
        protected static void HtmlTableColumnEnd(StringBuilder content)
        {
            content.Append(@"    </td>
");
        }

        /// <summary>
        /// Wraps the value in an anchor whose query string carries the encoded link; value and link
        /// are HTML-encoded here, unlike HtmlTableColumn.
        /// </summary>
        protected static void HtmlTableColumnLink(StringBuilder content, string value, string link, string id = null, string classId = null)
        {
            var attribute = HtmlAttributes(id, classId);

            value = string.Format(@"<a href=""http://internal.rdm.com?connection={1}"" title=""{0}"">{0}</a>", WebUtility.HtmlEncode(value), WebUtility.HtmlEncode(link));

            if (string.IsNullOrEmpty(attribute))
            {
                content.AppendFormat("    <td>{0}</td>\r\n", value);
            }
            else
            {
                content.AppendFormat("    <td {0}>{1}</td>\r\n", attribute, value);
            }
        }

        /// <summary>
        /// Wraps the value in an anchor to the entry's open URI; value and URI are HTML-encoded
        /// here, so callers must not encode them again.
        /// </summary>
        protected static void HtmlTableColumnURL(StringBuilder content, string value, Connection connection, string id = null, string classId = null)
        {
            var attribute = HtmlAttributes(id, classId);

            value = string.Format(@"<a href=""{1}"" title=""{0}"">{0}</a>", WebUtility.HtmlEncode(value), WebUtility.HtmlEncode(Convert.ToString(ProtocolHandlerManager.GenerateOpenUri(connection))));

            if (string.IsNullOrEmpty(attribute))
            {
                content.AppendFormat("    <td>{0}</td>\r\n", value);
            }
            else
            {
                content.AppendFormat("    <td {0}>{1}</td>\r\n", attribute, value);
            }
        }

        /// <summary>
        /// Opens a cell for caller-written content; it must be closed with HtmlTableColumnEnd.
        /// </summary>
        protected static void HtmlTableColumnStart(StringBuilder content, string id = null, string classId = null)
        {
            var attribute = HtmlAttributes(id, classId);

            if (string.IsNullOrEmpty(attribute))
            {
                content.Append(@"    <td>
");
            }
            else
            {
                content.AppendFormat("    <td {0}>\r\n", attribute);
            }
        }

        /// <summary>
        /// Generate a HTML TABLE tag (End)
        /// </summary>
        /// <param name="content">HTML Report buider</param>
        protected static void HtmlTableEnd(StringBuilder content)
        {
            // No trailing newline is written, unlike the other closing tags.
            content.Append("  </table>");
        }

        /// <summary>
        /// Generate a HTML Table Header from string array of column titles.
        /// </summary>
        /// <param name="content">HTML Report buider</param>
        /// <param name="strings">Array of string for column title</param>
        /// <param name="classId">Class attribute value of the tag (Optional)</param>
        protected static void HtmlTableHeader(StringBuilder content, string[] strings, string classId = null)
        {
            // Header titles are written through HtmlTableColumn, so they are not encoded and use
            // td cells inside a row that takes the given class.
            HtmlTableRowStart(content, classId);
            foreach (string s in strings)
            {
                HtmlTableColumn(content, s);
            }
            HtmlTableRowEnd(content);
        }

        /// <summary>
        /// Generate a HTML TR tag (End)
        /// </summary>
        /// <param name="content">HTML Report buider</param>
        protected static void HtmlTableRowEnd(StringBuilder content)
        {
            content.Append(@"  </tr>
");
        }

        /// <summary>
        /// Generate a HTML TR tag (Start)
        /// </summary>
        /// <param name="content">HTML Report buider</param>
        /// <param name="classId">Class attribute value of the tag (Optional)</param>
        protected static void HtmlTableRowStart(StringBuilder content, string classId = null)
        {
            var attribute = HtmlAttributes(null, classId);

            if (string.IsNullOrEmpty(attribute))
            {
                content.Append(@"  <tr>
");
            }
            else
            {
                content.AppendFormat("  <tr {0}>\r\n", attribute.Trim());
            }
        }

        /// <summary>
        /// Generate a HTML TABLE tag (Start)
        /// </summary>
        /// <param name="content">HTML Report buider</param>
        /// <param name="id">Id attribute value of the tag (Optional)</param>
        /// <param name="classId">Class attribute value of the tag (Optional)</param>
        protected static void HtmlTableStart(StringBuilder content, string id = null, string classId = null)
        {
            var attribute = HtmlAttributes(id, classId);

            if (string.IsNullOrEmpty(attribute))
            {
                content.Append(@"  <table>
");
            }
            else
            {
                content.AppendFormat("  <table {0}>\r\n", attribute.Trim());
            }
        }

        /// <summary>
        /// Appends nothing when no CSS text is found at all.
        /// </summary>
        protected static void HtmlTemplate(StringBuilder content, string defaultFileName, Guid reportID)
        {
            string str = GetCssText(defaultFileName, reportID);
            if (!string.IsNullOrEmpty(str))
            {
                content.Append(str);
            }
        }

        /// <summary>
        /// Generate a HTML UL tag (End)
        /// </summary>
        /// <param name="content">HTML Report buider</param>
        protected static void HtmlUlEnd(StringBuilder content)
        {
            content.Append(@"    </ul>
");
        }

        /// <summary>
        /// Generate a HTML UL tag (Start)
        /// </summary>
        /// <param name="content">HTML Report buider</param>
        protected static void HtmlUlStart(StringBuilder content)
        {
            content.Append(@"    <ul>
");
        }
    }
}
