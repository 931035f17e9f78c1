using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Localizations;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Base of the frames (user controls placed in forms and panes): the designer part is built
    /// through DoInitializeComponent, and the texts are translated under the form that hosts it.
    /// </summary>
    public class FreBase : UserControl, ITranslateControl
    {
        #region Constructors

        public FreBase()
        {
            DoInitializeComponent();
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Translates the named controls of the frame under the given root (the hosting form).
        /// </summary>
        public virtual void Translate(ITranslationRoot root)
        {
            if (LocalizationManager.Source == null)
            {
                return;
            }

            TranslateChildren(root, this);
            CustomTranslate();
        }

        protected virtual void CustomTranslate()
        {
        }

        protected virtual void DoInitializeComponent()
        {
        }

        private static void TranslateChildren(ITranslationRoot root, Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                if (control.IsTranslateControl())
                {
                    LocalizationManager.Source.TranslateControl(root, control);
                }

                if (control is FreBase)
                {
                    ((FreBase)control).Translate(root);
                }
                else if (!(control is ITranslateControl))
                {
                    TranslateChildren(root, control);
                }
            }
        }

        #endregion Methods
    }
}
