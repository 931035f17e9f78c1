/*
 * Declares the Amazon S3 Explorer entry type with its display name, type value and two icons, and
 * files it under the Other category, overriding nothing else.
 */
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// The Amazon S3 Explorer entry type.
    /// </summary>
    public class S3ConnectionTypeDescriptor : ConnectionTypeDescriptor
    {
        public S3ConnectionTypeDescriptor()
            : base("Amazon S3 Explorer", ConnectionType.S3, Resources.SessionS3ConsoleSmall, Resources.SessionS3ConsoleLarge)
        {
        }

        public override ConnectionCategory ConnectionCategory
        {
            get { return ConnectionCategory.Other; }
        }
    }
}
