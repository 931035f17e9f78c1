/*
 * Base for launchable tools. It holds the name, executable, parameters, description and enabled
 * flag, and Enabled is already true after construction. Subclasses must supply Execute and may
 * override IsSystem, Name or the two images, which by default come from the executable path.
 */
using System;
using System.Drawing;
using Daldevel.RemoteDesktopManager.Managers;
using System.IO;

namespace Daldevel.RemoteDesktopManager.Business
{
    public abstract class BaseApplicationTool
    {
        protected BaseApplicationTool()
        {
            Enabled = true;
        }

        public string Description { get; set; }

        public bool Enabled { get; set; }

        public string Executable { get; set; }

        public virtual bool IsSystem
        {
            get { return false; }
        }

        public virtual Image LargeImage
        {
            get { return GetImage(this.Executable, 32); }
        }

        public virtual string Name { get; set; }

        public string Parameters { get; set; }

        public virtual Image SmallImage
        {
            get { return GetImage(this.Executable, 16); }
        }

        public abstract void Execute();

        /// <summary>
        /// Expands variables in the path and asks the image manager for an image of the requested
        /// width. It returns null for a null or empty name, and also when loading throws, after
        /// logging the exception as a debug error.
        /// </summary>
        protected static Image GetImage(string executableName, int defaultWidth)
        {
            try
            {
                string fullPath = VariableManager.ExpandVariables(executableName);

                if (string.IsNullOrEmpty(executableName))
                {
                    return null;
                }

                if (File.Exists(fullPath))
                {
                    return ImageManager.GetImage(fullPath, defaultWidth);
                }
                else
                {
                    return ImageManager.GetImage(fullPath, defaultWidth);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogDebugError(ex);
                return null;
            }
        }
    }
}
