/*
 * Checks a remote text listing for a newer release of the running application, then either
 * downloads and launches an installer or shows an information dialog. CheckForUpdate drives the
 * sequence: Initialize builds the prefix tags and repository address from options,
 * CheckForUpdateAsync runs DoCheckForUpdate under a wait cursor and stores the result, and
 * AfterCheckForUpdate acts on it. DoCheckForUpdate leaves its chosen URL and exe name in static
 * properties that DestinationFileName, DownloadUpdate and ShowNewVersionInfo read later, so
 * Initialize and the check must run first. Download progress goes through a shared form field that
 * is set only while DownloadUpdate runs.
 */
using System;
using System.Windows.Forms;
using System.Net;
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.Utils;
using System.IO;
using System.Diagnostics;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class UpdateManager
    {
		public const string UPDATE_DIRECTORY = "Update";

		/// <summary>
		/// Stops CheckForUpdateAsync from starting a second check while one is running. It is
		/// cleared in a finally block, so a failed check does not leave it set.
		/// </summary>
		private static bool checking = false;

        static UpdateManager()
        {
            // Default repository address, which Initialize replaces with the value from the
            // options.
            UpdateRepositoryUri = "http://updates.example/products.htm";
        }

        /// <summary>
        /// The six tag properties hold line prefixes built by Initialize. DoCheckForUpdate compares
        /// them case-insensitively with the start of each listing line.
        /// </summary>
        private static string AutoUpdateProductExeTag
        {
            get;
            set;
        }

        private static string AutoUpdateProductUrlTag
        {
            get;
            set;
        }

        private static string AutoUpdateProductVersionTag
        {
            get;
            set;
        }

        private static string TempDestination
        {
            get
            {
                return Path.Combine(Path.GetTempPath(), UPDATE_DIRECTORY);
            }
        }

        /// <summary>
        /// Same temp subfolder as TempDestination. DownloadUpdate creates it if needed and writes
        /// the installer there.
        /// </summary>
        private static string UpdateDestination
        {
            get
            {
                return TempDestination;
            }
        }

        private static string UpdateRepositoryUri
        {
            get;
            set;
        }

        private static string WebProductExeTag
        {
            get;
            set;
        }

        private static string WebProductUrlTag
        {
            get;
            set;
        }

        private static string WebProductVersionTag
        {
            get;
            set;
        }

		/// <summary>
		/// Joins the update folder with only the file-name part of NewVersionExe, so any directory
		/// in the listed exe value is dropped. It depends on NewVersionExe, so it has a meaningful
		/// value only after a check has set it.
		/// </summary>
		public static string DestinationFileName
		{
			get
			{
				return Path.Combine(UpdateDestination,
									StringUtils.NullToEmpty(System.IO.Path.GetFileName(NewVersionExe)));
			}
		}

        /// <summary>
        /// Set only while DownloadUpdate runs. SetDownloadProgress does nothing while it is null.
        /// </summary>
        private static FrmDownloadUpgradeProgress frmDownloadUpgrade;
        /// <summary>
        /// When set, DoCheckForUpdate skips the version comparison and returns the listed
        /// auto-update version whatever version is installed.
        /// </summary>
        public static bool ForceShowUpdate { get; set; }

		/// <summary>
		/// When set, the skip-version option is ignored for the auto-update entry only. The web
		/// entry check still applies it.
		/// </summary>
		public static bool IgnoreSkipVersion { get; set; }

        public static System.Version NewVersion { get; private set; }

        public static string NewVersionExe { get; private set; }

        public static bool NewVersionFound
        {
            get
            {
                return NewVersion != null;
            }
        }

        public static string NewVersionUrl { get; private set; }

        /// <summary>
        /// Returns true only when an installer was downloaded and launched, which also requests
        /// application exit. A URL ending in zip or exe (case-sensitive) is offered for direct
        /// download, and declining returns false. Any other URL opens the update dialog, marked as
        /// beta by the same rule Initialize uses for its suffix.
        /// </summary>
        public static bool AfterCheckForUpdate(bool silent)
        {
			if (NewVersion == null)
			{
				if (!silent)
					UIManager.ShowMessage(LocalizationManager.Resources.VersionIsUpToDate);

				return false;
			}

			if (NewVersionUrl.EndsWith("zip") || NewVersionUrl.EndsWith("exe"))
			{
				if (UIManager.ShowYesNoQuestionMessage(
					string.Format(LocalizationManager.Resources.NewVersionAvailable, NewVersion))
					== DialogResult.Yes)
				{
					using (new WaitCursor())
					{
						// DownloadUpdate does not catch network or file errors, so they reach the
						// caller. It returns false only when the target directory is empty.
						if (!DownloadUpdate(NewVersionUrl, DestinationFileName))
							return false;

						return ProcessDownloadedUpdate(DestinationFileName);
					}
				}
			}
			else
			{
				var beta = OptionManager.Options.CheckForUpdateIncludeBeta || RegistrationManager.IsBeta;
				ShowNewVersionInfo(NewVersion, NewVersionUrl, NewVersionExe, beta);
			}

			return false;

        }



		/// <summary>
		/// Options for one CheckForUpdate call. Silent hides the up-to-date message, and the other
		/// two values are copied into IgnoreSkipVersion and ForceShowUpdate.
		/// </summary>
		public class UpdateSettings
		{
			public bool Silent { get; set; }
			public bool IgnoreSkip { get; set; }
			public bool ForceUpdate { get; set; }
		}
        /// <summary>
        /// Runs the whole check on the calling thread. The tags are rebuilt first so that option
        /// changes such as the beta flag apply, and the flags are set before the check reads them.
        /// </summary>
        public static void CheckForUpdate(UpdateSettings settings)
        {


			Initialize(ApplicationManager.Descriptor.UpdateProgramVersion,
								 ApplicationManager.Descriptor.UpdateProgramUrl,
								 ApplicationManager.Descriptor.UpdateProgramExe);
			NewVersion = null;
			ForceShowUpdate = settings.ForceUpdate;
			IgnoreSkipVersion = settings.IgnoreSkip;
			CheckForUpdateAsync();

			AfterCheckForUpdate(settings.Silent);
                                      
        }

        /// <summary>
        /// Blocks until the check finishes. An exception from the request or from version parsing
        /// is logged and leaves NewVersion null, which AfterCheckForUpdate reports as up to date.
        /// </summary>
        public static void CheckForUpdateAsync()
        {
			if (checking)
				return;

			checking = true;

            try
            {
                NewVersion = null;

				try
				{
					using (new WaitCursor())
					{
						NewVersion = DoCheckForUpdate();
					}
				}
				catch (Exception e)
				{
					LogManager.LogDebugError(e);
				}
			}
			finally
			{
				checking = false;
			}
        }

		/// <summary>
		/// Reads the whole response into memory and then writes it to the target file, showing a
		/// progress form during the download. The finally block closes the form whether the
		/// download succeeds or throws.
		/// </summary>
		public static bool DownloadUpdate(string url, string destinationFileName)
        {
            frmDownloadUpgrade = new FrmDownloadUpgradeProgress();
            try
            {
				WebRequest wr = WebRequest.Create(url);
				wr.Credentials = CredentialCache.DefaultCredentials;

				using (var httpResponse = (HttpWebResponse)wr.GetResponse())
				{
                    
					// ContentLength is -1 when the server sends no length, and SetDownloadProgress
					// then leaves the form's length unset.
					SetDownloadProgress(0, httpResponse.ContentLength);

                    frmDownloadUpgrade.Show();

					using (var stream = httpResponse.GetResponseStream())
					{
						var bytes = ReadResponse(stream);

						var fileName = destinationFileName;
						var unzipPath = System.IO.Path.GetDirectoryName(fileName);

						if (string.IsNullOrEmpty(unzipPath))
							return false;

						FileUtils.CreateDirectory(unzipPath, false);

                        // Schedule deletion of executables that could remain from the last update
                        string[] exeFiles = System.IO.Directory.GetFiles(unzipPath, "*.exe");

                        foreach (var exe in exeFiles)
                        {
                            // Tests whether the full path contains the running executable's name
                            // without extension. Matching files are queued for deletion at the
                            // next start-up.
                            if (exe.Contains(System.IO.Path.GetFileNameWithoutExtension(Application.ExecutablePath)))
                            {
                                OptionManager.OptionExtension.FilesToDeleteAtNextStartUp.Add(exe);
                            }
                        }

                        File.WriteAllBytes(fileName, bytes);

                        // The new file is queued for deletion as well. Options are saved before
                        // ProcessDownloadedUpdate exits the application.
                        OptionManager.OptionExtension.FilesToDeleteAtNextStartUp.Add(fileName);

                        OptionManager.SaveOptions(true);


						return true;
					}
				}
			}
			finally
			{
                frmDownloadUpgrade.Close();
                frmDownloadUpgrade = null;
            }
        }

		/// <summary>
		/// Formats each descriptor template with a suffix. The suffix is "Beta" when beta updates
		/// are wanted or the build is beta, followed by any configured suffix. With a template
		/// Ver{0}=, beta on and suffix X, the auto-update tag is VerBetaX= and the web tag is
		/// always VerWeb=.
		/// </summary>
		public static void Initialize(string updateProgramVersion, string updateProgramUrl, string updateProgramExe)
		{
			string suffix = string.Empty;

			if (OptionManager.Options.CheckForUpdateIncludeBeta || RegistrationManager.IsBeta)
				suffix = "Beta";

			if (!string.IsNullOrEmpty(OptionManager.Options.AutoUpdateSuffix))
				suffix += OptionManager.Options.AutoUpdateSuffix;


			AutoUpdateProductVersionTag = string.Format(updateProgramVersion, suffix);
			AutoUpdateProductUrlTag = string.Format(updateProgramUrl, suffix);
            AutoUpdateProductExeTag = string.Format(updateProgramExe, suffix);


			WebProductVersionTag = string.Format(updateProgramVersion, "Web");
			WebProductUrlTag = string.Format(updateProgramUrl, "Web");
			WebProductExeTag = string.Format(updateProgramExe, "Web");

			UpdateRepositoryUri = OptionManager.Options.UpdateRepositoryUri;
		}

		/// <summary>
		/// Starts the downloaded file and then exits the application, returning true once exit has
		/// been requested. A missing file shows an error and returns false.
		/// </summary>
		public static bool ProcessDownloadedUpdate(string fileName)
        {
			if (!System.IO.File.Exists(fileName))
			{
				UIManager.ShowErrorMessage(LocalizationManager.Resources.UnableToFindTheDownloadedSetup + fileName, false);
				return false;
			}

            var process = Process.Start(fileName);

			if (process != null)
			{
				try
				{
					// Errors are ignored; MainWindowHandle throws if the process has already
					// exited.
					WindowUtils.ForceForegroundWindow(process.MainWindowHandle);
					
				}
				catch
				{
				}
			}

            ActionManager.ExitApplication(false);

            return true;
        }

		/// <summary>
		/// Shows the dialog modally and disposes it on return. The beta flag selects which
		/// change-history link it shows.
		/// </summary>
		public static void ShowNewVersionInfo(System.Version version, string versionUrl, string versionExe, bool beta)
		{
			using (var frm = new FrmUpdateAvailable())
			{
				frm.Version = version;
				frm.VersionUrl = versionUrl;
				frm.VersionExe = versionExe;

				if (beta)
					frm.VersionHistoryUrl = ApplicationManager.Descriptor.ChangeHistoryUpdateBetaUrl;
				else
					frm.VersionHistoryUrl = ApplicationManager.Descriptor.ChangeHistoryUpdateUrl;

				frm.IsBeta = beta;

				frm.ShowDialog();
			}
		}

        /// <summary>
        /// Splits the listing on CRLF and checks every line against both tag sets; a later matching
        /// line overwrites an earlier value. A malformed version value makes the Version
        /// constructor throw. NewVersionUrl and NewVersionExe are set only when a version is
        /// returned.
        /// </summary>
        private static System.Version DoCheckForUpdate()
		{

            System.Version tempVersion = null;
			string tempVersionUrl = null;
            string tempVersionExe = null;

			System.Version tempWebProductVersion = null;
			string tempWebProductUrl = null;
			string tempWebProductExe = null;

            var request = (HttpWebRequest)WebRequest.Create(new Uri(UpdateRepositoryUri));
			request.KeepAlive = false;


			using (var response = (HttpWebResponse)request.GetResponse())
			using (var responseStream = response.GetResponseStream())
			{
                if (responseStream != null)
                {
                    using (var reader = new StreamReader(responseStream))
                    {

                        var lines = reader.ReadToEnd().Split(new[] {"\r\n"}, StringSplitOptions.RemoveEmptyEntries);
                        foreach (var line in lines)
                        {
                            //read auto-update info
                            if (line.ToUpperInvariant().StartsWith(AutoUpdateProductVersionTag.ToUpperInvariant()))
                            {
                                // The value is the rest of the line after the tag: with tag
                                // VerBeta=, the line VerBeta=2.1.0 gives 2.1.0.
                                tempVersion = new System.Version(line.Substring(AutoUpdateProductVersionTag.Length));
                            }
                            else if (line.ToUpperInvariant().StartsWith(AutoUpdateProductUrlTag.ToUpperInvariant()))
                            {
                                tempVersionUrl = line.Substring(AutoUpdateProductUrlTag.Length);
                            }
                            else if (line.ToUpperInvariant().StartsWith(AutoUpdateProductExeTag.ToUpperInvariant()))
                            {
                                tempVersionExe = line.Substring(AutoUpdateProductExeTag.Length);
                            }

							//read web product info
							if (line.ToUpperInvariant().StartsWith(WebProductVersionTag.ToUpperInvariant()))
							{
								tempWebProductVersion = new System.Version(line.Substring(WebProductVersionTag.Length));
							}
							else if (line.ToUpperInvariant().StartsWith(WebProductUrlTag.ToUpperInvariant()))
							{
								tempWebProductUrl = line.Substring(WebProductUrlTag.Length);
							}
							else if (line.ToUpperInvariant().StartsWith(WebProductExeTag.ToUpperInvariant()))
							{
								tempWebProductExe = line.Substring(WebProductExeTag.Length);
							}

                        }
                        //Update
                        if (ForceShowUpdate)
                        {
                            // Returns the auto-update version but takes the URL and exe from the
                            // web entries. The result is null when no version line matched.
                            NewVersionUrl = tempWebProductUrl;
                            NewVersionExe = tempWebProductExe;

							return tempVersion;
                        }
						else
                        {
								   
							var currentVersion = new System.Version(Application.ProductVersion);
							var skipVersion = IgnoreSkipVersion ? string.Empty : OptionManager.Options.CheckForUpdateVersionToSkip;

							// With 2.0 installed and 2.1 listed, a skip value of 2.1 prevents the
							// offer unless IgnoreSkipVersion is set. A listing of 2.2 would be
							// offered.
							if (tempVersion != null && tempVersion > currentVersion && tempVersion.ToString() != skipVersion)
							{
								NewVersionUrl = tempVersionUrl;
								NewVersionExe = tempVersionExe;

								return tempVersion;
							}

							//If we found a web version newer than the current version
							if (tempVersion != null && tempWebProductVersion != null
							    && currentVersion > tempVersion 
							    && tempWebProductVersion > currentVersion
							    && tempWebProductVersion.ToString() != OptionManager.Options.CheckForUpdateVersionToSkip)
							{
								NewVersionUrl = tempWebProductUrl;
								NewVersionExe = tempWebProductExe;
								return tempWebProductVersion;
							}
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Reads the stream to its end into a growing buffer and returns a copy trimmed to the
        /// bytes read. When the buffer fills, one extra byte is read to decide whether to stop or
        /// grow. After 4096 bytes, a further byte doubles the buffer to 8192, is stored at index
        /// 4096, and reading continues from 4097.
        /// </summary>
        private static byte[] ReadResponse(Stream stream)
        {
            byte[] byteBuffer = new byte[4096];
            int position = 0;
            int nNumberBytes;

            while ((nNumberBytes = stream.Read(byteBuffer, position, byteBuffer.Length - position)) > 0)
            {
                position += nNumberBytes;
                if (position == byteBuffer.Length)
                {
                    int nxtByte = stream.ReadByte();
                    if (nxtByte == -1)
                        return byteBuffer;

                    byte[] newBuf = new byte[byteBuffer.Length * 2];
                    Array.Copy(byteBuffer, newBuf, byteBuffer.Length);
                    newBuf[position] = (byte)nxtByte;
                    byteBuffer = newBuf;
                    position++;
                }

				SetDownloadProgress(position);
            }


            byte[] tmpBuf = new byte[position];
            Array.Copy(byteBuffer, tmpBuf, position);

            return tmpBuf;
        }

        private static void SetDownloadProgress(long position, long length = -1)
        {
            if (frmDownloadUpgrade == null)
                return;

            if (length > 0)
				frmDownloadUpgrade.Length = length; 
            
            frmDownloadUpgrade.Position = position;

            // Processes pending window messages so the progress form can repaint while the
            // download blocks the calling thread.
            Application.DoEvents();
        }
    }
}
