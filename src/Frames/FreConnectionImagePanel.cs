using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// The image of an entry in its editor: the entry's own image when it has one, else the
    /// default image of its type (asked through OnGetDefaultLargeImage). A custom image is kept as
    /// PNG bytes and written into the entry on save.
    /// </summary>
    public class FreConnectionImagePanel : FreBase
    {
        #region Fields

        private byte[] imageBytes;
        private PictureBox pictureBox;

        #endregion Fields

        #region Events

        public delegate Image GetLargeImageDelegate();

        public event GetLargeImageDelegate OnGetDefaultLargeImage;

        #endregion Events

        #region Properties

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IConnectionTypeDescriptor[] Descriptors { get; set; }

        /// <summary>
        /// The custom image, as PNG bytes (null when the entry shows its type's default image).
        /// </summary>
        [Browsable(false)]
        [DefaultValue(null)]
        public byte[] ImageBytes
        {
            get { return this.imageBytes; }
            set
            {
                this.imageBytes = value;
                ShowImage();
            }
        }

        /// <summary>
        /// MD5 of the custom image (null when the entry shows its type's default image).
        /// </summary>
        [Browsable(false)]
        public string ImageMD5
        {
            get { return this.imageBytes == null || this.imageBytes.Length == 0 ? null : Managers.SecurityManager.CalculateMD5(this.imageBytes); }
        }

        [DefaultValue(false)]
        public bool IsViewMode { get; set; }

        [Browsable(false)]
        public PictureBox PictureBox
        {
            get { return this.pictureBox; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Uses the image in the file; false when the file is not an image that can be read.
        /// </summary>
        public bool AssignImage(string fileName)
        {
            if (IsViewMode || !File.Exists(fileName))
            {
                return false;
            }

            try
            {
                using (Image image = Image.FromFile(fileName))
                {
                    AssignImage(image);
                }

                return true;
            }
            catch (OutOfMemoryException)
            {
                return false;
            }
            catch (IOException)
            {
                return false;
            }
        }

        public void AssignImage(Image image)
        {
            if (IsViewMode || image == null)
            {
                return;
            }

            using (MemoryStream stream = new MemoryStream())
            {
                image.Save(stream, ImageFormat.Png);
                ImageBytes = stream.ToArray();
            }
        }

        /// <summary>
        /// Uses the icon of the web site of the address (its favicon); false when there is none.
        /// </summary>
        public bool AssignImageUrl(string url)
        {
            Uri uri;
            if (IsViewMode || string.IsNullOrEmpty(url) || !Uri.TryCreate(url.Contains("://") ? url : "http://" + url, UriKind.Absolute, out uri))
            {
                return false;
            }

            try
            {
                using (System.Net.WebClient client = new System.Net.WebClient())
                using (MemoryStream stream = new MemoryStream(client.DownloadData(new Uri(uri, "/favicon.ico"))))
                using (Image image = new Icon(stream).ToBitmap())
                {
                    AssignImage(image);
                }

                return true;
            }
            catch (Exception ex) when (ex is System.Net.WebException || ex is ArgumentException || ex is IOException)
            {
                return false;
            }
        }

        public void ClearImage()
        {
            if (IsViewMode)
            {
                return;
            }

            ImageBytes = null;
        }

        /// <summary>
        /// True when the entry has no image of its own and shows its type's default one.
        /// </summary>
        public bool IsDefault(string connectionSubType)
        {
            return this.imageBytes == null || this.imageBytes.Length == 0;
        }

        public void LoadConnectionInControls(Connection connection, IConnectionTypeDescriptor[] descriptors)
        {
            Descriptors = descriptors;
            ImageBytes = connection == null ? null : connection.Image;
        }

        public void SaveConnectionFromControls(Connection connection)
        {
            connection.Image = IsDefault(connection.ConnectionSubType) ? null : this.imageBytes;
        }

        protected override void DoInitializeComponent()
        {
            this.pictureBox = new PictureBox();
            SuspendLayout();
            this.pictureBox.Dock = DockStyle.Left;
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new Size(36, 36);
            this.pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            Controls.Add(this.pictureBox);
            Size = new Size(147, 36);
            ResumeLayout(false);
        }

        private void ShowImage()
        {
            if (this.imageBytes != null && this.imageBytes.Length > 0)
            {
                using (MemoryStream stream = new MemoryStream(this.imageBytes))
                {
                    this.pictureBox.Image = new Bitmap(Image.FromStream(stream));
                }

                return;
            }

            GetLargeImageDelegate getDefault = OnGetDefaultLargeImage;
            this.pictureBox.Image = getDefault == null ? null : getDefault();
        }

        #endregion Methods
    }
}
