/*
 * Serializable record of a shortcut's name, key text and mapping mode. The empty constructor lets
 * XmlSerializer create instances.
 */
using System;
using System.Xml.Serialization;

namespace Daldevel.RemoteDesktopManager.Business.Options
{
    [Serializable]
    public class ShortcutDefinition
    {
        public ShortcutDefinition()
        {
        }

        public ShortcutDefinition(string name, string shortcut, ShortcutMappingMode mode)
        {
            Mode = mode;
            Shortcut = shortcut;
            Name = name;
        }

        public ShortcutMappingMode Mode { get; set; }

        public string Shortcut { get; set; }

        public string Name { get; set; }
    }
}
