/*
 * Builds HTML reports as text in a caller-owned StringBuilder. Export wraps a data source's
 * information HTML in a complete XHTML page. The public builders append table fragments, and the
 * private BeginTag family writes only opening tags. A section is written as BeginTable, then any
 * AddRow, AddRowBarChart or AddHeaderRow calls, then EndTable, which closes the tbody, table and
 * div that BeginTable opened. Labels, values and tooltips are written into the markup exactly as
 * given.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using Daldevel.RemoteDesktopManager.Business.DataSources;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class DataSourceInformationManager
    {




        /// <summary>
        /// Returns null for a null data source. Otherwise the page title is "Name
        /// (DataSourceType)", and the body is the HTML from the data source's Information object,
        /// inserted unchanged.
        /// </summary>
        public static string Export(BaseConnectionDataSource dataSource)
        {
            if (dataSource == null)
            {
                return null;
            }

            StringBuilder sb = new StringBuilder();

            string html = dataSource.Information.GetHtml();


            sb.AppendLine("<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Strict//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-strict.dtd\">");
            sb.AppendLine("<html xmlns=\"http://www.w3.org/1999/xhtml\">");
            sb.AppendLine("<head>");
            sb.AppendFormat("    <title>{0} ({1})</title>", dataSource.Name, dataSource.DataSourceType);
            sb.AppendLine();
            // Whatever text ManifestManager returns for this embedded stylesheet resource name is
            // appended directly inside the head element, so it must already be valid head markup.
            sb.Append(ManifestManager.GetText("Daldevel.RemoteDesktopManager.Resources.MyDataSourceInformationHtmlStyle.css"));
            sb.AppendLine();
            sb.AppendLine("</head>");
            sb.AppendLine("<body>");
            sb.Append(html);
            sb.AppendLine();
            sb.AppendLine("</body>");
            sb.AppendLine("</html>");
            return sb.ToString();


        }

        /// <summary>
        /// Opens a div with cssClass1, adds an optional title div, then opens a table with
        /// cssClass3 and its tbody. When name is null or empty, AddHeader writes no title. Every
        /// call must be followed by EndTable, or the div, table and tbody stay open.
        /// </summary>
        public static void BeginTable(StringBuilder sb, string name = null, string cssClass1 = "Container", string cssClass2 = "title", string cssClass3 = null)
        {
            if (sb == null)
            {
                return;
            }
            BeginDiv(sb, cssClass1);
            AddHeader(sb, name, cssClass2);
            BeginTable2(sb, cssClass3);
        }

     
        /// <summary>
        /// Writes a label cell plus a bar cell spanning two columns, so the row lines up with the
        /// three-column rows from AddRow. Unlike the other builders, this method does not check sb
        /// for null.
        /// </summary>
        public static void AddRowBarChart(StringBuilder sb, string label, double percent, string description)
        {
            sb.AppendLine("<tr>");
            sb.AppendFormat("<td class=\"label small\">{0}</td>", label);
            sb.AppendLine();
            sb.AppendLine("<td class=\"blank\" colspan=\"2\">");
            sb.AppendLine("<div class=\"colcontainer\">");
            // Width uses one decimal place: 42.345 becomes "width: 42.3%". At 100 or above, the
            // class becomes "col green full". Values over 100 are not capped.
            sb.AppendFormat("<div class=\"col green{2}\" style=\"width: {0:0.0}%; \"><span style=\"white-space: pre;\">{1}</span></div>", percent, description, (percent >= 100 ? " full" : string.Empty));
            sb.AppendLine();
            sb.AppendLine("</div>");
            sb.AppendLine("</td>");
            sb.AppendLine("</tr>");
        }

        /// <summary>
        /// Always writes three cells: label, value and subvalue. A title attribute is added only
        /// when the matching tooltip is non-empty. An empty subValue still emits an empty cell, so
        /// the columns stay aligned.
        /// </summary>
        public static void AddRow(StringBuilder sb, string label, string value, string subValue = null, string valueToolTip = null, string subValueToolTip = null)
        {
            if (sb == null)
            {
                return;
            }

            sb.AppendLine("<tr>");
            sb.AppendFormat("<td class=\"label small\">{0}</td>", label);
            sb.AppendLine();
            sb.AppendFormat("<td class=\"value\"{1}>{0}</td>",value, (string.IsNullOrEmpty(valueToolTip) ? string.Empty : string.Format(" title=\"{0}\"", valueToolTip)));
            sb.AppendLine();


            if (string.IsNullOrEmpty(subValue))
            {
                sb.Append("<td></td>");
            }
            else
            {
                sb.AppendFormat("<td class=\"subvalue\"{1}>{0}</td>", subValue, (string.IsNullOrEmpty(subValueToolTip) ? string.Empty : string.Format(" title=\"{0}\"", subValueToolTip)));
            }
            sb.AppendLine();
            sb.AppendLine("</tr>");
        }

        /// <summary>
        /// Shows a flag as a filled square with class "value success" for true, or an empty square
        /// with class "value fail" for false. The third column follows the same rules as the string
        /// overload, but has no tooltip.
        /// </summary>
        public static void AddRow(StringBuilder sb, string label, bool value, string subValue = null)
        {
            if (sb == null)
            {
                return;
            }

            sb.AppendLine("<tr>");
            sb.AppendFormat("<td class=\"label small\">{0}</td>", label);
            sb.AppendLine();
            sb.AppendFormat("<td class=\"value {0}\">{1}</td>", value ? "success" : "fail", value ? "■" : "□");
            sb.AppendLine();

            if (string.IsNullOrEmpty(subValue))
            {
                sb.Append("<td></td>");
            }
            else
            {
                sb.AppendFormat("<td class=\"subvalue\">{0}</td>", subValue);
            }
            sb.AppendLine();

            sb.AppendLine("</tr>");
        }

        /// <summary>
        /// Writes a blank spacer row. The default span of 3 matches the three cells written by the
        /// other AddRow overloads.
        /// </summary>
        public static void AddRow(StringBuilder sb, int colSpan = 3)
        {
            if (sb == null)
            {
                return;
            }

            sb.AppendLine("<tr>");
            sb.AppendFormat("<td class=\"blank\" colspan=\"{0}\" />", colSpan);
            sb.AppendLine();
            sb.AppendLine("</tr>");
        }

        /// <summary>
        /// Writes one cell per value, and the first cell can have its own CSS class. The input is
        /// copied to a list first, so counting, taking the first item and skipping over it all read
        /// the same materialized items. An empty sequence writes nothing, not even an empty row.
        /// </summary>
        public static void AddRow(StringBuilder sb, IEnumerable<string> values, string cssClassFirstItem = "value", string cssClass = "value")
        {
            values = values.ToList();
            if (values.Count() == 0)
            {
                return;
            }
            sb.AppendLine("<tr>");


            string first = values.First();
            sb.AppendFormat("<td class=\"{1}\">{0}</td>", first, cssClassFirstItem);
            sb.AppendLine();
            values.Skip(1).ForEach(v =>
            {
                sb.AppendFormat("<td class=\"{1}\">{0}</td>", v, cssClass);
                sb.AppendLine();
            });

            sb.AppendLine("</tr>");
        }

        /// <summary>
        /// Same layout as the list overload of AddRow, but the first cell gets the extra "small"
        /// class, matching the label cells of AddRow. An empty sequence writes nothing.
        /// </summary>
        public static void AddHeaderRow(StringBuilder sb, IEnumerable<string> values, string cssClass = "label")
        {
            values = values.ToList();
            if (values.Count() == 0)
            {
                return;
            }
            sb.AppendLine("<tr>");


            string first = values.First();
            sb.AppendFormat("<td class=\"{1} small\">{0}</td>", first, cssClass);
            sb.AppendLine();
            values.Skip(1).ForEach(v =>
            {
                sb.AppendFormat("<td class=\"{1}\">{0}</td>", v, cssClass);
                sb.AppendLine();
            });

            sb.AppendLine("</tr>");
        }

        /// <summary>
        /// Opens a div and writes name as text right after the opening tag. No closing tag is
        /// written, so the caller must close the div itself.
        /// </summary>
        public static void BeginHeader(StringBuilder sb, string name, string cssClass = "Container")
        {
            BeginTag(sb, "div", cssClass, name);
        }

        /// <summary>
        /// Writes nothing when name is null or empty. When cssClass is empty, the div is written
        /// without a class attribute.
        /// </summary>
        public static void AddHeader(StringBuilder sb, string name, string cssClass = "HeaderTitle")
        {
            if (sb == null)
            {
                return;
            }
            if (string.IsNullOrEmpty(name))
            {
                return;
            }
            if (string.IsNullOrEmpty(cssClass))
            {
                sb.AppendFormat("<div>{0}</div>", name);
                sb.AppendLine();
                return;
            }

            sb.AppendFormat("<div class=\"{1}\">{0}</div>", name, cssClass);
            sb.AppendLine();
        }

        /// <summary>
        /// Closes, in reverse order, the three elements opened by BeginTable.
        /// </summary>
        public static void EndTable(StringBuilder sb)
        {
            if (sb == null)
            {
                return;
            }

            sb.AppendLine("</tbody>");
            sb.AppendLine("</table>");
            sb.AppendLine("</div>");
        }

        private static void BeginDiv(StringBuilder sb, string cssClass)
        {
            BeginTag(sb, "div", cssClass);
        }

        private static void BeginTable2(StringBuilder sb, string cssClass)
        {
            BeginTag(sb, "table", cssClass);
            BeginTag(sb, "tbody");
        }

        /// <summary>
        /// Writes only the opening tag, then an optional text value, then a newline. For example,
        /// ("table", "grid") gives &lt;table class="grid"&gt;. A null builder or an empty tag
        /// writes nothing.
        /// </summary>
        private static void BeginTag(StringBuilder sb, string tag, string cssClass = null, string value = null)
        {
            if (sb == null)
            {
                return;
            }
            if (string.IsNullOrEmpty(tag))
            {
                return;
            }
            if (string.IsNullOrEmpty(cssClass))
            {
                sb.AppendFormat("<{0}>", tag);
            }
            else
            {
                sb.AppendFormat("<{0} class=\"{1}\">", tag, cssClass);
            }

            if (!string.IsNullOrEmpty(value))
            {
                sb.Append(value);
            }
            sb.AppendLine();
        }
    }
}
