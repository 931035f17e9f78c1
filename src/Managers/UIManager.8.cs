/*
 * Decides whether a connection matches the filter text and holds UIManager state shared across its
 * parts: a list of delayed messages, a lock object, a pattern for doubled '&' or '|', the tool
 * strip renderer, a selection colour and the wait-progress communicator. IncludeFilter tests a
 * connection's own fields, each gated by its own option, and IncludeSubConnection lets a
 * connection match when Include accepts one of its direct children. IsModal and
 * IsOwnerFormAvailable inspect open forms. PrepareWaitProgress deploys a manifest and starts the
 * external wait-progress executable, at most once after UIManager is initialized.
 */
namespace Daldevel.RemoteDesktopManager.Managers
{
    using Daldevel.RemoteDesktopManager.Business;
    using Daldevel.RemoteDesktopManager.Controls;
    using Daldevel.RemoteDesktopManager.Forms;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using WaitProgress;

    public static partial class UIManager
    {
        private static readonly List<string> delayedMessages = new List<string>();
        private static readonly object lockObject = new object();
        /// <summary>
        /// Matches exactly two '&amp;' or two '|' in a row; in "a&amp;&amp;&amp;b" only the first
        /// two ampersands form a match.
        /// </summary>
        private static readonly Regex regex = new Regex(@"\&{2}|\|{2}");
        private static readonly ToolStripRenderer renderer = new ToolStripRendererOffice2007();
        private static readonly Color selectionBackColor = Color.FromArgb(150, 193, 233);
        private static readonly WaitProgressCommunicator waitProgressCommunicator = new WaitProgressCommunicator();
        /// <summary>
        /// Set only after Start returns without throwing, so a failed start leaves it false and a
        /// later call tries again.
        /// </summary>
        private static bool waitProgressStarted;

