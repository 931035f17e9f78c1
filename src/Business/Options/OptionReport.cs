/*
 * Serializable report option: a report ID with an optional CSS file name, plus a descriptor looked
 * up from that ID on demand.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business.Options
{
    public class OptionReport
    {
        public OptionReport()
        {
            ReportID = Guid.Empty;
            CssFilename = string.Empty;
        }

        [DefaultValue("")]
        public string CssFilename { get; set; }

        /// <summary>
        /// Written as an XML attribute. It is Guid.Empty until a report is chosen.
        /// </summary>
        [XmlAttribute]
        [DefaultValue("")]
        public Guid ReportID { get; set; }

        [XmlIgnore]
        public ReportDescriptor Descriptor
        {
            // Resolved through ReportManager on every read and never stored. XmlIgnore keeps it
            // out of the serialized form.
            get { return ReportManager.GetReportDescriptor(ReportID); }
        }
    }
}
