/*
 * A StatusDescriptor subtype that adds no members; both constructors just defer to the base.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    public class LogStatusDescriptor : StatusDescriptor
    {
        public LogStatusDescriptor(string id, string name) : base(id, name)
        {
        }

        public LogStatusDescriptor()
        {
        }
    }
}
