/*
 * Finds computers visible on the local network through the Windows NetServerEnum API and appends
 * their names to a list, skipping names already present regardless of case. GetNetworkComputer
 * walks the native buffer of SERVER_INFO_100 entries and always frees it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
	public class NetworkComputerLister : BaseComputerLister
	{
		#region Enum

		/// <summary>
		/// The field order and the wide-string marshaling must match the native level-100 record,
		/// because PtrToStructure reads each entry in this layout.
		/// </summary>
		public struct SERVER_INFO_100
		{
			internal int Serv100PlatformId;
			[MarshalAs(UnmanagedType.LPWStr)]
			internal string Serv100Name;
		}

		#endregion

		#region BaseComputerLister Members

		public override string Name
		{
			get { return "Network"; }
		}

		/// <summary>
		/// domainName is not used; the enumeration is always made with a null domain. Only a null
		/// list stops the call.
		/// </summary>
		public override void LoadDomainComputers(List<string> computers, string domainName)
		{
			if (computers == null)
				return;

			string[] netcomputer = GetNetworkComputer();

			foreach (string str in netcomputer)
			{
				if (!CanAdd(computers, str)) 
					continue;
				
				computers.Add(str);
			}

			netcomputer = GetNetworkComputer();

			foreach (string str in netcomputer)
			{
				if (!CanAdd(computers, str)) continue;

				computers.Add(str);
			}
		}

		#endregion

		#region Methods

		private static string[] GetNetworkComputer()
		{
			List<string> comArray = new List<string>();

			IntPtr bufPtr = IntPtr.Zero;

			try
			{
				Int32 sizeofSERVER_INFO_100 = Marshal.SizeOf(typeof(SERVER_INFO_100));

				Int32 iEr = 0;
				Int32 iTr = 0;
				Int32 iRh = 0;

				// Level 100 matches SERVER_INFO_100. Only a return of 0 is treated as success, and
				// iTr receives the number of entries read.
				int jRet = WinAPI.NetServerEnum(null, 100, ref bufPtr, -1, out iEr, out iTr, 3, null, out iRh);

				if (jRet == 0)
				{
					for (int i = 0; i < iTr; i++)
					{
						// Entries are laid out back to back. For example, on a 64-bit process the
						// int, its alignment padding and the 8-byte pointer give 16 bytes, so
						// entry 2 starts at offset 32.
						IntPtr szInfo = new IntPtr(bufPtr.ToInt64() + i * sizeofSERVER_INFO_100);
						SERVER_INFO_100 Info = (SERVER_INFO_100) Marshal.PtrToStructure(szInfo, typeof(SERVER_INFO_100));
						comArray.Add(Info.Serv100Name);
					}
				}
			}
			catch (Exception exception)
			{
				// Any failure shows a message and yields an empty array, so callers add nothing.
				UIManager.ShowErrorMessage(Properties.MsgResources.ProblemWithAcessingNetworkComputersInNetworkBrowser + exception.Message, false);

				return new string[0];
			}
			finally
			{
				// Runs on success and on failure so that the buffer allocated by the API is
				// released.
				WinAPI.NetApiBufferFree(bufPtr);
			}

			return comArray.ToArray();
		}

		#endregion
	}
}
