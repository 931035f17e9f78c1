/*
 * Collects computer objects from an Active Directory domain over LDAP with a paged subtree search,
 * returning either ActiveDirectoryComputer objects or bare names cut from each result path. Both
 * LoadDomainComputers overloads configure their searcher the same way and append to the caller's
 * list. COM errors are logged and swallowed, so a failed search returns normally and keeps any
 * items added before the failure.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Runtime.InteropServices;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
	public class ActiveDirectoryComputerLister : BaseComputerLister
	{
		#region BaseComputerLister Members

		public override string Name
		{
			get { return "Active Directory"; }
		}

		/// <summary>
		/// Builds one ActiveDirectoryComputer per result from its directory entry and appends it
		/// without a duplicate check. A null list or an empty domain name returns at once.
		/// </summary>
		public void LoadDomainComputers(List<ActiveDirectoryComputer> computers, string domainName)
		{
			if (computers == null || string.IsNullOrEmpty (domainName))
				return;

			try
			{
				List<ActiveDirectoryComputer> computerList = new List<ActiveDirectoryComputer>();

				using (DirectorySearcher searcher = CreateSearcher(domainName))
				{
					searcher.Filter = "(objectClass=computer)";
					// A page size makes FindAll fetch results in pages of up to 4000, so a domain
					// holding more computers than the server's per-query limit is still returned
					// in full. Results are not cached, and the search covers the whole subtree
					// under the root.
					searcher.PageSize = 4000;
					searcher.CacheResults = false;
					searcher.SearchScope = SearchScope.Subtree;


					SearchResultCollection data = searcher.FindAll();

					foreach (SearchResult result in data)
					{
						string[] details = result.Path.Split(',');

						if (details.Length == 0)
							continue;

						DirectoryEntry info = result.GetDirectoryEntry();

						ActiveDirectoryComputer computer = new ActiveDirectoryComputer(info, false);
						computerList.Add(computer);
						computers.Add(computer);
					}
				}
			}
			catch (COMException exc)
			{
				LogManager.LogDebugError(exc);
			}
		}

		/// <summary>
		/// Unlike the legacy lister, this overload does not call CanAdd, so a name already in the
		/// list is added again.
		/// </summary>
		public override void LoadDomainComputers(List<string> computers, string domainName)
		{
			if (computers == null || string.IsNullOrEmpty(domainName))
				return;

			try
			{

				using (DirectorySearcher searcher = CreateSearcher(domainName))
				{
					searcher.Filter = "(objectClass=computer)";
					searcher.PageSize = 4000;
					searcher.CacheResults = false;
					searcher.SearchScope = SearchScope.Subtree;

					SearchResultCollection data = searcher.FindAll();

					foreach (SearchResult result in data)
					{
						string[] details = result.Path.Split(',');

						if (details.Length == 0)
							continue;

						string name = details[0].Replace("LDAP://CN=", string.Empty);
						string directory = string.Format("LDAP://{0}/CN=", domainName);
						name = name.Replace(directory, string.Empty);
						computers.Add(name);
					}
				}
			}
			catch (COMException exc)
			{
				LogManager.LogDebugError(exc);
			}
		}

		#endregion

		#region Methods

		private static DirectorySearcher CreateSearcher(string domain)
		{
			if (string.IsNullOrEmpty(domain))
				return new DirectorySearcher();

			DirectoryEntry entry = new DirectoryEntry("LDAP://" + domain);
			return new DirectorySearcher(entry);
		}

		#endregion
	}
}
