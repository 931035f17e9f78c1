/*
 * Holds one add-on's global settings as a string keyed by its Guid; the empty constructor leaves
 * both properties at their defaults.
 */
using System;

namespace Daldevel.RemoteDesktopManager.Business.Options
{
    public class OptionGlobalAddOnSettings
    {
        public OptionGlobalAddOnSettings()
        {
        }

        public OptionGlobalAddOnSettings(Guid addOnId, string data)
        {
            AddOnId = addOnId;
            Data = data;
        }

        public Guid AddOnId { get; set; }

        public string Data { get; set; }
    }
}
