/*
 * A built-in tool that, when executed, creates an instance of a configured view type and opens it
 * as an embedded view titled with the tool's name. Its images come first from an assigned Icon,
 * then from a named image resource with a Large or Small suffix, and last from the executable path
 * after variable expansion. Errors while opening are shown to the user and logged rather than
 * thrown.
 */
using System;
using System.Drawing;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.Frames.Embedded;
using System.IO;

namespace Daldevel.RemoteDesktopManager.Business
{
    public class ApplicationToolEmbedded : BaseApplicationTool
    {
        /// <summary>
        /// Execute quietly does nothing when this is null or not a FreEmbeddedView. A type that
        /// cannot be created, such as one with no parameterless constructor, ends in the error
        /// message instead.
        /// </summary>
        public Type EmbeddedView { get; set; }
        
        public Image Icon { get; set; }

        public string IconName { get; set; }

        public override bool IsSystem
        {
            get { return true; }
        }

        public override Image LargeImage
        {
            get { return GetImage(32); }
        }

        public override Image SmallImage
        {
            get { return GetImage(16); }
        }

        public override void Execute()
        {
            try
            {
                if (this.EmbeddedView == null)
                    return;

                //protect a lot against a change in the object
                FreEmbeddedView view = Activator.CreateInstance(this.EmbeddedView) as FreEmbeddedView;

                if (view == null)
                    return;

                view.Text = this.Name;

                // The tool's small image is passed along as the icon for the opened view.
                EmbeddedViewManager.Open(null, view, false, OpenConnectionMode.Default, false, this.SmallImage);
            }
            catch (Exception ex)
            {
                UIManager.ShowErrorMessage(MsgResources.AnUnexpectedErrorOccured + "\r\n" + ex.Message, false);
                LogManager.LogSilentError(ex, true);
            }
        }

        /// <summary>
        /// An assigned Icon is returned for every size. Otherwise a width above 16 picks the Large
        /// resource, so 32 looks up IconName plus "Large" and 16 looks up IconName plus "Small".
        /// </summary>
        private Image GetImage(int defaultWidth)
        {
            if (Icon != null)
            {
                return Icon;
            }

            Image toReturn = null;
            if (!String.IsNullOrEmpty(IconName))
            {
                if (defaultWidth > 16)
                {
                    toReturn = ImageManager.GetImage(IconName + "Large");
                }
                else
                {
                    toReturn = ImageManager.GetImage(IconName + "Small");
                }
            }

            if (toReturn != null)
            {
                return toReturn;
            }
            // This is reached only when there is no Icon and the named resource gives no image.
            string fullPath = VariableManager.ExpandVariables(this.Executable);

            if (File.Exists(fullPath))
            {
                return ImageManager.GetImage(fullPath, defaultWidth);
            }
            else
            {
                return ImageManager.GetImage(fullPath, defaultWidth);
            }
        }
    }
}
