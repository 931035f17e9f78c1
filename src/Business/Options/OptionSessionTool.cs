/*
 * XML-serializable setting that pairs a tool ID with its visibility, both written as attributes.
 * Visibility is left out when it equals Default.
 */
using Daldevel.RemoteDesktopManager.Business.Options;
using Daldevel.RemoteDesktopManager.Managers;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Daldevel.RemoteDesktopManager.Business.Options
{
    [Serializable]
    public class OptionSessionTool
    {
        [XmlAttribute]
        public string ID { get; set; }

        [XmlAttribute]
        [DefaultValue(MacroScriptToolVisibility.Default)]
        public MacroScriptToolVisibility Visibility { get; set; }

    }
}
