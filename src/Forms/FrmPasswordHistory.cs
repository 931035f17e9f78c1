/*
 * Shows a connection's stored password history in a grid and keeps each password masked until its
 * row's button is clicked. The constructor copies the history into a sortable list. The Shown
 * handler sets up the grid, binds the list, sorts it and only then attaches the click handler. A
 * click flips an entry's IsRevealed flag, logs an audit entry when revealing and repaints the row;
 * the painting handler draws an icon in button cells and a mask over hidden passwords, both driven
 * by that flag. Administrators can also clear the history, which is saved and reloaded into the
 * list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public partial class FrmPasswordHistory : FrmBase
    {
        /// <summary>
        /// Stays empty when the connection or its meta information is null, so the grid then shows
        /// no rows.
        /// </summary>
        private readonly SortableBindingList<PasswordHistory> passwordHistory = new SortableBindingList<PasswordHistory>();
        public FrmPasswordHistory(Connection connection)
        {
            
            Connection = connection;
            if (Connection == null)
                return;

            if (Connection.MetaInformation == null)
                return;

            passwordHistory.AddRange(Connection.MetaInformation.PasswordHistory);
        }

        protected override string PlacementID
        {
            get { return DefaultPlacementID; }
        }

        Connection Connection { get; set; }

        /// <summary>
        /// Logs a view of this form's connection with the given text; called when a password is
        /// revealed.
        /// </summary>
        public void AddAuditEntry(string value)
        {
            LogManager.LogConnectionViewed(Connection, value, null);
        }

        /// <summary>
        /// The clear button can only be hidden after InitializeComponent has created it.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            InitializeComponent();

            butClearHistory.Visible = SecurityManager.IsAdministrator;
        }

        private void FrmPasswordHistory_Shown(object sender, EventArgs e)
        {
            UIManager.InitializePasswordHistoryDataGridView(dgPasswordHistory);

            // Fixed-height rows leave room for the centred icons and for the mask drawn six pixels
            // below the cell top.
            dgPasswordHistory.RowTemplate.Height = 24;

            bsPasswordHistory.DataSource = passwordHistory;

            // Columns[2] relies on the column order set up by UIManager.
            dgPasswordHistory.Sort(dgPasswordHistory.Columns[2], System.ComponentModel.ListSortDirection.Descending);

            dgPasswordHistory.CellClick += dgPasswordHistory_CellClick;
        }

        private void butClose_Click(object sender, EventArgs e)
        {
            // Resets every entry's flag before closing; pressing Escape runs this too, because
            // butClose is the form's CancelButton.
            passwordHistory.ForEach(p => p.IsRevealed = false); //hide passwords
            Close();
        }

        private void dgPasswordHistory_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dgPasswordHistory == null)
                return;

            var buttonColumn = dgPasswordHistory.Columns["colShowPassword"];
            if (buttonColumn == null)
                return;

            // Ignores header clicks (row index -1) and clicks outside the show-password column.
            if (e.RowIndex < 0 || e.ColumnIndex != buttonColumn.Index) 
                return;

            var row = dgPasswordHistory.Rows[e.RowIndex];
            var passwordHistory = row.DataBoundItem as PasswordHistory;
            if (passwordHistory == null)
                return;

            // Only a hide-to-show toggle writes an audit entry; hiding again logs nothing.
            passwordHistory.IsRevealed = !passwordHistory.IsRevealed;

            if (passwordHistory.IsRevealed)
            {
                this.AddAuditEntry(MsgResources.PasswordHistoryWasRevealed);
            }

            // Forces a repaint so the painting handler redraws the icon and mask from the new
            // flag.
            dgPasswordHistory.InvalidateRow(e.RowIndex);
        }

        private void dgPasswordHistory_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Header cells have a row index of -1 and keep the default painting.
            if (e.RowIndex >= 0)
            {
                var row = dgPasswordHistory.Rows[e.RowIndex];
                var passwordHistory = row.DataBoundItem as PasswordHistory;
                if (passwordHistory == null)
                    return;

                var cell = dgPasswordHistory[e.ColumnIndex, e.RowIndex];

                var buttonCell = cell as DataGridViewButtonCell;
                if (buttonCell != null)
                {
                    // Paints the standard button first, then draws the icon over it: the lock icon
                    // while revealed, the view icon while hidden.
                    e.Paint(e.CellBounds, DataGridViewPaintParts.All);

                    System.Drawing.Bitmap image = passwordHistory.IsRevealed ? Daldevel.RemoteDesktopManager.Properties.Resources.RibbonLockSmall : Daldevel.RemoteDesktopManager.Properties.Resources.RibbonViewSmall;

                    // For example, a 60-pixel-wide cell and a 16-pixel image give an offset of 22.
                    var middleX = (e.CellBounds.Width - image.Width) / 2;
                    var middleY = (e.CellBounds.Height - image.Height) / 2;

                    e.Graphics.DrawImageUnscaled(
                    image, e.CellBounds.Left + middleX,
                    e.CellBounds.Top + middleY);

                    // Marking the event handled stops the grid from painting the cell again over
                    // the icon.
                    e.Handled = true;
                    return;
                }

                var passwordColumn = dgPasswordHistory.Columns["colPassword"];
                if (passwordColumn == null)
                    return;

                if (passwordColumn.Index == e.ColumnIndex)
                {
                    if (!passwordHistory.IsRevealed)
                    {
                        // Only the background is painted, so the password text is never drawn; a
                        // fixed string in a Wingdings font is drawn in its place.
                        e.PaintBackground(e.CellBounds, true);

                        // The brush follows selection so the mask stays visible on the highlight
                        // colour.
                        if (cell.Selected)
                            e.Graphics.DrawString("llllllll", FontManager.Wingdings8, System.Drawing.SystemBrushes.HighlightText, e.CellBounds.Left, e.CellBounds.Top + 6);
                        else
                            e.Graphics.DrawString("llllllll", FontManager.Wingdings8, System.Drawing.SystemBrushes.WindowText, e.CellBounds.Left, e.CellBounds.Top + 6);

                        e.Handled = true;
                    }
                }
            }
        }
        private void butClearHistory_Click(object sender, EventArgs e)
        {
            // After confirmation, the history is cleared on the connection and saved, then the
            // list is refilled from the meta information so the grid shows what remains.
            if(UIManager.ShowConfirmationMessage(MsgResources.ClearPasswordHistory))
            {
                Connection.ClearPasswordHistory();
                ConnectionManager.SaveConnection(ConnectionManager.DataSource, Connection);
                passwordHistory.Clear();
                passwordHistory.AddRange(Connection.MetaInformation.PasswordHistory);
            }
        }
    }
}
