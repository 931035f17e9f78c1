/*
 * Collects computers from an Active Directory domain over LDAP, either as ActiveDirectoryComputer
 * objects built from each directory entry or as bare names cut from each result path. Both
 * LoadDomainComputers overloads get a searcher from CreateSearcher and append to the caller's
 * list. COM errors from the directory are logged and swallowed, so a failed search returns
 * normally and keeps whatever was added before the failure.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Runtime.InteropServices;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business
{
	public class ActiveDirectoryComputerLegacyLister : BaseComputerLister
	{
		#region BaseComputerLister Members

		public override string Name
		{
			get { return "Active Directory (Legacy)"; }
		}

		/// <summary>
		/// Appends one ActiveDirectoryComputer per search result and does no duplicate check. A
		/// null list or an empty domain name returns without searching.
		/// </summary>
		public void LoadDomainComputers(List<ActiveDirectoryComputer> computers, string domainName)
		{
			if (computers == null || string.IsNullOrEmpty(domainName))
				return;

			try
			{
				List<ActiveDirectoryComputer> computerList = new List<ActiveDirectoryComputer>();

				// Search the entire domain
				using (DirectorySearcher searcher = CreateSearcher(domainName))
				{
					searcher.Filter = "(objectClass=computer)";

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

		public override void LoadDomainComputers(List<string> computers, string domainName)
		{
			if (computers == null || string.IsNullOrEmpty(domainName))
				return;

			try
			{
				using (DirectorySearcher searcher = CreateSearcher(domainName))
				{
					searcher.Filter = "(&ObjectCategory=computer)";

					SearchResultCollection data = searcher.FindAll();

					foreach (SearchResult result in data)
					{
						string[] details = result.Path.Split(',');

						if (ArrayUtils.IsNullOrEmpty(details))
							continue;

						string name = details[0].Replace("LDAP://CN=", string.Empty);
						string directory = string.Format("LDAP://{0}/CN=", domainName);
						name = name.Replace(directory, string.Empty);

						// Names already in the list, compared case-insensitively, are skipped, so
						// repeated loads into the same list don't duplicate entries.
						if (!CanAdd(computers, name))
							continue;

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
