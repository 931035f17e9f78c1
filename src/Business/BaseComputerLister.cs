/*
 * Provides the shared base for computer listers: each one has a display Name and appends computers
 * of a domain to a caller-supplied list. CanAdd lets subclasses skip names that are already
 * present.
 */
using System.Collections.Generic;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business
{
	public abstract class BaseComputerLister
	{
		#region Methods

		/// <summary>
		/// Scans the whole list and compares without regard to case, so "PC01" blocks "pc01". Each
		/// call costs time in proportion to the list length.
		/// </summary>
		protected static bool CanAdd(IEnumerable<string> list, string computer)
		{
			foreach (string str in list)
			{
				if (StringUtils.AreCaseInsensitiveEquals(str, computer)) 
					return false;
			}
			
			return true;
		}

		#endregion

		public abstract string Name { get; }

		public abstract void LoadDomainComputers(List<string> computers, string domainName);
	}
}
