/*
 * Builds the refactoring actions once, in the static constructor, as a fixed ordered list, and
 * hands out copies of it through Actions.
 */
using System.Collections.Generic;
using Daldevel.RemoteDesktopManager.Business;

// ReSharper disable once CheckNamespace
namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class RefactoringManager
    {
        private static readonly List<RefactoringAction> actions;

        static RefactoringManager()
        {
            actions = new List<RefactoringAction>();
            RegisterActions();
        }
        
        /// <summary>
        /// Each read returns a new array, so callers cannot change the registered list.
        /// </summary>
        public static RefactoringAction[] Actions => actions.ToArray();

        private static void RegisterActions()
        {
            actions.Add(new ExtractCredentialEntryRefactoring());
            actions.Add(new ExtractVPNRefactoring());
            actions.Add(new ExtractContactRefactoring());            
            actions.Add(new ConvertToCredentialEntryRefactoring());                    
            actions.Add(new ConvertToDataEntryRefactoring());
            actions.Add(new ConvertToWebRefactoring());
            // ConvertWithTemplateRefactoring is added only when
            // ApplicationManager.IsRemoteDesktopManager holds. The check runs once, when the list
            // is first built.
            if (ApplicationManager.IsRemoteDesktopManager)
            {
                actions.Add(new ConvertWithTemplateRefactoring());
            }
            actions.Add(new ParentConnectionRefactoring());
            actions.Add(new UnParentConnectionRefactoring());
        }
    }
}
