/*
 * A dialog listing the entry types by name, where the checked types are the excluded ones. The
 * constructor fills the list, ordered by name, from the descriptors. The caller can preset
 * ExcludedTypes and then read it back as type ids after OK.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;

namespace Daldevel.RemoteDesktopManager.Forms
{
    /// <summary>
    /// Chooses which entry types are hidden (checked types are excluded), by type id.
    /// </summary>
    public class FrmExcludedTypeOptions : FrmChoiceMessage
    {
        private CheckedListBox clbTypes;

        public FrmExcludedTypeOptions(IConnectionTypeDescriptor[] descriptors)
        {
            MessageText = string.Empty;
            // The constructor body uses clbTypes, which is only created in DoInitializeComponent,
            // so that setup must already have run. A null descriptor array gives an empty list.
            foreach (IConnectionTypeDescriptor descriptor in (descriptors ?? new IConnectionTypeDescriptor[0]).OrderBy(d => d.Name))
            {
                this.clbTypes.Items.Add(new TypeItem(descriptor));
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string[] ExcludedTypes
        {
            // Returns the TypeID of each checked item, in display order.
            get { return this.clbTypes.CheckedItems.Cast<TypeItem>().Select(i => i.Descriptor.TypeID).ToArray(); }
            // Sets every item's check state. An item is checked only when its id is in the value,
            // so a null value unchecks everything, and ids with no matching item are ignored. It
            // must be set after the list is filled, which the constructor does.
            set
            {
                for (int i = 0; i < this.clbTypes.Items.Count; i++)
                {
                    this.clbTypes.SetItemChecked(i, value != null && value.Contains(((TypeItem)this.clbTypes.Items[i]).Descriptor.TypeID));
                }
            }
        }

        /// <summary>
        /// BringToFront places the filled list at the front of the z-order, so it docks last and
        /// takes only the space left beside the other docked controls.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.clbTypes = new CheckedListBox();
            this.clbTypes.CheckOnClick = true;
            this.clbTypes.Dock = DockStyle.Fill;
            this.clbTypes.IntegralHeight = false;
            this.clbTypes.Name = "clbTypes";
            Controls.Add(this.clbTypes);
            this.clbTypes.BringToFront();
            AddChoice("butCancel", "Cancel", DialogResult.Cancel, null);
            AcceptButton = AddChoice("butOk", "OK", DialogResult.OK, null);
            ClientSize = new System.Drawing.Size(360, 400);
            Name = "FrmExcludedTypeOptions";
        }

        /// <summary>
        /// Wraps a descriptor so the list displays its Name while ExcludedTypes can still reach its
        /// TypeID.
        /// </summary>
        private class TypeItem
        {
            public TypeItem(IConnectionTypeDescriptor descriptor)
            {
                Descriptor = descriptor;
            }

            public IConnectionTypeDescriptor Descriptor { get; private set; }

            public override string ToString()
            {
                return Descriptor.Name;
            }
        }
    }
}
