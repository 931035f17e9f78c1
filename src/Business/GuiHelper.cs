/*
 * Static helpers for the Windows Forms user interface, used with both standard controls and
 * DevExpress controls. One group builds controls: grid columns, tooltips and coloured tile
 * buttons. Another walks or creates group folders in a tree view from a backslash-separated path.
 * Combo-box loaders fill lists from the connection sets exposed by ConnectionManager, and dialog
 * wrappers return chosen paths with the dialogs owned by UIManager.OwnerForm. The remaining
 * methods apply styles and themes driven by OptionManager.Options, and the only shared state is a
 * bold tree-view font created once and then reused.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using ListViewItem = System.Windows.Forms.ListViewItem;
using Object = System.Object;

namespace Daldevel.RemoteDesktopManager.Business
{
    public static class GuiHelper
    {
        #region Fields
        /// <summary>
        /// Win32 tree-view message identifier, sent by SetExplorerTheme(TreeView) to change the
        /// native control's extended style.
        /// </summary>
        private const int TVM_SETEXTENDEDSTYLE = 0x112C;
        /// <summary>
        /// Created on first need from the font of whichever tree view first needs it, then shared
        /// by every group node that FindTreeNodeSubGroup creates in any tree view.
        /// </summary>
        private static Font treeViewBoldFont;
        #endregion

        #region Methods
        /// <summary>
        /// Native theming call; passing "explorer" as the application name gives the window the
        /// Explorer visual style, and both SetExplorerTheme overloads rely on it.
        /// </summary>
        [DllImport("uxtheme.dll", CharSet = CharSet.Unicode, SetLastError = true, ExactSpelling = true)]
        private static extern Int32 SetWindowTheme(IntPtr hwnd, string appName, string partList);

        /// <summary>
        /// Extension that appends a column hidden by default; the name also becomes the caption, so
        /// the name passed in is the text users see. The column is returned so the caller can set
        /// width or format afterwards.
        /// </summary>
        public static GridColumn AddDetailsColumn(this GridView gridView, string fieldName, string name, bool visibility = false)
        {
            GridColumn column = new GridColumn();
            column.Name = name;
            column.Caption = name;
            column.FieldName = fieldName;
            column.Visible = visibility;
            gridView.Columns.Add(column);
            return column;
        }

        /// <summary>
        /// Apply Password Char
        /// </summary>
        /// <param name="textBox"></param>
        public static void ApplyPasswordChar(TextBox textBox)
        {
            // A null text box is ignored rather than throwing.
            if (textBox == null)
                return;
            // The masking character 'l' set below is drawn in this symbol font, so this line and
            // the next must change together or the glyph users see changes.
            textBox.Font = new Font("Wingdings", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
            textBox.PasswordChar = 'l';
        }

        /// <summary>
        /// Only elements that are strings are copied, so numbers, objects and null entries are
        /// dropped and the result can be shorter than the input.
        /// </summary>
        public static string[] ConvertToStringArray(object[] nodes)
        {
            List<string> list = new List<string>();
            foreach (var o in nodes)
            {
                if (o is string)
                    list.Add(o.ToString());
            }
            return list.ToArray();
        }

        /// <summary>
        /// A null title falls back to the application's default form title, while an empty title is
        /// kept as is; the image is only set when given.
        /// </summary>
        public static SuperToolTip CreateSuperToolTip(string title, string text, Image image)
        {
            SuperToolTip toolTip = new SuperToolTip();
            SuperToolTipSetupArgs superToolTip = new SuperToolTipSetupArgs();
            if (title == null)
                title = UIManager.DefaultFormTitle;
            superToolTip.Title.Text = title;
            superToolTip.Contents.Text = text;
            if (image != null)
                superToolTip.Contents.Image = image;
            toolTip.Setup(superToolTip);
            return toolTip;
        }

        /// <summary>
        /// Builds a dashboard tile. A style not listed in the switch keeps the CornflowerBlue
        /// default, and a width of zero or less becomes 84, with height always 76; for example,
        /// Orange with no width gives an 84x76 orange tile with white text.
        /// </summary>
        public static SimpleButton CreateTileButton(Image image, string text, DashboardTileStyle style = DashboardTileStyle.Blue, int width = 0, EventHandler eventHandler = null)
        {
            // base 
            Color tileColor = Color.CornflowerBlue;

            switch (style)
            {
                case DashboardTileStyle.DarkGreen:
                    tileColor = Color.FromArgb(59, 129, 18);
                    break;
                case DashboardTileStyle.Green:
                    tileColor = Color.FromArgb(53, 180, 74);
                    break;
                case DashboardTileStyle.DarkBlue:
                    tileColor = Color.FromArgb(24, 89, 183);
                    break;
                case DashboardTileStyle.Blue:
                    tileColor = Color.FromArgb(1, 139, 212);
                    break;
                case DashboardTileStyle.LightBlue:
                    tileColor = Color.LightBlue;
                    break;
                case DashboardTileStyle.DarkGray:
                    tileColor = Color.FromArgb(95, 95, 95);
                    break;
                case DashboardTileStyle.LightGray:
                    tileColor = Color.FromArgb(145, 145, 145);
                    break;
                case DashboardTileStyle.Orange:
                    tileColor = Color.FromArgb(245, 121, 0);
                    break;
                case DashboardTileStyle.Yellow:
                    tileColor = Color.FromArgb(255, 204, 0);
                    break;
                case DashboardTileStyle.Red:
                    tileColor = Color.FromArgb(255, 0, 25);
                    break;
            }

            // Each Appearance value takes effect only because its matching Use... option is
            // switched on below.
            var button = new SimpleButton();
            button.Text = text;
            button.Image = image;
            if (width <= 0)
                width = 84;
            button.Size = new Size(width, 76);
            button.Appearance.BackColor = tileColor;
            button.Appearance.ForeColor = Color.White;
            button.Appearance.Options.UseBackColor = true;
            button.Appearance.Options.UseForeColor = true;
            button.Appearance.Options.UseTextOptions = true;
            button.Appearance.TextOptions.WordWrap = WordWrap.NoWrap;
            button.ImageLocation = ImageLocation.TopCenter;
            // Turning off the default look and feel keeps the button on its own flat style instead
            // of the application skin, which lets the tile colour set above show.
            button.LookAndFeel.Style = LookAndFeelStyle.UltraFlat;
            button.LookAndFeel.UseDefaultLookAndFeel = false;
            // The click handler is attached only when supplied, so callers may also wire it later.
            if (eventHandler != null)
                button.Click += eventHandler;
            return button;
        }

        /// <summary>
        /// Walks from the given node one level per path segment, creating missing levels, and
        /// returns the deepest node. For "Servers\Prod\", the trim gives "Servers\Prod"; the first
        /// level is matched by tag "Servers" and the second by tag "Servers\Prod". A null or empty
        /// name resolves to "(Default)", and a null start node gives null.
        /// </summary>
        public static System.Windows.Forms.TreeNode FindTreeNodeGroup(System.Windows.Forms.TreeNode treeNode, string groupName, int groupImageIndex = 0)
        {
            if (string.IsNullOrEmpty(groupName))
                groupName = "(Default)"; //empty string should find (default) folder.

            // Without this trim, "Servers\" would split into "Servers" and an empty segment,
            // creating a blank child node.
            groupName = groupName.TrimEnd('\\'); //Name ends with \\? Remove it.

            string[] tmp = groupName.Split('\\');
            string fullPath = string.Empty;
            foreach (string s in tmp)
            {
                // fullPath grows one segment per loop, so each level is looked up by its complete
                // path from the start node.
                if (!string.IsNullOrEmpty(fullPath))
                    fullPath = fullPath + @"\" + s;
                else
                    fullPath = s;

                // The node returned for this segment becomes the parent searched for the next one.
                treeNode = FindTreeNodeSubGroup(treeNode, fullPath, s, groupImageIndex);
            }
            return treeNode;
        }
        /// <summary>
        /// Children are matched on their string Tag holding the full group path, not on display
        /// text; children whose Tag is not a string are skipped. If two children share a tag, the
        /// first wins. When nothing matches, a new folder node is added.
        /// </summary>
        private static System.Windows.Forms.TreeNode FindTreeNodeSubGroup(System.Windows.Forms.TreeNode root, string groupName, string text, int groupImageIndex)
        {
            if (root == null)
                return null;

            foreach (System.Windows.Forms.TreeNode child in root.Nodes)
            {
                if (child.Tag is string && child.Tag.ToString() == groupName)
                {
                    //We found it
                    return child;
                }
            }

            //We  did not find it so we add a new folder
            System.Windows.Forms.TreeNode node = root.Nodes.Add(text);
            // Storing the full path in Tag is what later calls compare against, so the folder is
            // found again instead of duplicated.
            node.Tag = groupName;
            node.ImageIndex = groupImageIndex;
            node.SelectedImageIndex = groupImageIndex;
            // Bold is applied only when the tree's own font is not already bold and the option
            // asks for it, using the shared cached font.
            if (!node.TreeView.Font.Bold && OptionManager.Options.UseBoldFontInTreeView)
            {
                if (treeViewBoldFont == null)
                {
                    treeViewBoldFont = new Font(node.TreeView.Font, FontStyle.Bold);
                }
                node.NodeFont = treeViewBoldFont;
            }
            // The new folder is expanded, so connections added under it are visible at once.
            node.Expand();
            return node;
        }

        /// <summary>
        /// Extension that sets up a read-only, single-selection, full-row grid; because
        /// AutoGenerateColumns is false, the caller must add columns before binding data.
        /// </summary>
        public static void InitializeDataGridView(this DataGridView dataGridView)
        {
            dataGridView.AutoGenerateColumns = false;
            dataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView.AllowUserToAddRows = false;
            dataGridView.AllowUserToDeleteRows = false;
            dataGridView.AllowUserToResizeRows = false;
            dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridView.ColumnHeadersHeight = 20;
            dataGridView.RowHeadersVisible = false;
            dataGridView.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridView.BackgroundColor = SystemColors.Window;
            dataGridView.ShowCellErrors = false;
            dataGridView.ShowRowErrors = false;
            dataGridView.ShowCellToolTips = true;
            dataGridView.StandardTab = true;
            dataGridView.ReadOnly = true;
            dataGridView.MultiSelect = false;
            dataGridView.RowTemplate.Height = 18;
            dataGridView.ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.False;
            dataGridView.GridColor = System.Drawing.SystemColors.Control;
            dataGridView.BorderStyle = BorderStyle.Fixed3D;
            dataGridView.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;

            // DoubleBuffered is a protected property, so it is set through reflection to cut
            // flicker while the grid repaints.
            typeof(DataGridView).InvokeMember("DoubleBuffered", BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.SetProperty, null, dataGridView, new object[] { true });
        }

        /// <summary>
        /// Extension that makes a grid view read-only, with row selection and without filtering,
        /// grouping, row sizing or the indicator column; only multi-selection is left to the
        /// caller.
        /// </summary>
        public static void InitializeGridView(this GridView gridView, bool mutltiSelect)
        {
            gridView.FocusRectStyle = DrawFocusRectStyle.None;
            gridView.OptionsBehavior.AllowIncrementalSearch = false;
            gridView.OptionsBehavior.Editable = false;
            gridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            gridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            gridView.OptionsSelection.MultiSelect = mutltiSelect;
            gridView.OptionsSelection.MultiSelectMode = GridMultiSelectMode.RowSelect;
            gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridView.OptionsCustomization.AllowFilter = false;
            gridView.OptionsCustomization.AllowGroup = false;
            gridView.OptionsCustomization.AllowRowSizing = false;
            gridView.OptionsView.ShowGroupExpandCollapseButtons = false;
            gridView.OptionsView.ShowGroupPanel = false;
            gridView.OptionsView.ShowIndicator = false;
        }

        /// <summary>
        /// Meant to be called from a KeyPress handler: backspace passes, any other character is
        /// marked handled and dropped unless it parses as an integer, so only single digits 0 to 9
        /// reach the control.
        /// </summary>
        public static void KeyPressNumberOnly(KeyPressEventArgs e)
        {
            //allows the backspace key

            if (e.KeyChar == 8)
            {
                return;
            }

            int number;
            // The parsed value is not used; only whether parsing succeeded matters.
            e.Handled = !Int32.TryParse(e.KeyChar.ToString(CultureInfo.InvariantCulture), out number);
        }

        /// <summary>
        /// Each loader below ignores a null combo and clears Items first, so repeated calls refill
        /// instead of appending. This one keeps only credential entries of the ConnectionString
        /// type.
        /// </summary>
        public static void LoadConnectionStringSessions(ComboBox combo)
        {
            if (combo == null) return;
            combo.Items.Clear();

            Connection[] connections = ConnectionManager.Credentials;
            foreach (Connection connection in connections)
            {
                if (connection.Credentials.CredentialType == CredentialResolverConnectionType.ConnectionString)
                    combo.Items.Add(connection);
            }
        }

        /// <summary>
        /// An explicit connections array replaces the ConnectionManager contacts; an empty array
        /// leaves the combo empty.
        /// </summary>
        public static void LoadContactSessions(ComboBox combo, Connection[] connections = null)
        {
            if (combo == null) return;
            combo.Items.Clear();

            if (connections == null)
                connections = ConnectionManager.Contacts;
            foreach (Connection connection in connections)
                combo.Items.Add(connection);
        }

        /// <summary>
        /// Adds every supplied entry, defaulting to credentials plus credential data entries, then
        /// always appends one extra item last for prompting at connection time.
        /// </summary>
        public static void LoadCredentialSessions(ComboBox combo, Connection[] connections = null)
        {
            if (combo == null) return;
            combo.Items.Clear();

            if (connections == null)
                connections = ConnectionManager.CredentialsAndCredentialDataEntries;

            combo.Items.AddRange(connections);

            // The extra item is built as an RDP connection instance but carries only an empty Guid
            // ID and the prompt text as its name.
            Connection promptOnConnection = ConnectionManager.CreateConnectionInstance(ConnectionType.RDPConfigured, false);
            promptOnConnection.ID = Guid.Empty;
            promptOnConnection.Name = BusinessResources.PromptOnConnection;
            combo.Items.Add(promptOnConnection);
        }

        /// <summary>
        /// Only document entries of the PhoneBook type are added.
        /// </summary>
        public static void LoadDocumentPhonebooks(ComboBox combo)
        {
            if (combo == null) return;
            combo.Items.Clear();

            Connection[] connections = ConnectionManager.Documents;
            foreach (Connection connection in connections)
            {
                if (connection.Document.DocumentType == DocumentConnectionType.PhoneBook)
                    combo.Items.Add(connection);
            }
        }

        /// <summary>
        /// The manager's macro-or-script set is added unfiltered.
        /// </summary>
        public static void LoadMacroOrScriptOnly(ComboBox combo)
        {
            if (combo == null) return;
            combo.Items.Clear();

            Connection[] connections = ConnectionManager.MacroOrScriptOnly;
            foreach (Connection connection in connections)
            {
                combo.Items.Add(connection);
            }
        }

        /// <summary>
        /// The manager's macro set is added unfiltered.
        /// </summary>
        public static void LoadTypingMacroOnly(ComboBox combo)
        {
            if (combo == null) return;
            combo.Items.Clear();

            Connection[] connections = ConnectionManager.Macros;
            foreach (Connection connection in connections)
            {
                combo.Items.Add(connection);
            }
        }

        /// <summary>
        /// Only credential entries of the PrivateKey type are added.
        /// </summary>
        public static void LoadPrivateKeySessions(ComboBox combo)
        {
            if (combo == null) return;
            combo.Items.Clear();

            Connection[] connections = ConnectionManager.Credentials;
            foreach (Connection connection in connections)
            {
                if (connection.Credentials.CredentialType == CredentialResolverConnectionType.PrivateKey)
                    combo.Items.Add(connection);
            }
        }

        /// <summary>
        /// The manager's quick-script-supported set is added unfiltered.
        /// </summary>
        public static void LoadQuickScriptSupportedOnly(ComboBox combo)
        {
            if (combo == null) return;
            combo.Items.Clear();

            Connection[] connections = ConnectionManager.QuickScriptSupportedOnly;
            foreach (Connection connection in connections)
            {
                combo.Items.Add(connection);
            }
        }

        /// <summary>
        /// Without a supplied array, every connection of type RDPConfigured is listed.
        /// </summary>
        public static void LoadRDPSessions(ComboBox combo, Connection[] connections = null)
        {
            if (combo == null) return;
            combo.Items.Clear();

            if (connections == null)
                connections = ConnectionManager.Connections.Where(c => c.ConnectionType == ConnectionType.RDPConfigured).ToArray();

            connections.ForEach(c => combo.Items.Add(c));
        }

        /// <summary>
        /// Opens the dialog with no preset file name or directory.
        /// </summary>
        public static string OpenFile(string filter, bool checkFileExists)
        {
            return OpenFile(filter, null, null, checkFileExists);
        }

        /// <summary>
        /// A full default path is split through FileManager into a directory part, used as the
        /// initial directory, and a file name part, used as the preset name.
        /// </summary>
        public static string OpenFile(string filter, string defaultFileName = null, bool checkFileExists = false)
        {
            string initialDirectory = null;
            if (!string.IsNullOrEmpty(defaultFileName))
            {
                initialDirectory = FileManager.GetDirectoryName(defaultFileName);
                defaultFileName = FileManager.GetFileName(defaultFileName);
            }

            return OpenFile(filter, defaultFileName, initialDirectory, checkFileExists);
        }

        /// <summary>
        /// Returns the chosen path on OK and null on cancel; the dialog is disposed by the using
        /// block either way.
        /// </summary>
        public static string OpenFile(string filter, string defaultFileName, string initialDirectory, bool checkFileExists = false)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                if (!string.IsNullOrEmpty(defaultFileName))
                    dlg.FileName = defaultFileName.Trim();
                if (!string.IsNullOrEmpty(initialDirectory))
                    dlg.InitialDirectory = Environment.ExpandEnvironmentVariables(FileUtils.ExcludeTraillingSlash(initialDirectory.Trim()));
                // The newer dialog style is used on Windows 8 or later, or whenever no default
                // file name is given; otherwise the older style is kept.
                dlg.AutoUpgradeEnabled = (SystemUtils.IsWindows8OrBetter || string.IsNullOrEmpty(defaultFileName));
                dlg.CheckFileExists = checkFileExists;
                dlg.Filter = filter;
                dlg.FilterIndex = 0;
                dlg.Title = UIManager.DefaultFormTitle;
                // Owning the dialog by UIManager.OwnerForm keeps it modal over the main window.
                if (dlg.ShowDialog(UIManager.OwnerForm) == DialogResult.OK)
                {
                    return dlg.FileName;
                }
            }
            return null;
        }

        /// <summary>
        /// Multi-file variant with no preset name or directory.
        /// </summary>
        public static string[] OpenFiles(string filter, bool checkFileExists)
        {
            return OpenFiles(filter, null, null, checkFileExists);
        }

        /// <summary>
        /// Same preparation as OpenFile, but with multi-selection; it returns every chosen path, or
        /// an empty array (never null) on cancel.
        /// </summary>
        public static string[] OpenFiles(string filter, string defaultFileName = null, string initialDirectory = null, bool checkFileExists = false)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                if (!string.IsNullOrEmpty(defaultFileName))
                    dlg.FileName = defaultFileName.Trim();
                if (!string.IsNullOrEmpty(initialDirectory))
                    dlg.InitialDirectory = Environment.ExpandEnvironmentVariables(FileUtils.ExcludeTraillingSlash(initialDirectory.Trim()));
                dlg.AutoUpgradeEnabled = (SystemUtils.IsWindows8OrBetter || string.IsNullOrEmpty(defaultFileName));
                dlg.CheckFileExists = checkFileExists;
                dlg.Multiselect = true;
                dlg.Filter = filter;
                dlg.FilterIndex = 0;
                dlg.Title = UIManager.DefaultFormTitle;
                if (dlg.ShowDialog(UIManager.OwnerForm) == DialogResult.OK)
                {
                    return dlg.FileNames;
                }
            }
            return new string[0];
        }

        /// <summary>
        /// Lets the user pick a folder and returns the files directly in it, not in subfolders. The
        /// filter here is a search pattern such as "*.rdp", not a dialog filter string. Without a
        /// start directory the browser is rooted at the user's Documents folder, and cancel returns
        /// an empty array.
        /// </summary>
        public static string[] OpenFilesFromFolder(string filter, string initialDirectory = null)
        {
            using (FolderBrowserDialog dlg = new FolderBrowserDialog())
            {
                if (string.IsNullOrEmpty(initialDirectory))
                    dlg.RootFolder = Environment.SpecialFolder.Personal;
                else
                    dlg.SelectedPath = Environment.ExpandEnvironmentVariables(FileUtils.ExcludeTraillingSlash(initialDirectory.Trim()));

                if (dlg.ShowDialog(UIManager.OwnerForm) == DialogResult.OK)
                {
                    if (!string.IsNullOrEmpty(filter))
                    {
                        return Directory.GetFiles(dlg.SelectedPath, filter);

                    }
                    return Directory.GetFiles(dlg.SelectedPath);
                }
            }
            return new string[0];
        }

        /// <summary>
        /// Paint handler that outlines the clip rectangle in silver; width and height are reduced
        /// by one because DrawRectangle covers one pixel more than its size, which keeps the right
        /// and bottom edges inside.
        /// </summary>
        public static void PaintPanelBorder(object sender, PaintEventArgs e)
        {
            e.Graphics.DrawRectangle(Pens.Silver, e.ClipRectangle.X, e.ClipRectangle.Y, e.ClipRectangle.Width - 1, e.ClipRectangle.Height - 1);
        }

        /// <summary>
        /// Sets each column to the larger of its content width and header width; for example,
        /// header 80 and content 50 gives 80, while header 80 and content 120 gives 120. With
        /// distribute, columns are widened proportionally to fill the control, never shrunk. Only
        /// ObjectDisposedException is caught and logged silently.
        /// </summary>
        public static void ResizeColumnsByContentAndHeader(ListView listView, bool distribute = false)
        {
            if (listView == null || listView.IsDisposed)
                return;
            try
            {
                //Add a dummy column to be sure that all columns are hug content they are already width of the header of fill the width of the listview
                ColumnHeader dummyColumn = new ColumnHeader(@"dummy");
                // Sizing by header stretches the last column to fill the leftover width, so a
                // temporary last column takes that stretch and the real columns get their true
                // header width.
                listView.Columns.Insert(listView.Columns.Count, dummyColumn);
                //Hug the content wins or is bigger that the header so we need all columns size by content and none size by header
                listView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);

                // Widths after content sizing, each paired with its column so the header pass can
                // be compared with it.
                List<ColumnWidth<ColumnHeader, int>> contentSize = listView.Columns.Cast<ColumnHeader>().Select(c => new ColumnWidth<ColumnHeader, int>(c, c.Width)).ToList();

                //Hug the header it wins or is bigger than content
                listView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
                List<ColumnWidth<ColumnHeader, int>> headerSize = listView.Columns.Cast<ColumnHeader>().Select(c => new ColumnWidth<ColumnHeader, int>(c, c.Width)).ToList();

                //Finaly keep all columns width to the max
                List<ColumnWidth<ColumnHeader, int>> finalSize = contentSize.Join(headerSize, c => c.Column, h => h.Column, (c, h) => new ColumnWidth<ColumnHeader, int>(c.Column, c.Width > h.Width ? c.Width : h.Width)).ToList();
                listView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.None);
                finalSize.ForEach(c => { c.Column.Width = c.Width; });

                //Remove the dummy column cause we do not need it anymore
                listView.Columns.Remove(dummyColumn);

                // Example: a 400-pixel control with two 100-pixel columns gives a factor of 2, so
                // each becomes 200, rounded down; a factor of 1 or less changes nothing.
                if (distribute)
                {
                    double factor = (listView.Width * 1.0) / (listView.Columns.Cast<ColumnHeader>().Sum(c => c.Width) * 1.0);
                    if (factor > 1)
                        //If the total width is not fit the total columns width, we widen it on the correct factor to fit the whole space (like a canvas - container)
                        listView.Columns.Cast<ColumnHeader>().ForEach(c => c.Width = (Convert.ToInt32(Math.Floor(Convert.ToDecimal(c.Width * factor)))));
                }
            }
            catch (ObjectDisposedException it)
            {
                LogManager.LogSilentError(it, true);
            }


        }

        /// <summary>
        /// Unlike OpenFile, the name and directory are used exactly as given, with no trimming or
        /// environment-variable expansion; cancel returns null.
        /// </summary>
        public static string SaveFile(string filter, string defaultFileName = null, string initialDirectory = null)
        {
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                if (!string.IsNullOrEmpty(defaultFileName))
                    dlg.FileName = defaultFileName;
                if (!string.IsNullOrEmpty(initialDirectory))
                    dlg.InitialDirectory = initialDirectory;
                dlg.AutoUpgradeEnabled = (SystemUtils.IsWindows8OrBetter || string.IsNullOrEmpty(defaultFileName));
                dlg.Filter = filter;
                dlg.FilterIndex = 0;
                dlg.Title = UIManager.DefaultFormTitle;
                if (dlg.ShowDialog(UIManager.OwnerForm) == DialogResult.OK)
                {
                    return dlg.FileName;
                }
            }
            return null;
        }

        /// <summary>
        /// Shows the window selector and, on OK, copies its ResultPath into the text box and
        /// returns true; a null text box or cancel returns false and leaves the text unchanged.
        /// </summary>
        public static bool SelectCommandlinePathFromWindow(TextBox txtCommandLine)
        {
            if (txtCommandLine == null)
                return false;

            using (FrmCommandLineWindowSelector dlg = new FrmCommandLineWindowSelector())
            {

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    txtCommandLine.Text = dlg.ResultPath;

                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Shows the success icon for true and the failure icon for false.
        /// </summary>
        public static void SetBoolPicture(PictureBox pictureBox, bool value)
        {
            if (value)
            {
                pictureBox.Image = Resources.StatusSuccessSmall;
            }
            else
            {
                pictureBox.Image = Resources.FailSmall;
            }
        }

        /// <summary>
        /// Places the container at the parent's padding origin and sizes it to fill the padded
        /// client area, but never shorter than its minimum height. Example: client area 300x200, no
        /// padding, a minimum height of 350 and a 17-pixel scroll bar gives 282x350. It returns
        /// true only when the size or location actually changed.
        /// </summary>
        public static bool SetDockedWithMinimalSize(Control parent, Control container)
        {
            if (parent == null || container == null)
                return false;

            bool positionHasChanged = false;
            Point newLocation = new Point(parent.Padding.Left, parent.Padding.Top);
            int height = Math.Max(parent.ClientSize.Height, container.MinimumSize.Height);
            int width = parent.ClientSize.Width;
            // When the container is taller than the client area, the parent will scroll, so the
            // scroll bar width plus one pixel is kept free.
            if (height > parent.ClientSize.Height)
                width = width - SystemInformation.VerticalScrollBarWidth - 1;
            Size newSize = new Size(width - parent.Padding.Left - parent.Padding.Right, height - parent.Padding.Bottom - parent.Padding.Top);
            if (newSize.Width != container.Width || newSize.Height != container.Height)
            {
                positionHasChanged = true;
            }
            if (container.Location.X != newLocation.X || container.Location.Y != newLocation.Y)
            {
                positionHasChanged = true;
            }
            // Changes are applied only when needed, which avoids a layout pass when nothing moved.
            if (positionHasChanged)
            {
                container.SuspendLayout();
                try
                {
                    container.Size = newSize;
                    container.Location = newLocation;
                }
                finally
                {
                    // ResumeLayout(true) runs the pending layout at once, even if setting Size or
                    // Location threw.
                    container.ResumeLayout(true);
                }
            }
            return positionHasChanged;
        }

        /// <summary>
        /// In basic UI mode only the root-lines option is applied. Otherwise, Explorer styling, hot
        /// tracking, full-row select, a 20-pixel row height and the extended-style message are
        /// applied. Any exception is swallowed, so the tree keeps its previous look.
        /// </summary>
        public static void SetExplorerTheme(TreeView treeView)
        {
            if (treeView == null)
                return;

            if (OptionManager.Options.UseBasicUI)
            {
                treeView.ShowLines = OptionManager.Options.ShowRootLines;
                return;
            }

            try
            {
                // Reading Handle creates the native window if it does not exist yet, so this works
                // before the tree is shown.
                GuiHelper.SetWindowTheme(treeView.Handle, "explorer", null);
                treeView.HotTracking = true;
                treeView.ShowLines = false;
                treeView.FullRowSelect = true;
                treeView.ItemHeight = 20;

                // Only the multi-select tree has its own selection colour, taken from UIManager.
                if (treeView is TreeViewMultiSelect)
                {
                    TreeViewMultiSelect multiSelect = treeView as TreeViewMultiSelect;
                    multiSelect.SelectionBackColor = UIManager.SelectionBackColor;
                }

                WinAPI.SendMessage(treeView.Handle, TVM_SETEXTENDEDSTYLE, 0, 64);
            }
            catch { }
        }

        /// <summary>
        /// The list view gets only the Explorer theme, and none at all in basic UI mode; errors are
        /// swallowed.
        /// </summary>
        public static void SetExplorerTheme(ListView listView)
        {
            if (listView == null)
                return;

            if (OptionManager.Options.UseBasicUI)
                return;

            try
            {
                GuiHelper.SetWindowTheme(listView.Handle, "explorer", null);
            }
            catch { }
        }

        /// <summary>
        /// Required fields are shown with the bold font and optional ones with the default font.
        /// </summary>
        public static void SetRequiredField(Label label, bool isRequired = true)
        {
            if (label == null)
                return;
            if (isRequired)
            {
                label.Font = FontManager.BoldFont;
            }
            else
            {
                label.Font = FontManager.DefaultFont;
            }
        }

        /// <summary>
        /// In modern style the Office 2013 Light Gray skin is set and the method returns before
        /// UseDefaultLookAndFeel is changed. Otherwise the default look is turned off, and the skin
        /// depends on DisableScrollbarTheme.
        /// </summary>
        public static void SetTheme(TreeList control)
        {
            if (UIManager.UseModernStyle)
            {
                control.LookAndFeel.SkinName = "Office 2013 Light Gray";
                return;
            }
            
            control.LookAndFeel.UseDefaultLookAndFeel = false;
            if (OptionManager.Options.DisableScrollbarTheme)
            {
                control.LookAndFeel.SkinName = "Office 2010 Silver";
                return;
            }
            control.LookAndFeel.SkinName = "DevExpress Style";
        }

        /// <summary>
        /// Same choice as the TreeList overload, except that with the scroll-bar option off and no
        /// modern style, the control keeps whatever skin it already had.
        /// </summary>
        public static void SetTheme(XtraScrollableControl control)
        {
            if (UIManager.UseModernStyle)
            {
                control.LookAndFeel.SkinName = "Office 2013 Light Gray";
                return;
            }
            
            control.LookAndFeel.UseDefaultLookAndFeel = false;
            if (OptionManager.Options.DisableScrollbarTheme)
            {
                control.LookAndFeel.SkinName = "Office 2010 Silver";
            }
        }

        /// <summary>
        /// Clamps a value into the control's range by converting its decimal bounds to int; for
        /// example, with a range of 1 to 65535, 70000 gives 65535 and 0 gives 1. A null control
        /// returns the value unchanged.
        /// </summary>
        public static int Trunc(int value, NumericUpDown numericUpDown)
        {
            if (numericUpDown == null)
                return value;

            if (value > numericUpDown.Maximum)
                return (int)numericUpDown.Maximum;

            if (value < numericUpDown.Minimum)
                return (int)numericUpDown.Minimum;

            return value;
        }
        #endregion
    }
}
