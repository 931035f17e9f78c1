/*
 * Applies one shared layout to a DevExpress GalleryControl: column sizing, 32-pixel images above
 * their captions, visible item text, hidden group captions and scroll bar, and left-aligned
 * captions and descriptions in every state.
 */
namespace Daldevel.RemoteDesktopManager.Business
{
    using DevExpress.Utils;
    using DevExpress.XtraBars.Ribbon;
    using DevExpress.XtraBars.Ribbon.Gallery;
    using System.Drawing;

    public static class GalleryHelper
    {
        public static void InitializeGallery(GalleryControl galleryControl, int? columnCount = null)
        {
            // A null column count lets the gallery fit as many columns as its width allows, while
            // a value such as 3 turns auto-fit off and fixes the layout at three columns.
            if (columnCount == null)
            {
                galleryControl.Gallery.AutoFitColumns = true;
            }
            else
            {
                galleryControl.Gallery.AutoFitColumns = false;
                galleryControl.Gallery.ColumnCount = columnCount.Value;
            }
            galleryControl.Gallery.ItemImageLocation = Locations.Top;
            galleryControl.Gallery.ImageSize = new Size(32, 32);
            // Leaves 20 pixels between each image and its caption text.
            galleryControl.Gallery.DistanceItemImageToText = 20;
            galleryControl.Gallery.ShowItemText = true;
            galleryControl.Gallery.ShowGroupCaption = false;
            galleryControl.Gallery.ShowScrollBar = ShowScrollBar.Hide;
            // UseTextOptions must be set for each state or the HAlignment beside it is not
            // applied; Normal, Hovered and Pressed all get the same setting, so text does not
            // shift when the pointer hovers over or presses an item.
            galleryControl.Gallery.Appearance.ItemCaptionAppearance.Hovered.Options.UseTextOptions = true;
            galleryControl.Gallery.Appearance.ItemCaptionAppearance.Hovered.TextOptions.HAlignment =
                HorzAlignment.Near;
            galleryControl.Gallery.Appearance.ItemCaptionAppearance.Normal.Options.UseTextOptions = true;
            galleryControl.Gallery.Appearance.ItemCaptionAppearance.Normal.TextOptions.HAlignment =
                HorzAlignment.Near;
            galleryControl.Gallery.Appearance.ItemCaptionAppearance.Pressed.Options.UseTextOptions = true;
            galleryControl.Gallery.Appearance.ItemCaptionAppearance.Pressed.TextOptions.HAlignment =
                HorzAlignment.Near;
            galleryControl.Gallery.Appearance.ItemDescriptionAppearance.Hovered.Options.UseTextOptions = true;
            galleryControl.Gallery.Appearance.ItemDescriptionAppearance.Hovered.TextOptions.HAlignment =
                HorzAlignment.Near;
            galleryControl.Gallery.Appearance.ItemDescriptionAppearance.Normal.Options.UseTextOptions = true;
            galleryControl.Gallery.Appearance.ItemDescriptionAppearance.Normal.TextOptions.HAlignment =
                HorzAlignment.Near;
            galleryControl.Gallery.Appearance.ItemDescriptionAppearance.Pressed.Options.UseTextOptions = true;
            galleryControl.Gallery.Appearance.ItemDescriptionAppearance.Pressed.TextOptions.HAlignment =
                HorzAlignment.Near;
        }
    }
}
