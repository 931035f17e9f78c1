/*
 * Lets the user pick an image from a deduplicated gallery and exposes the picked image's bytes and
 * hash. The gallery is filled from four sources: images already stored on connections, every entry
 * of a sample resource set, and the large images of two descriptor managers. Each candidate is
 * reduced to a byte array whose MD5 becomes both its image-list key and its list item's ImageKey.
 * That byte array is also kept in the item's Tag, so the selected item alone yields both results.
 * An image chosen from disk is appended, selected, and the Ok button is pressed for the user.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public class FrmSelectCustomImage : FrmBorder
    {
        /// <summary>
        /// Returns the selected item's stored bytes, or null when nothing is selected or the item
        /// carries no image key.
        /// </summary>
        public byte[] Image
        {
            get
            {
                if (this.listView.SelectedItems.Count == 0)
                {
                    return null;
                }

                if (String.IsNullOrEmpty(this.listView.SelectedItems[0].ImageKey))
                {
                    return null;
                }

                return this.listView.SelectedItems[0].Tag as byte[];
            }
        }

        /// <summary>
        /// Returns the image key, which AddImage always sets to the MD5 of the same bytes that
        /// Image returns.
        /// </summary>
        public string ImageMD5
        {
            get
            {
                if (this.listView.SelectedItems.Count == 0)
                {
                    return null;
                }

                if (String.IsNullOrEmpty(this.listView.SelectedItems[0].ImageKey))
                {
                    return null;
                }

                return this.listView.SelectedItems[0].ImageKey;
            }
        }

        /// <summary>
        /// InitializeComponent must run first because it creates the list view and image list that
        /// AddImage fills. Sources are added in this order, and a later image with an already-seen
        /// hash is dropped.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            this.InitializeComponent();

            foreach (Connection item in ConnectionManager.Connections)
            {
                if (item != null && !ArrayUtils.IsNullOrEmpty(item.Image))
                {
                    this.AddImage(item.Image);
                }
            }

            var set = ResourceSamples.ResourceManager.GetResourceSet(System.Globalization.CultureInfo.CurrentUICulture, true, true);

            foreach (System.Collections.DictionaryEntry item in set)
            {
                this.AddImage(item.Value as Image);
            }

            foreach (DataEntryConnectionTypeDescriptor item in DataEntryConnectionTypeManager.Descriptors)
            {
                this.AddImage(item.GetLargeImage(null));
            }

            foreach (Business.ConnectionTypeDescriptor item in ConnectionTypeManager.Descriptors)
            {
                this.AddImage(item.GetLargeImage(null));
            }
        }

        private static Image GetImage(byte[] bytes)
        {
            if (bytes == null)
            {
                return null;
            }
            MemoryStream ms = new MemoryStream(bytes);
            return new Bitmap(ms);
        }

        /// <summary>
        /// Encodes as PNG, and if that save throws, retries as BMP into a fresh stream; an
        /// exception from the BMP save propagates. Returns null for a null image.
        /// </summary>
        private static byte[] GetImageBytes(Image bitmap)
        {
            try
            {
                MemoryStream ms = new MemoryStream();
                if (bitmap != null)
                {
                    bitmap.Save(ms, ImageFormat.Png);
                    return ms.ToArray();
                }
            }
            catch
            {
                MemoryStream ms = new MemoryStream();
                if (bitmap != null)
                {
                    bitmap.Save(ms, ImageFormat.Bmp);
                    return ms.ToArray();
                }
            }

            return null;
        }

        private void AddImage(byte[] imageBytes)
        {
            if (ArrayUtils.IsNullOrEmpty(imageBytes))
            {
                return;
            }

            // Hashing the raw bytes makes identical arrays collapse to one item, while the same
            // picture in another encoding gets its own item.
            string md5 = SecurityManager.CalculateMD5(imageBytes);

            if (this.imageList.Images.ContainsKey(md5))
            {
                return;
            }

            this.imageList.Images.Add(md5, GetImage(imageBytes));
            ListViewItem item = new ListViewItem();
            item.ImageKey = md5;
            item.Tag = imageBytes;
            // The caption is the byte length passed through the size formatter.
            item.Text = StringUtils.FormatByteToString(imageBytes.GetLength(0), false);

            this.listView.Items.Add(item);
        }

        private void AddImage(Image image)
        {
            if (image == null)
            {
                return;
            }

            // The hash covers the re-encoded bytes rather than any source file, so Tag and
            // ImageKey stay consistent for this item.
            var buffer = GetImageBytes(image);

            Console.WriteLine(ArrayUtils.BytesToString(buffer));

            string md5 = SecurityManager.CalculateMD5(buffer);

            if (this.imageList.Images.ContainsKey(md5))
            {
                return;
            }

            // The original Image object is shown, while the list item keeps the encoded copy.
            this.imageList.Images.Add(md5, image);
            ListViewItem item = new ListViewItem();
            item.ImageKey = md5;
            item.Tag = buffer;
            item.Text = StringUtils.FormatByteToString(buffer.GetLength(0), false);

            this.listView.Items.Add(item);
        }

        /// <summary>
        /// Unlike the other overloads, this one loads the file at size 32, sets no caption and does
        /// not check for an existing key.
        /// </summary>
        private void AddImage(string fileName)
        {
            if (String.IsNullOrEmpty(fileName))
            {
                return;
            }

            var bitmap = ImageManager.GetImage(fileName, 32);

            byte[] buffer = GetImageBytes(bitmap);

            var md5 = SecurityManager.CalculateMD5(buffer);

            this.imageList.Images.Add(md5, GetImage(buffer));
            ListViewItem item = new ListViewItem();
            item.ImageKey = md5;
            item.Tag = buffer;

            this.listView.Items.Add(item);
            // Selecting the appended item makes Image and ImageMD5 return the file just loaded.
            this.listView.Items[this.listView.Items.Count - 1].Selected = true;
        }

        private void butSelectNewImageFromDisk_Click(object sender, EventArgs e)
        {
            var filename = GuiHelper.OpenFile("All Files|*.*|All Images|*.jpg;*.png;*.bmp;*.ico|Jpeg (*.jpg)|*.jpg|Png (*.png)|*.png|Bitmap (*.bmp)|*.bmp|Icon (*.ico)|*.ico", null, true);

            if (string.IsNullOrEmpty(filename))
            {
                return;
            }

            this.AddImage(filename);
            // Ok has DialogResult OK, so this closes the dialog with the new image selected.
            this.butOk.PerformClick();
        }

        private void listView_DoubleClick(object sender, EventArgs e)
        {
            // Double-click accepts the current selection only while Ok is enabled.
            if (this.butOk.Enabled)
            {
                this.butOk.PerformClick();
            }
        }

        #region Designer generated


        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.listView = new Daldevel.RemoteDesktopManager.Controls.ListViewXP();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.freWizardHeader = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            this.butOk = new System.Windows.Forms.Button();
            this.butCancel = new System.Windows.Forms.Button();
            this.butSelectNewImageFromDisk = new System.Windows.Forms.LinkLabel();
            this.horizontalPanel1 = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.horizontalPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // listView
            // 
            this.listView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listView.LargeImageList = this.imageList;
            this.listView.Location = new System.Drawing.Point(6, 85);
            this.listView.MultiSelect = false;
            this.listView.Name = "listView";
            this.listView.Size = new System.Drawing.Size(649, 299);
            this.listView.TabIndex = 0;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.DoubleClick += new System.EventHandler(this.listView_DoubleClick);
            // 
            // imageList
            // 
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList.ImageSize = new System.Drawing.Size(32, 32);
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // freWizardHeader
            // 
            this.freWizardHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.freWizardHeader.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader.Image = null;
            this.freWizardHeader.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader.Name = "freWizardHeader";
            this.freWizardHeader.Size = new System.Drawing.Size(662, 58);
            this.freWizardHeader.SubTitle = "Please choose an image.";
            this.freWizardHeader.TabIndex = 4;
            this.freWizardHeader.TabStop = false;
            this.freWizardHeader.Title = "Custom image list";
            // 
            // butOk
            // 
            this.butOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOk.Location = new System.Drawing.Point(499, 6);
            this.butOk.Name = "butOk";
            this.butOk.Size = new System.Drawing.Size(75, 26);
            this.butOk.TabIndex = 2;
            this.butOk.Text = "Ok";
            this.butOk.UseVisualStyleBackColor = true;
            // 
            // butCancel
            // 
            this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(578, 6);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 26);
            this.butCancel.TabIndex = 3;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // butSelectNewImageFromDisk
            // 
            this.butSelectNewImageFromDisk.AutoSize = true;
            this.butSelectNewImageFromDisk.Location = new System.Drawing.Point(12, 65);
            this.butSelectNewImageFromDisk.Name = "butSelectNewImageFromDisk";
            this.butSelectNewImageFromDisk.Size = new System.Drawing.Size(160, 13);
            this.butSelectNewImageFromDisk.TabIndex = 1;
            this.butSelectNewImageFromDisk.TabStop = true;
            this.butSelectNewImageFromDisk.Text = "Select a new image from disk ...";
            this.butSelectNewImageFromDisk.Click += new System.EventHandler(this.butSelectNewImageFromDisk_Click);
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butCancel);
            this.horizontalPanel1.Controls.Add(this.butOk);
            this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel1.Location = new System.Drawing.Point(0, 390);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new System.Drawing.Size(662, 38);
            this.horizontalPanel1.TabIndex = 19;
            // 
            // FrmSelectCustomImage
            // 
            this.AcceptButton = this.butOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(662, 428);
            this.Controls.Add(this.butSelectNewImageFromDisk);
            this.Controls.Add(this.listView);
            this.Controls.Add(this.freWizardHeader);
            this.Controls.Add(this.horizontalPanel1);
            this.MinimumSize = new System.Drawing.Size(500, 445);
            this.Name = "FrmSelectCustomImage";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote desktop manager";
            this.horizontalPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components;

        private Daldevel.RemoteDesktopManager.Controls.ListViewXP listView;
        /// <summary>
        /// Holds 32x32 thumbnails at 32-bit depth, keyed by MD5, and serves as the list view's
        /// large image list.
        /// </summary>
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.Button butOk;
        private System.Windows.Forms.Button butCancel;
        private System.Windows.Forms.LinkLabel butSelectNewImageFromDisk;
        private Controls.HorizontalPanel horizontalPanel1;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader;

        #endregion
    }
}
