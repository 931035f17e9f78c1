/*
 * Supplies shared Font instances for the UI through static properties. Most fonts are created once
 * when the class is initialized, and the same instance is returned on every access. The Arial and
 * Century Gothic fonts are created on first access and fall back to Tahoma when their constructor
 * throws. Callers share these objects, so disposing one would affect every other user.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Managers
{
	public static class FontManager
	{
		/// <summary>
		/// Derived from the system message box font with bold style, so it follows the platform's
		/// font choice rather than a fixed family.
		/// </summary>
		private static readonly Font boldFont = new Font(SystemFonts.MessageBoxFont, FontStyle.Bold);

		/// <summary>
		/// Standard font for all UI elements including menus and message boxes 
		/// </summary>
		private static readonly Font defaultFont = new Font("Tahoma", 8.25F, FontStyle.Regular);

		// segoe
		private static readonly Font fontSegoe = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
		private static readonly Font fontSegoe975Bold = new Font("Segoe UI", (float)9.75, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
		private static readonly Font fontSegoeBold = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
		// tahoma

		private static readonly Font fontTahoma = new Font("Tahoma", 8.25F, FontStyle.Regular);
		private static readonly Font fontTahomaBold = new Font("Tahoma", 8.25F, FontStyle.Bold);
		/// <summary>
		/// Underlined variant of SystemFonts.DefaultFont rather than of the Tahoma default above.
		/// </summary>
		private static readonly Font underLineFont = new Font(SystemFonts.DefaultFont, FontStyle.Underline);
		private static readonly Font wingdings8 = new Font("Wingdings", 8, FontStyle.Regular);

		/// <summary>
		/// Null until the matching property is first read, which creates and caches the font.
		/// </summary>
		private static Font fontArial9;
		private static Font fontCenturyGothic12;
		private static Font fontCenturyGothicBold12;
		private static Font fontCenturyGothicBold17;

		#region Properties

		public static Font BoldFont
		{
			get
			{
				return boldFont;
			}
		}

		public static Font DefaultFont
		{
			get
			{
				return defaultFont;
			}
		}

		/// <summary>
		/// Created in pixel units, unlike the point-sized fonts above; if the Arial constructor
		/// throws, a pixel-sized Tahoma of 8.25 is cached instead.
		/// </summary>
		public static Font FontArial9
		{
			get
			{
				if (fontArial9 == null)
				{
					try
					{
						fontArial9 = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Pixel);
					}
					catch
					{
						fontArial9 = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Pixel);
					}
				}
				return fontArial9;
			}
		}

		/// <summary>
		/// Same lazy pattern: a 12-pixel Century Gothic, or a 12-pixel Tahoma when construction
		/// throws; later reads return the cached instance.
		/// </summary>
		public static Font FontCenturyGothic12
		{
			get
			{
				if (fontCenturyGothic12 == null)
				{
					try
					{
						fontCenturyGothic12 = new Font("Century Gothic", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
					}
					catch
					{
						fontCenturyGothic12 = new Font("Tahoma", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
					}
				}
				return fontCenturyGothic12;
			}
		}

		public static Font FontCenturyGothicBold12
		{
			get
			{
				if (fontCenturyGothicBold12 == null)
				{
					try
					{
						fontCenturyGothicBold12 = new Font("Century Gothic", 12F, FontStyle.Bold, GraphicsUnit.Pixel);

					}
					catch
					{
						fontCenturyGothicBold12 = new Font("Tahoma", 12F, FontStyle.Bold, GraphicsUnit.Pixel);
					}
				}
				return fontCenturyGothicBold12;
			}
		}

		/// <summary>
		/// Cached separately from FontCenturyGothicBold12, so the two properties return distinct
		/// Font objects.
		/// </summary>
		public static Font FontCenturyGothicBold17
		{
			get
			{
				if (fontCenturyGothicBold17 == null)
				{
					try
					{
						fontCenturyGothicBold17 = new Font("Century Gothic", 12F, FontStyle.Bold, GraphicsUnit.Pixel);
					}
					catch
					{
						fontCenturyGothicBold17 = new Font("Tahoma", 12F, FontStyle.Bold, GraphicsUnit.Pixel);
					}
				}
				return fontCenturyGothicBold17;
			}
		}

		public static Font FontSegoe
		{
			get
			{
				return fontSegoe;
			}
		}

		public static Font FontSegoe975Bold
		{
			get
			{
				return fontSegoe975Bold;
			}
		}

		public static Font FontSegoeBold
		{
			get
			{
				return fontSegoeBold;
			}
		}

		public static Font FontTahoma
		{
			get
			{
				return fontTahoma;
			}
		}

		public static Font FontTahomaBold
		{
			get
			{
				return fontTahomaBold;
			}
		}

		public static Font UnderLineFont
		{
			get
			{
				return underLineFont;
			}
		}

		public static Font Wingdings8
		{
			get
			{
				return wingdings8;
			}
		} 

		#endregion

	}
}
