/*
 * An editor control for a serial-number data entry that maps four text boxes (software, version,
 * registration name and serial) to and from a SerialDataEntryConfiguration serialized as XML.
 * LoadInControls fills the boxes from XML, SaveFromControls builds a new configuration from their
 * current text, and DefaultName reads the software box live.
 */
namespace RemoteDesktopManager.AddOn.SerialDataEntryAddOn
{
    using System.Windows.Forms;

    public partial class FreSerialDataEntryEditor : UserControl, IDataEntryEditorUserControl
    {
        public FreSerialDataEntryEditor()
        {
            InitializeComponent();

            pictureBoxA.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.DataEntrySerialLarge;
        }

        public string DefaultName
        {
            get { return txtSoftware.Text; }
        }

        public bool ReadOnly { get; set; }

        /// <summary>
        /// Saving is never refused, so empty fields are saved as they are.
        /// </summary>
        public bool CanSaveFromControls()
        {
            return true;
        }

        /// <summary>
        /// sessionMode does not affect what is loaded.
        /// </summary>
        public void LoadInControls(string xml, SessionAddOnEditMode sessionMode)
        {
            SerialDataEntryConfiguration conf = SerialDataEntryConfiguration.FromXml(xml);

            txtSoftware.Text = conf.Software;
            txtVersion.Text = conf.Version;
            txtRegistrationName.Text = conf.RegistrationName;
            txtSerial.Text = conf.Serial;
        }

        public string SaveFromControls()
        {
            SerialDataEntryConfiguration conf = new SerialDataEntryConfiguration
            {
                Software = txtSoftware.Text,
                Version = txtVersion.Text,
                RegistrationName = txtRegistrationName.Text,
                Serial = txtSerial.Text
            };

            return conf.ToXml();
        }

        /// <summary>
        /// ReadOnly is only applied when this runs, so setting the property alone leaves the text
        /// boxes enabled or disabled as they were.
        /// </summary>
        public void SetControlStates()
        {
            txtSoftware.Enabled = !ReadOnly;
            txtVersion.Enabled = !ReadOnly;
            txtRegistrationName.Enabled = !ReadOnly;
            txtSerial.Enabled = !ReadOnly;
        }
    }
}
