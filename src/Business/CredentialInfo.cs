using System;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
	/// <summary>
	/// Holds a domain, user name and password as plain strings, with nothing encrypted.
	/// </summary>
	public class CredentialInfo
	{
		/// <summary>
		/// Domain of the credential
		/// </summary>
		public string Domain { get; set; }

		/// <summary>
		/// Determine if the informations in <see cref="CredentialInfo"/> are empty
		/// </summary>
		public bool IsEmpty
		{
			// The credential counts as empty only when password, domain and user name are all null
			// or empty.
			get
			{
				if (!String.IsNullOrEmpty(this.Password)) return false;
				if (!String.IsNullOrEmpty(this.Domain)) return false;
				return string.IsNullOrEmpty(this.UserName);
			}
		}

		/// <summary>
		/// Password of the credentials
		/// </summary>
		public string Password { get; set; }

		/// <summary>
		/// Username of the credential
		/// </summary>
		public string UserName { get; set; }
	}
}
