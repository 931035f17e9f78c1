/*
 * Lets the user edit one table storage entity as a list of property rows in a virtual-mode
 * DataGridView. The constructor that takes an entity and a column map fills entityValues with
 * three locked rows (PartitionKey, RowKey, Timestamp), then one row per remaining column. The grid
 * reads and writes cells through that list. Changes to a row go into a staged copy
 * (entityValueInEdit, tracked by rowInEdit) and are written back to the list only when the row is
 * validated. UpdateEntity then builds a new GenericEntity from the list, leaving the original
 * entity untouched.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Daldevel.AzureManagement;
using Daldevel.RemoteDesktopManager.Controls;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public class FrmAzureTableStorageEntity : FrmBorder
    {
        /// <summary>
        /// Source of the initial rows; it is only read, never modified.
        /// </summary>
        private readonly GenericEntity entity;
        /// <summary>
        /// Committed rows, in grid order: list index i is grid row i. The grid always shows one
        /// extra last row for adding a new property.
        /// </summary>
        private readonly List<EntityValue> entityValues = new List<EntityValue>();
        /// <summary>
        /// Maps column name to its column description, whose Type seeds each property row; the
        /// constructor replaces it with a copy of the caller's map.
        /// </summary>
        private readonly Dictionary<string, AzureTableStorageColumn> tableColumnNames = new Dictionary<string, AzureTableStorageColumn>();
        private IContainer components;
        private Button butCancel;
        private Button butUpdate;
        private HorizontalPanel horizontalPanel1;
        private DataGridView dgEntities;
        private Panel pnlMain;
        /// <summary>
        /// Staged copy of the row being edited, or a blank row for a new line; null when no edit is
        /// pending.
        /// </summary>
        private EntityValue entityValueInEdit;
        /// <summary>
        /// Grid index of the row whose values come from entityValueInEdit instead of entityValues;
        /// -1 means none.
        /// </summary>
        private int rowInEdit = -1;
        private DataGridViewTextBoxColumn Property;
        private DataGridViewComboBoxColumn Type;
        private DataGridViewTextBoxColumn Value;
        private RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader;

        public FrmAzureTableStorageEntity()
        {
            // VirtualMode is on, so these handlers are the grid's only link to the data;
            // dgEntities must already exist, since InitializeComponent creates it.
            dgEntities.CellValueNeeded += dgEntities_CellValueNeeded;
            dgEntities.CellValuePushed += dgEntities_CellValuePushed;
            dgEntities.NewRowNeeded += dgEntities_NewRowNeeded;
            dgEntities.RowValidated += dgEntities_RowValidated;
            dgEntities.CancelRowEdit += dgEntities_CancelRowEdit;
            dgEntities.UserDeletingRow += dgEntities_UserDeletingRow;
            dgEntities.CellBeginEdit += dgEntities_CellBeginEdit;
            dgEntities.CellPainting += dgEntities_CellPainting;
            dgEntities.UserDeletedRow += dgEntities_UserDeletedRow;
        }

        public FrmAzureTableStorageEntity(GenericEntity value, Dictionary<string, AzureTableStorageColumn> columns)
            : this()
        {
            tableColumnNames.Clear();
            // The copy keeps later changes to the caller's dictionary out of this form.
            tableColumnNames = new Dictionary<string, AzureTableStorageColumn>(columns);

            entity = value;
            SetEntityList();
        }

        protected override string PlacementID { get { return DefaultPlacementID; } }

        /// <summary>
        /// Walks the committed rows in order and maps the three key names onto the entity's own
        /// members; every other row becomes a property. A null PartitionKey or RowKey becomes an
        /// empty string. Rows still staged in entityValueInEdit are not included.
        /// </summary>
        public GenericEntity UpdateEntity()
        {
            GenericEntity updatedEntity = new GenericEntity();

            entityValues.ForEach(ev =>
                                     {
                                         switch (ev.Key)
                                         {
                                             case ("PartitionKey"):
                                                 updatedEntity.PartitionKey = ev.Value == null ? string.Empty : ev.Value.ToString();
                                                 break;
                                             case ("RowKey"):
                                                 updatedEntity.RowKey = ev.Value == null ? string.Empty : ev.Value.ToString();
                                                 break;
                                             case ("Timestamp"):
                                                 try
                                                 {
                                                     // Convert.ToDateTime(null) yields DateTime.MinValue.
                                                     // Text that cannot be parsed throws, and the catch
                                                     // leaves Timestamp as the new entity set it.
                                                     updatedEntity.Timestamp = Convert.ToDateTime(ev.Value);
                                                 }
                                                 catch (Exception)
                                                 {
                                                 }
                                                 break;
                                             default:
                                                 updatedEntity.Properties.Add(ev.Key, ev.Value);
                                                 break;
                                         }
                                     }
                );

            return updatedEntity;
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            InitializeComponent();
        }

        /// <summary>
        /// Does nothing without an entity, so the grid then has no rows set here.
        /// </summary>
        private void SetEntityList()
        {
            if (entity == null)
            {
                return;
            }
            entityValues.Clear();
            // The three fixed rows use type "string" and CanDeleteOrRenameKey false, which locks
            // their Property and Type cells and blocks deletion.
            entityValues.Add(new EntityValue { Key = "PartitionKey", Value = entity.PartitionKey, CanDeleteOrRenameKey = false, Type = "string" });
            entityValues.Add(new EntityValue { Key = "RowKey", Value = entity.RowKey, CanDeleteOrRenameKey = false, Type = "string" });
            entityValues.Add(new EntityValue { Key = "Timestamp", Value = entity.Timestamp, CanDeleteOrRenameKey = false, Type = "string" });

            if (tableColumnNames == null)
            {
                return;
            }

            // Build Properties in case no values are set in properties dictionary
            foreach (KeyValuePair<string, AzureTableStorageColumn> keyValuePair in tableColumnNames)
            {
                switch (keyValuePair.Key)
                {
                    case "PartitionKey":
                    case "RowKey":
                    case "Timestamp":
                        break;
                    default:
                        // A column with no value on this entity still gets a row, with a null
                        // Value that CellPainting shows as "<null>".
                        object value = entity.Properties.ContainsKey(keyValuePair.Key) ? entity.Properties[keyValuePair.Key] : null;
                        entityValues.Add(new EntityValue { Key = keyValuePair.Key, Value = value, Type = keyValuePair.Value.Type});
                        break;
                }
            }

            dgEntities.AutoGenerateColumns = false;
            // The extra row is the new-row line. For example, 3 fixed rows plus 2 columns give 5
            // values, so RowCount is 6 and row 5 is the empty new line.
            dgEntities.RowCount = entityValues.Count + 1;
        }

        /// <summary>
        /// When the cancelled row is a new row not yet committed, it sits just above the new line
        /// and at index entityValues.Count. Example: 5 values, 7 grid rows, rowInEdit 5. It is
        /// reset to a blank but stays in edit. Any other cancel drops the staged copy, so the
        /// committed values show again.
        /// </summary>
        private void dgEntities_CancelRowEdit(object sender, QuestionEventArgs e)
        {
            if(rowInEdit == (dgEntities.Rows.Count - 2) && rowInEdit == entityValues.Count)
            {
                entityValueInEdit = new EntityValue();
                return;
            }
            
            entityValueInEdit = null;
            rowInEdit = -1;
        }

        /// <summary>
        /// Cancels editing of the Property and Type cells on locked rows; the Value cell stays
        /// editable on every row.
        /// </summary>
        private void dgEntities_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // the new line can always be edited
            if (e.RowIndex == dgEntities.RowCount - 1)
            {
                return;
            }

            DataGridViewColumn col = dgEntities.Columns[e.ColumnIndex];
            // Only Property and Type need checks; any other column is allowed through.
            if (!(col.Name == "Property" || col.Name == "Type"))
            {
                return;
            }

            EntityValue entityEdited = e.RowIndex == rowInEdit ? entityValueInEdit : entityValues[e.RowIndex];
            e.Cancel = entityEdited.CanDeleteOrRenameKey == false;
        }

        /// <summary>
        /// Draws a grey "&lt;null&gt;" in data cells whose value is null. Headers, the new line,
        /// the Type column and non-null cells keep the grid's default painting.
        /// </summary>
        private void dgEntities_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.Value != null || e.RowIndex < 0 || e.ColumnIndex < 0 || e.RowIndex == dgEntities.RowCount - 1)
            {
                e.Handled = false;
                return;
            }

            if (dgEntities.Columns[e.ColumnIndex].Name == "Type")
            {
                e.Handled = false;
                return;
            }

            var cell = dgEntities.Rows[e.RowIndex].Cells[e.ColumnIndex];
            bool isSelected = dgEntities.SelectedCells.Contains(cell);

            using (var gridBrush = new SolidBrush(dgEntities.GridColor))
            using (var backColorBrush = new SolidBrush(e.CellStyle.BackColor))
            using (var gridLinePen = new Pen(gridBrush))
            {
                // Erase the cell.
                e.Graphics.FillRectangle(backColorBrush, e.CellBounds);

                // Draw the grid lines (only the right and bottom lines;
                // DataGridView takes care of the others).
                e.Graphics.DrawLine(gridLinePen, e.CellBounds.Left,
                    e.CellBounds.Bottom - 1, e.CellBounds.Right - 1,
                    e.CellBounds.Bottom - 1);
                // The left and top lines come from the neighbouring cells, so only the right and
                // bottom lines are drawn here.
                e.Graphics.DrawLine(gridLinePen, e.CellBounds.Right - 1,
                    e.CellBounds.Top, e.CellBounds.Right - 1,
                    e.CellBounds.Bottom);
                if (isSelected)
                {
                    e.Graphics.FillRectangle(SystemBrushes.Highlight, e.CellBounds);
                }

                // The text is drawn 4 pixels below the cell top, and the highlight colour is used
                // when the cell is selected.
                e.Graphics.DrawString("<null>", e.CellStyle.Font, isSelected ? SystemBrushes.HighlightText : SystemBrushes.GrayText, e.CellBounds.X, e.CellBounds.Y+4, StringFormat.GenericDefault);

                e.Handled = true;
            }
        }

        private void dgEntities_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // no value for the new line
            if (e.RowIndex == dgEntities.RowCount - 1)
            {
                return;
            }

            // Reading from the staged copy for the row in edit makes values that are not yet
            // committed show up on repaint.
            EntityValue entityEdited = e.RowIndex == rowInEdit ? entityValueInEdit : entityValues[e.RowIndex];

            switch (dgEntities.Columns[e.ColumnIndex].Name)
            {
                case "Property":
                    e.Value = entityEdited.Key;
                    break;
                case "Type":
                    e.Value = entityEdited.Type;
                    break;
                case "Value":
                    e.Value = entityEdited.Value;
                    break;
            }
        }

        /// <summary>
        /// On the first change to an existing row, the row is copied into entityValueInEdit; later
        /// changes to that row reuse the copy. Rows past the list use the blank that NewRowNeeded
        /// made.
        /// </summary>
        private void dgEntities_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            EntityValue entityEdited;

            if (e.RowIndex < entityValues.Count)
            {
                if (entityValueInEdit == null)
                {
                    entityValueInEdit = new EntityValue { Key = entityValues[e.RowIndex].Key, Value = entityValues[e.RowIndex].Value, Type = entityValues[e.RowIndex].Type, CanDeleteOrRenameKey = entityValues[e.RowIndex].CanDeleteOrRenameKey };
                }

                entityEdited = entityValueInEdit;
                rowInEdit = e.RowIndex;
            }
            else
            {
                entityEdited = entityValueInEdit;
            }

            // Only string cell values are kept here; any other kind becomes null.
            string newValue = e.Value as string;
            switch (dgEntities.Columns[e.ColumnIndex].Name)
            {
                case "Property":
                    entityEdited.Key = newValue;
                    break;
                case "Value":
                    // With no type set, the text is stored as is.
                    if(string.IsNullOrEmpty(entityEdited.Type))
                    {
                        entityEdited.Value = newValue;
                        break;
                    }

                    // Converts the text to the row's type. If conversion fails, the raw text is
                    // kept instead: for example, type "int32" with "abc" stores the string "abc".
                    // The combo entries "int" and "long" reach the default case and are stored as
                    // text. Convert turns null into false, 0 or DateTime.MinValue.
                    try
                    {
                        switch (entityEdited.Type)
                        {
                            case "bool":
                                entityEdited.Value = Convert.ToBoolean(newValue);
                                break;
                            case "datetime":
                                entityEdited.Value = Convert.ToDateTime(newValue);
                                break;
                            case "double":
                                entityEdited.Value = Convert.ToDouble(newValue);
                                break;
                            case "guid":
                                // An empty guid leaves the earlier Value in place.
                                if(string.IsNullOrEmpty(newValue))
                                {
                                    break;
                                }
                                entityEdited.Value = new Guid(newValue);
                                break;
                            case "int32":
                                entityEdited.Value = Convert.ToInt32(newValue);
                                break;
                            case "int64":
                                entityEdited.Value = Convert.ToInt64(newValue);
                                break;
                            case "binary":
                                // Typed text is ignored for binary, so the value does not change.
                                break;
                            default:
                                entityEdited.Value = newValue;
                                break;
                        }
                    }
                    catch (Exception)
                    {
                        entityEdited.Value = newValue;
                        break;
                    }
                    break;
                case "Type":
                    entityEdited.Type = newValue;
                    break;
            }
        }

        /// <summary>
        /// Starts the staged blank for the row the grid just added. A new EntityValue can be
        /// renamed and deleted.
        /// </summary>
        private void dgEntities_NewRowNeeded(object sender, DataGridViewRowEventArgs e)
        {
            entityValueInEdit = new EntityValue();
            rowInEdit = dgEntities.Rows.Count - 1;
        }

        /// <summary>
        /// Commits or drops the staged row when focus leaves it.
        /// </summary>
        private void dgEntities_RowValidated(object sender, DataGridViewCellEventArgs e)
        {
            // insert the new line inserted
            if (e.RowIndex >= entityValues.Count && e.RowIndex != dgEntities.Rows.Count - 1)
            {
                entityValues.Add(entityValueInEdit);
                entityValueInEdit = null;
                rowInEdit = -1;
                return;
            }

            // An existing row with a staged copy is replaced by that copy.
            if (entityValueInEdit != null && e.RowIndex < entityValues.Count)
            {
                entityValues[e.RowIndex] = entityValueInEdit;
                entityValueInEdit = null;
                rowInEdit = -1;
                return;
            }

            // in case the current row in edit is not going anywhere, free it
            if (dgEntities.ContainsFocus)
            {
                entityValueInEdit = null;
                rowInEdit = -1;
            }
        }

        /// <summary>
        /// After a delete, selects the row that owns the current cell if no whole row is selected
        /// yet.
        /// </summary>
        private void dgEntities_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            // other already selected, do nothing
            if (dgEntities.SelectedRows.Count > 0)
            {
                return;
            }

            if (dgEntities.SelectedCells.Count == 0)
            {
                return;
            }

            dgEntities.SelectedCells[0].OwningRow.Selected = true;
        }

        private void dgEntities_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            // remove the entity of the existing list
            if (e.Row.Index < entityValues.Count)
            {
                // Locked rows cannot be deleted, so the grid keeps them.
                if (!entityValues[e.Row.Index].CanDeleteOrRenameKey)
                {
                    e.Cancel = true;
                    return;
                }

                entityValues.RemoveAt(e.Row.Index);

            }

            // if the current row in edit, free it
            if (e.Row.Index == rowInEdit)
            {
                rowInEdit = -1;
                entityValueInEdit = null;
            }
        }
        
        protected override void Dispose( bool disposing )
        {
            // Disposes designer-created components before the base form.
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout. The column Name strings "Property", "Type" and "Value" are the ones the
        /// handlers switch on.
        /// </summary>
        private void InitializeComponent()
        {
            butCancel = new System.Windows.Forms.Button();
            butUpdate = new System.Windows.Forms.Button();
            dgEntities = new System.Windows.Forms.DataGridView();
            Property = new DataGridViewTextBoxColumn();
            Type = new DataGridViewComboBoxColumn();
            Value = new DataGridViewTextBoxColumn();
            freWizardHeader = new RemoteDesktopManager.Frames.FreWizardHeader();
            horizontalPanel1 = new RemoteDesktopManager.Controls.HorizontalPanel();
            pnlMain = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(dgEntities)).BeginInit();
            horizontalPanel1.SuspendLayout();
            pnlMain.SuspendLayout();
            SuspendLayout();
            // 
            // butCancel
            // 
            butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            butCancel.Location = new System.Drawing.Point(412, 6);
            butCancel.Name = "butCancel";
            butCancel.Size = new System.Drawing.Size(75, 26);
            butCancel.TabIndex = 3;
            butCancel.Text = "Cancel";
            butCancel.UseVisualStyleBackColor = true;
            // 
            // butUpdate
            // 
            butUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            butUpdate.DialogResult = System.Windows.Forms.DialogResult.OK;
            butUpdate.Location = new System.Drawing.Point(332, 7);
            butUpdate.Name = "butUpdate";
            butUpdate.Size = new System.Drawing.Size(75, 26);
            butUpdate.TabIndex = 2;
            butUpdate.Text = "Update";
            butUpdate.UseVisualStyleBackColor = true;
            // 
            // dgEntities
            // 
            dgEntities.AllowUserToResizeRows = false;
            dgEntities.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            dgEntities.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgEntities.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Property,
            this.Type,
            this.Value});
            dgEntities.Location = new System.Drawing.Point(5, 6);
            dgEntities.MultiSelect = false;
            dgEntities.Name = "dgEntities";
            dgEntities.Size = new System.Drawing.Size(487, 280);
            dgEntities.TabIndex = 1;
            dgEntities.VirtualMode = true;
            // 
            // Property
            // 
            Property.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            Property.HeaderText = "Property";
            Property.Name = "Property";
            Property.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            Property.Width = 74;
            // 
            // Type
            // 
            Type.HeaderText = "Type";
            Type.Items.AddRange(new object[] {
            "string",
            "binary",
            "bool",
            "datetime",
            "double",
            "guid",
            "int32",
            "int",
            "int64",
            "long"});
            Type.Name = "Type";
            Type.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            Type.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            Type.Width = 80;
            // 
            // Value
            // 
            Value.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            Value.HeaderText = "Value";
            Value.Name = "Value";
            // 
            // freWizardHeader
            // 
            freWizardHeader.BackColor = System.Drawing.SystemColors.ControlLightLight;
            freWizardHeader.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            freWizardHeader.Dock = System.Windows.Forms.DockStyle.Top;
            freWizardHeader.Image = RemoteDesktopManager.Properties.Resources.AzureTableStorageLarge;
            freWizardHeader.Location = new System.Drawing.Point(0, 0);
            freWizardHeader.Name = "freWizardHeader";
            freWizardHeader.Size = new System.Drawing.Size(497, 61);
            freWizardHeader.SubTitle = "Modify entity values";
            freWizardHeader.TabIndex = 1;
            freWizardHeader.TabStop = false;
            freWizardHeader.Title = "Table entity";
            // 
            // horizontalPanel1
            // 
            horizontalPanel1.BackColor = global::System.Drawing.Color.Transparent;
            horizontalPanel1.Controls.Add(butCancel);
            horizontalPanel1.Controls.Add(butUpdate);
            horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            horizontalPanel1.Font = new global::System.Drawing.Font("Segoe UI", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            horizontalPanel1.Location = new System.Drawing.Point(0, 353);
            horizontalPanel1.Name = "horizontalPanel1";
            horizontalPanel1.Size = new System.Drawing.Size(497, 38);
            horizontalPanel1.TabIndex = 20;
            // 
            // pnlMain
            // 
            pnlMain.Controls.Add(dgEntities);
            pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlMain.Location = new System.Drawing.Point(0, 61);
            pnlMain.Name = "pnlMain";
            pnlMain.Size = new System.Drawing.Size(497, 292);
            pnlMain.TabIndex = 21;
            // 
            // FrmAzureTableStorageEntity
            // 
            AcceptButton = butUpdate;
            AutoScaleMode = AutoScaleMode.None;
            CancelButton = butCancel;
            ClientSize = new System.Drawing.Size(497, 391);
            Controls.Add(pnlMain);
            Controls.Add(freWizardHeader);
            Controls.Add(horizontalPanel1);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmAzureTableStorageEntity";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Remote Desktop Manager";
            ((System.ComponentModel.ISupportInitialize)(dgEntities)).EndInit();
            horizontalPanel1.ResumeLayout(false);
            pnlMain.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// One grid row: property name, type name and value. The constructor allows renaming and
        /// deleting, so rows the user adds are editable, while SetEntityList turns this off for the
        /// three key rows.
        /// </summary>
        private class EntityValue
        {
            public EntityValue()
            {
                CanDeleteOrRenameKey = true;
            }

            public bool CanDeleteOrRenameKey { get; set; }

            public string Key { get; set; }

            public string Type { get; set; }

            public object Value { get; set; }
        }
    }
}
