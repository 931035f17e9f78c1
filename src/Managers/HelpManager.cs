/*
 * Exports the small and large icons of every registered data source type and of the connection,
 * data entry, credential, group and session tool descriptors to files named with a PNG suffix, and
 * does so only when SystemManager reports a development computer. Each set is walked in turn. Each
 * image is written straight to a path built from the source prefix and the item's NameID, so
 * nothing is returned and the calls need no set order.
 */
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;

// ReSharper disable once CheckNamespace
namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class HelpManager
    {
        public static string LogMeInIEModeHelpTopic => "http://help.example/troubleshooting_logmein.htm";
        public static string RDPLoggoffHelpTopic => "http://help.example/troubleshooting_logoffaccessdeniederror.htm";

        /// <summary>
        /// source is joined directly to NameID, so it must end in a path separator: with source
        /// "C:\out\" and NameID "Foo" the files are "C:\out\FooSmall.png" and
        /// "C:\out\FooLarge.png". Files are named only by NameID, so a later loop that writes the
        /// same NameID replaces the earlier file.
        /// </summary>
        public static void AddImages(string source)
        {
            if (!SystemManager.IsDevelopmentComputer)
                return;

            foreach (BaseConnectionDataSource item in DataSourceTypeManager.DataSourceTypes)
            {
                System.Drawing.Image small = item.ImageSmall;

                // A data source type with no small image is skipped entirely, and its large image
                // is not written either.
                if (small != null)
                {
                    small.Save(source + item.NameID + "Small.png");
                    System.Drawing.Image large = item.ImageLarge;
                    large.Save(source + item.NameID + "Large.png");
                }
            }

            foreach (ConnectionTypeDescriptor item in ConnectionTypeManager.Descriptors)
            {
                // Add-on connection types are left out of the export.
                if(item.IsAddOn)
                    continue;
                System.Drawing.Image small = item.GetSmallImage(null);
                small.Save(source + item.NameID + "Small.png");
                System.Drawing.Image large = item.GetLargeImage(null);
                large.Save(source + item.NameID + "Large.png");
            }

            foreach (DataEntryConnectionTypeDescriptor item in DataEntryConnectionTypeManager.Descriptors)
            {
                System.Drawing.Image small = item.GetSmallImage(null);
                small.Save(source + item.NameID + "Small.png");
                System.Drawing.Image large = item.GetLargeImage(null);
                large.Save(source + item.NameID + "Large.png");
            }

            foreach (CredentialResolverConnectionTypeDescriptor item in CredentialTypeManager.Descriptors)
            {
                System.Drawing.Image small = item.GetSmallImage(null);
                small.Save(source + item.NameID + "Small.png");
                System.Drawing.Image large = item.GetLargeImage(null);
                large.Save(source + item.NameID + "Large.png");
            }

            foreach (GroupConnectionTypeDescriptor item in GroupConnectionTypeManager.Descriptors)
            {
                System.Drawing.Image small = item.GetSmallImage(null);
                small.Save(source + item.NameID + "Small.png");
                System.Drawing.Image large = item.GetLargeImage(null);
                large.Save(source + item.NameID + "Large.png");
            }

            foreach (SessionToolConnectionTypeDescriptor item in SessionToolConnectionTypeManager.Descriptors)
            {
                System.Drawing.Image small = item.GetSmallImage(null);
                small.Save(source + item.NameID + "Small.png");
                System.Drawing.Image large = item.GetLargeImage(null);
                large.Save(source + item.NameID + "Large.png");
            }
        }
    }
}
