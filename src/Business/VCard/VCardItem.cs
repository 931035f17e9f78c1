/*
 * Represents one vCard content line as a name, a parameter string and a value, and writes it out
 * in line form. ToItemString joins the parts as NAME;PARAMS:VALUE, or as NAME:VALUE when the
 * parameter string is empty. It passes the value through FoldData so that long values are split
 * across several lines.
 */
using System.Text;

namespace Daldevel.RemoteDesktopManager.Business.VCard
{
    public class VCardItem
    {
        #region Private Fields

        private readonly string name = string.Empty;
        private string parameters = string.Empty;
        private string value = string.Empty;

        #endregion

        #region Constructor

        public VCardItem(string name, string parameters, string value)
        {
            this.name = name;
            this.parameters = parameters;
            this.value = value;
        }

        #endregion

        #region Public Properties

        public string Name
        {
            get
            {
                return name;
            }
        }

        public string ParametersString
        {
            get
            {
                return parameters;
            }
            set
            {
                parameters = value;
            }
        }

        public string Value
        {
            get
            {
                return value;
            }
            set
            {
                this.value = value;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Values of 76 characters or fewer come back unchanged. Longer ones are cut into segments
        /// joined by CRLF plus a tab. Once a segment reaches 76 characters, the cut falls just
        /// before the last space or tab seen, or at 76 characters if there is none, and that
        /// whitespace starts the next segment. For example, 100 characters with no whitespace
        /// become 76 characters, CRLF and tab, then the remaining 24.
        /// </summary>
        private static string FoldData(string data)
        {
            if (data.Length > 76)
            {
                int startIndex = 0;
                int spaceIndex = -1;

                StringBuilder sb = new StringBuilder();

                for (int i = 0; i < data.Length; i++)
                {
                    char c = data[i];

                    if (c == ' ' || c == '\t')
                    {
                        spaceIndex = i;
                    }

                    // End of string
                    if (i == (data.Length - 1))
                    {
                        sb.Append(data.Substring(startIndex));
                    }

                    // Reach maximum value
                    else if ((i - startIndex) >= 76)
                    {
                        // Space not found
                        if (spaceIndex == -1)
                        {
                            spaceIndex = i;
                        }

                        // Line folding
                        sb.Append(data.Substring(startIndex, (spaceIndex - startIndex)) + "\r\n\t");

                        // Restart search
                        i = spaceIndex;
                        spaceIndex = -1;
                        startIndex = i;
                    }
                }

                return sb.ToString();
            }

            return data;
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Both the parameter string and the value must be non-null here, because their Length is
        /// read.
        /// </summary>
        internal string ToItemString()
        {
            if (parameters.Length > 0)
            {
                return name + ";" + parameters + ":" + FoldData(value);
            }
            else
            {
                return name + ":" + FoldData(value);
            }
        }

        #endregion
    }
}
