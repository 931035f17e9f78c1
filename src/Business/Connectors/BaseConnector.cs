/*
 * Base for connectors that open a connection. Subclasses implement the two-argument Connect, and
 * the one-argument overload forwards to it with OpenConnectionMode.Default. Shared helpers let a
 * subclass push an explicit open mode onto the connection and write configuration content to a
 * file in the temp directory.
 */
using System;
using System.IO;
using System.Text;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business.Connectors
{
    public abstract class BaseConnector
    {
        public abstract ConnectionResult Connect(Connection connection, OpenConnectionMode openConnectionMode);

        public ConnectionResult Connect(Connection connection)
        {
            return this.Connect(connection, OpenConnectionMode.Default);
        }

        public string Name { get { return GetType().Name; } }

        public virtual void ApplyOpenConnectionMode(Connection connection, OpenConnectionMode openConnectionMode)
        {
            // A null connection is ignored. Only External and Embedded change OpenEmbedded, so
            // Default keeps the connection's own setting.
            if (connection == null) { return; }

            switch (openConnectionMode)
            {
                case OpenConnectionMode.External:
                    connection.OpenEmbedded = false;
                    break;
                case OpenConnectionMode.Embedded:
                    connection.OpenEmbedded = true;
                    break;
            }
        }

        protected static string CreateTempConnectionConfigurationFile(string content, string fileName, string fileExtension, Encoding encoding)
        {
            // Returns null without writing anything when there is no content, so callers must
            // handle a null path.
            if (string.IsNullOrEmpty(content)) { return null; }

            if (string.IsNullOrEmpty(fileName))
            {
                fileName = "connection";
            }
            
            // Strips characters that are invalid in file names, so "srv:01" becomes "srv01" on
            // Windows. A name made only of invalid characters leaves just the extension.
            fileName = TrimFileName(fileName);

            fileName = FileUtils.Combine(FileManager.TempDirectory, fileName + fileExtension);
            // An existing file at this path is overwritten. The returned path is the combined
            // path, not the GetFullPath result.
            File.WriteAllText(FileManager.GetFullPath(fileName), content, encoding);

            return fileName;
        }

        private static string TrimFileName(string name)
        {
            char[] invalidFileNameChar = Path.GetInvalidFileNameChars();

            foreach (char character in invalidFileNameChar)
            {
                name = name.Replace(character.ToString(), string.Empty);
            }

            return name;
        }
    }
}
