using Microsoft.Win32;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// Registers a file extension for the current user (HKCU\Software\Classes), so no
    /// administrator rights are needed.
    /// </summary>
    public static class FileAssociationHelper
    {
        private const string ClassesKey = @"Software\Classes";

        /// <summary>
        /// Links the extension to progId, describes progId and adds one shell verb per command.
        /// </summary>
        public static void Create(string extension, string progId, string contentType, string description, string iconPath, int iconIndex, FileAssociationCommand[] commands)
        {
            using (RegistryKey classes = Registry.CurrentUser.CreateSubKey(ClassesKey))
            {
                using (RegistryKey extensionKey = classes.CreateSubKey(extension))
                {
                    extensionKey.SetValue(string.Empty, progId);
                    if (!string.IsNullOrEmpty(contentType))
                    {
                        extensionKey.SetValue("Content Type", contentType);
                    }
                }

                using (RegistryKey progIdKey = classes.CreateSubKey(progId))
                {
                    progIdKey.SetValue(string.Empty, description ?? string.Empty);

                    if (!string.IsNullOrEmpty(iconPath))
                    {
                        using (RegistryKey iconKey = progIdKey.CreateSubKey("DefaultIcon"))
                        {
                            iconKey.SetValue(string.Empty, string.Format("\"{0}\",{1}", iconPath, iconIndex));
                        }
                    }

                    if (commands == null)
                    {
                        return;
                    }

                    foreach (FileAssociationCommand command in commands)
                    {
                        using (RegistryKey commandKey = progIdKey.CreateSubKey(@"shell\" + command.Verb + @"\command"))
                        {
                            commandKey.SetValue(string.Empty, command.Command);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A shell verb (such as "Open") and the command line it runs; %1 stands for the file.
        /// </summary>
        public class FileAssociationCommand
        {
            public FileAssociationCommand(string verb, string command)
            {
                this.Verb = verb;
                this.Command = command;
            }

            public string Command { get; private set; }

            public string Verb { get; private set; }
        }
    }
}
