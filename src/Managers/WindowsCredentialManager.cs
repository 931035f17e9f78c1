/*
 * Stores, reads, lists and deletes entries in the Windows Credential Manager through the native
 * Cred* functions from WinAPI. Read goes through CriticalCredentialHandle, so the buffer from
 * CredRead is released with CredFree when the handle is disposed. Enumeration reads the array of
 * credential pointers from CredEnumerate directly. Passwords are kept as UTF-16 strings whose byte
 * length is the blob size, and Write limits that size to 512 bytes.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters;
using System.Security.Permissions;
using System.Text;
using System.Threading;
using static Daldevel.RemoteDesktopManager.WinAPI;
using Daldevel.Utils;
using Microsoft.Win32.SafeHandles;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class WindowsCredentialManager
    {
        #region CriticalHandle Construct

        /// <summary>
        /// Owns the pointer returned by CredRead; a value of zero or -1 counts as invalid.
        /// </summary>
        internal sealed class CriticalCredentialHandle : CriticalHandleZeroOrMinusOneIsInvalid
        {
            internal CriticalCredentialHandle(IntPtr preexistingHandle)
            {
                base.SetHandle(preexistingHandle);
            }

	        internal CredentialReadWrite GetCredential()
            {
	            if (!IsInvalid)
	            {
		            NativeCredential ncred = (NativeCredential)Marshal.PtrToStructure(handle, typeof(NativeCredential));
		            CredentialReadWrite cred = new CredentialReadWrite
		                                           {
		                                               CredentialBlobSize = ncred.CredentialBlobSize
		                                           };

		            // The blob size is in bytes and each UTF-16 character takes two, so a 20-byte
		            // blob becomes a 10-character password. An empty blob leaves CredentialBlob
		            // unset.
		            if (ncred.CredentialBlobSize > 0)
			            cred.CredentialBlob = Marshal.PtrToStringUni(ncred.CredentialBlob,
			                                                         (int) ncred.CredentialBlobSize/2);

		            cred.Comment = Marshal.PtrToStringUni(ncred.Comment);
		            cred.UserName = Marshal.PtrToStringUni(ncred.UserName);
		            cred.TargetName = Marshal.PtrToStringUni(ncred.TargetName);
		            cred.TargetAlias = Marshal.PtrToStringUni(ncred.TargetAlias);
		            cred.Type = ncred.Type;
		            cred.Flags = ncred.Flags;
		            cred.Persist = (CRED_PERSIST) ncred.Persist;
		            return cred;
	            }

	            throw new InvalidOperationException("Invalid CriticalHandle!");
            }

	        protected override bool ReleaseHandle()
            {
	            // Returning false for an invalid handle reports a failed release. Otherwise the
	            // native buffer is freed and the handle is marked invalid, so it is not freed a
	            // second time.
	            if (IsInvalid)
		            return false;

	            CredFree(handle);
	            SetHandleAsInvalid();
	            return true;
            }
        }

        #endregion

		public static void SetWindowsCredentialVault(string host, string userName, string domain, string password)
		{
			// Does nothing unless host, user name and password are all non-empty. A domain, if
			// given, is passed through EnsureTraillingSlash and prefixed to the user name. The
			// entry is stored as a domain password for the current logon session only.
			if (string.IsNullOrEmpty(userName) || string.IsNullOrEmpty(host) || string.IsNullOrEmpty(password))
				return;

			if (!string.IsNullOrEmpty(domain))
				userName = domain.EnsureTraillingSlash() + userName;

			Write(host, userName, password, String.Empty, CRED_PERSIST.CRED_PERSIST_SESSION,
				  CRED_TYPE.CRED_TYPE_DOMAIN_PASSWORD);
		}

	    public static void Delete(string targetName)
	    {
		    var target = GetTarget(targetName);

			if (target == null)
				return;

			// The TargetName field holds a raw pointer, so it is wrapped in an IntPtr and read as
			// a UTF-16 string. CredDelete is then called with the entry's own type and flags, and
			// the method pauses 100 ms before returning.
			IntPtr ptr = new IntPtr(target.Value.TargetName);
			CredDelete(Marshal.PtrToStringUni(ptr), target.Value.Type, target.Value.Flags);
			Thread.Sleep(100);
	    }

        /// <summary>
        ///  Enumerate the Targets, and return the target that match the targetName, otherwise null
        /// </summary>
        /// <param name="targetName"></param>
        /// <returns></returns>
        public static Credential? GetTarget(string targetName)
        {
            int count = 0;
            IntPtr credPtr = IntPtr.Zero;
            // A null filter with flags 0 asks CredEnumerate for every credential of the current
            // user; credPtr receives an array of count pointers.
            CredEnumerate(null, 0, ref count, ref credPtr);

            if (count > 0)
            {
	            for (int n = 0; n <= count - 1; n++)
                {
                    Credential credential = new Credential();

                    // Each element is a pointer, so element n sits at n times the pointer size;
                    // with 8-byte pointers, element 2 is read at offset 16.
                    credential = (Credential)Marshal.PtrToStructure(Marshal.ReadIntPtr(credPtr, n * SystemUtils.IntPtrSize), credential.GetType());
                    string targetTemp = Marshal.PtrToStringUni(new IntPtr(credential.TargetName));

                    // The comparison is ordinal and case-sensitive, and the first match is
                    // returned.
                    if (targetTemp == targetName)
                    {
                        return credential;
                    }
                }
            }

            CredFree(credPtr);
	        return null;
        }

        public static Credential[] GetTargets()
        {
	        List<Credential> result = new List<Credential>();

	        int count = 0;
            IntPtr credPtr = IntPtr.Zero;
	        CredEnumerate(null, 0, ref count, ref credPtr);

	        if (count > 0)
            {
	            for (int n = 0; n <= count - 1; n++)
                {
                    Credential credential = new Credential();

                    credential = (Credential)Marshal.PtrToStructure(Marshal.ReadIntPtr(credPtr, n * SystemUtils.IntPtrSize), credential.GetType());
	                result.Add(credential);
                }
            }

            CredFree(credPtr);
	        return result.ToArray();
        }

        public static bool Read(string target, out string user, out string password)
        {
            IntPtr credPtr;
			// Tries the domain password type first and only falls back to a generic credential
			// when that read fails.
			bool success = WinAPI.CredRead(target, CRED_TYPE.CRED_TYPE_DOMAIN_PASSWORD, 0, out credPtr);

	        if (!success)
	        {
		        success = WinAPI.CredRead(target, CRED_TYPE.CRED_TYPE_GENERIC, 0, out credPtr);
	        }

	        if (success)
	        {
		        // Disposing the handle runs ReleaseHandle, which frees the buffer that CredRead
		        // allocated.
		        using (var critCred = new CriticalCredentialHandle(credPtr))
		        {
			        var cred = critCred.GetCredential();
			        password = cred.CredentialBlob;
			        user = cred.UserName;
			        return true;
		        }
	        }

	        // Both outputs are null whenever no credential of either type is found.
	        password = null;
	        user = null;
	        return false;
        }

		public static bool TargetNameExists(string targetName)
		{
			return GetTarget(targetName) != null;
		}

		/// <param name="target"></param>
		/// <param name="user"></param>
		/// <param name="password"></param>
		/// <param name="persist"></param>
		/// <param name="credType"></param>
		/// <returns></returns>
		/// <exception cref="ArgumentOutOfRangeException"></exception>
		public static bool Write(string target, string user, string password, string comment, CRED_PERSIST persist, CRED_TYPE credType)
		{
			// A null target returns true without writing anything, and a null user or password
			// becomes an empty string.
			if (target == null)
			{
				return true;
			}

			if (password == null)
				password = string.Empty;

			if (user == null)
				user = string.Empty;

			byte[] encryptedBytes = Encoding.Unicode.GetBytes(password);
			// The limit applies to UTF-16 bytes, so at most 256 characters are accepted; a longer
			// password throws before anything is written.
			if (encryptedBytes.Length > 512)
			{
				throw new ArgumentOutOfRangeException("password");
			}

			CredentialReadWrite credential = new CredentialReadWrite
				{
					TargetName = target, 
					CredentialBlob = password, 
					CredentialBlobSize = (uint)Encoding.Unicode.GetBytes(password).Length, 
					AttributeCount = 0, 
					UserName = user,
					Attributes = IntPtr.Zero,
					Comment = comment,
                    TargetAlias = null,
                    Type = credType,
                    Persist = persist
				};

			NativeCredential cred = NativeCredential.GetNativeCredential(credential);

			// The record is passed to CredWrite with flags 0, and its success flag is returned as
			// it is.
			var res = CredWrite(ref cred, 0);
			if (res)
				return true;
			return false;
		}
    }
}
