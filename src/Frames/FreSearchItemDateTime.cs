/*
 * Date criterion: a DateFilter preset plus two pickers that are enabled only for
 * DateFilter.Custom. Saving keeps dates only for Custom and strips their time. Every path that can
 * change the filter ends in SetControlStates.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Date criterion: a preset period, or a custom range between two dates.
    /// </summary>
    public class FreSearchItemDateTime : FreBaseSearchItem
    {
        #region Fields

        private ComboBox cbDateFilter;
        private DateTimePicker dtpBegin;
        private DateTimePicker dtpEnd;

        #endregion Fields

        #region Methods

        /// <summary>
        /// Missing dates leave the pickers as they are. SetControlStates runs last so enabling
        /// matches the loaded filter.
        /// </summary>
        public override void LoadFromData(SearchItemData data)
        {
            this.cbDateFilter.SelectedItem = data.DateFilter;
            if (data.BeginDate.HasValue)
            {
                this.dtpBegin.Value = data.BeginDate.Value;
            }

            if (data.EndDate.HasValue)
            {
                this.dtpEnd.Value = data.EndDate.Value;
            }

            SetControlStates();
        }

        public override void SaveToData(SearchItemData data)
        {
            data.DateFilter = (DateFilter)this.cbDateFilter.SelectedItem;
            bool custom = data.DateFilter == DateFilter.Custom;
            // For Custom, a picker showing 14:30 on 3 March is saved as midnight of 3 March; any
            // other filter clears both dates.
            data.BeginDate = custom ? this.dtpBegin.Value.Date : (DateTime?)null;
            data.EndDate = custom ? this.dtpEnd.Value.Date : (DateTime?)null;
        }

        protected override void DoInitializeComponent()
        {
            this.cbDateFilter = new ComboBox();
            this.dtpBegin = new DateTimePicker();
            this.dtpEnd = new DateTimePicker();
            SuspendLayout();

            this.cbDateFilter.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbDateFilter.Location = new Point(0, 2);
            this.cbDateFilter.Name = "cbDateFilter";
            this.cbDateFilter.Size = new Size(100, 21);
            foreach (DateFilter value in Enum.GetValues(typeof(DateFilter)))
            {
                this.cbDateFilter.Items.Add(value);
            }

            this.cbDateFilter.SelectedIndex = 0;
            this.cbDateFilter.SelectedIndexChanged += (sender, e) => SetControlStates();

            this.dtpBegin.Format = DateTimePickerFormat.Short;
            this.dtpBegin.Location = new Point(106, 2);
            this.dtpBegin.Name = "dtpBegin";
            this.dtpBegin.Size = new Size(100, 21);

            this.dtpEnd.Format = DateTimePickerFormat.Short;
            this.dtpEnd.Location = new Point(212, 2);
            this.dtpEnd.Name = "dtpEnd";
            this.dtpEnd.Size = new Size(100, 21);

            Controls.Add(this.cbDateFilter);
            Controls.Add(this.dtpBegin);
            Controls.Add(this.dtpEnd);
            Size = new Size(320, 26);
            ResumeLayout(false);
            SetControlStates();
        }

        /// <summary>
        /// The type test guards against no selection, which leaves both pickers disabled.
        /// </summary>
        private void SetControlStates()
        {
            bool custom = this.cbDateFilter.SelectedItem is DateFilter && (DateFilter)this.cbDateFilter.SelectedItem == DateFilter.Custom;
            this.dtpBegin.Enabled = custom;
            this.dtpEnd.Enabled = custom;
        }

        #endregion Methods
    }
}
