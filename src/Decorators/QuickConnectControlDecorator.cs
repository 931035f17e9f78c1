/*
 * Adapts a ribbon bar combo box into a quick-connect box where the user types or picks a host and
 * opens a connection with the saved quick-connect type. Initialize builds the editor buttons and a
 * context menu and wires the handlers. ShownEditor and HiddenEditor track the live ComboBoxEdit,
 * so members that use it act only while the editor is open. The type the user picks in the menu is
 * saved to the options, and SetControlStates mirrors it in the selector button's image.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Decorators
{
    public class QuickConnectControlDecorator : BarEditItemControlDecorator
    {
        public event EventHandler ConnectionClicked;
        public ComboBoxEdit ComboBoxEdit { get; private set; }

        /// <summary>
        /// Reads the live editor while it is shown, otherwise the bar item's stored value, then
        /// trims it. For example, " srv01 " gives "srv01", and "   " gives "", which callers treat
        /// as no host. A null or empty value is returned unchanged.
        /// </summary>
        public string Host
        {
            get
            {
                string host;
                if (ComboBoxEdit != null)
                {
                    host = ComboBoxEdit.EditValue as string;
                }
                else
                {
                    host = BarEditItem.EditValue as string;
                }

                if (!string.IsNullOrEmpty(host))
                {
                    host = host.Trim();
                }

                return host;
            }
        }

        private EditorButton butConnect;
        private EditorButton butQuickConnectSelector;
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem mnuQuickConnectRDP;
        private ToolStripMenuItem mnuQuickConnectVnc;
        private ToolStripMenuItem mnuQuickConnectWeb;
        private ToolStripSeparator separator;

        public RepositoryItemComboBox RepositoryItemComboBox
        {
            get { return BarEditItem == null ? null : BarEditItem.Edit as RepositoryItemComboBox; }
        }

        /// <summary>
        /// Runs after the base translation and replaces the menu texts set from UIResources in
        /// PrepareContextMenuStrip with the BusinessResources names.
        /// </summary>
        public override void AfterTranslate()
        {
            base.AfterTranslate();

            mnuQuickConnectRDP.Text = BusinessResources.RemoteDesktop;
            mnuQuickConnectVnc.Text = BusinessResources.VNC;
            mnuQuickConnectWeb.Text = BusinessResources.WebBrowser;
        }

        /// <summary>
        /// Used for the Return key. It ignores QuickConnect's result and never raises
        /// ConnectionClicked, unlike ConnectClick. The open mode comes from the DefaultOpenEmbedded
        /// option.
        /// </summary>
        public void Connect()
        {
            if (string.IsNullOrEmpty(Host))
                return;

            var mode = OptionManager.Options.DefaultOpenEmbedded ? OpenConnectionMode.EMBEDDED : OpenConnectionMode.EXTERNAL;

            QuickConnectManager.QuickConnect(new QuickConnectManager.QuickConnectParameter
            {
                HostName = Host, QuickConnectType = OptionManager.Options.QuickConnectType, ConnectionMode = mode
            });
        }

        public override void CustomTranslate()
        {
            if (RepositoryItemComboBox != null)
                RepositoryItemComboBox.NullValuePrompt = UIResources.txtHostCueBanner;
        }

        /// <summary>
        /// The item is hidden in vault mode but still fully initialized. RepositoryItemComboBox
        /// reads BarEditItem rather than item, so it is used only after the base call.
        /// </summary>
        public override void Initialize(BarEditItem item)
        {
            if (ApplicationManager.IsVault)
                item.Visibility = BarItemVisibility.Never;

            base.Initialize(item);

            RepositoryItemComboBox.TextEditStyle = TextEditStyles.Standard;

            RepositoryItemComboBox.Sorted = OptionManager.Options.QuickConnectSorted;

            // The default buttons are cleared so that the four buttons added next sit at indexes 0
            // to 3, which ButtonClick switches on: dropdown, ellipsis, type selector, connect.
            RepositoryItemComboBox.Buttons.Clear();

            butQuickConnectSelector = new EditorButton(ButtonPredefines.Glyph);
            butQuickConnectSelector.Image = Resources.RibbonRDPSmall;

            butConnect = new EditorButton(ButtonPredefines.Glyph);
            butConnect.Image = Resources.QuickBarQuickConnectSmall;

            RepositoryItemComboBox.Buttons.AddRange(new[]
            {
                new EditorButton(ButtonPredefines.Combo),
                new EditorButton(ButtonPredefines.Ellipsis),
                butQuickConnectSelector,
                butConnect
            });

            PrepareContextMenuStrip();
            BarEditItem.ShowingEditor += cbQuickConnect_ShowingEditor;
            RepositoryItemComboBox.Enter += cbQuickConnect_Enter;
            RepositoryItemComboBox.Leave += cbQuickConnect_Leave;
            RepositoryItemComboBox.KeyDown += cbQuickConnect_KeyDown;
            RepositoryItemComboBox.ButtonClick += ButtonClick;
        }

        public void Select()
        {
            ComboBoxEdit.Select();
        }

        /// <summary>
        /// The type is first matched by Tag, case-sensitively, against the menu items, which may
        /// include template items added on Opening. If none matches, it is compared
        /// case-insensitively with template IDs. If neither matches, the selector image is left as
        /// it was.
        /// </summary>
        public override void SetControlStates()
        {
            foreach (ToolStripItem item in contextMenuStrip.Items)
            {
                if (item.Tag as string == OptionManager.Options.QuickConnectType)
                {
                    butQuickConnectSelector.Image = item.Image;
                    return;
                }
            }

            foreach (Connection template in TemplateManager.Templates)
            {
                if (StringUtils.AreCaseInsensitiveEquals(template.ID.ToString(), OptionManager.Options.QuickConnectType))
                {
                    butQuickConnectSelector.Image = ImageManager.GetSmallImage(template);
                    return;
                }
            }
        }

        /// <summary>
        /// Detaches the menu and clears ComboBoxEdit, so that Host falls back to
        /// BarEditItem.EditValue and the delayed select-all does nothing.
        /// </summary>
        protected override void HiddenEditor(object sender, ItemClickEventArgs e)
        {
            base.HiddenEditor(sender, e);

            if (ComboBoxEdit != null)
                ComboBoxEdit.ContextMenuStrip = null;

            ComboBoxEdit = null;
        }

        protected override void ShownEditor(object sender, ItemClickEventArgs e)
        {
            base.ShownEditor(sender, e);

            // ActiveEditor is cast to ComboBoxEdit and may be null. The context menu is attached
            // only to this live editor.
            ComboBoxEdit = BarEditItem.Manager.ActiveEditor as ComboBoxEdit;

            if (ComboBoxEdit != null)
                ComboBoxEdit.ContextMenuStrip = contextMenuStrip;
        }

        private void ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            switch (e.Button.Index)
            {
                case 0:
                    // Uses the live editor, which exists while a button of the open editor is
                    // clicked.
                    ComboBoxEdit.ShowPopup();
                    break;
                case 1:
                    // UIManager.SelectHost receives the bar item, not the live editor.
                    UIManager.SelectHost(BarEditItem);
                    break;
                case 2:
                    // Opens the type menu at the cursor, which triggers cmQuickConnect_Opening to
                    // rebuild the template entries.
                    contextMenuStrip.Show(Control.MousePosition);
                    break;
                case 3:
                    ConnectClick();
                    break;
            }
        }

        /// <summary>
        /// Same as Connect, except that ConnectionClicked is raised only when QuickConnect returns
        /// true. A failed or refused connection raises nothing.
        /// </summary>
        private void ConnectClick()
        {
            string host = Host;

            if (string.IsNullOrEmpty(host))
                return;

            var mode = OptionManager.Options.DefaultOpenEmbedded ? OpenConnectionMode.EMBEDDED : OpenConnectionMode.EXTERNAL;

            if (!QuickConnectManager.QuickConnect(new QuickConnectManager.QuickConnectParameter
            {
                HostName = host, QuickConnectType = OptionManager.Options.QuickConnectType, ConnectionMode = mode
            }))
                return;

            if (ConnectionClicked != null)
                ConnectionClicked(this, EventArgs.Empty);
        }

        private void PrepareContextMenuStrip()
        {
            // The four items added here, RDP, VNC, Web and the separator, are the fixed part of
            // the menu. Opening keeps indexes 0 to 3 and rebuilds everything after them.
            contextMenuStrip = new ContextMenuStrip();
            mnuQuickConnectRDP = new ToolStripMenuItem();
            mnuQuickConnectVnc = new ToolStripMenuItem();
            mnuQuickConnectWeb = new ToolStripMenuItem();
            separator = new ToolStripSeparator();
            contextMenuStrip.Items.AddRange(new ToolStripItem[]
            {
                mnuQuickConnectRDP, mnuQuickConnectVnc, mnuQuickConnectWeb, separator
            });
            contextMenuStrip.Name = "contextMenuStrip1";
            contextMenuStrip.RenderMode = ToolStripRenderMode.System;
            contextMenuStrip.Opening += cmQuickConnect_Opening;
            // mnuQuickConnectRDP
            mnuQuickConnectRDP.Image = Resources.RibbonRDPSmall;
            mnuQuickConnectRDP.Name = "mnuQuickConnectRDP";
            // Tags are the values stored in QuickConnectType. Template entries use the template ID
            // string instead.
            mnuQuickConnectRDP.Tag = "RDP";
            mnuQuickConnectRDP.Text = UIResources.mnuQuickConnectRDP;
            mnuQuickConnectRDP.Click += mnuQuickConnectSelector_Click;
            // mnuQuickConnectVnc
            mnuQuickConnectVnc.Image = Resources.RibbonVNCSmall;
            mnuQuickConnectVnc.Name = "mnuQuickConnectVnc";
            mnuQuickConnectVnc.Tag = "VNC";
            mnuQuickConnectVnc.Text = UIResources.mnuQuickConnectVnc;
            mnuQuickConnectVnc.Click += mnuQuickConnectSelector_Click;
            // mnuQuickConnectWeb
            mnuQuickConnectWeb.Image = Resources.RibbonWebSmall;
            mnuQuickConnectWeb.Name = "mnuQuickConnectWeb";
            mnuQuickConnectWeb.Tag = "WEB";
            mnuQuickConnectWeb.Text = UIResources.mnuQuickConnectWeb;
            mnuQuickConnectWeb.Click += mnuQuickConnectSelector_Click;
            // separator
            separator.Name = "separator";

            UIManager.ApplyStyle(contextMenuStrip);
        }

        private void cbQuickConnect_Enter(object sender, EventArgs e)
        {
            if (!OptionManager.Options.AutoSelectQuickConnectText)
                return;

            // The selection is deferred by 200 through ThreadManager. ComboBoxEdit is checked
            // again inside the callback because the editor may have been hidden in the meantime.
            ThreadManager.Push(() =>
                               {
                                   if (ComboBoxEdit != null)
                                       ComboBoxEdit.SelectAll();
                               }, 200);
        }

        private void cbQuickConnect_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                // Down opens the dropdown like button 0.
                ComboBoxEdit.ShowPopup();
            }
            else if (e.KeyCode == Keys.Return)
            {
                Connect();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                // Escape clears both the live editor and the stored bar value, so Host returns
                // null afterwards.
                if (ComboBoxEdit != null)
                    ComboBoxEdit.EditValue = null;

                BarEditItem.EditValue = null;
            }
        }

        private void cbQuickConnect_Leave(object sender, EventArgs e)
        {
        }

        private void cbQuickConnect_ShowingEditor(object sender, ItemCancelEventArgs itemCancelEventArgs)
        {
            // The dropdown is rebuilt from the saved QuickConnect list each time the editor is
            // about to show, so changes to that list appear on the next open.
            RepositoryItemComboBox.Items.Clear();

            for (int i = 0; i < OptionManager.Options.QuickConnect.Count; i++)
            {
                // The entry whose index equals QuickConnectMaxItem is not added.
                if (i == OptionManager.Options.QuickConnectMaxItem)
                    continue;

                string host = OptionManager.Options.QuickConnect[i];
                RepositoryItemComboBox.Items.Add(host);
            }
        }

        private void cmQuickConnect_Opening(object sender, CancelEventArgs e)
        {
            // Counts down from the end so that removals do not shift the indexes still to visit.
            // Items 0 to 3 survive.
            for (int i = contextMenuStrip.Items.Count - 1; i > 3; i--)
            {
                contextMenuStrip.Items.RemoveAt(i);
            }

            foreach (Connection template in TemplateManager.Templates)
            {
                // Only templates that ConnectionManager reports as session types get an entry. Its
                // Tag is the template ID string that SetControlStates compares against.
                if (!ConnectionManager.IsSessionType(template, false))
                    continue;

                string name = TemplateManager.GetTemplateName(template);
                var menu = new ToolStripMenuItem(name, ImageManager.GetSmallImage(template), mnuQuickConnectSelector_Click);
                menu.Tag = template.ID.ToString();
                contextMenuStrip.Items.Add(menu);
            }

            foreach (ToolStripItem item in contextMenuStrip.Items)
            {
                var m = item as ToolStripMenuItem;

                if (m != null)
                {
                    // The current type is shown in bold by case-insensitive Tag comparison. The
                    // separator is not a ToolStripMenuItem and is skipped. A new bold Font is
                    // created on every opening.
                    if (StringUtils.AreCaseInsensitiveEquals(m.Tag.ToString(), OptionManager.Options.QuickConnectType))
                    {
                        m.Font = new System.Drawing.Font(contextMenuStrip.Font, System.Drawing.FontStyle.Bold);
                    }
                    else
                    {
                        m.Font = contextMenuStrip.Font;
                    }
                }
            }
        }

        private void mnuQuickConnectSelector_Click(object sender, EventArgs e)
        {
            var m = sender as ToolStripMenuItem;
            if (m == null)
                return;

            // Template items store a string ID, so Tag as string holds for both kinds. The option
            // is saved at once, then SetControlStates updates the selector image.
            OptionManager.Options.QuickConnectType = m.Tag as string;
            OptionManager.SaveOptions(false);
            SetControlStates();
        }
    }
}
