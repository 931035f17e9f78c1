/*
 * Describes a remote application by alias, path, icon, command-line rule and security descriptor;
 * the constructor starts every string property empty.
 */
using Daldevel.RemoteDesktopManager.Properties;
using System;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class RemoteAppInfo
    {
        public RemoteAppInfo()
        {
            this.IconPath = string.Empty;
            this.Alias = string.Empty;
            this.Name = string.Empty;
            this.Path = string.Empty;
            this.RequiredCommandLine = string.Empty;
            this.SecurityDescriptor = string.Empty;
            this.VPath = string.Empty;
        }

        private string alias;
        public string Alias
        {
            get
            {
                return alias;
            }
            set
            {
                // Records the first non-empty alias that gets replaced, and only once. The
                // constructor's empty alias is never recorded. Setting "calc" and then "calc2"
                // sets OldAlias to "calc", and a later "calc3" leaves it at "calc".
                if (this.OldAlias == null && !String.IsNullOrEmpty(this.alias) && this.alias != value)
                {
                    this.OldAlias = this.alias;
                }
                alias = value;
            }
        }

        public string Arguments 
        {
            get 
            {
                // CommandLineSetting 0 gives the Disabled text, 1 the AllowAll text, and any other
                // value gives RequiredCommandLine. Since the setting defaults to 0, a new instance
                // shows the Disabled text.
                switch (CommandLineSetting)
                {
                    
                    case 0:
                        return BusinessResources.Disabled;
                    case 1:
                        return BusinessResources.AllowAll;
                    default:
                        return RequiredCommandLine;
                }
            }
        }

        public int CommandLineSetting { get; set; }

        public int IconIndex { get; set; }

        public string IconPath { get; set; }

        public string Name { get; set; }

        public string OldAlias { get; private set; }

        public string Path { get; set; }

        public string RequiredCommandLine { get; set; }

        public string SecurityDescriptor { get; set; }

        public int ShowInTSWA { get; set; }

        public string VPath { get; set; }
    }
}
