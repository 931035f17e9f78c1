/*
 * Shows a dialog that lets the user review and edit up to five data report parameters. Each
 * parameter is bound to a fixed slot of label, text box, date picker and reveal button, chosen by
 * its ParameterNumber. The constructor first copies labels and default values into the slots and
 * records each slot's data type. It then hides every slot, reshows those in use, stacks them in
 * array order and shrinks the form to fit. While the user types, TextChanged handlers check
 * Integer and Numeric slots and paint bad input red, and FormClosing refuses to close while any
 * text box is red. GetNewDataReportParameters then rebuilds a fresh parameter array from whichever
 * control of each slot is visible and enabled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.AddOn;
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Connections;
using Daldevel.RemoteDesktopManager.Controls;
using Daldevel.RemoteDesktopManager.Frames;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Forms
{
    public partial class FrmPromptDataReportParameters : FrmBorder
    {
        /// <summary>
        /// Parameters passed to the constructor, read again by SetControlState and
        /// GetNewDataReportParameters. Stays null when the constructor receives null.
        /// </summary>
        private readonly DataReportParameter[] dataReportParameters;

        /// <summary>
        /// Data type of each slot, set by LoadInControl and read by the TextChanged handlers to
        /// pick the validation rule. A slot that no parameter uses keeps the enum's default value.
        /// </summary>
        private DataReportParamDataType paramDataType1, paramDataType2, paramDataType3, paramDataType4, paramDataType5;

        public FrmPromptDataReportParameters(DataReportParameter[] reportParameter)
        {
            // A null array leaves every control as the designer built it and leaves
            // dataReportParameters null.
            if (reportParameter == null)
            {
                return;
            }

            this.dataReportParameters = reportParameter;
            // Fills values and slot types first; SetControlState then decides visibility, enabled
            // state, position and form size.
            this.LoadInControl();
            this.SetControlState();
        }

        /// <summary>
        /// Returns a new Paramter data
        /// </summary>
        public DataReportParameter[] GetNewDataReportParameters
        {
            // Builds new objects rather than changing the ones passed in, copying type, label,
            // name and number from each. The output has the same count and order as the input. A
            // number outside 1 to 5 matches no case and keeps whatever default value a new
            // DataReportParameter carries.
            get
            {
                List<DataReportParameter> outputList = new List<DataReportParameter>();
                foreach (DataReportParameter dataReportParameter in this.dataReportParameters)
                {
                    DataReportParameter dataReportParamInternal = new DataReportParameter();

                    dataReportParamInternal.ParameterDataType = dataReportParameter.ParameterDataType;
                    dataReportParamInternal.ParameterLabel = dataReportParameter.ParameterLabel;
                    dataReportParamInternal.ParameterName = dataReportParameter.ParameterName;
                    dataReportParamInternal.ParameterNumber = dataReportParameter.ParameterNumber;

                    // Values live in the slot controls, so ParameterNumber picks which
                    // ParameterNValue property supplies the value.
                    switch (dataReportParameter.ParameterNumber)
                    {
                        case 1:
                            dataReportParamInternal.ParameterDefaultValue = this.Parameter1Value;
                            break;
                        case 2:
                            dataReportParamInternal.ParameterDefaultValue = this.Parameter2Value;
                            break;
                        case 3:
                            dataReportParamInternal.ParameterDefaultValue = this.Parameter3Value;
                            break;
                        case 4:
                            dataReportParamInternal.ParameterDefaultValue = this.Parameter4Value;
                            break;
                        case 5:
                            dataReportParamInternal.ParameterDefaultValue = this.Parameter5Value;
                            break;
                    }


                    // An empty Integer or Numeric value becomes "0", so an untouched or cleared
                    // number box still yields a parseable value. Other types keep the empty
                    // string.
                    if (string.IsNullOrEmpty(dataReportParamInternal.ParameterDefaultValue))
                    {
                        if (dataReportParamInternal.ParameterDataType == DataReportParamDataType.Integer ||
                            dataReportParamInternal.ParameterDataType == DataReportParamDataType.Numeric)
                        {
                            dataReportParamInternal.ParameterDefaultValue = "0";
                        }
                    }

                    outputList.Add(dataReportParamInternal);
                }

                return outputList.ToArray();
            }
        }

        /// <summary>
        /// Reads slot 1. The text box wins when GetIsVisibleInternal and Enabled both hold, then
        /// the date picker under the same test, else an empty string. A Date slot hides its text
        /// box, so the picker's Text in its CustomFormat is returned. An Unused slot has a disabled
        /// text box and a hidden picker, giving an empty string.
        /// </summary>
        private string Parameter1Value
        {
            get
            {
                if (this.txtParameter1Value.GetIsVisibleInternal() && this.txtParameter1Value.Enabled)
                {
                    // Password is read rather than Text; it is the property SetDataInControl
                    // writes the default value into.
                    return this.txtParameter1Value.Password;
                }

                if (this.dtpParam1DefaultValue.GetIsVisibleInternal() && this.dtpParam1DefaultValue.Enabled)
                {
                    return this.dtpParam1DefaultValue.Text;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Same selection rule as Parameter1Value, applied to the slot 2 controls.
        /// </summary>
        private string Parameter2Value
        {
            get
            {
                if (this.txtParameter2Value.GetIsVisibleInternal() && this.txtParameter2Value.Enabled)
                {
                    return this.txtParameter2Value.Password;
                }

                if (this.dtpParam2DefaultValue.GetIsVisibleInternal() && this.dtpParam2DefaultValue.Enabled)
                {
                    return this.dtpParam2DefaultValue.Text;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Same selection rule as Parameter1Value, applied to the slot 3 controls.
        /// </summary>
        private string Parameter3Value
        {
            get
            {
                if (this.txtParameter3Value.GetIsVisibleInternal() && this.txtParameter3Value.Enabled)
                {
                    return this.txtParameter3Value.Password;
                }

                if (this.dtpParam3DefaultValue.GetIsVisibleInternal() && this.dtpParam3DefaultValue.Enabled)
                {
                    return this.dtpParam3DefaultValue.Text;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Same selection rule as Parameter1Value, applied to the slot 4 controls.
        /// </summary>
        private string Parameter4Value
        {
            get
            {
                if (this.txtParameter4Value.GetIsVisibleInternal() && this.txtParameter4Value.Enabled)
                {
                    return this.txtParameter4Value.Password;
                }

                if (this.dtpParam4DefaultValue.GetIsVisibleInternal() && this.dtpParam4DefaultValue.Enabled)
                {
                    return this.dtpParam4DefaultValue.Text;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Same selection rule as Parameter1Value, applied to the slot 5 controls.
        /// </summary>
        private string Parameter5Value
        {
            get
            {
                if (this.txtParameter5Value.GetIsVisibleInternal() && this.txtParameter5Value.Enabled)
                {
                    return this.txtParameter5Value.Password;
                }

                if (this.dtpParam5DefaultValue.GetIsVisibleInternal() && this.dtpParam5DefaultValue.Enabled)
                {
                    return this.dtpParam5DefaultValue.Text;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Runs the designer's InitializeComponent after the base form's own setup, so the slot
        /// controls exist once this override has run.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();

            this.InitializeComponent();
        }

        //Verify all forecolor. If at least one control have forecolor = Red we consider
        //the parameters invalid
        private bool CanExecuteFromControls()
        {
            // In this form red is set by SetValidParamType, so the result is false exactly when
            // some Integer or Numeric box holds text that fails to parse.
            if (this.txtParameter1Value.ForeColor == Color.Red ||
                this.txtParameter2Value.ForeColor == Color.Red ||
                this.txtParameter3Value.ForeColor == Color.Red ||
                this.txtParameter4Value.ForeColor == Color.Red ||
                this.txtParameter5Value.ForeColor == Color.Red)
            {
                return false;
            }

            return true;
        }

        private void FrmPromptDataReportParameters_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Applies to every close, whatever the close reason or DialogResult. The Ok and Cancel
            // buttons close through their DialogResult and so pass through here as well.
            e.Cancel = !this.CanExecuteFromControls();
        }

        /// <summary>
        /// Populate the Parameter with our DataReportParameters
        /// </summary>
        private void LoadInControl()
        {
            // Null entries are skipped, and numbers outside 1 to 5 fall to default and touch no
            // slot. When two parameters share a number, the later one overwrites that slot's
            // label, value and stored type.
            foreach (DataReportParameter parameter in this.dataReportParameters)
            {
                if (parameter != null)
                {
                    switch (parameter.ParameterNumber)
                    {
                        case 1:
                            this.SetDataInControl(lblParameterName1, txtParameter1Value, dtpParam1DefaultValue, parameter);
                            paramDataType1 = parameter.ParameterDataType;
                            break;
                        case 2:
                            this.SetDataInControl(lblParameterName2, txtParameter2Value, dtpParam2DefaultValue, parameter);
                            paramDataType2 = parameter.ParameterDataType;
                            break;
                        case 3:
                            this.SetDataInControl(lblParameterName3, txtParameter3Value, dtpParam3DefaultValue, parameter);
                            paramDataType3 = parameter.ParameterDataType;
                            break;
                        case 4:
                            this.SetDataInControl(lblParameterName4, txtParameter4Value, dtpParam4DefaultValue, parameter);
                            paramDataType4 = parameter.ParameterDataType;
                            break;
                        case 5:
                            this.SetDataInControl(lblParameterName5, txtParameter5Value, dtpParam5DefaultValue, parameter);
                            paramDataType5 = parameter.ParameterDataType;
                            break;
                        default:
                            break;
                    }


                }
            }
        }

        private void SetControlState()
        {
            // Starts from every slot hidden, all four controls of each of the five, so only slots
            // named by a parameter reappear in the next loop.
            this.lblParameterName1.Visible = false;
            this.txtParameter1Value.Visible = false;
            this.dtpParam1DefaultValue.Visible = false;
            this.frePasswordTextBox1.Visible = false;

            this.lblParameterName2.Visible = false;
            this.txtParameter2Value.Visible = false;
            this.dtpParam2DefaultValue.Visible = false;
            this.frePasswordTextBox2.Visible = false;

            this.lblParameterName3.Visible = false;
            this.txtParameter3Value.Visible = false;
            this.dtpParam3DefaultValue.Visible = false;
            this.frePasswordTextBox3.Visible = false;

            this.lblParameterName4.Visible = false;
            this.txtParameter4Value.Visible = false;
            this.dtpParam4DefaultValue.Visible = false;
            this.frePasswordTextBox4.Visible = false;

            this.lblParameterName5.Visible = false;
            this.txtParameter5Value.Visible = false;
            this.dtpParam5DefaultValue.Visible = false;
            this.frePasswordTextBox5.Visible = false;


            // Each parameter numbered 1 to 5 turns its slot back on through SetParamSettings,
            // according to its data type.
            foreach (DataReportParameter parameter in this.dataReportParameters)
            {
                switch (parameter.ParameterNumber)
                {
                    case 1:
                        this.SetParamSettings(this.lblParameterName1, this.txtParameter1Value, this.dtpParam1DefaultValue, parameter.ParameterDataType, this.frePasswordTextBox1);
                        break;
                    case 2:
                        this.SetParamSettings(this.lblParameterName2, this.txtParameter2Value, this.dtpParam2DefaultValue, parameter.ParameterDataType, this.frePasswordTextBox2);
                        break;
                    case 3:
                        this.SetParamSettings(this.lblParameterName3, this.txtParameter3Value, this.dtpParam3DefaultValue, parameter.ParameterDataType, this.frePasswordTextBox3);
                        break;
                    case 4:
                        this.SetParamSettings(this.lblParameterName4, this.txtParameter4Value, this.dtpParam4DefaultValue, parameter.ParameterDataType, this.frePasswordTextBox4);
                        break;
                    case 5:
                        this.SetParamSettings(this.lblParameterName5, this.txtParameter5Value, this.dtpParam5DefaultValue, parameter.ParameterDataType, this.frePasswordTextBox5);
                        break;
                    default:
                        break;
                }
            }

            // Rows are stacked in the array's order, not by ParameterNumber, each 32 pixels below
            // the last. Label, value control and reveal button keep their own starting Y (34, 31,
            // 29) so they line up within a row. offSetY starts at five, one per slot, and loses
            // one for each parameter placed.
            int locationY = 34;
            int locationValueY = 31;
            int labelVisible = 29;
            int offSetY = 5;
            foreach (DataReportParameter parameter in this.dataReportParameters)
            {
                switch (parameter.ParameterNumber)
                {
                    case 1:
                        this.lblParameterName1.Location = new Point(14, locationY);
                        this.txtParameter1Value.Location = new Point(122, locationValueY);
                        this.dtpParam1DefaultValue.Location = new Point(122, locationValueY);
                        this.frePasswordTextBox1.Location = new Point(275, labelVisible);

                        locationY = locationY + 32;
                        locationValueY = locationValueY + 32;
                        labelVisible = labelVisible + 32;
                        offSetY--;
                        break;
                    case 2:
                        this.lblParameterName2.Location = new Point(14, locationY);
                        this.txtParameter2Value.Location = new Point(122, locationValueY);
                        this.dtpParam2DefaultValue.Location = new Point(122, locationValueY);
                        this.frePasswordTextBox2.Location = new Point(275, labelVisible);

                        locationY = locationY + 32;
                        locationValueY = locationValueY + 32;
                        labelVisible = labelVisible + 32;
                        offSetY--;
                        break;
                    case 3:
                        this.lblParameterName3.Location = new Point(14, locationY);
                        this.txtParameter3Value.Location = new Point(122, locationValueY);
                        this.dtpParam3DefaultValue.Location = new Point(122, locationValueY);
                        this.frePasswordTextBox3.Location = new Point(275, labelVisible);

                        locationY = locationY + 32;
                        locationValueY = locationValueY + 32;
                        labelVisible = labelVisible + 32;
                        offSetY--;
                        break;
                    case 4:
                        this.lblParameterName4.Location = new Point(14, locationY);
                        this.txtParameter4Value.Location = new Point(122, locationValueY);
                        this.dtpParam4DefaultValue.Location = new Point(122, locationValueY);
                        this.frePasswordTextBox4.Location = new Point(275, labelVisible);

                        locationY = locationY + 32;
                        locationValueY = locationValueY + 32;
                        labelVisible = labelVisible + 32;
                        offSetY--;

                        break;
                    case 5:
                        this.lblParameterName5.Location = new Point(14, locationY);
                        this.txtParameter5Value.Location = new Point(122, locationValueY);
                        this.dtpParam5DefaultValue.Location = new Point(122, locationValueY);
                        this.frePasswordTextBox5.Location = new Point(275, labelVisible);
                        // Slot 5 decrements offSetY but does not advance the row positions.
                        offSetY--;
                        break;
                    default:
                        break;
                }
            }
            // Each slot left unused removes 32 pixels of height. With two parameters offSetY ends
            // at 3, so 32 * 3 = 96 and the form becomes 344 by 241; five give 337 and none gives
            // 177. Duplicate numbers decrement more than once, can push offSetY below zero and
            // make the form taller than 337.
            int offSetHeight = 32 * offSetY;

            this.Size = new Size(344, 337 - offSetHeight);
        }

        private void SetDataInControl(Label lblParamDesc, PasswordTextBox txtParamValue, DateTimePicker dtpParamValue, DataReportParameter dataReportParameter)
        {
            // Copies one parameter into its slot. Text, Secured, Integer and Numeric defaults go
            // into the text box. Date and DateTime defaults go to the picker after its
            // CustomFormat is set from LocalizationManager. Unused only sets the label.
            lblParamDesc.Text = dataReportParameter.ParameterLabel;
            switch (dataReportParameter.ParameterDataType)
            {
                case DataReportParamDataType.Text:
                case DataReportParamDataType.Secured:
                case DataReportParamDataType.Integer:
                case DataReportParamDataType.Numeric:
                    txtParamValue.Password = dataReportParameter.ParameterDefaultValue;
                    break;
                case DataReportParamDataType.Date:
                    dtpParamValue.CustomFormat = LocalizationManager.CurrentDateFormat;
                    this.SetDtpText(dtpParamValue, dataReportParameter.ParameterDefaultValue);
                    break;
                case DataReportParamDataType.DateTime:
                    dtpParamValue.CustomFormat = LocalizationManager.CurrentDateTimeFormat;
                    this.SetDtpText(dtpParamValue, dataReportParameter.ParameterDefaultValue);
                    break;

            }
        }


        /// <summary>
        /// Assigning Text makes the picker parse the string. If that throws, the picker is set to
        /// today's date instead of keeping its previous value.
        /// </summary>
        private void SetDtpText(DateTimePicker dateTimePicker, string newText)
        {
            try
            {
                dateTimePicker.Text = newText;
            }
            catch (Exception)//invalid date value
            {
                dateTimePicker.Value = DateTime.Today;
            }
        }

        /// <summary>
        /// Shows a slot in use and configures it by type. The label is always shown. The text box
        /// is shown for every type except Date and DateTime and enabled for every type except
        /// Unused, so an Unused slot shows a disabled text box. The picker appears only for Date
        /// and DateTime, and the reveal button only for Secured when
        /// SecurityManager.AllowRevealPassword is true.
        /// </summary>
        private void SetParamSettings(Label paramLabel, PasswordTextBox paramTextBox,
            DateTimePicker dateTimePicker, DataReportParamDataType dataReportParamDataType, FrePasswordTextBox frePasswordTextBox)
        {
            //Common
            paramLabel.Visible = true;
            paramTextBox.Enabled = dataReportParamDataType != DataReportParamDataType.Unused;
            paramTextBox.Visible = dataReportParamDataType != DataReportParamDataType.Date && dataReportParamDataType != DataReportParamDataType.DateTime;

            //Date
            dateTimePicker.Visible = dataReportParamDataType == DataReportParamDataType.Date || dataReportParamDataType == DataReportParamDataType.DateTime;

            //set calendar custom format
            if (dataReportParamDataType == DataReportParamDataType.Date)
            {
                dateTimePicker.CustomFormat = LocalizationManager.CurrentDateFormat;
            }
            else
            {
                // Non-date types also get the date-time format here on their hidden picker. The
                // switch below sets the same formats again for Date and DateTime.
                dateTimePicker.CustomFormat = LocalizationManager.CurrentDateTimeFormat;
            }

            //Secured 
            frePasswordTextBox.Visible = dataReportParamDataType == DataReportParamDataType.Secured && SecurityManager.AllowRevealPassword;
            // ForceReveal gets true for Text, Integer and Numeric and false for Secured. Unused
            // and date types skip it and keep the designer's UseSystemPasswordChar = true.
            switch (dataReportParamDataType)
            {
                case DataReportParamDataType.Text:
                case DataReportParamDataType.Integer:
                case DataReportParamDataType.Numeric:
                    paramTextBox.ForceReveal(true);
                    break;
                case DataReportParamDataType.Secured:
                    paramTextBox.ForceReveal(false);
                    break;
                case DataReportParamDataType.Date:
                    dateTimePicker.CustomFormat = LocalizationManager.CurrentDateFormat;
                    break;
                case DataReportParamDataType.DateTime:
                    dateTimePicker.CustomFormat = LocalizationManager.CurrentDateTimeFormat;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Check for a valid value between an int or a float type and apply a visual layout to make
        /// the user understand that the value is not correct
        /// </summary>
        /// <param name="dataReportParamDataType"></param>
        /// <param name="paramTextBox"></param>
        private void SetValidParamType(DataReportParamDataType dataReportParamDataType, PasswordTextBox paramTextBox)
        {
            // Empty text counts as valid, so a blank number box is never red;
            // GetNewDataReportParameters later turns it into "0". Types other than Integer and
            // Numeric are always valid.
            bool validValue = true;//default value
            switch (dataReportParamDataType)
            {
                case DataReportParamDataType.Integer:
                    if (!string.IsNullOrEmpty(paramTextBox.Text))
                    {
                        int intParseValue;
                        // int.TryParse with the current culture: "42" passes, "4.2" fails, and
                        // "3000000000" fails because it overflows Int32.
                        validValue = int.TryParse(paramTextBox.Text, out intParseValue);
                    }
                    break;
                case DataReportParamDataType.Numeric:
                    if (!string.IsNullOrEmpty(paramTextBox.Text))
                    {
                        float floatParse;
                        // float.TryParse with the current culture's separators: "abc" fails, while
                        // "-2.5e3" passes in a culture using '.' as its decimal separator.
                        validValue = float.TryParse(paramTextBox.Text, out floatParse);
                    }
                    break;
            }

            if (validValue)
            {
                // Returns the box to its normal color, which CanExecuteFromControls then treats as
                // valid.
                paramTextBox.ResetForeColor();
            }
            else
            {
                paramTextBox.ForeColor = Color.Red;
            }
        }

        /// <summary>
        /// The five TextChanged handlers are wired in InitializeComponent. Each revalidates its own
        /// slot on every edit, using the type LoadInControl stored for it.
        /// </summary>
        private void txtParameter1Value_TextChanged(object sender, EventArgs e)
        {
            this.SetValidParamType(paramDataType1, this.txtParameter1Value);
        }

        private void txtParameter2Value_TextChanged(object sender, EventArgs e)
        {
            this.SetValidParamType(paramDataType2, this.txtParameter2Value);
        }

        private void txtParameter3Value_TextChanged(object sender, EventArgs e)
        {
            this.SetValidParamType(paramDataType3, this.txtParameter3Value);
        }

        private void txtParameter4Value_TextChanged(object sender, EventArgs e)
        {
            this.SetValidParamType(paramDataType4, this.txtParameter4Value);
        }

        private void txtParameter5Value_TextChanged(object sender, EventArgs e)
        {
            this.SetValidParamType(paramDataType5, this.txtParameter5Value);
        }





        #region Designer Generated

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components only on an explicit Dispose, not from a finalizer.
            // The base form then disposes its own controls.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer container for non-control components; it can stay null, which Dispose checks.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// DialogResult buttons: a click closes the form with Cancel or OK, and that close still
        /// passes through FormClosing.
        /// </summary>
        private Button butCancel;
        private Button butOk;
        private OfficePanel groupBox;
        private Label lblParameterName1;
        private HorizontalPanel horizontalPanel1;
        /// <summary>
        /// Text boxes that carry every non-date value. Validation reads their Text, while results
        /// are read from Password.
        /// </summary>
        private PasswordTextBox txtParameter5Value;
        private PasswordTextBox txtParameter4Value;
        private PasswordTextBox txtParameter3Value;
        private PasswordTextBox txtParameter2Value;
        private PasswordTextBox txtParameter1Value;
        private Label lblParameterName5;
        private Label lblParameterName4;
        private Label lblParameterName3;
        private Label lblParameterName2;
        /// <summary>
        /// Date pickers, shown only for Date and DateTime slots. Their designer format is replaced
        /// with LocalizationManager's format at load.
        /// </summary>
        private DateTimePicker dtpParam1DefaultValue;
        private DateTimePicker dtpParam2DefaultValue;
        private DateTimePicker dtpParam3DefaultValue;
        private DateTimePicker dtpParam4DefaultValue;
        private DateTimePicker dtpParam5DefaultValue;
        /// <summary>
        /// Reveal buttons, each bound through its TextBox property to the same-numbered text box.
        /// </summary>
        private Daldevel.RemoteDesktopManager.Frames.FrePasswordTextBox frePasswordTextBox1;
        private Daldevel.RemoteDesktopManager.Frames.FrePasswordTextBox frePasswordTextBox2;
        private Daldevel.RemoteDesktopManager.Frames.FrePasswordTextBox frePasswordTextBox3;
        private Daldevel.RemoteDesktopManager.Frames.FrePasswordTextBox frePasswordTextBox4;
        private Daldevel.RemoteDesktopManager.Frames.FrePasswordTextBox frePasswordTextBox5;
        private Daldevel.RemoteDesktopManager.Frames.FreWizardHeader freWizardHeader1;

        /// <summary>
        /// Builds all five slots in fixed rows. SetControlState later hides, moves and resizes
        /// them, so the positions and form size set here are only the starting state. Also wires
        /// each text box's TextChanged handler and the form's FormClosing handler, and makes Ok and
        /// Cancel the accept and cancel buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.butCancel = new System.Windows.Forms.Button();
            this.butOk = new System.Windows.Forms.Button();
            this.groupBox = new Daldevel.RemoteDesktopManager.Controls.OfficePanel();
            this.lblParameterName5 = new System.Windows.Forms.Label();
            this.lblParameterName4 = new System.Windows.Forms.Label();
            this.lblParameterName3 = new System.Windows.Forms.Label();
            this.lblParameterName2 = new System.Windows.Forms.Label();
            this.frePasswordTextBox5 = new Daldevel.RemoteDesktopManager.Frames.FrePasswordTextBox();
            this.txtParameter5Value = new Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox();
            this.frePasswordTextBox4 = new Daldevel.RemoteDesktopManager.Frames.FrePasswordTextBox();
            this.txtParameter4Value = new Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox();
            this.frePasswordTextBox3 = new Daldevel.RemoteDesktopManager.Frames.FrePasswordTextBox();
            this.txtParameter3Value = new Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox();
            this.frePasswordTextBox2 = new Daldevel.RemoteDesktopManager.Frames.FrePasswordTextBox();
            this.txtParameter2Value = new Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox();
            this.frePasswordTextBox1 = new Daldevel.RemoteDesktopManager.Frames.FrePasswordTextBox();
            this.txtParameter1Value = new Daldevel.RemoteDesktopManager.AddOn.Controls.PasswordTextBox();
            this.lblParameterName1 = new System.Windows.Forms.Label();
            this.dtpParam2DefaultValue = new System.Windows.Forms.DateTimePicker();
            this.dtpParam3DefaultValue = new System.Windows.Forms.DateTimePicker();
            this.dtpParam4DefaultValue = new System.Windows.Forms.DateTimePicker();
            this.dtpParam5DefaultValue = new System.Windows.Forms.DateTimePicker();
            this.dtpParam1DefaultValue = new System.Windows.Forms.DateTimePicker();
            this.freWizardHeader1 = new Daldevel.RemoteDesktopManager.Frames.FreWizardHeader();
            this.horizontalPanel1 = new Daldevel.RemoteDesktopManager.Controls.HorizontalPanel();
            this.groupBox.SuspendLayout();
            this.horizontalPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // butCancel
            // 
            this.butCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(369, 7);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 26);
            this.butCancel.TabIndex = 3;
            this.butCancel.Text = "Cancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // butOk
            // 
            this.butOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOk.Location = new System.Drawing.Point(289, 7);
            this.butOk.Name = "butOk";
            this.butOk.Size = new System.Drawing.Size(75, 26);
            this.butOk.TabIndex = 2;
            this.butOk.Text = "Ok";
            this.butOk.UseVisualStyleBackColor = true;
            // 
            // groupBox
            // 
            this.groupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.groupBox.Controls.Add(this.lblParameterName5);
            this.groupBox.Controls.Add(this.lblParameterName4);
            this.groupBox.Controls.Add(this.lblParameterName3);
            this.groupBox.Controls.Add(this.lblParameterName2);
            this.groupBox.Controls.Add(this.frePasswordTextBox5);
            this.groupBox.Controls.Add(this.frePasswordTextBox4);
            this.groupBox.Controls.Add(this.frePasswordTextBox3);
            this.groupBox.Controls.Add(this.frePasswordTextBox2);
            this.groupBox.Controls.Add(this.frePasswordTextBox1);
            this.groupBox.Controls.Add(this.txtParameter3Value);
            this.groupBox.Controls.Add(this.txtParameter2Value);
            this.groupBox.Controls.Add(this.txtParameter5Value);
            this.groupBox.Controls.Add(this.txtParameter4Value);
            this.groupBox.Controls.Add(this.lblParameterName1);
            this.groupBox.Controls.Add(this.dtpParam2DefaultValue);
            this.groupBox.Controls.Add(this.dtpParam3DefaultValue);
            this.groupBox.Controls.Add(this.dtpParam4DefaultValue);
            this.groupBox.Controls.Add(this.dtpParam5DefaultValue);
            this.groupBox.Controls.Add(this.txtParameter1Value);
            this.groupBox.Controls.Add(this.dtpParam1DefaultValue);
            this.groupBox.Location = new System.Drawing.Point(5, 66);
            this.groupBox.Name = "groupBox";
            this.groupBox.Size = new System.Drawing.Size(444, 181);
            this.groupBox.TabIndex = 0;
            // 
            // lblParameterName5
            // 
            this.lblParameterName5.AutoSize = true;
            this.lblParameterName5.Location = new System.Drawing.Point(10, 144);
            this.lblParameterName5.Name = "lblParameterName5";
            this.lblParameterName5.Size = new System.Drawing.Size(74, 13);
            this.lblParameterName5.TabIndex = 67;
            this.lblParameterName5.Tag = "[Value]";
            this.lblParameterName5.Text = "Parameter #5";
            // 
            // lblParameterName4
            // 
            this.lblParameterName4.AutoSize = true;
            this.lblParameterName4.Location = new System.Drawing.Point(10, 112);
            this.lblParameterName4.Name = "lblParameterName4";
            this.lblParameterName4.Size = new System.Drawing.Size(74, 13);
            this.lblParameterName4.TabIndex = 66;
            this.lblParameterName4.Tag = "[Value]";
            this.lblParameterName4.Text = "Parameter #4";
            // 
            // lblParameterName3
            // 
            this.lblParameterName3.AutoSize = true;
            this.lblParameterName3.Location = new System.Drawing.Point(10, 81);
            this.lblParameterName3.Name = "lblParameterName3";
            this.lblParameterName3.Size = new System.Drawing.Size(74, 13);
            this.lblParameterName3.TabIndex = 65;
            this.lblParameterName3.Tag = "[Value]";
            this.lblParameterName3.Text = "Parameter #3";
            // 
            // lblParameterName2
            // 
            this.lblParameterName2.AutoSize = true;
            this.lblParameterName2.Location = new System.Drawing.Point(10, 51);
            this.lblParameterName2.Name = "lblParameterName2";
            this.lblParameterName2.Size = new System.Drawing.Size(74, 13);
            this.lblParameterName2.TabIndex = 64;
            this.lblParameterName2.Tag = "[Value]";
            this.lblParameterName2.Text = "Parameter #2";
            // 
            // frePasswordTextBox5
            // 
            this.frePasswordTextBox5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.frePasswordTextBox5.BackColor = System.Drawing.Color.Transparent;
            this.frePasswordTextBox5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.frePasswordTextBox5.CanGeneratePassword = true;
            this.frePasswordTextBox5.CanRevealPassword = true;
            this.frePasswordTextBox5.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.frePasswordTextBox5.ForceRevealEnabled = false;
            this.frePasswordTextBox5.Location = new System.Drawing.Point(387, 138);
            this.frePasswordTextBox5.Name = "frePasswordTextBox5";
            this.frePasswordTextBox5.Size = new System.Drawing.Size(46, 24);
            this.frePasswordTextBox5.TabIndex = 63;
            this.frePasswordTextBox5.TabStop = false;
            this.frePasswordTextBox5.TextBox = this.txtParameter5Value;
            this.frePasswordTextBox5.TouchConnection = null;
            // 
            // txtParameter5Value
            // 
            this.txtParameter5Value.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtParameter5Value.Location = new System.Drawing.Point(118, 140);
            this.txtParameter5Value.Name = "txtParameter5Value";
            this.txtParameter5Value.Size = new System.Drawing.Size(266, 21);
            this.txtParameter5Value.TabIndex = 55;
            this.txtParameter5Value.UseSystemPasswordChar = true;
            this.txtParameter5Value.TextChanged += new System.EventHandler(this.txtParameter5Value_TextChanged);
            // 
            // frePasswordTextBox4
            // 
            this.frePasswordTextBox4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.frePasswordTextBox4.BackColor = System.Drawing.Color.Transparent;
            this.frePasswordTextBox4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.frePasswordTextBox4.CanGeneratePassword = true;
            this.frePasswordTextBox4.CanRevealPassword = true;
            this.frePasswordTextBox4.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.frePasswordTextBox4.ForceRevealEnabled = false;
            this.frePasswordTextBox4.Location = new System.Drawing.Point(387, 106);
            this.frePasswordTextBox4.Name = "frePasswordTextBox4";
            this.frePasswordTextBox4.Size = new System.Drawing.Size(46, 24);
            this.frePasswordTextBox4.TabIndex = 62;
            this.frePasswordTextBox4.TabStop = false;
            this.frePasswordTextBox4.TextBox = this.txtParameter4Value;
            this.frePasswordTextBox4.TouchConnection = null;
            // 
            // txtParameter4Value
            // 
            this.txtParameter4Value.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtParameter4Value.Location = new System.Drawing.Point(118, 108);
            this.txtParameter4Value.Name = "txtParameter4Value";
            this.txtParameter4Value.Size = new System.Drawing.Size(266, 21);
            this.txtParameter4Value.TabIndex = 54;
            this.txtParameter4Value.UseSystemPasswordChar = true;
            this.txtParameter4Value.TextChanged += new System.EventHandler(this.txtParameter4Value_TextChanged);
            // 
            // frePasswordTextBox3
            // 
            this.frePasswordTextBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.frePasswordTextBox3.BackColor = System.Drawing.Color.Transparent;
            this.frePasswordTextBox3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.frePasswordTextBox3.CanGeneratePassword = true;
            this.frePasswordTextBox3.CanRevealPassword = true;
            this.frePasswordTextBox3.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.frePasswordTextBox3.ForceRevealEnabled = false;
            this.frePasswordTextBox3.Location = new System.Drawing.Point(387, 75);
            this.frePasswordTextBox3.Name = "frePasswordTextBox3";
            this.frePasswordTextBox3.Size = new System.Drawing.Size(46, 24);
            this.frePasswordTextBox3.TabIndex = 61;
            this.frePasswordTextBox3.TabStop = false;
            this.frePasswordTextBox3.TextBox = this.txtParameter3Value;
            this.frePasswordTextBox3.TouchConnection = null;
            // 
            // txtParameter3Value
            // 
            this.txtParameter3Value.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtParameter3Value.Location = new System.Drawing.Point(118, 77);
            this.txtParameter3Value.Name = "txtParameter3Value";
            this.txtParameter3Value.Size = new System.Drawing.Size(266, 21);
            this.txtParameter3Value.TabIndex = 58;
            this.txtParameter3Value.UseSystemPasswordChar = true;
            this.txtParameter3Value.TextChanged += new System.EventHandler(this.txtParameter3Value_TextChanged);
            // 
            // frePasswordTextBox2
            // 
            this.frePasswordTextBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.frePasswordTextBox2.BackColor = System.Drawing.Color.Transparent;
            this.frePasswordTextBox2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.frePasswordTextBox2.CanGeneratePassword = true;
            this.frePasswordTextBox2.CanRevealPassword = true;
            this.frePasswordTextBox2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.frePasswordTextBox2.ForceRevealEnabled = false;
            this.frePasswordTextBox2.Location = new System.Drawing.Point(387, 45);
            this.frePasswordTextBox2.Name = "frePasswordTextBox2";
            this.frePasswordTextBox2.Size = new System.Drawing.Size(46, 24);
            this.frePasswordTextBox2.TabIndex = 60;
            this.frePasswordTextBox2.TabStop = false;
            this.frePasswordTextBox2.TextBox = this.txtParameter2Value;
            this.frePasswordTextBox2.TouchConnection = null;
            // 
            // txtParameter2Value
            // 
            this.txtParameter2Value.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtParameter2Value.Location = new System.Drawing.Point(118, 47);
            this.txtParameter2Value.Name = "txtParameter2Value";
            this.txtParameter2Value.Size = new System.Drawing.Size(266, 21);
            this.txtParameter2Value.TabIndex = 57;
            this.txtParameter2Value.UseSystemPasswordChar = true;
            this.txtParameter2Value.TextChanged += new System.EventHandler(this.txtParameter2Value_TextChanged);
            // 
            // frePasswordTextBox1
            // 
            this.frePasswordTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.frePasswordTextBox1.BackColor = System.Drawing.Color.Transparent;
            this.frePasswordTextBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.frePasswordTextBox1.CanGeneratePassword = true;
            this.frePasswordTextBox1.CanRevealPassword = true;
            this.frePasswordTextBox1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.frePasswordTextBox1.ForceRevealEnabled = false;
            this.frePasswordTextBox1.Location = new System.Drawing.Point(387, 15);
            this.frePasswordTextBox1.Name = "frePasswordTextBox1";
            this.frePasswordTextBox1.Size = new System.Drawing.Size(46, 24);
            this.frePasswordTextBox1.TabIndex = 59;
            this.frePasswordTextBox1.TabStop = false;
            this.frePasswordTextBox1.TextBox = this.txtParameter1Value;
            this.frePasswordTextBox1.TouchConnection = null;
            // 
            // txtParameter1Value
            // 
            this.txtParameter1Value.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtParameter1Value.Location = new System.Drawing.Point(118, 17);
            this.txtParameter1Value.Name = "txtParameter1Value";
            this.txtParameter1Value.Size = new System.Drawing.Size(266, 21);
            this.txtParameter1Value.TabIndex = 56;
            this.txtParameter1Value.UseSystemPasswordChar = true;
            this.txtParameter1Value.TextChanged += new System.EventHandler(this.txtParameter1Value_TextChanged);
            // 
            // lblParameterName1
            // 
            this.lblParameterName1.AutoSize = true;
            this.lblParameterName1.Location = new System.Drawing.Point(10, 21);
            this.lblParameterName1.Name = "lblParameterName1";
            this.lblParameterName1.Size = new System.Drawing.Size(74, 13);
            this.lblParameterName1.TabIndex = 0;
            this.lblParameterName1.Tag = "[Value]";
            this.lblParameterName1.Text = "Parameter #1";
            // 
            // dtpParam2DefaultValue
            // 
            this.dtpParam2DefaultValue.CustomFormat = "MM\'/\'dd\'/\'yyyy";
            this.dtpParam2DefaultValue.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpParam2DefaultValue.Location = new System.Drawing.Point(118, 47);
            this.dtpParam2DefaultValue.Name = "dtpParam2DefaultValue";
            this.dtpParam2DefaultValue.Size = new System.Drawing.Size(148, 21);
            this.dtpParam2DefaultValue.TabIndex = 69;
            // 
            // dtpParam3DefaultValue
            // 
            this.dtpParam3DefaultValue.CustomFormat = "MM\'/\'dd\'/\'yyyy";
            this.dtpParam3DefaultValue.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpParam3DefaultValue.Location = new System.Drawing.Point(118, 77);
            this.dtpParam3DefaultValue.Name = "dtpParam3DefaultValue";
            this.dtpParam3DefaultValue.Size = new System.Drawing.Size(148, 21);
            this.dtpParam3DefaultValue.TabIndex = 70;
            // 
            // dtpParam4DefaultValue
            // 
            this.dtpParam4DefaultValue.CustomFormat = "MM\'/\'dd\'/\'yyyy";
            this.dtpParam4DefaultValue.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpParam4DefaultValue.Location = new System.Drawing.Point(118, 108);
            this.dtpParam4DefaultValue.Name = "dtpParam4DefaultValue";
            this.dtpParam4DefaultValue.Size = new System.Drawing.Size(148, 21);
            this.dtpParam4DefaultValue.TabIndex = 71;
            // 
            // dtpParam5DefaultValue
            // 
            this.dtpParam5DefaultValue.CustomFormat = "MM\'/\'dd\'/\'yyyy";
            this.dtpParam5DefaultValue.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpParam5DefaultValue.Location = new System.Drawing.Point(118, 140);
            this.dtpParam5DefaultValue.Name = "dtpParam5DefaultValue";
            this.dtpParam5DefaultValue.Size = new System.Drawing.Size(148, 21);
            this.dtpParam5DefaultValue.TabIndex = 72;
            // 
            // dtpParam1DefaultValue
            // 
            this.dtpParam1DefaultValue.CustomFormat = "MM\'/\'dd\'/\'yyyy";
            this.dtpParam1DefaultValue.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpParam1DefaultValue.Location = new System.Drawing.Point(118, 17);
            this.dtpParam1DefaultValue.Name = "dtpParam1DefaultValue";
            this.dtpParam1DefaultValue.Size = new System.Drawing.Size(150, 21);
            this.dtpParam1DefaultValue.TabIndex = 68;
            // 
            // freWizardHeader1
            // 
            this.freWizardHeader1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.freWizardHeader1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.freWizardHeader1.Dock = System.Windows.Forms.DockStyle.Top;
            this.freWizardHeader1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.freWizardHeader1.Image = global::Daldevel.RemoteDesktopManager.Properties.Resources.DataReportLarge;
            this.freWizardHeader1.Location = new System.Drawing.Point(0, 0);
            this.freWizardHeader1.Name = "freWizardHeader1";
            this.freWizardHeader1.Size = new System.Drawing.Size(454, 61);
            this.freWizardHeader1.SubTitle = "Please enter required information.";
            this.freWizardHeader1.TabIndex = 1;
            this.freWizardHeader1.TabStop = false;
            this.freWizardHeader1.Title = "Data Report Parameters";
            // 
            // horizontalPanel1
            // 
            this.horizontalPanel1.BackColor = System.Drawing.Color.Transparent;
            this.horizontalPanel1.Controls.Add(this.butCancel);
            this.horizontalPanel1.Controls.Add(this.butOk);
            this.horizontalPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalPanel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.horizontalPanel1.Location = new System.Drawing.Point(0, 255);
            this.horizontalPanel1.Name = "horizontalPanel1";
            this.horizontalPanel1.Size = new System.Drawing.Size(454, 38);
            this.horizontalPanel1.TabIndex = 20;
            // 
            // FrmPromptDataReportParameters
            // 
            this.AcceptButton = this.butOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(454, 293);
            this.Controls.Add(this.freWizardHeader1);
            this.Controls.Add(this.groupBox);
            this.Controls.Add(this.horizontalPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmPromptDataReportParameters";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Remote Desktop Manager";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmPromptDataReportParameters_FormClosing);
            this.groupBox.ResumeLayout(false);
            this.groupBox.PerformLayout();
            this.horizontalPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }


        #endregion
    }
}
