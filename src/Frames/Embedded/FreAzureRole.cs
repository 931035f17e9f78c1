/*
 * Displays one Azure role in a property grid built by AzurePropertyGrid. Assigning Role stores the
 * object and hands it to the grid.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Daldevel.AzureManagement;

namespace Daldevel.RemoteDesktopManager.Frames.Embedded
{
    /// <summary>
    /// Read-only properties of the Azure role selected in the Azure view.
    /// </summary>
    public class FreAzureRole : FreBase
    {
        #region Fields

        private PropertyGrid pgProperties;
        private Role value;

        #endregion Fields

        #region Properties

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Role Role
        {
            get { return this.value; }
            // The grid is created in DoInitializeComponent, so setting this property before then
            // finds a null grid. Assigning null empties the grid.
            set
            {
                this.value = value;
                this.pgProperties.SelectedObject = value;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// The frame's fixed height is 200 pixels.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            this.pgProperties = AzurePropertyGrid.Create();
            Controls.Add(this.pgProperties);
            Height = 200;
        }

        #endregion Methods
    }
}
