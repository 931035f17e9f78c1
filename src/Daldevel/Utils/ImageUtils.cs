/*
 * Image helpers built on System.Drawing: scaling bitmaps, converting between images, bytes and
 * Base64 text, and building icons. ImageToIcon draws the image onto a transparent square bitmap
 * and passes it to CreateIconFile, which writes a one-image .ico byte stream by hand that the Icon
 * constructor then loads. GetIcon asks the Windows shell for a file's icon through SHGetFileInfo,
 * copies it into a managed Icon and frees the native handle. ResizeImage, ToBytes and ImageToIcon
 * return null for a null image, while ImageToBase64 returns an empty string.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

namespace Daldevel.Utils
{
    public static class ImageUtils
    {
        #region Constants

        /// <summary>
        /// Flags for SHGetFileInfo: SHGFI_ICON asks for an icon handle in hIcon, and GetIcon ORs in
        /// the size and overlay flags; SHGFI_LARGEICON is zero, so choosing it adds no bits.
        /// </summary>
        private const uint SHGFI_ICON = 0x000000100;
        private const uint SHGFI_LARGEICON = 0x000000000;
        private const uint SHGFI_SMALLICON = 0x000000001;
        private const uint SHGFI_LINKOVERLAY = 0x000008000;

        #endregion

        #region Methods

        /// <summary>
        /// A thumbnail of the given width, keeping the aspect ratio; the source is disposed.
        /// </summary>
        public static Image CreateFileThumbnail(Bitmap bitmap, int width)
        {
            // The using disposes the source bitmap even when resizing throws, so the caller must
            // not use it afterwards.
            using (bitmap)
            {
                // Height follows the width ratio and is at least 1; Math.Max(1, Width) avoids a
                // division by zero. Example: 800x600 at width 200 gives 600 * 200 / 800 = 150.
                int height = Math.Max(1, (int)Math.Round((double)bitmap.Height * width / Math.Max(1, bitmap.Width)));
                return ResizeImage(bitmap, width, height);
            }
        }

        /// <summary>
        /// The icon the Windows shell shows for the file or folder.
        /// </summary>
        public static Icon GetIcon(string path, bool linkOverlay, bool small)
        {
            var info = new SHFILEINFO();
            // Example: small with linkOverlay gives SHGFI_ICON | SHGFI_SMALLICON |
            // SHGFI_LINKOVERLAY.
            uint flags = SHGFI_ICON | (small ? SHGFI_SMALLICON : SHGFI_LARGEICON) | (linkOverlay ? SHGFI_LINKOVERLAY : 0);
            SHGetFileInfo(path, 0, ref info, (uint)Marshal.SizeOf(info), flags);
            // No handle means the shell returned no icon for the path, so the caller gets null.
            if (info.hIcon == IntPtr.Zero)
            {
                return null;
            }

            try
            {
                // Icon.FromHandle does not own the native handle; the clone is an independent
                // icon, which lets the finally block destroy the handle without breaking the
                // result.
                return (Icon)Icon.FromHandle(info.hIcon).Clone();
            }
            finally
            {
                DestroyIcon(info.hIcon);
            }
        }

        public static Image GetImageFromBytes(byte[] bytes)
        {
            if (bytes == null || bytes.Length == 0)
            {
                return null;
            }

            // The stream must stay open for the life of the image, so the image is copied.
            using (var stream = new MemoryStream(bytes))
            using (Image image = Image.FromStream(stream))
            {
                return new Bitmap(image);
            }
        }

        public static Bitmap IconToBitmap(this Icon icon)
        {
            return icon == null ? null : icon.ToBitmap();
        }

        public static string ImageToBase64(Image image, ImageFormat format)
        {
            // A null image yields an empty string, not null.
            return image == null ? string.Empty : Convert.ToBase64String(ToBytes(image, format));
        }

        /// <summary>
        /// A square icon of the given size; with keepAspectRatio the image is scaled to fit and
        /// centred on a transparent background, otherwise stretched.
        /// </summary>
        public static Icon ImageToIcon(this Image image, int size, bool keepAspectRatio)
        {
            if (image == null)
            {
                return null;
            }

            // The 32-bit ARGB format keeps the transparent background, which CreateIconFile writes
            // into the icon's alpha channel.
            using (var bitmap = new Bitmap(size, size, PixelFormat.Format32bppArgb))
            {
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    graphics.Clear(Color.Transparent);
                    graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    Rectangle target = new Rectangle(0, 0, size, size);
                    // Square images, or keepAspectRatio false, fill the whole square and are
                    // stretched.
                    if (keepAspectRatio && image.Width != image.Height)
                    {
                        // Example: size 32 and a 64x32 image give scale 0.5, a 32x16 target at (0,
                        // 8).
                        double scale = (double)size / Math.Max(image.Width, image.Height);
                        int width = Math.Max(1, (int)(image.Width * scale));
                        int height = Math.Max(1, (int)(image.Height * scale));
                        target = new Rectangle((size - width) / 2, (size - height) / 2, width, height);
                    }

                    graphics.DrawImage(image, target);
                }

                // The Icon constructor reads the generated .ico bytes; the stream and the bitmap
                // are disposed after it returns.
                using (var stream = new MemoryStream(CreateIconFile(bitmap)))
                {
                    return new Icon(stream);
                }
            }
        }

        public static Image ResizeImage(Image image, int width, int height)
        {
            if (image == null)
            {
                return null;
            }

            // The caller owns and must dispose the result; the source image is not disposed.
            var result = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            using (Graphics graphics = Graphics.FromImage(result))
            {
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.SmoothingMode = SmoothingMode.HighQuality;
                graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
                // Draws into the full target rectangle, so the aspect ratio is not kept.
                graphics.DrawImage(image, new Rectangle(0, 0, width, height));
            }

            return result;
        }

        public static byte[] ToBytes(Image image, ImageFormat format)
        {
            if (image == null)
            {
                return null;
            }

            using (var stream = new MemoryStream())
            {
                image.Save(stream, format);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// An .ico file holding one 32-bit image (BITMAPINFOHEADER, BGRA rows bottom-up, then the
        /// 1-bit AND mask), the form every icon reader accepts.
        /// </summary>
        private static byte[] CreateIconFile(Bitmap bitmap)
        {
            int width = bitmap.Width;
            int height = bitmap.Height;
            // AND-mask rows are padded to a multiple of 32 bits. Example: width 16 gives 4 bytes
            // per row, width 48 gives 8.
            int maskStride = ((width + 31) / 32) * 4;
            // Example: 16x16 gives 40 + 1024 + 64 = 1128 bytes of image data.
            int imageSize = 40 + (width * height * 4) + (maskStride * height);

            using (var stream = new MemoryStream())
            using (var writer = new BinaryWriter(stream))
            {
                // Icon directory header: reserved 0, type 1 for an icon, and one image.
                writer.Write((short)0);
                writer.Write((short)1);
                writer.Write((short)1);

                // Directory entry sizes are single bytes; 256 or more is written as 0, which the
                // .ico format reads as 256.
                writer.Write((byte)(width >= 256 ? 0 : width));
                writer.Write((byte)(height >= 256 ? 0 : height));
                writer.Write((byte)0);
                writer.Write((byte)0);
                writer.Write((short)1);
                writer.Write((short)32);
                // Image data follows the 6-byte header and the single 16-byte entry, so it starts
                // at offset 22.
                writer.Write(imageSize);
                writer.Write(6 + 16);

                writer.Write(40);
                writer.Write(width);
                // The bitmap height in an icon counts the colour rows and the mask rows, hence
                // twice the height.
                writer.Write(height * 2);
                writer.Write((short)1);
                writer.Write((short)32);
                writer.Write(0);
                writer.Write(imageSize - 40);
                writer.Write(0);
                writer.Write(0);
                writer.Write(0);
                writer.Write(0);

                var mask = new byte[maskStride * height];
                // Rows are written bottom-up, as the bitmap format requires.
                for (int y = height - 1; y >= 0; y--)
                {
                    for (int x = 0; x < width; x++)
                    {
                        Color color = bitmap.GetPixel(x, y);
                        writer.Write(color.B);
                        writer.Write(color.G);
                        writer.Write(color.R);
                        writer.Write(color.A);
                        if (color.A == 0)
                        {
                            // Fully transparent pixels set their mask bit, most significant bit
                            // first. Example: x = 10 sets bit 0x20 in byte 1 of the row.
                            mask[((height - 1 - y) * maskStride) + (x / 8)] |= (byte)(0x80 >> (x % 8));
                        }
                    }
                }

                // The mask follows every pixel row, matching the size counted in imageSize.
                writer.Write(mask);
                writer.Flush();
                return stream.ToArray();
            }
        }

        [DllImport("user32.dll")]
        private static extern bool DestroyIcon(IntPtr hIcon);

        [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbFileInfo, uint uFlags);

        #endregion

        #region Nested Types

        /// <summary>
        /// Layout must match the native shell structure, with the two strings as fixed-size inline
        /// character buffers.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct SHFILEINFO
        {
            public IntPtr hIcon;
            public int iIcon;
            public uint dwAttributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        }

        #endregion
    }
}