        /// <summary>
        /// Returns true at the first enabled field whose converted text contains the filter. The
        /// filter itself is not passed through ToCaseInsensitiveFilter here, so callers are
        /// expected to supply it already in that form.
        /// </summary>
        private static bool IncludeFilter(Connection connection, string filter)
        {   
            // A null or empty filter matches every connection, and this check comes before the
            // shortcut rule, so shortcuts are listed when no filter is set.
            if (string.IsNullOrEmpty(filter))
                return true;

            // With the option off, a shortcut that is not a shortcut root is rejected before any
            // field is compared, so even a matching name cannot include it.
            if (!OptionManager.Options.IncludeShortcutsInFilter && connection.IsShortcut
                && !connection.IsShortcutRoot)
            {
                return false;
            }

            if (ToCaseInsensitiveFilter(connection.NameFormatted).Contains(filter))
                return true;

            if (OptionManager.Options.IncludeTypeInFilter && ToCaseInsensitiveFilter(connection.ConnectionTypeName).Contains(filter))
                return true;

            if (OptionManager.Options.IncludeGroupInFilter && ToCaseInsensitiveFilter(connection.GroupMain).Contains(filter))
                return true;

            // One option covers both the host and the extended host.
            if (OptionManager.Options.IncludeHostInFilter)
            {
                if (ToCaseInsensitiveFilter(connection.Host).Contains(filter))
                    return true;

                if (ToCaseInsensitiveFilter(connection.HostExtended).Contains(filter))
                    return true;
            }

            if (OptionManager.Options.IncludeKeywordInFilter && ToCaseInsensitiveFilter(connection.MetaInformation.Keywords).Contains(filter))
                return true;

            if (OptionManager.Options.IncludeInformationNotesInFilter && ToCaseInsensitiveFilter(connection.MetaInformation.Notes).Contains(filter))
                return true;

            if (OptionManager.Options.IncludeContactReferenceInFilter && ToCaseInsensitiveFilter(connection.ContactReference).Contains(filter))
                return true;

            // First and last name are searched separately, so a filter such as "ann lee" matches
            // only if one field alone contains the whole text.
            if (OptionManager.Options.IncludeContactNameInFilter)
            {
                if (ToCaseInsensitiveFilter(connection.MetaInformation.FirstName).Contains(filter))
                    return true;

                if (ToCaseInsensitiveFilter(connection.MetaInformation.LastName).Contains(filter))
                    return true;
            }

            if (OptionManager.Options.IncludeCustomerNumberInFilter)
            {
                if (ToCaseInsensitiveFilter(connection.MetaInformation.CustomerNumber).Contains(filter))
                    return true;

                if (ToCaseInsensitiveFilter(connection.MetaInformation.CustomerNumber).Contains(filter))
                    return true;
            }
            
            if (OptionManager.Options.IncludeAddressInFilter && ToCaseInsensitiveFilter(connection.MetaInformation.Address).Contains(filter))
                return true;

            if (OptionManager.Options.IncludeCityInFilter && ToCaseInsensitiveFilter(connection.MetaInformation.City).Contains(filter))
                return true;

            if (OptionManager.Options.IncludeCompanyInFilter && ToCaseInsensitiveFilter(connection.MetaInformation.Company).Contains(filter))
                return true;

            if (OptionManager.Options.IncludeCountryInFilter && ToCaseInsensitiveFilter(connection.MetaInformation.Country).Contains(filter))
                return true;

            if (OptionManager.Options.IncludeEmailInFilter && ToCaseInsensitiveFilter(connection.MetaInformation.Email).Contains(filter))
                return true;

            // The user name and domain come from ConnectionManager rather than from stored fields,
            // and both are requested with false.
            if (OptionManager.Options.IncludeUserNameInFilter && ToCaseInsensitiveFilter(ConnectionManager.ExtractUserName(connection, false)).Contains(filter))
                return true;
            
            if (OptionManager.Options.IncludeDomainInFilter && ToCaseInsensitiveFilter(ConnectionManager.ExtractDomain(connection, false)).Contains(filter))
                return true;

            if (OptionManager.Options.IncludeFaxInFilter && ToCaseInsensitiveFilter(connection.MetaInformation.Fax).Contains(filter))
                return true;

            if (OptionManager.Options.IncludePhoneInFilter && ToCaseInsensitiveFilter(connection.MetaInformation.Phone).Contains(filter))
                return true;

            if (OptionManager.Options.IncludeWorkPhoneInFilter && ToCaseInsensitiveFilter(connection.MetaInformation.WorkPhone).Contains(filter))
                return true;

            if (OptionManager.Options.IncludeCellInFilter && ToCaseInsensitiveFilter(connection.MetaInformation.Cell).Contains(filter))
                return true;

            if (OptionManager.Options.IncludeStateInFilter && ToCaseInsensitiveFilter(connection.MetaInformation.State).Contains(filter))
                return true;

            if (OptionManager.Options.IncludeZipCodeInFilter && ToCaseInsensitiveFilter(connection.MetaInformation.ZipCode).Contains(filter))
                return true;

            // Both the plain description and its RTF form are searched under one option.
            if (OptionManager.Options.IncludeDescriptionInFilter)
            {
                if (ToCaseInsensitiveFilter(connection.Description).Contains(filter))
                    return true;

                if (ToCaseInsensitiveFilter(connection.DescriptionRtf).Contains(filter))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Returns false for null or when the sub-connection option is off. Otherwise it is true if
        /// Include accepts any direct child; how deep the search goes depends on Include.
        /// </summary>
        private static bool IncludeSubConnection(Connection connection)
        {
            if (connection == null)
                return false;

            if (!OptionManager.Options.IncludeSubConnectionsInFilter)
                return false;

            foreach (Connection subConnection in connection.Children)
            {
                if (Include(subConnection, false))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// True if any form in Application.OpenForms reports Modal, which is the case for a form
        /// shown with ShowDialog.
        /// </summary>
        private static bool IsModal()
        {
            foreach (Form form in Application.OpenForms)
            {
                if (form.Modal)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// A form qualifies only if it is non-null, not disposed, visible and not minimized; any
        /// one failing returns false.
        /// </summary>
        private static bool IsOwnerFormAvailable(Form activeForm)
        {
            return activeForm != null
                && !activeForm.IsDisposed
                && activeForm.Visible
                && activeForm.WindowState != FormWindowState.Minimized;
        }

        /// <summary>
        /// Does nothing before UIManager is initialized or once the process has been started.
        /// </summary>
        private static void PrepareWaitProgress()
        {
            if (!Initialized)
                return;

            if (waitProgressStarted)
                return;

            // Any exception from deployment or start is swallowed; waitProgressStarted then stays
            // false, so the next call retries both steps.
            try
            {
                // The manifest is deployed under the executable's name before Start, so the file
                // is in place when the process launches.
                ManifestManager.DeployManifestFile(waitProgressCommunicator.ExecutableName,
                    ApplicationManager.Descriptor.WaitProgressResourceName);

                waitProgressCommunicator.Start();
                waitProgressStarted = true;
                // Pauses 200 ms, but only on the successful first start; later calls return at the
                // flag check.
                Sleep(200);
            }
            catch
            {
            }
        }
    }
}
