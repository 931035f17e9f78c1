/*
 * Shows the descriptors of ItemType, sorted by name, in a checked list, and writes the unchecked
 * ones into option.ExcludedTypes. Subclasses change only ItemType. Ids this list does not show
 * survive a save, so pages for other item types that share the same array keep their exclusions.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Options;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Frames
{
    /// <summary>
    /// Type availability page of the session types: an unchecked type is excluded from the lists
    /// of new entries. Only the ids of the listed types are changed in the shared excluded list.
    /// </summary>
    public class FreExcludeTypesOptionPanel : FreBaseOptionPanel
    {
        #region Fields

        private CheckedListBox lstTypes;

        #endregion Fields

        #region Properties

        protected virtual ItemTypeEnum ItemType
        {
            get { return ItemTypeEnum.Session; }
        }

        #endregion Properties

        #region Methods

        public override void LoadOptionInControls(Option option)
        {
            this.lstTypes.Items.Clear();
            // Null descriptors are dropped before sorting, since OrderBy reading d.Name would
            // otherwise throw.
            IEnumerable<IConnectionTypeDescriptor> descriptors = ConnectionManager.GetDescriptors(this.ItemType)
                .Where(d => d != null)
                .OrderBy(d => d.Name);
            foreach (IConnectionTypeDescriptor descriptor in descriptors)
            {
                this.lstTypes.Items.Add(new TypeItem(descriptor), !option.IsExludedType(descriptor.TypeID));
            }
        }

        public override void SaveOptionFromControls(Option option)
        {
            List<TypeItem> listed = this.lstTypes.Items.Cast<TypeItem>().ToList();
            // Example: with ExcludedTypes [A, X], listed items A and B, and only B unchecked, X is
            // kept and A is dropped because it is listed and checked. The loop then adds B, giving
            // [X, B].
            List<string> excluded = option.ExcludedTypes.Where(id => listed.All(i => i.Descriptor.TypeID != id)).ToList();
            for (int i = 0; i < listed.Count; i++)
            {
                // Index i matches listed because both follow the same Items order.
                if (!this.lstTypes.GetItemChecked(i))
                {
                    excluded.Add(listed[i].Descriptor.TypeID);
                }
            }

            option.ExcludedTypes = excluded.ToArray();
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.lstTypes = new CheckedListBox { CheckOnClick = true, Dock = DockStyle.Fill, IntegralHeight = false, Name = "lstTypes" };
            this.Controls.Add(this.lstTypes);
            this.Name = this.GetType().Name;
        }

        #endregion Methods

        #region Nested Types

        private class TypeItem
        {
            public TypeItem(IConnectionTypeDescriptor descriptor)
            {
                this.Descriptor = descriptor;
            }

            public IConnectionTypeDescriptor Descriptor { get; private set; }

            public override string ToString()
            {
                return this.Descriptor.Name;
            }
        }

        #endregion Nested Types
    }
}
