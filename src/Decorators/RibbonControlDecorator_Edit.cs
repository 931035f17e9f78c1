/*
 * Builds the Edit tab and fills the Add Entry drop-down's template submenu on demand. The add,
 * edit, overrides, batch and export groups are made from ContextMenuManager items, and the add
 * button's popup is generated from the MnuAdd menu's children. Each time that popup opens,
 * butAddEntry_BeforePopup replaces the template submenu's buttons with one per template from
 * TemplateManager, and clicking one passes the template ID string held in its Tag to
 * AddFromTemplate.
 */
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.ViewInfo;
using DevExpress.XtraEditors.Repository;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Decorators
{
    public partial class RibbonControlDecorator
    {
        #region Initialize

        private void InitializeEditAddPageGroup()
        {
            pnlEditAdd = AddRibbonPageGroup("pnlEditAdd");
            // The popup content comes from MnuAdd's children while the button itself runs
            // MnuAddEntry. BeforePopup is hooked on the PopupMenu that AddBarButtonItemDropDown
            // created, so ButAddEntry must be assigned before MnuAddEntryPopupUp is read.
            ButAddEntry = AddBarButtonItemDropDown(pnlEditAdd, UIManager.ContextMenuManager.MnuAddEntry, ToArray(UIManager.ContextMenuManager.MnuAdd.DropDownItems), RibbonItemStyles.All);
            MnuAddEntryPopupUp.BeforePopup += butAddEntry_BeforePopup;
            ButCloneConnection = AddBarButtonItem(pnlEditAdd, UIManager.ContextMenuManager.MnuCloneConnection, RibbonItemStyles.SmallWithText);
            ButCreateGroupShortcut = AddBarButtonItem(pnlEditAdd, UIManager.ContextMenuManager.MnuCreateGroupShortcut, RibbonItemStyles.SmallWithText);
            ButSaveAsTemplate = AddBarButtonItem(pnlEditAdd, UIManager.ContextMenuManager.MnuSaveAsTemplate, RibbonItemStyles.SmallWithText);
        }

        private void InitializeEditBatchPageGroup()
        {
            pnlEditBatch = AddRibbonPageGroup("pnlEditBatch");
            // Batch edit is a BarSubItem whose children are copied from the menu's children at
            // this moment; menu items added to that menu later do not appear in the ribbon.
            ButBatchEdit = AddBarSubItemDropDown(pnlEditBatch, UIManager.ContextMenuManager.MnuBatchEdit, ToArray(UIManager.ContextMenuManager.MnuBatchEdit.DropDownItems), RibbonItemStyles.All);
        }

        private void InitializeEditEditPageGroup()
        {
            pnlEditEdit = AddRibbonPageGroup("pnlEditEdit");
            ButEditConnection = AddBarButtonItem(pnlEditEdit, UIManager.ContextMenuManager.MnuProperties, RibbonItemStyles.All);
            ButRenameConnection = AddBarButtonItem(pnlEditEdit, UIManager.ContextMenuManager.MnuRenameConnection, RibbonItemStyles.SmallWithText);
            ButMoveToAnotherGroup = AddBarButtonItem(pnlEditEdit, UIManager.ContextMenuManager.MnuMoveToAnotherGroup, RibbonItemStyles.SmallWithText);
            ButDeleteConnection = AddBarButtonItem(pnlEditEdit, UIManager.ContextMenuManager.MnuDeleteConnection, RibbonItemStyles.SmallWithText);
        }

        private void InitializeEditExportPageGroup()
        {
            // The export group is the only Edit group given its own image.
            pnlEditExport = AddRibbonPageGroup("pnlEditExport", Resources.RibbonExportLarge);
            ButExportRDPConnection = AddBarButtonItem(pnlEditExport, UIManager.ContextMenuManager.MnuExportRDPConnection, RibbonItemStyles.SmallWithText);
            ButExportRDMConnection = AddBarButtonItem(pnlEditExport, UIManager.ContextMenuManager.MnuExportRDMConnection, RibbonItemStyles.SmallWithText);
        }

        private void InitializeEditOverridesPageGroup()
        {
            pnlEditOverrides = AddRibbonPageGroup("pnlEditOverrides");
            ButEditConnectionOverride = AddBarButtonItem(pnlEditOverrides, UIManager.ContextMenuManager.MnuEditConnectionOverride, RibbonItemStyles.All);
            ButEditConnectionLocalOverride = AddBarButtonItem(pnlEditOverrides, UIManager.ContextMenuManager.MnuEditConnectionLocalOverride, RibbonItemStyles.All);
        }

        /// <summary>
        /// The array fixes the display order, which here equals the creation order.
        /// </summary>
        private void InitializeEditTabPage()
        {            
            InitializeEditAddPageGroup();
            InitializeEditEditPageGroup();
            InitializeEditOverridesPageGroup();
            InitializeEditBatchPageGroup();
            InitializeEditExportPageGroup();
            var ribbonPageGroups = new[] { pnlEditAdd, pnlEditEdit, pnlEditOverrides, pnlEditBatch, pnlEditExport };
            tpEdit = AddRibbonPage("mnuEdit", ribbonPageGroups);
        }
        #endregion

        #region Setter

        /// <summary>
        /// Overrides and batch editing are hidden in the free edition; the other Edit groups rely
        /// on the generic menu sync in SetControlStates.
        /// </summary>
        public void SetControlStatesEditTabPage()
        {
            pnlEditBatch.Visible = !RegistrationManager.IsFreeEdition;
            pnlEditOverrides.Visible = !RegistrationManager.IsFreeEdition;
        }
        #endregion

        #region Event Handlers

        private void AddFromTemplateToolStripMenuItemOnClick(object sender, ItemClickEventArgs e)
        {
            UIManager.ContextMenuManager.AddFromTemplate(e.Item.Tag as string);
        }

        /// <summary>
        /// Detaches a submenu's links after clearing each linked item's Tag, so the dropped
        /// template buttons no longer carry a template ID. Every link in the collection is cast to
        /// BarButtonItemLink.
        /// </summary>
        private void ClearItemLinks(BarItemLinkCollection links)
        {
            foreach (BarButtonItemLink buttonItemLink in links)
            {
                buttonItemLink.Item.Tag = null;
            }

            links.Clear();
        }

        /// <summary>
        /// Runs before every opening of the Add Entry popup. The template submenu is emptied first
        /// so entries never pile up across openings, and with no templates it stays empty. Each
        /// template becomes a button whose name and Tag are its ID as a string, so its Id is GetID
        /// of that string. These buttons are linked only into the submenu, not added to
        /// RibbonControl.Items, so SetControlStates and SetShortcuts never visit them.
        /// </summary>
        private void butAddEntry_BeforePopup(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ClearItemLinks(MnuAddEntryFromTemplate.ItemLinks);
            var templates = TemplateManager.Templates;
            if (templates.Count == 0)
            {
                return;
            }

            var itemMain = MnuAddEntryFromTemplate;
            foreach (var template in templates)
            {
                var i = template.ID;

                var item = CreateBarButtonItem(i.ToString(), false);
                item.Caption = TemplateManager.GetTemplateName(template);
                item.Glyph = ImageManager.GetSmallImage(template);
                item.LargeGlyph = ImageManager.GetLargeImage(template);
                item.Tag = template.ID.ToString();
                item.ItemClick += AddFromTemplateToolStripMenuItemOnClick;
                itemMain.ItemLinks.Add(item);
            }
        }
        #endregion

        #region le fun

        #region Properites

        public BarButtonItem ButAddEntry { get; private set; }
        public BarButtonItem ButCloneConnection { get; private set; }
        public BarSubItem ButBatchEdit { get; private set; }
        public BarButtonItem ButCreateGroupShortcut { get; private set; }
        public BarButtonItem ButDeleteConnection { get; private set; }
        public BarButtonItem ButEditConnection { get; private set; }
        public BarButtonItem ButEditConnectionLocalOverride { get; private set; }
        public BarButtonItem ButEditConnectionOverride { get; private set; }
        public BarButtonItem ButExportRDMConnection { get; private set; }
        public BarButtonItem ButExportRDPConnection { get; private set; }
        public BarButtonItem ButRenameConnection { get; private set; }
        public BarButtonItem ButSaveAsTemplate { get; private set; }

        /// <summary>
        /// Finds, among the popup's links, the sub item built from MnuAddFromTemplate by comparing
        /// Tag references; only a BarSubItemLink qualifies, and null is returned when none matches.
        /// </summary>
        private BarCustomContainerItem MnuAddEntryFromTemplate
        {
            get
            {
                foreach (var obj in MnuAddEntryPopupUp.ItemLinks)
                {
                    var link = obj as BarSubItemLink;
                    if (link != null && link.Item.Tag == (object)UIManager.ContextMenuManager.MnuAddFromTemplate)
                    {
                        return link.Item;
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// The PopupMenu that AddBarButtonItemDropDown set as ButAddEntry's drop-down control; null
        /// if that control is of another type.
        /// </summary>
        private PopupMenu MnuAddEntryPopupUp
        {
            get { return ButAddEntry.DropDownControl as PopupMenu; }
        }
        #endregion

        #endregion
    }
}
