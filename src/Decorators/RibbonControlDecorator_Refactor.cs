/*
 * Builds the Refactoring tab from RefactoringManager.Actions, one large button per action matched
 * to a menu item by name, placed in a group per action group name that is created on first use.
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
        #region Getter
        /// <summary>
        /// Finds the group named pnlRefactoring plus groupName on tpRefactor, or creates and
        /// attaches it. Example: all actions with group name X share pnlRefactoringX.
        /// </summary>
        private RibbonPageGroup GetRefactoringPageGroup(string groupName)
        {
            var groupKey = "pnlRefactoring" + groupName;

            foreach (RibbonPageGroup pageGroup in tpRefactor.Groups)
            {
                if (pageGroup.Name == groupKey)
                {
                    return pageGroup;
                }
            }

            var pnlRefactoring = AddRibbonPageGroup(groupKey);
            tpRefactor.Groups.Add(pnlRefactoring);
            return pnlRefactoring;
        }

        #endregion

        #region Initialize

        private void InitializeRefactorTabPage()
        {
            tpRefactor = AddRibbonPage("mnuRefactoring");

            // Actions not marked for the running application are skipped.
            foreach (var item in RefactoringManager.Actions)
            {
                if (ApplicationManager.IsRemoteDesktopManager && !item.IsForRDM)
                {
                    continue;
                }

                if (ApplicationManager.IsVault && !item.IsForPVM)
                {
                    continue;
                }

                InitializeRefactoringPageGroup(item);
            }
        }

        /// <summary>
        /// Looks for the menu item named Mnu + GroupName + Name, such as MnuXY for group X and
        /// action Y, and adds a button for the first match; without a match the group is still
        /// created but gets no button from this action.
        /// </summary>
        private void InitializeRefactoringPageGroup(RefactoringAction refactoringAction)
        {
            var pnlRefactoring = GetRefactoringPageGroup(refactoringAction.GroupName);

            foreach (var item in UIManager.MainMenuManager.MnuRefactoring.DropDownItems)
            {                
                var toolStripAdvancedMenuItem = item as ToolStripAdvancedMenuItem;
                if (toolStripAdvancedMenuItem != null)
                {
                    if(toolStripAdvancedMenuItem.Name == "Mnu" + refactoringAction.GroupName + refactoringAction.Name)
                    {
                        AddBarButtonItem(pnlRefactoring, toolStripAdvancedMenuItem, RibbonItemStyles.All);
                        break;
                    }
                }
            }
        }

        #endregion
    }
}
