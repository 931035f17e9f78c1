/*
 * Displays one Azure deployment in a property grid built by AzurePropertyGrid. Assigning
 * Deployment stores the object and hands it to the grid.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Daldevel.AzureManagement;

namespace Daldevel.RemoteDesktopManager.Frames.Embedded
{
    /// <summary>
    /// Read-only properties of the Azure deployment selected in the Azure view.
    /// </summary>
    public class FreAzureDeployment : FreBase
    {
        #region Fields

        private PropertyGrid pgProperties;
        private Deployment value;

        #endregion Fields

        #region Properties

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Deployment Deployment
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
