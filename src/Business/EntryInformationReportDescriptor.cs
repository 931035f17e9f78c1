/*
 * Builds an HTML report of entry details for a list of connections, with optional sections for
 * computer, contact, purchase, notes, custom fields and statistics. GetData runs first: it shows
 * an options dialog, stores the chosen switches in instance fields, then collects,
 * variable-expands and sorts the connections. Generate consumes that list and writes the HTML
 * page: inline CSS, a title block, then one block per connection built by
 * AddHtmlConnectionInformation. Each section writer reads the shared switches and goes through
 * GetHtmlFragment for every row, so the skip settings apply alike to whole sections and to single
 * rows.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Net;
    using System.Text;
    using System.Windows.Forms;

    using Daldevel.RemoteDesktopManager.Forms;
    using Daldevel.RemoteDesktopManager.Managers;
    using Daldevel.RemoteDesktopManager.Properties;

    using Daldevel.Utils;

    /// <summary>
    /// Report descriptor whose section writers share the option fields below; those fields are
    /// written by GetData and read during Generate, so a report built without a confirmed options
    /// dialog uses the initial values (every section on, empty tabs and fields skipped).
    /// </summary>
    public class EntryInformationReportDescriptor: ReportDescriptor
    {
        /// <summary>
        /// Section switches: each gates one AddHtml* call in AddHtmlConnectionInformation. They are
        /// only overwritten when the options dialog returns OK, so a cancelled dialog leaves the
        /// values from the previous run on this instance.
        /// </summary>
        bool computer = true;

        bool contact = true;

        bool customFields = true;

        bool notes = true;

        bool purchase = true;

        /// <summary>
        /// Chooses the data source in GetData: true takes the main form's current connections,
        /// false takes every connection known to ConnectionManager.
        /// </summary>
        bool selectedSessionInNavigationPane = true;

        /// <summary>
        /// When true, GetHtmlFragment drops rows whose value is null or empty, and the computer
        /// section shows its yes/no flags only when they are true.
        /// </summary>
        bool skipEmptyFields = true;

        /// <summary>
        /// When true, a section whose fields are all empty (or at their default) is not written at
        /// all; the statistics section has no such check.
        /// </summary>
        bool skipEmptyTabs = true;

        bool statistics = true;

        public EntryInformationReportDescriptor()
        {
            this.Name = BusinessResources.ReportEntryInformation;
            this.ImageSmall = Resources.ReportEntryInformationSmall;
            this.ImageLarge = Resources.ReportEntryInformationLarge;
            this.Category = ReportCategory.General;
        }

        /// <summary>
        /// Passed to GetCssText in Generate together with ReportID; the returned text becomes the
        /// first part of the page's style block.
        /// </summary>
        public override string CssName
        {
            get
            {
                return "Daldevel.RemoteDesktopManager.Resources.EntryInformationReportHtmlStyle.css";
            }
        }

        public override bool IsVaultSupported
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// The same fixed GUID is built on each call, so ReportID values compare equal across calls
        /// and instances.
        /// </summary>
        public override Guid ReportID
        {
            get
            {
                return new Guid("{4F88B3E6-33A6-4BEC-8A66-83A902221900}");
            }
        }

        /// <summary>
        /// Produces one CSS rule that draws a section icon: the image is scaled to 24 by 24,
        /// encoded as PNG in base64 and embedded as a data URI. The rule's class is the given name
        /// plus "Icon", so "Computer" yields ".ComputerIcon{...}", which matches the div class that
        /// AddHtmlComputer writes.
        /// </summary>
        public static string GetDefaultHtmlStyle(Image largeImage, string htmlStyleName)
        {
            Image icon = ImageUtils.ResizeImage(largeImage, 24, 24);
            // When scaling gives no image the method returns an empty string, so the caller's
            // AppendLine writes just a line break and that section simply has no icon.
            if (icon != null)
            {
                // The doubled braces are string.Format escapes that become the literal CSS braces;
                // {0} is the class prefix and {1} the base64 data.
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
    background-image:url(data:image/png;base64,{1});}}",htmlStyleName,ImageUtils.ImageToBase64(icon,ImageFormat.Png));
            }

            return string.Empty;
        }

        /// <summary>
        /// Comparison for List.Sort in GetData. The same reference, including both null, gives 0; a
        /// null x against a non-null y gives -1, placing null first. Otherwise the two
        /// NameFormatted values are compared with AlphaNumericComparator, a null name counting as
        /// empty.
        /// </summary>
        public static int SortConnection(Connection x, Connection y)
        {
            if (x == y)
            {
                return 0;
            }

            if (x == null)
            {
                if (y == null)
                {
                    return 0;
                }

                return -1;
            }

            // NullToEmpty keeps the comparator from receiving null names; an entry with no
            // formatted name compares as the empty string.
            return AlphaNumericComparator.Compare(StringUtils.NullToEmpty(x.NameFormatted), StringUtils.NullToEmpty(y.NameFormatted));
        }

        /// <summary>
        /// Assembles the whole page as one string. The body and the icon styles are built first in
        /// separate builders, then stitched into the document in order: doctype, html element, head
        /// with title and style, then the body.
        /// </summary>
        protected override ReportResult Generate(object data, ReportParameterInfo parameter)
        {
            // A null data object, as GetData returns when the options dialog is cancelled, yields
            // a result with null content instead of a page.
            if (data == null)
            {
                return new ReportResult(this, null, parameter);
            }

            // The cast assumes the list type that GetData returns; any other object here throws
            // InvalidCastException.
            List<Connection> connections = (List<Connection>)data;

            StringBuilder sb = new StringBuilder();
            StringBuilder sbBody = new StringBuilder();
            StringBuilder sbStyle = new StringBuilder();

            // One icon rule per section; the names match the "…Icon" div classes written by the
            // matching AddHtml* method, so the two must change together.
            sbStyle.AppendLine(GetDefaultHtmlStyle(Properties.Resources.SectionHardwareLarge, "Computer"));
            sbStyle.AppendLine(GetDefaultHtmlStyle(Properties.Resources.SectionContactLarge, "Contact"));
            sbStyle.AppendLine(GetDefaultHtmlStyle(Properties.Resources.SectionInvoiceLarge, "Purchase"));
            sbStyle.AppendLine(GetDefaultHtmlStyle(Properties.Resources.SectionNoteLarge, "Notes"));
            sbStyle.AppendLine(GetDefaultHtmlStyle(Properties.Resources.SectionOptionsLarge, "CustomFields"));
            sbStyle.AppendLine(GetDefaultHtmlStyle(Properties.Resources.SectionJournalLarge, "Statistics"));

            // The title block reuses the same two-row header table as each connection's block,
            // with the report name in the Name row and an empty Group row.
            sbBody.AppendLine("<body>");
            sbBody.AppendLine("<div class=\"InformationHolder\"><div class=\"InformationTitle\">");
            sbBody.AppendLine("<table>");
            sbBody.AppendLine(string.Format("<tr><td colspan=\"2\" class=\"value header Name\">{0}</td></tr><tr><td colspan=\"2\" class=\"value header Group\"></td></tr></table>", BusinessResources.ReportEntryInformation));
            sbBody.AppendLine("</div>");
          
            // Connections are written in the order they arrive, which is the SortConnection order
            // set by GetData; a connection for which no section produces output adds nothing.
            foreach (Connection connection in connections)
            {
                this.AddHtmlConnectionInformation(connection, sbBody);
            }

            sb.AppendLine("<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Strict//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-strict.dtd\">");
            sb.AppendLine("<html xmlns=\"http://www.w3.org/1999/xhtml\">");
            sb.AppendLine("<meta http-equiv=Content-Type content=\"text/html; charset=utf-8\">");
            sb.AppendLine("<head>");
            sb.AppendFormat("    <title>{0}</title>", BusinessResources.ReportEntryInformation);
            sb.AppendLine();
            sb.AppendLine("<style type=\"text/css\">");
            // The base stylesheet text comes first and the generated icon rules after it, so at
            // equal specificity the icon rules win in the cascade.
            sb.Append(GetCssText(this.CssName, this.ReportID));
            sb.Append(sbStyle);
            sb.AppendLine("</style>");
            sb.AppendLine();
            sb.AppendLine("</head>");
            sb.Append(sbBody);
            sb.AppendLine("</html>");

            // The finished HTML string is handed back with this descriptor and the original
            // parameter.
            return new ReportResult(this,sb.ToString(),parameter);
        }

        /// <summary>
        /// Shows the options dialog and, only when it is confirmed, copies its choices into the
        /// instance fields that the section writers read later during Generate. Returns null on
        /// cancel, otherwise a new, sorted list of variable-expanded connections.
        /// </summary>
        protected override object GetData(ReportParameterInfo parameter)
        {
            using (FrmEntryInformationReportOptions frmOptions = new FrmEntryInformationReportOptions())
            {
                // The assignments happen inside the using block because the form is disposed once
                // it ends; after that only the copied fields are available.
                if (frmOptions.ShowDialog() == DialogResult.OK)
                {
                    this.computer = frmOptions.ShowComputer;
                    this.contact = frmOptions.ShowContact;
                    this.customFields = frmOptions.ShowCustomFields;
                    this.notes = frmOptions.ShowNotes;
                    this.purchase = frmOptions.ShowPurchase;
                    this.statistics = frmOptions.ShowStatistics;
                    this.skipEmptyTabs = frmOptions.SkipEmptyTabs;
                    this.skipEmptyFields = frmOptions.SkipEmptyFields;
                    this.selectedSessionInNavigationPane = frmOptions.ReportEntrySelection == ReportEntrySelectionType.SelectedEntriesInNavigationPane;
                }
                else
                {
                    // Returning null here makes Generate return a result with no content.
                    return null;
                }
            }

            List<Connection> connections;
            // Both branches copy the source into a new list, so the sort at the end never reorders
            // the manager's or the main form's collection.
            if (!selectedSessionInNavigationPane)
            {
                connections = new List<Connection>(ConnectionManager.Connections);
            }
            else
            {
                connections = new List<Connection>(UIManager.FrmMain.CurrentConnections);
            }

            // Each connection is replaced by whatever VariableManager.ApplyVariables returns for
            // it, and the report is built from those returned objects rather than the originals.
            List<Connection> connectionsWithVariable = new List<Connection>();
            foreach (Connection connection in connections)
            {
                connectionsWithVariable.Add(VariableManager.ApplyVariables(false,false,connection));
            }
            
            // Sorting after variable expansion means the order follows the expanded NameFormatted
            // values.
            connectionsWithVariable.Sort(SortConnection);
            return connectionsWithVariable;
        }

        /// <summary>
        /// Writes the computer section for one connection. Text fields pass through
        /// GetHtmlFragment, which drops empty rows when skipEmptyFields is set; the yes/no flags
        /// are filtered here instead.
        /// </summary>
        private void AddHtmlComputer(Connection connection, StringBuilder body)
        {
            // The section is omitted only when every listed text field is null or empty and every
            // server or virtual machine flag is false; one filled field or one true flag is enough
            // to write the whole section.
            if (skipEmptyTabs &&
               string.IsNullOrEmpty(connection.MetaInformation.OS) &&
                string.IsNullOrEmpty(connection.MetaInformation.MAC) &&
                string.IsNullOrEmpty(connection.MetaInformation.Rack) &&
                string.IsNullOrEmpty(connection.MetaInformation.Blade) &&
                string.IsNullOrEmpty(connection.MetaInformation.BladeDetails) &&
                string.IsNullOrEmpty(connection.MetaInformation.Softwares) &&
                connection.MetaInformation.IsTerminalServer == false &&
                connection.MetaInformation.IsHyperVServer == false &&
                connection.MetaInformation.IsJumpHost == false &&
                connection.MetaInformation.IsVMwareServer == false &&
                connection.MetaInformation.IsXenServer == false &&
                string.IsNullOrEmpty(connection.MetaInformation.ServerRemoteManagementUrl) &&
                string.IsNullOrEmpty(connection.MetaInformation.ServerHomePageUrl) &&
                string.IsNullOrEmpty(connection.MetaInformation.Domain) &&
                connection.MetaInformation.IsVirtualMachine == false &&
                string.IsNullOrEmpty(connection.MetaInformation.VirtualMachineName) &&
                string.IsNullOrEmpty(connection.MetaInformation.Site) &&
                string.IsNullOrEmpty(connection.MetaInformation.Architecture) &&
                string.IsNullOrEmpty(connection.MetaInformation.Cpu) &&
                string.IsNullOrEmpty(connection.MetaInformation.Memory) &&
                string.IsNullOrEmpty(connection.MetaInformation.AssetTag) &&
                string.IsNullOrEmpty(connection.MetaInformation.Monitors) &&
                string.IsNullOrEmpty(connection.MetaInformation.Hardware)
                )
            {
                return;
            }

            body.AppendFormat("<div class=\"InformationType Computer\"><div class=\"ComputerIcon\"></div><div class=\"Container\">");
            body.AppendLine("<table>");
            // Each first argument is used as a CSS class on both cells of the row, so the
            // stylesheet can target single fields.
            body.Append(this.GetHtmlFragment("Domain", Daldevel.RemoteDesktopManager.Properties.UIResources.lblDomain, connection.MetaInformation.Domain));
            body.Append(this.GetHtmlFragment("MAC", Daldevel.RemoteDesktopManager.Properties.UIResources.lblMAC, connection.MetaInformation.MAC));
            body.Append(this.GetHtmlFragment("OS", Daldevel.RemoteDesktopManager.Properties.UIResources.lblOS, connection.MetaInformation.OS));
            body.Append(this.GetHtmlFragment("Architecture", Daldevel.RemoteDesktopManager.Properties.UIResources.lblArchitecture, connection.MetaInformation.Architecture));
            body.Append(this.GetHtmlFragment("Site", Daldevel.RemoteDesktopManager.Properties.UIResources.lblSite, connection.MetaInformation.Site));
            body.Append(this.GetHtmlFragment("Rack", Daldevel.RemoteDesktopManager.Properties.UIResources.lblRack, connection.MetaInformation.Rack));
            body.Append(this.GetHtmlFragment("Blade", Daldevel.RemoteDesktopManager.Properties.UIResources.lblBlade, connection.MetaInformation.Blade));
            body.Append(this.GetHtmlFragment("BladeDetails", Daldevel.RemoteDesktopManager.Properties.UIResources.lblDetails, connection.MetaInformation.BladeDetails));
            // The remote management and home page URLs are written as links that open in a new
            // window; the encoded value serves as both the link text and the target.
            body.Append(this.GetHtmlFragment("ILO", Daldevel.RemoteDesktopManager.Properties.UIResources.lblILO, connection.MetaInformation.ServerRemoteManagementUrl, true));
            body.Append(this.GetHtmlFragment("HomePage", Daldevel.RemoteDesktopManager.Properties.UIResources.lblHomePage, connection.MetaInformation.ServerHomePageUrl, true));
            // Software and Hardware are wrapped in pre so their line breaks and spacing survive in
            // the HTML.
            body.Append(this.GetHtmlFragment("Software", Daldevel.RemoteDesktopManager.Properties.UIResources.lblSoftware, connection.MetaInformation.Softwares, false, true));
            // With skipEmptyFields, a false flag is hidden and a true one shown; without it every
            // flag row appears as yes or no. The yes/no text is filtered here rather than by
            // GetHtmlFragment's empty check.
            if (!skipEmptyFields || connection.MetaInformation.IsTerminalServer == true)
            {
                body.Append(this.GetHtmlFragment("IsTerminalServer", Daldevel.RemoteDesktopManager.Properties.UIResources.chkIsTerminalServer, LocalizationManager.GetYesNo(connection.MetaInformation.IsTerminalServer)));
            }

            if (!skipEmptyFields || connection.MetaInformation.IsHyperVServer == true)
            {
                body.Append(this.GetHtmlFragment("IsHyperVServer", Daldevel.RemoteDesktopManager.Properties.UIResources.chkIsHyperVServer, LocalizationManager.GetYesNo(connection.MetaInformation.IsHyperVServer)));
            }

            if (!skipEmptyFields || connection.MetaInformation.IsJumpHost == true)
            {
                body.Append(this.GetHtmlFragment("IsJumpHost", Daldevel.RemoteDesktopManager.Properties.UIResources.chkIsJumpHost, LocalizationManager.GetYesNo(connection.MetaInformation.IsJumpHost)));     
            }
            
            if (!skipEmptyFields || connection.MetaInformation.IsVMwareServer == true)
            {
                body.Append(this.GetHtmlFragment("IsVMwareServer", Daldevel.RemoteDesktopManager.Properties.UIResources.chkIsVMwareServer, LocalizationManager.GetYesNo(connection.MetaInformation.IsVMwareServer)));
            }

            if (!skipEmptyFields || connection.MetaInformation.IsXenServer == true)
            {
                body.Append(this.GetHtmlFragment("IsXenServer", Daldevel.RemoteDesktopManager.Properties.UIResources.chkIsXenServer, LocalizationManager.GetYesNo(connection.MetaInformation.IsXenServer)));
            }

            if (!skipEmptyFields || connection.MetaInformation.IsVirtualMachine == true)
            {
                body.Append(this.GetHtmlFragment("IsVirtualMachine", Daldevel.RemoteDesktopManager.Properties.UIResources.chkIsVirtualMachine, LocalizationManager.GetYesNo(connection.MetaInformation.IsVirtualMachine)));
            }

            // The virtual machine name row is tied to the flag, not to the skip options: when
            // IsVirtualMachine is false it is never written, even if a name is stored.
            if (connection.MetaInformation.IsVirtualMachine)
            {
                body.Append(this.GetHtmlFragment("VirtualMachineName", Daldevel.RemoteDesktopManager.Properties.UIResources.lblVirtualMachineName, connection.MetaInformation.VirtualMachineName));
            }
            
            body.Append(this.GetHtmlFragment("Cpu", Daldevel.RemoteDesktopManager.Properties.UIResources.lblCpu, connection.MetaInformation.Cpu));
            body.Append(this.GetHtmlFragment("Memory", Daldevel.RemoteDesktopManager.Properties.UIResources.lblMemory, connection.MetaInformation.Memory));
            body.Append(this.GetHtmlFragment("Monitors", Daldevel.RemoteDesktopManager.Properties.UIResources.lblMonitors, connection.MetaInformation.Monitors));
            body.Append(this.GetHtmlFragment("AssetTag", Daldevel.RemoteDesktopManager.Properties.UIResources.lblAssetTag, connection.MetaInformation.AssetTag));
            body.Append(this.GetHtmlFragment("Hardware", Daldevel.RemoteDesktopManager.Properties.UIResources.lblHardware, connection.MetaInformation.Hardware, false,true));
            body.AppendLine("</table>");
            body.AppendLine("</div>");
            body.AppendLine("</div>");
        }

        /// <summary>
        /// Runs the enabled section writers into a scratch builder first, then writes the
        /// connection's header and the sections only when at least one section produced text. For
        /// example, with skipEmptyTabs on, statistics off and every other section empty, the
        /// connection leaves no trace in the report.
        /// </summary>
        private void AddHtmlConnectionInformation(Connection connection, StringBuilder body)
        {
            // The scratch builder is what makes the emptiness test possible: sections are only
            // known to be empty after they have all run.
            StringBuilder sb = new StringBuilder();
            if (this.computer)
            {
                this.AddHtmlComputer(connection, sb);
            }

            if (this.contact)
            {
                this.AddHtmlContact(connection, sb);
            }

            if (this.purchase)
            {
                this.AddHtmlPurchase(connection, sb);
            }

            if (this.notes)
            {
                this.AddHtmlNotes(connection, sb);
            }

            if (this.customFields)
            {
                this.AddHtmlCustomFields(connection, sb);
            }

            if (this.statistics)
            {
                this.AddHtmlStatistics(connection, sb);
            }

            // AddHtmlStatistics always writes output, so with statistics enabled every connection
            // gets a block.
            if(sb.Length>0)
            {
                body.AppendLine("<div class=\"Information\"><div class=\"InformationInfos\">");
                body.AppendLine("<table>");
                // The header uses the connection's Name, HTML-encoded, while the sort order used
                // NameFormatted.
                body.AppendLine(string.Format("<tr><td colspan=\"2\" class=\"value header Name\">{0}</td></tr><tr><td colspan=\"2\" class=\"value header Group\"></td></tr></table>", WebUtility.HtmlEncode(connection.Name)));
                body.AppendLine("</div>");
                body.Append(sb);
                body.AppendLine("</div>");
            }
        }

        /// <summary>
        /// Writes the contact section; the empty test covers the contact fields and treats
        /// Gender.Undefined as empty.
        /// </summary>
        private void AddHtmlContact(Connection connection, StringBuilder body)
        {
            // Every field must be empty and the gender undefined for the section to be skipped;
            // any one filled value writes all of it.
            if (skipEmptyTabs &&
                    string.IsNullOrEmpty(connection.MetaInformation.FirstName) &&
                    string.IsNullOrEmpty(connection.MetaInformation.LastName) &&
                    connection.MetaInformation.Gender == Gender.Undefined &&
                    string.IsNullOrEmpty(connection.MetaInformation.Company) &&
                    string.IsNullOrEmpty(connection.MetaInformation.CustomerNumber) &&
                    string.IsNullOrEmpty(connection.MetaInformation.Prefix) &&
                    string.IsNullOrEmpty(connection.MetaInformation.Title) &&
                    string.IsNullOrEmpty(connection.MetaInformation.Website) &&
                    string.IsNullOrEmpty(connection.MetaInformation.Address) &&
                    string.IsNullOrEmpty(connection.MetaInformation.City) &&
                    string.IsNullOrEmpty(connection.MetaInformation.State) &&
                    string.IsNullOrEmpty(connection.MetaInformation.ZipCode) &&
                    string.IsNullOrEmpty(connection.MetaInformation.Country) &&
                    string.IsNullOrEmpty(connection.MetaInformation.Email) &&
                    string.IsNullOrEmpty(connection.MetaInformation.Phone) &&
                    string.IsNullOrEmpty(connection.MetaInformation.Fax) &&
                    string.IsNullOrEmpty(connection.MetaInformation.Cell) &&
                    string.IsNullOrEmpty(connection.MetaInformation.Skype)
                    )
            {
                return;
            }
            
            body.AppendFormat("<div class=\"InformationType Contact\"><div class=\"ContactIcon\"></div><div class=\"Container\">");
            body.AppendLine("<table>");
            body.Append(this.GetHtmlFragment("FirstName", Daldevel.RemoteDesktopManager.Properties.UIResources.lblFirstName, connection.MetaInformation.FirstName));
            body.Append(this.GetHtmlFragment("LastName", Daldevel.RemoteDesktopManager.Properties.UIResources.lblLastName, connection.MetaInformation.LastName));
            body.Append(this.GetHtmlFragment("Company", Daldevel.RemoteDesktopManager.Properties.UIResources.lblCompany, connection.MetaInformation.Company));
            body.Append(this.GetHtmlFragment("CustomerNumber", Daldevel.RemoteDesktopManager.Properties.UIResources.lblCustomerNumber, connection.MetaInformation.CustomerNumber));
            body.Append(this.GetHtmlFragment("Prefix", Daldevel.RemoteDesktopManager.Properties.UIResources.lblPrefix, connection.MetaInformation.Prefix));
            
            // Gender has no empty string form, so an undefined gender is left out here regardless
            // of skipEmptyFields, and a defined one is shown as its localized enum text.
            if (connection.MetaInformation.Gender != Gender.Undefined)
            {
                body.Append(this.GetHtmlFragment("Gender", Daldevel.RemoteDesktopManager.Properties.UIResources.lblGender, LocalizationManager.GetEnumText(connection.MetaInformation.Gender)));
            }
            body.Append(this.GetHtmlFragment("Title", Daldevel.RemoteDesktopManager.Properties.UIResources.lblTitle, connection.MetaInformation.Title));
            body.Append(this.GetHtmlFragment("Address", Daldevel.RemoteDesktopManager.Properties.UIResources.lblAddress, connection.MetaInformation.Address));
            body.Append(this.GetHtmlFragment("City", Daldevel.RemoteDesktopManager.Properties.UIResources.lblCity, connection.MetaInformation.City));
            body.Append(this.GetHtmlFragment("State", Daldevel.RemoteDesktopManager.Properties.UIResources.lblState, connection.MetaInformation.State));
            body.Append(this.GetHtmlFragment("ZipCode", Daldevel.RemoteDesktopManager.Properties.UIResources.lblZipCode, connection.MetaInformation.ZipCode));
            body.Append(this.GetHtmlFragment("Country", Daldevel.RemoteDesktopManager.Properties.UIResources.lblCountry, connection.MetaInformation.Country));
            body.Append(this.GetHtmlFragment("Email", Daldevel.RemoteDesktopManager.Properties.UIResources.lblEmail, connection.MetaInformation.Email));
            body.Append(this.GetHtmlFragment("Phone", Daldevel.RemoteDesktopManager.Properties.UIResources.lblPhone, connection.MetaInformation.Phone));
            body.Append(this.GetHtmlFragment("Fax", Daldevel.RemoteDesktopManager.Properties.UIResources.lblFax, connection.MetaInformation.Fax));
            body.Append(this.GetHtmlFragment("Cell", Daldevel.RemoteDesktopManager.Properties.UIResources.lblCell, connection.MetaInformation.Cell));
            body.Append(this.GetHtmlFragment("Skype", Daldevel.RemoteDesktopManager.Properties.UIResources.lblSkype, connection.MetaInformation.Skype));
            body.Append(this.GetHtmlFragment("Website", Daldevel.RemoteDesktopManager.Properties.UIResources.lblWebsite, connection.MetaInformation.Website));
            body.AppendLine("</table>");
            body.AppendLine("</div>");
            body.AppendLine("</div>");
        }

        /// <summary>
        /// Writes the five user-definable fields. A field counts as unused when its title still
        /// equals the default resource label for its slot and its value is empty.
        /// </summary>
        private void AddHtmlCustomFields(Connection connection, StringBuilder body)
        {
            // The section is skipped only when all five slots are unused in that sense; a renamed
            // title with no value still counts as content.
            if (skipEmptyTabs &&
                connection.MetaInformation.CustomField1Title == Daldevel.RemoteDesktopManager.Properties.UIResources.lblCustomFieldTitle1 &&
                string.IsNullOrEmpty(connection.MetaInformation.CustomField1Value) &&
                connection.MetaInformation.CustomField2Title == Daldevel.RemoteDesktopManager.Properties.UIResources.lblCustomFieldTitle2 &&
                string.IsNullOrEmpty(connection.MetaInformation.CustomField2Value) &&
                connection.MetaInformation.CustomField3Title == Daldevel.RemoteDesktopManager.Properties.UIResources.lblCustomFieldTitle3 &&
                string.IsNullOrEmpty(connection.MetaInformation.CustomField3Value) &&
                connection.MetaInformation.CustomField4Title == Daldevel.RemoteDesktopManager.Properties.UIResources.lblCustomFieldTitle4 &&
                string.IsNullOrEmpty(connection.MetaInformation.CustomField4Value) &&
                connection.MetaInformation.CustomField5Title == Daldevel.RemoteDesktopManager.Properties.UIResources.lblCustomFieldTitle5 &&
                string.IsNullOrEmpty(connection.MetaInformation.CustomField5Value))
            {
                return;
            }
            
            body.AppendFormat("<div class=\"InformationType CustomFields\"><div class=\"CustomFieldsIcon\"></div><div class=\"Container\">");
            body.AppendLine("<table>");

            // A slot is shown when its title was changed or its value is set. Passing skip as
            // false keeps the row even when the value is empty, so a field titled "Owner" with no
            // value still shows its label.
            if (connection.MetaInformation.CustomField1Title != Daldevel.RemoteDesktopManager.Properties.UIResources.lblCustomFieldTitle1 || !string.IsNullOrEmpty(connection.MetaInformation.CustomField1Value))
            {
                // The user's title is the row label here, so it is HTML-encoded by GetHtmlFragment
                // like any label; the class name stays the fixed slot name.
                body.Append(this.GetHtmlFragment("CustomField1Title", connection.MetaInformation.CustomField1Title, connection.MetaInformation.CustomField1Value, false, false, false));
            }

            if (connection.MetaInformation.CustomField2Title != Daldevel.RemoteDesktopManager.Properties.UIResources.lblCustomFieldTitle2 || !string.IsNullOrEmpty(connection.MetaInformation.CustomField2Value))
            {
                body.Append(this.GetHtmlFragment("CustomField2Title", connection.MetaInformation.CustomField2Title, connection.MetaInformation.CustomField2Value, false, false, false));
            }

            if (connection.MetaInformation.CustomField3Title != Daldevel.RemoteDesktopManager.Properties.UIResources.lblCustomFieldTitle3 || !string.IsNullOrEmpty(connection.MetaInformation.CustomField3Value))
            {
                body.Append(this.GetHtmlFragment("CustomField3Title", connection.MetaInformation.CustomField3Title, connection.MetaInformation.CustomField3Value, false, false, false));
            }

            if (connection.MetaInformation.CustomField4Title != Daldevel.RemoteDesktopManager.Properties.UIResources.lblCustomFieldTitle4 || !string.IsNullOrEmpty(connection.MetaInformation.CustomField4Value))
            {
                // Slots 4 and 5 are written inside pre, keeping their line breaks; slots 1 to 3
                // are not.
                body.Append(this.GetHtmlFragment("CustomField4Title", connection.MetaInformation.CustomField4Title, connection.MetaInformation.CustomField4Value, false, true, false));
            }

            if (connection.MetaInformation.CustomField5Title != Daldevel.RemoteDesktopManager.Properties.UIResources.lblCustomFieldTitle5 || !string.IsNullOrEmpty(connection.MetaInformation.CustomField5Value))
            {
                body.Append(this.GetHtmlFragment("CustomField5Title", connection.MetaInformation.CustomField5Title, connection.MetaInformation.CustomField5Value, false, true, false));
            }

            body.AppendLine("</table>");
            body.AppendLine("</div>");
            body.AppendLine("</div>");
        }

        /// <summary>
        /// Writes the notes section as a single preformatted row.
        /// </summary>
        private void AddHtmlNotes(Connection connection, StringBuilder body)
        {
            // With skipEmptyTabs off but skipEmptyFields on, empty notes still produce the section
            // frame with an empty table, because the row itself is then dropped.
            if (skipEmptyTabs &&
                string.IsNullOrEmpty(connection.MetaInformation.Notes))
            {
                return;
            }

            body.AppendFormat("<div class=\"InformationType Notes\"><div class=\"NotesIcon\"></div><div class=\"Container\">");
            body.AppendLine("<table>");
            // pre keeps the note's line breaks and indentation; skip stays true so an empty note
            // row obeys skipEmptyFields.
            body.Append(this.GetHtmlFragment("Notes", Daldevel.RemoteDesktopManager.Properties.UIResources.lblNotes, connection.MetaInformation.Notes, false, true, true));
            body.AppendLine("</table>");
            body.AppendLine("</div>");
            body.AppendLine("</div>");
        }

        /// <summary>
        /// Writes the purchase section; dates are turned into text by FormatManager.FormatDateTime
        /// before they reach GetHtmlFragment.
        /// </summary>
        private void AddHtmlPurchase(Connection connection, StringBuilder body)
        {
            // Dates are tested for null, text fields for null or empty; all six must be unset for
            // the section to be skipped.
            if (skipEmptyTabs &&
                connection.MetaInformation.PurchaseDate == null &&
                string.IsNullOrEmpty(connection.MetaInformation.Vendor) &&
                string.IsNullOrEmpty(connection.MetaInformation.SerialNumber) &&
                connection.MetaInformation.Expiration == null &&
                string.IsNullOrEmpty(connection.MetaInformation.ServiceTag) &&
                string.IsNullOrEmpty(connection.MetaInformation.SupportServiceLevel))
            {
                return;
            }
            
            body.AppendFormat("<div class=\"InformationType Purchase\"><div class=\"PurchaseIcon\"></div><div class=\"Container\">");
            body.AppendLine("<table>");
            // Whether an unset date becomes an empty string, and so a dropped row, depends on
            // FormatManager.FormatDateTime.
            body.Append(this.GetHtmlFragment("PurchaseDate", Daldevel.RemoteDesktopManager.Properties.UIResources.lblPurchaseDate, FormatManager.FormatDateTime(connection.MetaInformation.PurchaseDate)));
            body.Append(this.GetHtmlFragment("Vendor", Daldevel.RemoteDesktopManager.Properties.UIResources.lblVendor, connection.MetaInformation.Vendor));
            body.Append(this.GetHtmlFragment("SerialNumber", Daldevel.RemoteDesktopManager.Properties.UIResources.lblSerialNumber, connection.MetaInformation.SerialNumber));
            body.Append(this.GetHtmlFragment("Warranty", Daldevel.RemoteDesktopManager.Properties.UIResources.lblWarrantyExpiration, FormatManager.FormatDateTime(connection.MetaInformation.Warranty)));
            body.Append(this.GetHtmlFragment("ServiceTag", Daldevel.RemoteDesktopManager.Properties.UIResources.lblServiceTag, connection.MetaInformation.ServiceTag));
            body.Append(this.GetHtmlFragment("SupportServiceLevel", Daldevel.RemoteDesktopManager.Properties.UIResources.lblServiceLevel, connection.MetaInformation.SupportServiceLevel));
            body.AppendLine("</table>");
            body.AppendLine("</div>");
            body.AppendLine("</div>");
        }

        /// <summary>
        /// Writes the creation and last-update rows. There is no empty-section test, so whenever
        /// statistics are enabled this section is written, which also guarantees the connection its
        /// block.
        /// </summary>
        private void AddHtmlStatistics(Connection connection, StringBuilder body)
        {
            body.AppendFormat("<div class=\"InformationType Statistics\"><div class=\"StatisticsIcon\"></div><div class=\"Container\">");
            body.AppendLine("<table>");
            body.Append(this.GetHtmlFragment("CreatedBy", Daldevel.RemoteDesktopManager.Properties.UIResources.lblCreatedBy, connection.CreatedBy));
            body.Append(this.GetHtmlFragment("CreationDateTime", Daldevel.RemoteDesktopManager.Properties.UIResources.lblCreationDate, FormatManager.FormatDateTime(connection.CreationDateTime)));
            body.Append(this.GetHtmlFragment("UpdatedBy", Daldevel.RemoteDesktopManager.Properties.UIResources.lblLastUpdateBy, connection.UpdatedBy));
            // The three trailing arguments match the defaults, so this row follows the same
            // empty-field rule as the three above it.
            body.Append(this.GetHtmlFragment("UpdateDateTime", Daldevel.RemoteDesktopManager.Properties.UIResources.lblLastUpdateDate, FormatManager.FormatDateTime(connection.UpdateDateTime), false, false, true));
            body.AppendLine("</table>");
            body.AppendLine("</div>");
            body.AppendLine("</div>");
        }

        /// <summary>
        /// Builds one table row: a label cell and a value cell, both carrying className as a second
        /// CSS class. href wraps the value in a link, pre wraps it in a pre element, and skip false
        /// forces the row even when the value is empty.
        /// </summary>
        private string GetHtmlFragment(string className, string labelValue, string value, bool href = false, bool pre = false, bool skip = true)
        {
            // Rows are dropped only when all three hold; turning off either skip or
            // skipEmptyFields writes the row with an empty value cell.
            if (skip && skipEmptyFields && string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }

            // The encoded value is reused as the link target when href is set, so an ampersand in
            // a URL reaches the attribute as "&amp;", which is valid in XHTML.
            string encodedValue = WebUtility.HtmlEncode(value);

            // The value cell is assembled as {5}{3}{2}{4}{6}, that is pre open, link open, value,
            // link close, pre close, so a preformatted link keeps the link inside the pre. For
            // example, className "MAC", label "MAC:" and value "00-11" give <tr><td class="label
            // MAC">MAC:</td><td class="value MAC">00-11</td></tr>.
            return string.Format(
                    "<tr><td class=\"label {0}\">{1}</td><td class=\"value {0}\">{5}{3}{2}{4}{6}</td></tr>",
                    className,
                    WebUtility.HtmlEncode(labelValue),
                    encodedValue,
                    href ? string.Format("<a target=\"_blank\" href = \"{0}\">", encodedValue) : string.Empty,
                    href ? "</a>" : string.Empty,
                    pre ? "<pre>" : string.Empty,
                    pre ? "</pre>" : string.Empty);
        }
    }
}
