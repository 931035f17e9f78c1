/*
 * Security provider that applies no protection. It only reports the fixed name "None" and a
 * localized help text, and inherits everything else from SecurityProviderBase.
 */
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business
{
	public class NoSecurityProvider : SecurityProviderBase
	{
		public static string ProviderName
		{
			get
			{
				return "None";
			}
		}

		public override string Description
		{
			get
			{
				return UIResources.lblHelp_NoSecurityProvider;
			}
		}

		public override string Name
		{
			get
			{
				return ProviderName;
			}
		}
	}
}
