using System;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business.DataObjects;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Edits a to-do item: its name, priority and due date. A name is required.
    /// </summary>
    public class FreTodoEditor : FreBase
    {
        #region Fields

        private CheckBox chkDueDate;
        private DateTimePicker dtpDueDate;
        private NumericUpDown numPriority;
        private TodoAdapter todoAdapter;
        private TextBox txtName;

        #endregion Fields

        #region Methods

        public bool CanSaveFromControls()
        {
            // A name made only of spaces counts as empty, which matches the Trim that
            // SaveDataFromControls applies.
            return !string.IsNullOrEmpty(this.txtName.Text.Trim());
        }

        public void Initialize(TodoAdapter todoAdapter)
        {
            this.todoAdapter = todoAdapter;
            Todo todo = todoAdapter == null ? null : todoAdapter.Todo;
            this.txtName.Text = todo == null ? string.Empty : todo.Name;
            // The priority is clamped to the control's range of 0 to 10, because assigning a Value
            // outside that range throws. A priority of 15 shows as 10, and one of -2 shows as 0.
            this.numPriority.Value = todo == null || !todo.Priority.HasValue ? 0 : Math.Max(this.numPriority.Minimum, Math.Min(this.numPriority.Maximum, todo.Priority.Value));
            this.chkDueDate.Checked = todo != null && todo.DueDate.HasValue;
            // When there is no due date the picker keeps its previous value; the CheckedChanged
            // handler enables or disables it.
            if (this.chkDueDate.Checked)
            {
                this.dtpDueDate.Value = todo.DueDate.Value;
            }
        }

        public void SaveDataFromControls()
        {
            Todo todo = this.todoAdapter == null ? null : this.todoAdapter.Todo;
            if (todo == null)
            {
                return;
            }

            todo.Name = this.txtName.Text.Trim();
            todo.Priority = (int)this.numPriority.Value;
            // Only the date part is kept, and an unchecked box stores null.
            todo.DueDate = this.chkDueDate.Checked ? this.dtpDueDate.Value.Date : (DateTime?)null;
        }

        protected override void DoInitializeComponent()
        {
            this.txtName = new TextBox();
            this.numPriority = new NumericUpDown();
            this.chkDueDate = new CheckBox();
            this.dtpDueDate = new DateTimePicker();
            SuspendLayout();

            AddRow("lblName", "Name", this.txtName, 0);
            this.txtName.Name = "txtName";
            this.txtName.Tag = "[Value]";
            this.txtName.Width = 260;

            AddRow("lblPriority", "Priority", this.numPriority, 1);
            this.numPriority.Maximum = 10;
            this.numPriority.Name = "numPriority";

            this.chkDueDate.AutoSize = true;
            this.chkDueDate.Location = new Point(0, 63);
            this.chkDueDate.Name = "chkDueDate";
            this.chkDueDate.Text = "Due date";
            this.chkDueDate.CheckedChanged += (sender, e) => this.dtpDueDate.Enabled = this.chkDueDate.Checked;
            Controls.Add(this.chkDueDate);

            this.dtpDueDate.Enabled = false;
            this.dtpDueDate.Format = DateTimePickerFormat.Short;
            this.dtpDueDate.Location = new Point(100, 60);
            this.dtpDueDate.Name = "dtpDueDate";
            Controls.Add(this.dtpDueDate);

            Size = new Size(380, 90);
            ResumeLayout(false);
        }

        private void AddRow(string labelName, string text, Control field, int row)
        {
            Label label = new Label();
            label.AutoSize = true;
            // Rows are 28 pixels apart and each label sits 3 pixels below its field; row 1 puts
            // the field at y=28 and the label at y=31.
            label.Location = new Point(0, (row * 28) + 3);
            label.Name = labelName;
            label.Text = text;
            field.Location = new Point(100, row * 28);
            Controls.Add(label);
            Controls.Add(field);
        }

        #endregion Methods
    }
}
