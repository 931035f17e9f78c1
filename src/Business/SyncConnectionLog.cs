/*
 * Collects sync messages in a StringBuilder, one line per AddMessage call, and returns the whole
 * text through Message.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class SyncConnectionLog
    {
        private readonly StringBuilder messages = new StringBuilder();

        public string Message
        {
            // Builds a new string from all lines on each read.
            get { return messages.ToString(); }
        }

        [SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", MessageId = "Daldevel.RemoteDesktopManager.Business.SyncConnectionLog.AddMessage(System.String)", Justification = "Debug Only")]
        public void AddMessage(string message)
        {
            messages.AppendLine(message);
        }
    }
}
