/*
 * Supplies a tool strip renderer that draws through the standard professional renderer with a
 * fixed blue color table and square corners. All colors come from five static values in the nested
 * table, so changing one of them recolors every part that uses it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Daldevel.RemoteDesktopManager.Controls
{
    /// <summary>
    /// Tool strip renderer in the light blue look of the 2007 office programs: the professional
    /// renderer with a blue color table and no rounded edges.
    /// </summary>
    public class ToolStripRendererOffice2007 : ToolStripProfessionalRenderer
    {
        /// <summary>
        /// The color table is handed to the base renderer, which asks it for each color when it
        /// paints.
        /// </summary>
        public ToolStripRendererOffice2007()
            : base(new Office2007ColorTable())
        {
            // With rounded edges off the strip corners are drawn square.
            this.RoundedEdges = false;
        }

        /// <summary>
        /// Gradients run from Light to Dark, hovered items and buttons use Highlight, pressed
        /// buttons use Pressed, and checked buttons shade from Pressed to Highlight; every property
        /// not overridden keeps the professional default.
        /// </summary>
        private class Office2007ColorTable : ProfessionalColorTable
        {
            private static readonly Color Light = Color.FromArgb(227, 239, 255);
            private static readonly Color Dark = Color.FromArgb(175, 210, 255);
            private static readonly Color Border = Color.FromArgb(101, 147, 207);
            private static readonly Color Highlight = Color.FromArgb(255, 231, 162);
            private static readonly Color Pressed = Color.FromArgb(255, 189, 105);

            /// <summary>
            /// Begin and Middle are both Light, so the strip only shades toward Dark at its end.
            /// </summary>
            public override Color ToolStripGradientBegin { get { return Light; } }
            public override Color ToolStripGradientMiddle { get { return Light; } }
            public override Color ToolStripGradientEnd { get { return Dark; } }
            public override Color ToolStripBorder { get { return Border; } }
            public override Color MenuStripGradientBegin { get { return Light; } }
            public override Color MenuStripGradientEnd { get { return Dark; } }
            public override Color MenuBorder { get { return Border; } }
            public override Color MenuItemBorder { get { return Border; } }
            public override Color MenuItemSelected { get { return Highlight; } }
            public override Color MenuItemSelectedGradientBegin { get { return Highlight; } }
            public override Color MenuItemSelectedGradientEnd { get { return Highlight; } }
            /// <summary>
            /// A pressed menu item, such as an open top-level menu, keeps the Light-to-Dark strip
            /// look rather than the highlight.
            /// </summary>
            public override Color MenuItemPressedGradientBegin { get { return Light; } }
            public override Color MenuItemPressedGradientEnd { get { return Dark; } }
            public override Color ButtonSelectedGradientBegin { get { return Highlight; } }
            public override Color ButtonSelectedGradientEnd { get { return Highlight; } }
            public override Color ButtonPressedGradientBegin { get { return Pressed; } }
            public override Color ButtonPressedGradientEnd { get { return Pressed; } }
            public override Color ButtonCheckedGradientBegin { get { return Pressed; } }
            public override Color ButtonCheckedGradientEnd { get { return Highlight; } }
            public override Color ImageMarginGradientBegin { get { return Light; } }
            public override Color ImageMarginGradientMiddle { get { return Light; } }
            public override Color ImageMarginGradientEnd { get { return Dark; } }
            public override Color SeparatorDark { get { return Border; } }
        }
    }
}
