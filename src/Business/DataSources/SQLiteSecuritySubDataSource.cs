/*
 * Turns the database security features off for SQLite. Because IsSupported is false, the inherited
 * group, role and user-list queries return nothing. Users, roles, groups, Windows authentication
 * and password creation are reported unsupported, while the user still counts as system
 * administrator.
 */
namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
	public class SQLiteSecuritySubDataSource : DatabaseSecuritySubDataSource
	{
		public override bool IsCreateUserWithPasswordSupported
		{
			get { return false; }
		}

		public override bool IsRoleSupported
		{
			get { return false; }
		}

		public override bool IsSecurityGroupSupported
		{
			get { return false; }
		}

		public override bool IsSupported
		{
			get { return false; }
		}

		public override bool IsSystemAdministrator
		{
			get { return true; }
		}

		public override bool IsUserSupported
		{
			get { return false; }
		}

		public override bool IsWindowsAuthenticationSupported
		{
			get { return false; }
		}
	}
}
