/*
 * Tracks numbered bookmarks on embedded connection forms. Setting a number moves it to the current
 * form, going to it focuses the form that carries it, and clearing it resets matching forms to 0.
 */
using System.Windows.Forms;


namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class BookmarkManager
    {
        /// <summary>
        /// Every form holding the number is reset, so after SetBookmark only the current form
        /// carries it.
        /// </summary>
        public static void ClearBookmark(int bookmarkID)
        {
            foreach (Forms.FrmEmbeddedContainer form in EmbeddedViewManager.EmbeddedConnections )
            {
                if (form.Bookmark == bookmarkID)
                {
                    form.Bookmark = 0;
                }
            }
        }

        public static void GotoBookmark(int bookmarkID)
        {
			if (!RegistrationManager.IsEnterpriseEdition)
			{
				RegistrationManager.ShowFeatureNotSupported();
			}

            // Only the first form found with the number is focused.
            foreach (Forms.FrmEmbeddedContainer form in EmbeddedViewManager.EmbeddedConnections)
            {
                if (form.Bookmark == bookmarkID)
                {
                    EmbeddedViewManager.FocusEmbeddedView(form.ID);
                    break;
                }
            }
        }

        public static void SetBookmark(int bookmarkID)
        {
			if (!RegistrationManager.IsEnterpriseEdition)
			{
				RegistrationManager.ShowFeatureNotSupported();
			}

            if (EmbeddedViewManager.CurrentEmbeddedForm == null) { return; }
            ClearBookmark(bookmarkID);
            EmbeddedViewManager.CurrentEmbeddedForm.Bookmark = bookmarkID;
        }
    }
}
