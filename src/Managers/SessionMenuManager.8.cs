/*
 * Builds the delete-confirmation text, turns session tool add-ons into menu items, works out which
 * tree list a menu command applies to, fills group submenus on demand, checks whether session
 * tools changed, and sets up the Add and Clipboard menus. The two Init methods give each menu item
 * its images, Name, localized text and Click handler, then place the items into their parent
 * drop-downs in a fixed order. Lazy submenus rely on a placeholder child: GroupMenuDropDownOpening
 * removes a tagged placeholder and calls AddConnections, and MnuAddFromTemplate gets an untagged
 * placeholder so it has something to drop down. HasSessionToolChanges compares the stored
 * dynamicSessionToolStamp with a fresh stamp for the given tools.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Forms;
using RemoteDesktopManager.AddOn;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Properties;
using DevExpress.XtraTreeList;
using System.Linq.Expressions;
using System.Security.Cryptography;
using DevExpress.XtraTreeList.Nodes;
using Daldevel.Utils;
using System.Security.Principal;

namespace Daldevel.RemoteDesktopManager.Managers
{
    public partial class SessionMenuManager
    {
        /// <summary>
        /// Chooses one of three messages: group selected, exactly one connection selected, or
        /// anything else. The group check runs first, so group wording wins even when
        /// CurrentConnections holds one element. Each branch appends the text from
        /// GetConnectionsContain only when it is non-empty. GetConnectionsContain gets true for the
        /// group and multi-selection cases and false for the single-session case.
        /// </summary>
        private string GetExtendedConfirmationMessage()
        {
            // Only its Length is used below. A length of 0 does not match the single-session
            // branch, so an empty selection falls through to the multi-selection message.
            var selectedConnections = this.Source.CurrentConnections;
            
            string messageDelete;
            string details;

            if (this.Source.IsGroupSelected)
            {
                // String.Format inserts CurrentGroup through its ToString into the resource's
                // placeholder.
                messageDelete = String.Format(MsgResources.DoYouReallyWantToDeleteTheGroupX, this.Source.CurrentGroup);
                details = GetConnectionsContain(true);
                // A null or empty detail string leaves the plain question. Otherwise the result is
                // the question, two line breaks, the ThisGroupContains prefix, then the details,
                // e.g. "Delete group X?\r\n\r\n" + prefix + details on Windows.
                if (!String.IsNullOrEmpty(details))
                {
                    var temp = messageDelete;
                    messageDelete = temp + Environment.NewLine + Environment.NewLine + MsgResources.ThisGroupContains + details;
                }

                return messageDelete;
            }

            // With exactly one entry, the name comes from CurrentConnection.NameExpanded, not from
            // the array element.
            if (selectedConnections.Length == 1)
            {
                messageDelete = String.Format(MsgResources.DoYouReallyWantToDeleteTheSessionX, this.Source.CurrentConnection.NameExpanded);
                details = GetConnectionsContain(false);
                if (!String.IsNullOrEmpty(details))
                {
                    var temp = messageDelete;
                    messageDelete = temp + Environment.NewLine + Environment.NewLine + MsgResources.ThisSessionContains + details;
                }
                return messageDelete;
            }

            // Reached for zero entries or for two or more entries when no group is selected.
            messageDelete = MsgResources.DoYouReallyWantToDeleteAll_TheSelectedSessionsAndGroups;
            details = GetConnectionsContain(true);
            if (!String.IsNullOrEmpty(details))
            {
                var temp = messageDelete;
                messageDelete = temp + Environment.NewLine + Environment.NewLine + MsgResources.YourSelectionContains + details;
            }

            return messageDelete;
        }

        /// <summary>
        /// Creates one ToolStripAdvancedMenuItem per add-on in
        /// SessionToolManager.SessionToolAddOns, in enumeration order, and returns an empty array
        /// when there are none. Items are new on every call, so each call also attaches a new Click
        /// subscription to each new item.
        /// </summary>
        private ToolStripMenuItem[] GetSessionToolAddOnMenus()
        {
            List<ToolStripMenuItem> items = new List<ToolStripMenuItem>();

            foreach (ISessionToolAddOn sessionAddON in SessionToolManager.SessionToolAddOns)
            {
                ToolStripAdvancedMenuItem item = new ToolStripAdvancedMenuItem(sessionAddON.MenuText);
                // Add-ons that implement ISessionToolAddOn3 also provide ribbon and dashboard
                // images. The others provide only the small and large images, so the ribbon and
                // dashboard image properties stay unset on their items.
                ISessionToolAddOn3 sessionAddON3 = sessionAddON as ISessionToolAddOn3;
                if (sessionAddON3 != null)
                {
                    item.Image = sessionAddON3.SmallImage;
                    item.LargeImage = sessionAddON3.LargeImage;
                    item.RibbonSmallImage = sessionAddON3.RibbonSmallImage;
                    item.RibbonLargeImage = sessionAddON3.RibbonLargeImage;
                    item.DashboardSmallImage = sessionAddON3.DashboardSmallImage;
                    item.DashboardLargeImage = sessionAddON3.DashboardLargeImage;
                }
                else
                {
                    item.Image = sessionAddON.SmallImage;
                    item.LargeImage = sessionAddON.LargeImage;
                }
                
                // Every item shares ToolStripMenuItemOnClick. The Tag holds the add-on object that
                // produced the item.
                item.Tag = sessionAddON;
                item.Click += (ToolStripMenuItemOnClick);
                items.Add(item);
            }
            
            return items.ToArray();
        }

        /// <summary>
        /// Resolves the tree list a menu command applies to, falling back to the main tree. A
        /// sender that is not a ToolStripMenuItem gives the main tree. An item not owned by a
        /// ContextMenuStrip gives TreeSource.TreeView when TreeSource is set, otherwise the main
        /// tree. A context menu opened from a control that is not a TreeList also gives the main
        /// tree. Example: an item in a context menu opened on a secondary TreeList returns that
        /// TreeList.
        /// </summary>
        private TreeList GetTreeViewOwner(object sender)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            if (item == null)
            {
                return GetMainTreeView();
            }
            //Ribbon Context menu
            ContextMenuStrip strip = item.Owner as ContextMenuStrip;
            if (strip == null)
            {
                if (TreeSource != null)
                {
                    return TreeSource.TreeView;
                }
                return GetMainTreeView();
            }
            // SourceControl is the control that most recently caused the context menu to open.
            TreeList tree = strip.SourceControl as TreeList;
            if (tree == null)
            {
                return GetMainTreeView();
            }
            return tree;
        }

        /// <summary>
        /// Fills a group's submenu the first time it opens. It proceeds only when the first child
        /// carries the placeholder marker in its Tag. Once the placeholder is removed and the
        /// connections are added, later openings find a non-marker first item, or no items at all,
        /// and return early, so the submenu is populated once per placeholder.
        /// </summary>
        private void GroupMenuDropDownOpening(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            if (item == null)
            {
                return;
            }
            if (item.DropDownItems.Count == 0)
            {
                return;
            }
            // The Tag is compared through ToString, so any Tag object whose string equals the
            // marker counts as the placeholder. A null Tag is treated as a real item.
            if (item.DropDownItems[0].Tag == null || item.DropDownItems[0].Tag.ToString() != "~~DummyItem~~")
            {
                return;
            }
            //dummy item
            item.DropDownItems.RemoveAt(0);
            // The placeholder is removed before AddConnections runs, so the added connections
            // start at index 0 and the placeholder is not left in the list.
            AddConnections(item);
        }
		
		/// <summary>
		/// Returns true while no stamp has been stored, so the first check always reports a change.
		/// After that, a change is reported whenever ConnectionManager.CreateStamp over the given
		/// tools differs from dynamicSessionToolStamp. This method never assigns the stamp, so it
		/// keeps returning true until other code stores one.
		/// </summary>
		private bool HasSessionToolChanges(Connection[] sessionTools)
		{
			if (dynamicSessionToolStamp == null)
			{
				return true;
			}

			return this.dynamicSessionToolStamp != ConnectionManager.CreateStamp(sessionTools);
		}

       #region Initialization
       /// <summary>
       /// Gives each Add-related item its standard, ribbon, dashboard and quick-bar images where
       /// provided, plus a Name, localized text and Click handler. It then fills MnuAdd's drop-down
       /// with separators between the session/group, data, document, tool, import and template
       /// blocks. Not every item gets every image: MnuAddAttachment and MnuAddTodo have no
       /// dashboard image, and MnuAddApplicationTool has only Image and LargeImage. MnuAddEntry is
       /// configured here but is not added to MnuAdd.
       /// </summary>
       private void InitAddMenus()
       {
           
           MnuAddEntry.Image = (Image)Resources.NewSmall; 
           MnuAddEntry.LargeImage = Resources.NewLarge;
		    MnuAddEntry.DashboardLargeImage = Resources.DashboardNewLarge;
		    MnuAddEntry.QuickBarSmallImage = Resources.QuickBarNewSmall;
           MnuAddEntry.RibbonSmallImage = Resources.RibbonNewSmall;
           MnuAddEntry.RibbonLargeImage = Resources.RibbonNewLarge;
           // Each Name string matches its field name, so lookups by name find the same item.
           MnuAddEntry.Name = "MnuAddEntry";
           MnuAddEntry.Text = UIResources.mnuAddEntry;
           // Handlers are attached with +=. Calling this method twice would subscribe each handler
           // twice and add the items to MnuAdd again.
           MnuAddEntry.Click += (MnuAddEntry_Click);
           
           MnuAddConnection.Image = (Image)Resources.RibbonSessionSmall;
           MnuAddConnection.LargeImage = Resources.RibbonSessionLarge;
		    MnuAddConnection.DashboardLargeImage = Resources.DashboardSessionLarge;
           MnuAddConnection.RibbonSmallImage = Resources.RibbonSessionSmall;
           MnuAddConnection.RibbonLargeImage = Resources.RibbonSessionLarge;
           MnuAddConnection.Name = "MnuAddConnection";
           MnuAddConnection.Text = UIResources.mnuAddConnection;
           MnuAddConnection.Click += (MnuAddConnection_Click);

           MnuAddGroup.Image = (Image)Resources.RibbonGroupSmall;
           MnuAddGroup.LargeImage = Resources.RibbonGroupLarge;
           MnuAddGroup.RibbonSmallImage = Resources.RibbonGroupSmall;
           MnuAddGroup.RibbonLargeImage = Resources.RibbonGroupLarge;
		    MnuAddGroup.DashboardLargeImage = Resources.DashboardGroupLarge;
           MnuAddGroup.Name = "MnuAddGroup";
           MnuAddGroup.Text = UIResources.mnuAddGroup;
           MnuAddGroup.Click += (MnuAddGroup_Click);

           MnuAddCredential.Image = (Image)Resources.RibbonCredentialsSmall;
           MnuAddCredential.LargeImage = Resources.RibbonCredentialsLarge;
           MnuAddCredential.RibbonSmallImage = Resources.RibbonCredentialsSmall;
           MnuAddCredential.RibbonLargeImage = Resources.RibbonCredentialsLarge;
		    MnuAddCredential.DashboardLargeImage = Resources.DashboardCredentialsLarge;
           MnuAddCredential.Name = "MnuAddCredential";
           MnuAddCredential.Text = UIResources.mnuAddCredential;
           MnuAddCredential.Click += (MnuAddCredential_Click);
           
           MnuAddDocument.Image = (Image)Resources.RibbonDocumentSmall;
           MnuAddDocument.LargeImage = Resources.RibbonDocumentLarge;
           MnuAddDocument.RibbonSmallImage = Resources.RibbonDocumentSmall;
           MnuAddDocument.RibbonLargeImage = Resources.RibbonDocumentLarge;
		    MnuAddDocument.DashboardLargeImage = Resources.DashboardDocumentLarge;
           MnuAddDocument.Name = "MnuAddDocument";
           MnuAddDocument.Text = UIResources.mnuAddDocument;
           MnuAddDocument.Click += (MnuAddDocument_Click);

           MnuAddContact.Image = (Image)Resources.RibbonContactSmall;
           MnuAddContact.LargeImage = Resources.RibbonContactLarge;
           MnuAddContact.RibbonSmallImage = Resources.RibbonContactSmall;
           MnuAddContact.RibbonLargeImage = Resources.RibbonContactLarge;
		    MnuAddContact.DashboardLargeImage = Resources.DashboardContactLarge;
           MnuAddContact.Name = "MnuAddContact";
           MnuAddContact.Text = UIResources.mnuAddContact;
           MnuAddContact.Click += (MnuAddContact_Click);

           MnuAddAttachment.Image = (Image)Resources.RibbonAttachmentSmall;
           MnuAddAttachment.LargeImage = Resources.RibbonAttachmentLarge;
           MnuAddAttachment.RibbonSmallImage = Resources.RibbonAttachmentSmall;
           MnuAddAttachment.RibbonLargeImage = Resources.RibbonAttachmentLarge;
           MnuAddAttachment.Name = "MnuAddAttachment";
           MnuAddAttachment.Text = UIResources.mnuAddAttachment;
           MnuAddAttachment.Click += (MnuAddAttachment_Click);

           MnuAddDataEntry.Image = (Image)Resources.RibbonDataEntrySmall;
           MnuAddDataEntry.LargeImage = Resources.RibbonDataEntryLarge;
           MnuAddDataEntry.RibbonSmallImage = Resources.RibbonDataEntrySmall;
           MnuAddDataEntry.RibbonLargeImage = Resources.RibbonDataEntryLarge;
		    MnuAddDataEntry.DashboardLargeImage = Resources.DashboardDataEntryLarge;
           MnuAddDataEntry.Name = "MnuAddDataEntry";
           MnuAddDataEntry.Text = UIResources.mnuAddDataEntry;
           MnuAddDataEntry.Click += (MnuAddDataEntry_Click);

           MnuAddSessionScriptTool.Image = (Image)Resources.RibbonSessionToolSmall;
           MnuAddSessionScriptTool.LargeImage = Resources.RibbonSessionToolLarge;
           MnuAddSessionScriptTool.RibbonSmallImage = Resources.RibbonSessionToolSmall;
           MnuAddSessionScriptTool.RibbonLargeImage = Resources.RibbonSessionToolLarge;
		    MnuAddSessionScriptTool.DashboardLargeImage = Resources.DashboardSessionToolLarge;
           MnuAddSessionScriptTool.Name = "MnuAddSessionScriptTool";
           MnuAddSessionScriptTool.Text = UIResources.mnuAddSessionScriptTool;
           MnuAddSessionScriptTool.Click += (MnuAddSessionScriptTool_Click);

           MnuAddTodo.Image = (Image)Resources.RibbonTodoSmall;
           MnuAddTodo.LargeImage = Resources.RibbonTodoLarge;
           MnuAddTodo.RibbonSmallImage = Resources.RibbonTodoSmall;
           MnuAddTodo.RibbonLargeImage = Resources.RibbonTodoLarge;
           MnuAddTodo.Name = "MnuAddTodo";
           // Here the handler is attached before the text is set. Order makes no difference for
           // these property assignments.
           MnuAddTodo.Click += (MnuAddTodo_Click);
           MnuAddTodo.Text = UIResources.mnuAddTodo;

           MnuAddApplicationTool.Image = (Image)Resources.ToolsSmall;
           MnuAddApplicationTool.LargeImage = Resources.ToolsLarge;
           MnuAddApplicationTool.Name = "MnuAddApplicationTool";
           MnuAddApplicationTool.Text = UIResources.mnuAddSessionScriptTool;
           MnuAddApplicationTool.Click += (MnuAddApplicationTool_Click);

           MnuSaveAsTemplate.Image = (Image)Resources.RibbonSaveAsTemplateSmall;
           MnuSaveAsTemplate.LargeImage = Resources.RibbonSaveAsTemplateLarge;
           MnuSaveAsTemplate.RibbonSmallImage = Resources.RibbonSaveAsTemplateSmall;
           MnuSaveAsTemplate.RibbonLargeImage = Resources.RibbonSaveAsTemplateLarge;
           MnuSaveAsTemplate.Name = "MnuSaveAsTemplate";
           MnuSaveAsTemplate.Text = UIResources.mnuSaveAsTemplate;
           MnuSaveAsTemplate.Click += (MnuSaveAsTemplate_Click);

           MnuCloneConnection.Image = (Image)Resources.RibbonDuplicateSmall;
           MnuCloneConnection.LargeImage = Resources.RibbonDuplicateLarge;
           MnuCloneConnection.RibbonSmallImage = Resources.RibbonDuplicateSmall;
           MnuCloneConnection.RibbonLargeImage = Resources.RibbonDuplicateLarge;
           MnuCloneConnection.Name = "MnuCloneConnection";
           MnuCloneConnection.Text = UIResources.mnuCloneConnection;
           MnuCloneConnection.Click += (MnuCloneConnection_Click);

           //Parent item sub items
           MnuAdd.Name = "MnuAdd";
           MnuAdd.Text = UIResources.mnuAdd;

           MnuAddFromTemplate.Image = (Image)Resources.RibbonTemplateSmall;
           MnuAddFromTemplate.LargeImage = Resources.RibbonTemplateLarge;
           MnuAddFromTemplate.RibbonSmallImage = Resources.RibbonTemplateSmall;
           MnuAddFromTemplate.RibbonLargeImage = Resources.RibbonTemplateLarge;
           MnuAddFromTemplate.Name = "MnuAddFromTemplate";
           MnuAddFromTemplate.Text = UIResources.mnuAddFromTemplate;
           MnuAddFromTemplate.Click += (MnuAddFromTemplate_Click);
           // The opening handler is attached here; its work happens each time the submenu is about
           // to open.
           MnuAddFromTemplate.DropDownOpening += (MnuAddFromTemplateOnDropDownOpening);
           // A ToolStripMenuItem with no children has no submenu to open, so this empty child is
           // what lets the drop-down appear. It has no Tag, unlike the marker placeholder that
           // GroupMenuDropDownOpening looks for.
           MnuAddFromTemplate.DropDownItems.Add(new ToolStripMenuItem()); //dummy

           MnuAddFromImport.Image = (Image)Resources.RibbonImportSmall;
           MnuAddFromImport.LargeImage = Resources.RibbonImportLarge;
           MnuAddFromImport.RibbonSmallImage = Resources.RibbonImportSmall;
           MnuAddFromImport.RibbonLargeImage = Resources.RibbonImportLarge;
           MnuAddFromImport.Name = "MnuAddFromImport";
           MnuAddFromImport.Text = UIResources.mnuAddFromImport;
           MnuAddFromImport.Click += (MnuAddFromImport_Click);

           // The order of these Add calls is the display order. In WinForms, a ToolStripItem can
           // sit in only one ToolStrip at a time, so adding any of these items or separators to
           // another drop-down moves it out of MnuAdd.
           MnuAdd.DropDownItems.Add(MnuAddConnection);
           MnuAdd.DropDownItems.Add(MnuAddGroup);
           MnuAdd.DropDownItems.Add(this.SepAddData);
           MnuAdd.DropDownItems.Add(MnuAddDataEntry);
           MnuAdd.DropDownItems.Add(MnuAddCredential);
           MnuAdd.DropDownItems.Add(MnuAddContact);
           MnuAdd.DropDownItems.Add(this.SepAddDocument);
           MnuAdd.DropDownItems.Add(MnuAddDocument);
           MnuAdd.DropDownItems.Add(MnuAddAttachment);
           MnuAdd.DropDownItems.Add(MnuAddTodo);
           MnuAdd.DropDownItems.Add(this.SepAddItemTools);
           MnuAdd.DropDownItems.Add(MnuAddSessionScriptTool);
           MnuAdd.DropDownItems.Add(MnuAddApplicationTool);
           MnuAdd.DropDownItems.Add(this.SepAddImport);
           MnuAdd.DropDownItems.Add(MnuAddFromImport);
           MnuAdd.DropDownItems.Add(this.SepAddItemTemplates);
           MnuAdd.DropDownItems.Add(MnuAddFromTemplate);
           MnuAdd.DropDownItems.Add(MnuSaveAsTemplate);
       }

       #endregion Initialization
       #region Clipboard Menu
       /// <summary>
       /// Sets up the typing-macro item and the Clipboard submenu. The submenu holds copy actions
       /// for host, connection string and URL, credential parts, three custom slots, and plain copy
       /// and paste. Images, names, texts and handlers follow the same pattern as the Add menu.
       /// </summary>
       private void InitClipboardMenus()
       {
           MnuRunTypingMacro.Image = (Image)Resources.RibbonExecuteMacroSmall;
           MnuRunTypingMacro.LargeImage = Resources.RibbonExecuteMacroLarge;
		    MnuRunTypingMacro.DashboardLargeImage = Resources.DashboardExecuteMacroLarge;
           MnuRunTypingMacro.RibbonSmallImage = Resources.RibbonExecuteMacroSmall;
           MnuRunTypingMacro.RibbonLargeImage = Resources.RibbonExecuteMacroLarge;
           MnuRunTypingMacro.Name = "MnuRunTypingMacro";
           MnuRunTypingMacro.Text = UIResources.mnuRunTypingMacro;
           // TextRibbon holds a separate label for the ribbon, distinct from the menu Text set
           // just above.
           MnuRunTypingMacro.TextRibbon = (UIResources.butExecute);
           MnuRunTypingMacro.Click += (MnuRunTypingMacro_Click);

           //Parent item sub item
           MnuClipboard.Name = "MnuClipboard";
           MnuClipboard.Text = UIResources.mnuClipboard;

           MnuClipboardHost.Image = (Image)Resources.RibbonCopyHostSmall;
           MnuClipboardHost.LargeImage = Resources.RibbonCopyHostLarge;
           MnuClipboardHost.RibbonSmallImage = Resources.RibbonCopyHostSmall;
           MnuClipboardHost.RibbonLargeImage = Resources.RibbonCopyHostLarge;
           MnuClipboardHost.Name = "MnuClipboardHost";
           MnuClipboardHost.Text = UIResources.mnuClipboardHost;
           MnuClipboardHost.Click +=(MnuClipboardHost_Click);

           MnuClipboardConnectionString.Image = (Image)Resources.RibbonCopyConnectionStringSmall;
           MnuClipboardConnectionString.LargeImage = Resources.RibbonCopyConnectionStringLarge;
           // This item gets dashboard small and large images but no ribbon images, unlike its
           // neighbours.
           MnuClipboardConnectionString.DashboardSmallImage = Resources.DashboardCopyConnectionStringSmall;
		    MnuClipboardConnectionString.DashboardLargeImage = Resources.DashboardCopyConnectionStringLarge;
           MnuClipboardConnectionString.Name = "MnuClipboardConnectionString";
           MnuClipboardConnectionString.Text = UIResources.mnuClipboardConnectionString;
		    MnuClipboardConnectionString.Click += (MnuClipboardConnectionString_Click);

           MnuClipboardUrl.Image = (Image)Resources.RibbonCopyUrlSmall;
           MnuClipboardUrl.LargeImage = Resources.RibbonCopyUrlLarge;
           MnuClipboardUrl.RibbonSmallImage = Resources.RibbonCopyUrlSmall;
           MnuClipboardUrl.RibbonLargeImage = Resources.RibbonCopyUrlLarge;
           MnuClipboardUrl.Name = "MnuClipboardUrl";
           MnuClipboardUrl.Text = UIResources.mnuClipboardUrl;
           MnuClipboardUrl.Click +=(MnuClipboardUrl_Click);

           MnuClipboardCopy.Image = (Image)Resources.RibbonCopySmall;
           MnuClipboardCopy.LargeImage = Resources.RibbonCopyLarge;
           MnuClipboardCopy.RibbonLargeImage = Resources.RibbonCopyLarge;
           MnuClipboardCopy.RibbonSmallImage = Resources.RibbonCopySmall;
           MnuClipboardCopy.Name = "MnuClipboardCopy";
           MnuClipboardCopy.Text = UIResources.mnuClipboardCopy;
           MnuClipboardCopy.Click +=(MnuClipboardCopy_Click);

           MnuClipboardPaste.Image = (Image)Resources.RibbonPasteSmall;
           MnuClipboardPaste.LargeImage = Resources.RibbonPasteLarge;
           MnuClipboardPaste.RibbonSmallImage = Resources.RibbonPasteSmall;
           MnuClipboardPaste.RibbonLargeImage = Resources.RibbonPasteLarge;
           MnuClipboardPaste.Name = "MnuClipboardPaste";
           MnuClipboardPaste.Text = UIResources.mnuClipboardPaste;
           MnuClipboardPaste.Click +=(MnuClipboardPaste_Click);

           MnuClipboardDomain.Image = (Image)Resources.RibbonCopyDomainSmall;
           MnuClipboardDomain.LargeImage = Resources.RibbonCopyDomainLarge;
           MnuClipboardDomain.RibbonLargeImage = Resources.RibbonCopyDomainLarge;
           MnuClipboardDomain.RibbonSmallImage = Resources.RibbonCopyDomainSmall;
		    MnuClipboardDomain.DashboardLargeImage = Resources.DashboardCopyDomainLarge;
           MnuClipboardDomain.Name = "MnuClipboardDomain";
           MnuClipboardDomain.Text = UIResources.mnuClipboardDomain;
           MnuClipboardDomain.Click +=(MnuClipboardDomain_Click);

           MnuClipboardUserName.Image = (Image)Resources.RibbonCopyUserNameSmall;
           MnuClipboardUserName.LargeImage = Resources.RibbonCopyUserNameLarge;
           MnuClipboardUserName.RibbonSmallImage = Resources.RibbonCopyUserNameSmall;
           MnuClipboardUserName.RibbonLargeImage = Resources.RibbonCopyUserNameLarge;
		    MnuClipboardUserName.DashboardLargeImage = Resources.DashboardCopyUserNameLarge;
           MnuClipboardUserName.Name = "MnuClipboardUserName";
           MnuClipboardUserName.Text = UIResources.mnuClipboardUserName;
           MnuClipboardUserName.Click +=(MnuClipboardUserName_Click);

           MnuClipboardPassword.Image = (Image)Resources.RibbonCopyPasswordSmall;
           MnuClipboardPassword.LargeImage = Resources.RibbonCopyPasswordLarge;
           MnuClipboardPassword.RibbonSmallImage = Resources.RibbonCopyPasswordSmall;
           MnuClipboardPassword.RibbonLargeImage = Resources.RibbonCopyPasswordLarge;
		    MnuClipboardPassword.DashboardLargeImage = Resources.DashboardCopyPasswordLarge;
           MnuClipboardPassword.Name = "MnuClipboardPassword";
           MnuClipboardPassword.Text = UIResources.mnuClipboardPassword;
           MnuClipboardPassword.Click +=(MnuClipboardPassword_Click);

           // The three custom slots start hidden and share MnuClipboardCustom_Click. Their Tags 0,
           // 1 and 2 are the only per-slot difference, and the slots stay hidden until other code
           // sets Visible.
           MnuClipboardCustom1.Visible = false;
           MnuClipboardCustom1.Tag = 0;
           MnuClipboardCustom1.Click +=(MnuClipboardCustom_Click);
           MnuClipboardCustom2.Visible = false;
           MnuClipboardCustom2.Tag = 1;
           MnuClipboardCustom2.Click +=(MnuClipboardCustom_Click);
           MnuClipboardCustom3.Visible = false;
           MnuClipboardCustom3.Tag = 2;
           MnuClipboardCustom3.Click += (MnuClipboardCustom_Click);
           
           // AddRange keeps this order, with separators dividing location fields, credential
           // fields, custom slots and the copy/paste pair. MnuRunTypingMacro is configured above
           // but is not part of this drop-down.
           MnuClipboard.DropDownItems.AddRange(new ToolStripItem[]
                                                   {
                                                       MnuClipboardHost, MnuClipboardConnectionString, MnuClipboardUrl,
                                                       SepClipboardCredentials, MnuClipboardDomain,
                                                       MnuClipboardUserName, MnuClipboardPassword, SepClipboardCustom,
                                                       MnuClipboardCustom1,
                                                       MnuClipboardCustom2, MnuClipboardCustom3, SepClipboardCopyEntry,
                                                       MnuClipboardCopy, MnuClipboardPaste
                                                   });
       }
       #endregion
    }
}
