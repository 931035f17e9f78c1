/*
 * Static factories and state helpers shared by the ribbon builders. Each Create* method names a
 * new bar item, records the new-group flag and gives it an Id computed from the name by GetID, so
 * the same name always maps to the same Id. The SetControlStates overloads walk every gallery item
 * and show it only when its tagged menu is enabled and visible.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.Gallery;
using DevExpress.XtraBars.ViewInfo;
using DevExpress.XtraEditors.Repository;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Decorators
{
    public partial class RibbonControlDecorator
    {
        #region Getters
        /// <summary>
        /// SmallWithText in paid editions and All in the free edition, where the buttons using it
        /// may be drawn large.
        /// </summary>
        private static RibbonItemStyles FreeEditionAllItemStyle
        {
            get
            {
                var style = RibbonItemStyles.SmallWithText;
                if (RegistrationManager.IsFreeEdition)
                {
                    style = RibbonItemStyles.All;
                }

                return style;
            }
        }

        /// <summary>
        /// The button, check and sub item factories record the new-group flag by name in the static
        /// newGroupItems list, which IsNewGroup reads.
        /// </summary>
        public static BarButtonItem CreateBarButtonItem(string name, bool newGroup = false)
        {
            var t = new BarButtonItem();
            t.Name = name;
            if (newGroup)
            {
                newGroupItems.Add(name);
            }
            t.Id = GetID(name);
            return t;
        }

        public static BarCheckItem CreateBarCheckItem(string name, bool newGroup = false)
        {
            var t = new BarCheckItem();
            t.Name = name;
            if (newGroup)
            {
                newGroupItems.Add(name);
            }
            t.Id = GetID(name);
            return t;
        }

        /// <summary>
        /// Edit, static and gallery item factories store the new-group flag as Tag = true instead
        /// of in newGroupItems.
        /// </summary>
        public static BarEditItem CreateBarEditItem(string name, bool newGroup = false)
        {
            var t = new BarEditItem();
            t.Name = name;
            t.Id = GetID(name);
            if (newGroup)
            {
                t.Tag = true;
            }
            return t;
        }

        public static BarStaticItem CreateBarStaticItem(string name, bool newGroup = false)
        {
            var t = new BarStaticItem();
            t.Name = name;
            if (newGroup)
            {
                t.Tag = true;
            }
            t.Id = GetID(name);
            return t;
        }

        public static BarSubItem CreateBarSubItem(string name, bool newGroup = false)
        {
            var t = new BarSubItem();
            t.Name = name;
            if (newGroup)
            {
                newGroupItems.Add(name);
            }
            t.Id = GetID(name);
            return t;
        }

        public static RibbonGalleryBarItem CreateGalleryBarItem(string name, bool newGroup = false)
        {
            var t = new RibbonGalleryBarItem();
            t.Name = name;
            if (newGroup)
            {
                t.Tag = true;
            }
            t.Id = GetID(name);
            return t;
        }
        
        /// <summary>
        /// Computes a 32-bit hash by reading the string's chars two at a time as ints and mixing
        /// alternate ints into two accumulators, which are combined at the end. Each loop pass
        /// consumes four chars: for an 8-char name the first pass mixes chars 0-1 into num and 2-3
        /// into num2, the second chars 4-5 and 6-7. Arithmetic wraps in the default unchecked
        /// context. The build must allow unsafe code, and a null string throws.
        /// </summary>
        public static int GetHashCode32(string s)
        {
            unsafe
            {
                fixed (char* str = s.ToCharArray())
                {
                    char* chPtr = str;
                    int num = 0x15051505;
                    int num2 = num;
                    int* numPtr = (int*)chPtr;
                    for (int i = s.Length; i > 0; i -= 4)
                    {
                        num = (((num << 5) + num) + (num >> 0x1b)) ^ numPtr[0];
                        if (i <= 2)
                        {
                            break;
                        }
                        num2 = (((num2 << 5) + num2) + (num2 >> 0x1b)) ^ numPtr[1];
                        numPtr += 2;
                    }
                    return (num + (num2 * 0x5d588b65));
                }
            }
        }

        /// <summary>
        /// Item Id from the name: -1 for null or empty, otherwise GetHashCode32. Two names with
        /// equal hashes get the same Id.
        /// </summary>
        public static int GetID(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return -1;
            }

            return GetHashCode32(name);

        }

        /// <summary>
        /// True when the item's name was recorded by a factory with newGroup set; ResetQuickToolbar
        /// uses it as the beginGroup argument.
        /// </summary>
        public static bool IsNewGroup(BarItem item)
        {            
            return newGroupItems.IndexOf(item.Name) > -1;
        }

        /// <summary>
        /// All three overloads apply SetControlStateTag(GalleryItem) to every item of every group;
        /// a null control is ignored.
        /// </summary>
        public static void SetControlStates(GalleryControl galleryControl)
        {
            if (galleryControl == null)
            {
                return;
            }

            foreach (GalleryItemGroup group in galleryControl.Gallery.Groups)
            {
                foreach (GalleryItem item in group.Items)
                {
                    SetControlStateTag(item);
                }
            }
        }

        public static void SetControlStates(RibbonGalleryBarItem galleryControl)
        {
            if (galleryControl == null)
            {
                return;
            }

            foreach (GalleryItemGroup group in galleryControl.Gallery.Groups)
            {
                foreach (GalleryItem item in group.Items)
                {
                    SetControlStateTag(item);
                }
            }

            // A bar gallery also refreshes its own drop-down.
            SetControlStates(galleryControl.GalleryDropDown);
        }

        public static void SetControlStates(GalleryDropDown galleryControl)
        {
            if (galleryControl == null)
            {
                return;
            }

            foreach (GalleryItemGroup group in galleryControl.Gallery.Groups)
            {
                foreach (GalleryItem item in group.Items)
                {
                    SetControlStateTag(item);
                }
            }
        }
        #endregion

    }
}
