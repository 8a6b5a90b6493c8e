/*
 * Collects one device's serial settings in a modal dialog. Load binds each drop-down to a copy of
 * a shared list of name/value items, and OK reads the selected items back into a new
 * DeviceCommParams and closes the dialog. The public field is filled only when the address box is
 * non-empty after trimming, so callers should read it only after an OK result.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using Com.DrasaRen.SensorOneSetSDI12.Common;
using Com.DrasaRen.SensorOneSetSDI12.Properties;

namespace Com.DrasaRen.SensorOneSetSDI12.GUI
{
    /// <summary>
    /// Modal dialog that asks for the port, line settings, timeout, retry count and SDI-12 address
    /// of one device. The choices come from Constant's lists; deviceCommParams is filled on OK.
    /// </summary>
    public partial class FormDeviceCommParams : Form
    {
        /// <summary>
        /// Stays null after Cancel unless a caller set it beforehand.
        /// </summary>
        public DeviceCommParams deviceCommParams = null;

        public FormDeviceCommParams()
        {
            InitializeComponent();
        }

        private void FormDeviceCommParams_Load(object sender, EventArgs e)
        {
            BindList(comboBoxCommPort, Constant.commPorts);
            BindList(comboBoxBaudrate, Constant.commBaudrate);
            BindList(comboBoxProtocol, Constant.commProtocol);
            BindList(comboBoxDatabits, Constant.commDatabits);
            BindList(comboBoxParity, Constant.commParity);
            BindList(comboBoxStopbits, Constant.commStopbits);
            BindList(comboBoxTimeout, Constant.commTimeouts);
            BindList(comboBoxRetryCount, Constant.commRetryCounts);
        }

        private static void BindList(ComboBox comboBox, System.Collections.ArrayList list)
        {
            // A shallow copy, so drop-downs bound to the same Constant list don't share one
            // selection through the form's binding context; the items themselves are still shared.
            comboBox.DataSource = list.Clone();
            comboBox.DisplayMember = "Name";
            comboBox.ValueMember = "Value";
        }

        private static int SelectedValue(ComboBox comboBox)
        {
            // Needs a selection: on an empty list SelectedItem is null and this throws.
            return ((DataItem)comboBox.SelectedItem).value;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            string address = textBoxSdi12Address.Text.Trim();
            // Whitespace alone trims to empty and is rejected; the designer's MaxLength of 1 keeps
            // the address to one character.
            if (address.Length == 0)
            {
                MessageBox.Show(Resources.INFO_SDI12ADDRESS_EMPTY);
                return;
            }

            DeviceCommParams p = new DeviceCommParams();
            p.sdi12Address = address;
            // The port keeps its name, such as "COM3"; the list's value is only its index.
            p.commPort = comboBoxCommPort.Text;
            p.commBaudrate = SelectedValue(comboBoxBaudrate);
            p.commProtocol = SelectedValue(comboBoxProtocol);
            p.commDatabits = SelectedValue(comboBoxDatabits);
            // The cast does not check the number, so the list values must match Parity's and
            // StopBits' own numbers.
            p.commParity = (Parity)SelectedValue(comboBoxParity);
            p.commStopbits = (StopBits)SelectedValue(comboBoxStopbits);
            p.commTimeout = SelectedValue(comboBoxTimeout);
            p.commRetryCount = SelectedValue(comboBoxRetryCount);
            deviceCommParams = p;
            // Setting DialogResult closes a modal form, so nothing after this runs in the dialog.
            this.DialogResult = DialogResult.OK;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
