using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// Rates passwords from 0 to 100 by their length and the kinds of characters they use (a
    /// popular password, from the forbidden list, rates 0), and paints the rating as a gauge.
    /// </summary>
    public static class PasswordQualityEstimator
    {
        #region Constants

        private const double FULL_SCORE_BITS = 128.0;

        #endregion

        #region Fields

        private static string[] forbiddenPasswords;

        #endregion

        #region Methods

        /// <summary>
        /// The strength estimated from the entropy of the password: its length times the bits of
        /// the character sets it draws from, 128 bits giving 100. 60 is taken as strong enough.
        /// </summary>
        public static int EstimatePasswordWithGoogleMethod(string password)
        {
            if (string.IsNullOrEmpty(password) || GetForbiddenPasswords().Contains(password))
            {
                return 0;
            }

            int charsetSize = 0;
            if (password.Any(char.IsLower))
            {
                charsetSize += 26;
            }
            if (password.Any(char.IsUpper))
            {
                charsetSize += 26;
            }
            if (password.Any(char.IsDigit))
            {
                charsetSize += 10;
            }
            if (password.Any(c => !char.IsLetterOrDigit(c)))
            {
                charsetSize += 32;
            }

            int distinct = password.Distinct().Count();
            double bits = password.Length * Math.Log(Math.Max(2, Math.Min(charsetSize, distinct * 4)), 2);
            return Math.Max(1, Math.Min(100, (int)Math.Round(bits * 100 / FULL_SCORE_BITS)));
        }

        /// <summary>
        /// How many entries of the current data source use this password.
        /// </summary>
        public static int GetAppearanceCount(string password)
        {
            var connections = ConnectionManager.Connections;
            if (string.IsNullOrEmpty(password) || connections == null)
            {
                return 0;
            }
            return connections.Count(connection => ConnectionTypeManager.GetHostPassword(connection, false) == password);
        }

        /// <summary>
        /// The popular passwords of the list beside the program, one a line.
        /// </summary>
        public static IEnumerable<string> GetForbiddenPasswords()
        {
            if (forbiddenPasswords == null)
            {
                var fileName = Path.Combine(FileManager.ApplicationDirectory, Consts.FORBIDDEN_PASSWORDS_FILE_NAME);
                forbiddenPasswords = File.Exists(fileName)
                    ? File.ReadAllLines(fileName).Where(line => line.Length > 0).ToArray()
                    : new string[0];
            }
            return forbiddenPasswords;
        }

        public static string GetPasswordQualityString(int value)
        {
            if (value <= 0)
            {
                return BusinessResources.PasswordQualityEstimator_PopularPassword;
            }
            if (value < 20)
            {
                return BusinessResources.PasswordQualityEstimator_VeryWeak;
            }
            if (value < 40)
            {
                return BusinessResources.PasswordQualityEstimator_Weak;
            }
            if (value < 60)
            {
                return BusinessResources.PasswordQualityEstimator_Good;
            }
            return value < 80 ? BusinessResources.PasswordQualityEstimator_Strong : BusinessResources.PasswordQualityEstimator_VeryStrong;
        }

        public static void PaintGridCell(DataGridView dataGridView, DataGridViewCellPaintingEventArgs e)
        {
            e.PaintBackground(e.CellBounds, (e.State & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected);
            var bounds = Rectangle.Inflate(e.CellBounds, -2, -2);
            PaintPasswordQuality(e.Graphics, dataGridView.Font, (int)e.Value, bounds, dataGridView.RightToLeft);
            e.Handled = true;
        }

        /// <summary>
        /// Fills the bounds with the rating's colour, from red (weak) to green (strong), and
        /// writes the rating's words over it.
        /// </summary>
        public static void PaintPasswordQuality(Graphics graphics, Font font, int value, Rectangle bounds, RightToLeft rightToLeft)
        {
            if (bounds.Width <= 0 || bounds.Height <= 0)
            {
                return;
            }

            int clamped = Math.Max(0, Math.Min(100, value));
            int red = clamped < 50 ? 220 : (int)(220 - (clamped - 50) * 4.4);
            int green = clamped < 50 ? (int)(clamped * 4.0) : 180;
            using (var brush = new SolidBrush(Color.FromArgb(red, green, 40)))
            {
                graphics.FillRectangle(brush, bounds);
            }

            var flags = TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter | TextFormatFlags.EndEllipsis;
            if (rightToLeft == RightToLeft.Yes)
            {
                flags |= TextFormatFlags.RightToLeft;
            }
            TextRenderer.DrawText(graphics, GetPasswordQualityString(value), font, bounds, Color.White, flags);
        }

        #endregion
    }
}
