// Stand-in for the DevExpress library: utility types (image collections, tooltips, appearance and look-and-feel settings).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }

    public enum HorzAlignment { Default, Near, Center, Far }

    public enum VertAlignment { Default, Top, Center, Bottom }

    public enum Locations { Default, Left, Top, Right, Bottom }

    public enum WordWrap { Default, Wrap, NoWrap }

    /// <summary>Images kept by index, as an ImageList keeps them, but at their own size.</summary>
    public class ImageCollection : Component, ISupportInitialize
    {
        private readonly ImageList imageList = new ImageList { ColorDepth = ColorDepth.Depth32Bit };

        public ImageCollection()
        {
            this.Images = new ImageCollectionImages(this);
        }

        public ImageCollection(IContainer container)
            : this()
        {
            container?.Add(this);
        }

        public ImageCollectionImages Images { get; }

        public Size ImageSize
        {
            get { return this.imageList.ImageSize; }
            set { this.imageList.ImageSize = value; }
        }

        /// <summary>Designer data; a null stream (no resource) leaves the collection as it is.</summary>
        public ImageCollectionStreamer ImageStream
        {
            get { return new ImageCollectionStreamer(this.Images); }
            set
            {
                if (value == null)
                    return;
                foreach (var image in value.Images)
                    this.Images.Add(image);
            }
        }

        public ImageList ImageList => this.imageList;

        public void AddImage(Image image)
        {
            this.Images.Add(image);
        }

        /// <summary>Adds the image under a key that Images[key] finds it by.</summary>
        public void AddImage(Image image, string key)
        {
            this.Images.Add(image, key);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        internal void Sync(Image image)
        {
            this.imageList.Images.Add(image ?? new Bitmap(1, 1));
        }
    }

    public class ImageCollectionImages : List<Image>
    {
        private readonly ImageCollection owner;
        private readonly Dictionary<string, Image> keyedImages = new Dictionary<string, Image>();

        internal ImageCollectionImages(ImageCollection owner)
        {
            this.owner = owner;
        }

        /// <summary>The image added under the key; null for an unknown or null key.</summary>
        public Image this[string key]
        {
            get
            {
                Image image;
                return key != null && this.keyedImages.TryGetValue(key, out image) ? image : null;
            }
        }

        public new void Add(Image image)
        {
            base.Add(image);
            this.owner.Sync(image);
        }

        public void Add(Image image, string key)
        {
            this.Add(image);
            if (key != null)
            {
                this.keyedImages[key] = image;
            }
        }

        public new void Clear()
        {
            base.Clear();
            this.keyedImages.Clear();
            this.owner.ImageList.Images.Clear();
        }
    }

    [Serializable]
    public class ImageCollectionStreamer
    {
        public ImageCollectionStreamer(IEnumerable<Image> images)
        {
            this.Images = new List<Image>(images);
        }

        public List<Image> Images { get; }
    }

    public class ToolTipItem
    {
        public string Text { get; set; }
        public Image Image { get; set; }
    }

    public class ToolTipTitleItem : ToolTipItem
    {
    }

    public class SuperToolTipSetupArgs
    {
        public SuperToolTipSetupArgs()
        {
            this.Title = new ToolTipTitleItem();
            this.Contents = new ToolTipItem();
        }

        public ToolTipTitleItem Title { get; }
        public ToolTipItem Contents { get; }
    }

    /// <summary>A tooltip with a title, a text and an image; shown as a plain tooltip text.</summary>
    public class SuperToolTip
    {
        public string Title { get; private set; }
        public string Text { get; private set; }
        public Image Image { get; private set; }

        /// <summary>
        /// This stub keeps a single image, the contents image or else the title image. DevExpress
        /// keeps each item's image with its own item.
        /// </summary>
        public void Setup(SuperToolTipSetupArgs args)
        {
            this.Title = args.Title.Text;
            this.Text = args.Contents.Text;
            this.Image = args.Contents.Image ?? args.Title.Image;
        }

        public override string ToString()
        {
            if (string.IsNullOrEmpty(this.Title))
                return this.Text ?? string.Empty;
            if (string.IsNullOrEmpty(this.Text))
                return this.Title;
            return this.Title + Environment.NewLine + this.Text;
        }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
        public WordWrap WordWrap { get; set; }
    }

    public class AppearanceOptions
    {
        public bool UseTextOptions { get; set; }
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseImage { get; set; }
    }

    /// <summary>Colours and font kept for a control part; controls read what they can show.</summary>
    public class AppearanceObject
    {
        public AppearanceObject()
        {
            this.Options = new AppearanceOptions();
            this.TextOptions = new TextOptions();
        }

        public Font Font { get; set; }
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public Color BorderColor { get; set; }
        public Image Image { get; set; }
        public AppearanceOptions Options { get; }
        public TextOptions TextOptions { get; }
    }
}

namespace DevExpress.Utils.Drawing
{
    public enum ObjectState { Normal, Hot, Pressed, Disabled, Selected }
}

namespace DevExpress.LookAndFeel
{
    using DevExpress.Utils;

    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, WindowsXP, Skin }

    /// <summary>Skin settings; kept, not drawn.</summary>
    public class UserLookAndFeel
    {
        private static readonly UserLookAndFeel defaultLookAndFeel = new UserLookAndFeel();

        public static UserLookAndFeel Default => defaultLookAndFeel;

        public string SkinName { get; set; } = "Default";
        public bool UseDefaultLookAndFeel { get; set; } = true;
        public bool UseWindowsXPTheme { get; set; }
        public LookAndFeelStyle Style { get; set; } = LookAndFeelStyle.Skin;

        public string ActiveSkinName => this.UseDefaultLookAndFeel && this != defaultLookAndFeel ? defaultLookAndFeel.SkinName : this.SkinName;

        /// <summary>
        /// This stub changes only SkinName and UseDefaultLookAndFeel and leaves Style as it is.
        /// DevExpress also switches Style to Skin here.
        /// </summary>
        public void SetSkinStyle(string skinName)
        {
            this.SkinName = skinName;
            this.UseDefaultLookAndFeel = false;
        }
    }

    public class DefaultLookAndFeel : System.ComponentModel.Component
    {
        public DefaultLookAndFeel()
        {
        }

        public DefaultLookAndFeel(System.ComponentModel.IContainer container)
        {
            container?.Add(this);
        }

        public UserLookAndFeel LookAndFeel => UserLookAndFeel.Default;
    }
}
