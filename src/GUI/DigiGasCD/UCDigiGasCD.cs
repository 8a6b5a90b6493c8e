/*
 * Hosts the configuration and monitoring panel for one SDI-12 gas sensor as a WinForms user
 * control that talks to the device through a CommSrviceDigiGasCD running on its own thread. Button
 * handlers check the form input and queue CommRequest objects on that service. Replies come back
 * through the MessageSend event, are moved onto the UI thread with Invoke and are dispatched by
 * command in Message, which fills text boxes and combo boxes and writes the status line. Starting
 * communication creates the service and queues a full parameter read. Stop ends the service and
 * clears the stored port settings. Most request helpers assume the service exists, so their
 * callers check IsRunning first.
 */
using Com.DrasaRen.SensorOneSetSDI12.Common;
using Com.DrasaRen.SensorOneSetSDI12.GUI;
using Com.DrasaRen.SensorOneSetSDI12.Properties;
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;

namespace Com.DrasaRen.SensorOneSetSDI12.GUI.DigiGasCD
{
    /// <summary>
    /// Registers itself with CommPortManager as a closeable window in both constructors. The
    /// commService field doubles as the running flag: it is set when communication starts and
    /// cleared by Stop.
    /// </summary>
    public class UCDigiGasCD : MyUserControl, ICommController
    {
        /// <summary>
        /// Heading shown in labelSensorType on load. Only the typed constructor sets it, so the
        /// parameterless constructor leaves it null.
        /// </summary>
        private string title;
        /// <summary>
        /// Selects the branches in Load, in Message's GET_R9 case and in FillDeviceInfo. With the
        /// parameterless constructor it keeps the enum's default value.
        /// </summary>
        private ENUM_SENSOR_TYPECODE sensorTypeCode;

        /// <summary>
        /// Win32 GetFocus returns the handle of the window that has keyboard focus in the calling
        /// thread's queue, or zero when there is none. GetFocusedControl maps that handle back to a
        /// WinForms control.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetFocus", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        internal static extern IntPtr GetFocus();

        /// <summary>
        /// Assigning through the property also rebuilds the connection summary text via
        /// setCommParams, so the value must be non-null. Writing the public field directly skips
        /// that refresh.
        /// </summary>
        public DeviceCommParams DeviceCommParams
        {
            get
            {
                return this.deviceCommParams;
            }
            set
            {
                this.deviceCommParams = value;
                this.setCommParams();
            }
        }
        /// <summary>
        /// Port settings used to build the next service. Null means none has been chosen yet, which
        /// makes buttonStartComm_Click open the settings dialog. Stop resets it to null.
        /// </summary>
        public DeviceCommParams deviceCommParams = null;
        /// <summary>
        /// Current communication service. It is non-null from a successful start until Stop, and
        /// IsRunning reports exactly that. Helpers that use it without checking throw if they are
        /// called while it is null.
        /// </summary>
        private CommSrviceDigiGasCD commService = null;
        /// <summary>
        /// Counter for the four-digit position of the identity text built by FillDeviceInfo. It
        /// lives only in memory, so every new control starts again at 0.
        /// </summary>
        private short serial_nbr = 0;


        /// <summary>
        /// Designer container, released in Dispose when it is present.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Signature used with Invoke so that Message runs on the UI thread with the event
        /// arguments.
        /// </summary>
        public delegate void MessageHandler(MessageEventArgs e);

        public UCDigiGasCD()
        {
            this.InitializeComponent();
            CommPortManager.GetInstance().AddCloseableWindow(this);
        }
        /// <summary>
        /// Does the same setup as the parameterless constructor, then records the sensor type. For
        /// the DigiGasCD type it also loads the localized heading; for any other type code, title
        /// stays null.
        /// </summary>
        public UCDigiGasCD(ENUM_SENSOR_TYPECODE sensorTypeCode)
        {
            this.InitializeComponent();
            CommPortManager.GetInstance().AddCloseableWindow(this);
            this.sensorTypeCode = sensorTypeCode;
            switch (sensorTypeCode)
            {
                case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_DigiGasCD:
                    this.title = Resources.ResourceManager.GetString("INFO_TITLE_DIGIGAS_CD");
                    
                    break;
            }
        }

        /// <summary>
        /// Evaluates a cubic in the raw count and returns its square, so the result is never
        /// negative. Example: 1000 gives 2.887 - 20.8 + 52.76 - 43.39 = -8.543, and squaring that
        /// gives about 72.98.
        /// </summary>
        private double caculateEpsilonFromCalibratedRawCountsVWC(double rawCountsVWC)
        {
            double gx = 2.887e-09 * Math.Pow(rawCountsVWC, 3) - 2.08e-05 * Math.Pow(rawCountsVWC, 2) + 0.05276 * Math.Pow(rawCountsVWC, 1) - 43.39;
            double gxSquare = Math.Pow(gx, 2);
            return gxSquare;
        }

        /// <summary>
        /// Starts communication. It stops other controllers, makes sure port settings exist,
        /// creates the service and its worker thread, then queues the initial parameter reads and
        /// switches the buttons and progress bar to the running state.
        /// </summary>
        private void buttonStartComm_Click(object sender, EventArgs e)
        {
            // Asks the port manager, which the constructors registered this control with, to stop
            // all communication controllers before a new service is created.
            CommPortManager.GetInstance().StopAllCommController();
            // Without stored settings the user must confirm the dialog. Cancelling returns before
            // any service or thread is created, so the control stays stopped.
            if (this.deviceCommParams == null)
            {
                FormDeviceCommParams childForm = new FormDeviceCommParams();
                if (System.Windows.Forms.DialogResult.OK == childForm.ShowDialog())
                {
                    this.deviceCommParams = childForm.deviceCommParams;
                    this.setCommParams();
                }
                else
                {
                    return;
                }
            }
            // Each start builds a fresh service from the current settings. The handler is attached
            // before the thread starts, so any message DoWork raises already finds it.
            this.commService = new CommSrviceDigiGasCD(this.deviceCommParams);
            this.commService.MessageSend += new CommSrviceDigiGasCD.MessageEventHandler(_subthread_MessageSend);
            // The service's DoWork runs on this separate thread. Replies reach the form only
            // through the MessageSend event.
            Thread worker = new Thread(this.commService.DoWork);
            // The worker's UI culture follows the language setting: index 0 selects zh-CN and any
            // other value selects en-US. This decides which localized resources are returned to
            // lookups made on that thread.
            int iLanguageIdx = Settings.Default.LANGUAGE_IDX;
            if (iLanguageIdx == 0)
            {
                worker.CurrentUICulture = new System.Globalization.CultureInfo("zh-CN");
            } else
            {
                worker.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
            }
            worker.Name = "CommServiceMTSDI";
            worker.Start();
            // Spins until the new thread reports itself alive, so the requests queued below are
            // added only after the worker has started.
            while (!worker.IsAlive)
            {
            }

            // Queues the reads that fill the form with the device's current values.
            RefreshDeviceParams();


            this.RefreshDeviceParams();
            // While running, Start is disabled and Stop is enabled, and the marquee bar signals
            // activity. Stop reverses all three.
            this.buttonStartComm.Enabled = false;
            this.buttonStopComm.Enabled = true;
            this.progressBar.Style = ProgressBarStyle.Marquee;

        }

        /// <summary>
        /// Queues reads for address, identity, user serial number, measured values, temperature
        /// unit, the three offsets, warm-up time and auto-calibration. ADI, sensor type and
        /// temperature sensor are not part of it. Callers must have a running service: GetAddress
        /// and GetSN check and show a message, but the other helpers use commService without a
        /// check.
        /// </summary>
        private void RefreshDeviceParams()
        {
            this.GetAddress();
            this.GetID();
            this.GetSN();
            this.GetR9();

            this.GetTempUnit();

            this.GetTempCalib();
            this.GetHumiCalib();
            this.GetCO2Calib();
            this.GetWUT();
            this.GetAutoCalib();
        }

        private void buttonStopComm_Click(object sender, EventArgs e)
        {
            this.Stop();
        }

        /// <summary>
        /// Prepares the form when it is first shown. It binds the five combo boxes, sets the
        /// default force-calibration value, shows the stopped state and hides the factory-only
        /// controls.
        /// </summary>
        private void UCDigiGasCD_Load(object sender, EventArgs e)
        {
            // Each combo is bound to a Clone of a list in DigiGasCDDataModel. It shows the Name
            // property and returns the Value property as SelectedValue.
            this.comboBoxADI.DataSource = DigiGasCDDataModel.adiEn.Clone();
            this.comboBoxADI.DisplayMember = "Name";
            this.comboBoxADI.ValueMember = "Value";
            // SelectedIndex -1 leaves the box empty, so SelectedValue is null. The matching Set
            // handlers then return without sending until the user picks a value or a read fills
            // one in.
            this.comboBoxADI.SelectedIndex = -1;

            this.comboBoxTempSensor.DataSource = DigiGasCDDataModel.tempSensor.Clone();
            this.comboBoxTempSensor.DisplayMember = "Name";
            this.comboBoxTempSensor.ValueMember = "Value";
            this.comboBoxTempSensor.SelectedIndex = -1;

            this.comboBoxSensorType.DataSource = DigiGasCDDataModel.sensorType.Clone();
            this.comboBoxSensorType.DisplayMember = "Name";
            this.comboBoxSensorType.ValueMember = "Value";
            this.comboBoxSensorType.SelectedIndex = -1;

            this.comboBoxTempUnit.DataSource = DigiGasCDDataModel.tempUnit.Clone();
            this.comboBoxTempUnit.DisplayMember = "Name";
            this.comboBoxTempUnit.ValueMember = "Value";
            this.comboBoxTempUnit.SelectedIndex = -1;

            this.comboBoxAutoCalib.DataSource = DigiGasCDDataModel.autoCalib.Clone();
            this.comboBoxAutoCalib.DisplayMember = "Name";
            this.comboBoxAutoCalib.ValueMember = "Value";
            this.comboBoxAutoCalib.SelectedIndex = -1;

            // Default shown for force calibration. Both force-calibration handlers parse this box
            // and reject values above 5000.
            this.textBoxForceCalib.Text = "400";

            // Stopped state: only Start can be used until communication runs.
            this.buttonStartComm.Enabled = true;
            this.buttonStopComm.Enabled = false;
            this.progressBar.Style = ProgressBarStyle.Blocks;

            this.labelSensorType.Text = title;
            switch (sensorTypeCode)
            {
                case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_DigiGasCD:
                    break;
            }

            // Hides the factory group and the identity-writing buttons and disables both identity
            // boxes. Those boxes are then filled only by GET_ID replies or by FillDeviceInfo.
            this.groupBoxFactoryConfig.Visible = false;
            this.textBoxSensorInfo.Enabled = false;
            this.textBoxSensorVersion.Enabled = false;
            this.buttonFillModInfo.Visible = false;
            this.buttonSetSensorInfo.Visible = false;
        }

        /// <summary>
        /// Returns the shortest text that follows startString and comes before endString. A
        /// lookbehind and a lookahead keep both markers out of the value, and both markers are
        /// regex pattern text. Example: "0TUNIT=C\r\n" with "TUNIT=" and "\r\n" gives "C". When
        /// nothing matches, Match.Value is an empty string.
        /// </summary>
        public static string StringMatch_MidStr(string origString, string startString, string endString)
        {
            // Singleline lets the lazy middle part span line breaks. The lazy quantifier stops at
            // the first endString after the start.
            Regex reg = new Regex("(?<=(" + startString + "))[.\\s\\S]*?(?=(" + endString + "))", RegexOptions.Multiline | RegexOptions.Singleline);
            return reg.Match(origString).Value;
        }

        /// <summary>
        /// Runs on the worker thread when the service raises MessageSend. Invoke runs Message on
        /// the UI thread and waits until it returns, so the worker is held while Message runs,
        /// including any message box it opens. Exceptions thrown inside Message come back through
        /// Invoke and end in the empty catch, as do Invoke errors once the control is gone.
        /// </summary>
        private void _subthread_MessageSend(object sender, MessageEventArgs e)
        {
            try
            {
                UCDigiGasCD.MessageHandler handler = new UCDigiGasCD.MessageHandler(this.Message);
                this.Invoke(handler, new object[]
                {
                    e
                });
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Writes the time-stamped status and repeats it in a modal message box. The Set replies
        /// use this, so the user must acknowledge each result before the worker's Invoke returns.
        /// </summary>
        private void SetCurrentStatusAndShowMessage(string message)
        {
            this.textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
            MessageBox.Show(this.textBoxCurrentStatus.Text);
        }

        /// <summary>
        /// Replaces the status line with the message, prefixed by the current local time in
        /// DateTime's default text form. The previous status is overwritten, not appended to.
        /// </summary>
        private void SetCurrentStatus(string message)
        {
            this.textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
        }
        
        /// <summary>
        /// Handles one reply on the UI thread. It counts the reply, colours the status box by
        /// errorCode, then dispatches on the command. Every case logs the raw request and response
        /// through the base class before parsing. Several Set cases queue the matching Get
        /// afterwards, success or not, so the form shows the device's actual value. Commands
        /// without a case only change the counters and the colour.
        /// </summary>
        public void Message(MessageEventArgs e)
        {
            // Every reply counts toward the total. A non-zero errorCode also counts as a failure.
            IncreaseCommCountTotal();
            CommResponse response = e.commRespose;
            // The reply's integer command code is read as this sensor's command enum.
            ENUM_COMMAND_DigiGasCD command = (ENUM_COMMAND_DigiGasCD)response.command;
            // Red marks a failed exchange and light green a successful one. The colour stays until
            // the next reply.
            if (response.errorCode != 0)
            {
                this.textBoxCurrentStatus.BackColor = System.Drawing.Color.Red;
                IncreaseCommCountFail();
            }
            else
            {
                this.textBoxCurrentStatus.BackColor = System.Drawing.Color.LightGreen;
            }
            switch (command)
            {
                // Measured values: each signed number in the reply is taken in order. The first
                // eight go to raw and calibrated CO2, temperature, humidity and dew point.
                case ENUM_COMMAND_DigiGasCD.GET_R9:
                    base.ShowSDI12CommLog("Request：  " + response.sdi12Request);
                    base.ShowSDI12CommLog("Respons：  " + response.sdi12Response);
                    if (response.errorCode != 0)
                    {
                        string info = Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_FAIL");
                        this.SetCurrentStatus(info + "\t" + response.errorText);
                    }
                    else
                    {
                        String strReturn = response.sdi12Response;
                        // Matches a + or - sign followed by digits, optional dots and more digits.
                        // A leading address without a sign is therefore not matched. Example:
                        // "0+412.5+405.0+23.10" yields "+412.5", "+405.0" and "+23.10".
                        Regex regex = new Regex(@"[+-]([0-9]{1,}\.{0,}[0-9]{0,})");

                        MatchCollection mcs = regex.Matches(strReturn);
                        int nCnt = 0;
                        switch (sensorTypeCode)
                        {
                            case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_DigiGasCD:
                                // Matches beyond the eighth are ignored. With fewer matches, the
                                // remaining boxes keep their previous text.
                                foreach (Match mt in mcs)
                                {
                                    if (nCnt == 0)
                                    {
                                        this.textBoxMsvCO2.Text = mt.Value;
                                    }
                                    if (nCnt == 1)
                                    {
                                        this.textBoxMsvCO2Calibed.Text = mt.Value;
                                    }
                                    if (nCnt == 2)
                                    {
                                        this.textBoxMsvTemperature.Text = mt.Value;
                                    }
                                    if (nCnt == 3)
                                    {
                                        this.textBoxMsvTemperatureCalibed.Text = mt.Value;
                                    }
                                    if (nCnt == 4)
                                    {
                                        this.textBoxMsvHumidity.Text = mt.Value;
                                    }
                                    if (nCnt == 5)
                                    {
                                        this.textBoxMsvHumidityCalibed.Text = mt.Value;
                                    }
                                    if (nCnt == 6)
                                    {
                                        this.textBoxMsvDew.Text = mt.Value;
                                    }
                                    if (nCnt == 7)
                                    {
                                        this.textBoxMsvDewCalibed.Text = mt.Value;
                                    }

                                    nCnt++;
                                }
                                break;
                        }
                        // The success status is written even when the reply contained no numbers.
                        string info = Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_OK");
                        this.SetCurrentStatus(info + "\t" + response.errorText);
                    }
                    break;
                // Identity reply. It is shown split into fields in textBoxDeviceInfo, and the
                // model version also goes into textBoxSensorVersion, which FillDeviceInfo reads.
                case ENUM_COMMAND_DigiGasCD.GET_ID:
                    base.ShowSDI12CommLog("Request：  " + response.sdi12Request);
                    base.ShowSDI12CommLog("Respons：  " + response.sdi12Response);
                    if (response.errorCode != 0)
                    {

                        this.SetCurrentStatus(ResourcesMTSeries.ResourceManager.GetString("INFO_READ_DEVICEID_FAIL") + "\t" + response.errorText);
                    }
                    else
                    {
                        String info = response.sdi12Response;
                        // The identity reply is cut at fixed columns. Index 0 is skipped. Then
                        // come 2 chars of SDI-12 version, 8 of vendor id, 6 of model number
                        // and 3 of model version, and the serial number runs from index 20 to the
                        // end. A reply shorter than 20 characters throws here.
                        String sdi12Version = info.Substring(1, 2).Trim();
                        String vendorId = info.Substring(3, 8).Trim();
                        String modelNoStr = info.Substring(11, 6).Trim();
                        String modelVersionStr = info.Substring(17, 3).Trim();
                        String serialNoStr = info.Substring(20).Trim();

                        // Example: model "DGGCD", version "6.1", SDI-12 version "13" and serial
                        // "123" give "DGGCD-V6.1 (SDI12-V13) SN:123".
                        this.textBoxDeviceInfo.Text = String.Format("{0}-V{1} (SDI12-V{2}) SN:{3}", modelNoStr, modelVersionStr, sdi12Version, serialNoStr);
                        this.textBoxSensorVersion.Text = modelVersionStr;
                        // Substring(1) drops the same first character that the field split skips.
                        // The rest becomes the identity text that SetSensorInfo would send back.
                        this.textBoxSensorInfo.Text = info.Substring(1);
                        this.SetCurrentStatus(ResourcesMTSeries.ResourceManager.GetString("INFO_READ_DEVICEID_OK") + "\t" + response.errorText);

                        // Warns when the model number read from the device is not the short
                        // model number that Fill writes for this sensor type.
                        if (!"DGGCD".Equals(modelNoStr.Trim()))
                        {
                            // This replaces the success status written just above, so only the
                            // warning stays visible.
                            this.SetCurrentStatus(ResourcesMTSeries.ResourceManager.GetString("INFO_USE_PROPER_SENSOR_CONFIG") + "\t" + response.errorText);
                        }
                    }
                    break;
                // Unlock reply. Success queues the full parameter read again. The status texts
                // here are fixed Chinese strings rather than resources, so they do not follow the
                // language setting.
                case ENUM_COMMAND_DigiGasCD.SET_DEBUGEABLE:
                    base.ShowSDI12CommLog("Request：  " + response.sdi12Request);
                    base.ShowSDI12CommLog("Respons：  " + response.sdi12Response);
                    if (response.errorCode != 0)
                    {

                        this.SetCurrentStatus("设置解锁失败" + "\t" + response.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatus("设置解锁成功" + "\t" + response.errorText);
                        this.RefreshDeviceParams();
                    }
                    break;
                case ENUM_COMMAND_DigiGasCD.GET_TEMPUNIT:
                    base.ShowSDI12CommLog("Request：  " + response.sdi12Request);
                    base.ShowSDI12CommLog("Respons：  " + response.sdi12Response);
                    if (response.errorCode != 0)
                    {

                        this.SetCurrentStatus(ResourcesMTSeries.ResourceManager.GetString("INFO_GET_TEMPUNIT_FAIL") + "\t" + response.errorText);
                    }
                    else
                    {

                        this.SetCurrentStatus(ResourcesMTSeries.ResourceManager.GetString("INFO_GET_TEMPUNIT_OK") + "\t" + response.errorText);
                        // The appended line break gives StringMatch_MidStr an end marker when the
                        // reply has none.
                        string strResp = response.sdi12Response + "\r\n";
                        string res = StringMatch_MidStr(strResp, "TUNIT=", "\r\n");
                        // Only C and F are recognised. Any other value, such as K, leaves the
                        // combo and the unit labels as they were. The constants are used as list
                        // indexes here but compared with SelectedValue in buttonSetTempUnit_Click,
                        // so each must equal both its item's position and its value.
                        if ("C".Equals(res))
                        {
                            this.comboBoxTempUnit.SelectedIndex = DigiGasCDDataModel.CONST_TEMPUNIT_C;
                            this.labelUnitTemp.Text = "℃";
                            this.labelUnitDew.Text = "℃";
                        }
                        if ("F".Equals(res))
                        {
                            this.comboBoxTempUnit.SelectedIndex = DigiGasCDDataModel.CONST_TEMPUNIT_F;
                            this.labelUnitTemp.Text = "℉";
                            this.labelUnitDew.Text = "℉";
                        }
                    }
                    break;
                case ENUM_COMMAND_DigiGasCD.SET_TEMPUNIT:
                    base.ShowSDI12CommLog("Request：  " + response.sdi12Request);
                    base.ShowSDI12CommLog("Respons：  " + response.sdi12Response);
                    if (response.errorCode != 0)
                    {

                        this.SetCurrentStatusAndShowMessage(ResourcesMTSeries.ResourceManager.GetString("INFO_SET_TEMPUNIT_FAIL") + "\t" + response.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatusAndShowMessage(ResourcesMTSeries.ResourceManager.GetString("INFO_SET_TEMPUNIT_OK") + "\t" + response.errorText);
                    }
                    // Re-reads the unit after every set attempt, so even a failed set refreshes
                    // the combo with the device's value.
                    this.GetTempUnit();
                    break;
                case ENUM_COMMAND_DigiGasCD.GET_SN:
                    base.ShowSDI12CommLog("Request：  " + response.sdi12Request);
                    base.ShowSDI12CommLog("Respons：  " + response.sdi12Response);
                    if (response.errorCode != 0)
                    {

                        this.SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_USERSN_FAIL") + "\t" + response.errorText);
                    }
                    else
                    {

                        this.SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_USERSN_OK") + "\t" + response.errorText);
                        // Takes the text after SN= up to the line end. A reply without SN= leaves
                        // the box empty.
                        string strResp = response.sdi12Response + "\r\n";
                        string sn = StringMatch_MidStr(strResp, "SN=", "\r\n");
                        this.textBoxSN.Text = sn;                        
                    }
                    break;
                case ENUM_COMMAND_DigiGasCD.SET_SN:
                    base.ShowSDI12CommLog("Request：  " + response.sdi12Request);
                    base.ShowSDI12CommLog("Respons：  " + response.sdi12Response);
                    if (response.errorCode != 0)
                    {

                        this.SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_USERSN_FAIL") + "\t" + response.errorText);
                    }
                    else
                    {

                        this.SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_USERSN_OK") + "\t" + response.errorText);
                    }
                    // Re-reads the serial number whether or not the set succeeded.
                    this.GetSN();
                    break;
                case ENUM_COMMAND_DigiGasCD.GET_TEMPOFFSET:
                    base.ShowSDI12CommLog("Request：  " + response.sdi12Request);
                    base.ShowSDI12CommLog("Respons：  " + response.sdi12Response);
                    if (response.errorCode != 0)
                    {

                        this.SetCurrentStatus(ResourcesMTSeries.ResourceManager.GetString("INFO_GET_TEMPOFFSET_FAIL") + "\t" + response.errorText);
                    }
                    else
                    {

                        this.SetCurrentStatus(ResourcesMTSeries.ResourceManager.GetString("INFO_GET_TEMPOFFSET_OK") + "\t" + response.errorText);
                        // Offset replies are parsed by position. The first two characters are
                        // dropped, the rest is trimmed and split on '=', and the text after the
                        // first '=' is shown. Example: "00TOFF=+1.50" becomes "TOFF=+1.50" and
                        // shows "+1.50". A reply without '=' throws when resps[1] is read, and
                        // that exception travels back through Invoke.
                        string strResp = response.sdi12Response;
                        strResp = strResp.Substring(2);
                        string[] resps = strResp.Trim().Split('=');
                        this.textBoxTOffset.Text = resps[1];
                    }
                    break;
                // Offset sets do not re-read the value afterwards. Only the message box reports
                // the result.
                case ENUM_COMMAND_DigiGasCD.SET_TEMPOFFSET:
                    base.ShowSDI12CommLog("Request：  " + response.sdi12Request);
                    base.ShowSDI12CommLog("Respons：  " + response.sdi12Response);
                    if (response.errorCode != 0)
                    {

                        this.SetCurrentStatusAndShowMessage(ResourcesMTSeries.ResourceManager.GetString("INFO_SET_TEMPOFFSET_FAIL") + "\t" + response.errorText);
                    }
                    else
                    {

                        this.SetCurrentStatusAndShowMessage(ResourcesMTSeries.ResourceManager.GetString("INFO_SET_TEMPOFFSET_OK") + "\t" + response.errorText);
                    }
                    break;

                case ENUM_COMMAND_DigiGasCD.GET_HUMIOFFSET:
                    base.ShowSDI12CommLog("Request：  " + response.sdi12Request);
                    base.ShowSDI12CommLog("Respons：  " + response.sdi12Response);
                    if (response.errorCode != 0)
                    {

                        this.SetCurrentStatus(ResourcesMTSeries.ResourceManager.GetString("INFO_GET_HUMIOFFSET_FAIL") + "\t" + response.errorText);
                    }
                    else
                    {

                        this.SetCurrentStatus(ResourcesMTSeries.ResourceManager.GetString("INFO_GET_HUMIOFFSET_OK") + "\t" + response.errorText);
                        // Parsed the same way as the temperature offset reply: the first two
                        // characters are dropped and the text after the first '=' is shown.
                        string strResp = response.sdi12Response;
                        strResp = strResp.Substring(2);
                        string[] resps = strResp.Trim().Split('=');
                        this.textBoxHumiOffset.Text = resps[1];
                    }
                    break;
                case ENUM_COMMAND_DigiGasCD.SET_HUMIOFFSET:
                    base.ShowSDI12CommLog("Request：  " + response.sdi12Request);
                    base.ShowSDI12CommLog("Respons：  " + response.sdi12Response);
                    if (response.errorCode != 0)
                    {

                        this.SetCurrentStatusAndShowMessage(ResourcesMTSeries.ResourceManager.GetString("INFO_SET_HUMIOFFSET_FAIL") + "\t" + response.errorText);
                    }
                    else
                    {

                        this.SetCurrentStatusAndShowMessage(ResourcesMTSeries.ResourceManager.GetString("INFO_SET_HUMIOFFSET_OK") + "\t" + response.errorText);
                    }
                    break;

                case ENUM_COMMAND_DigiGasCD.GET_CO2OFFSET:
                    base.ShowSDI12CommLog("Request：  " + response.sdi12Request);
                    base.ShowSDI12CommLog("Respons：  " + response.sdi12Response);
                    if (response.errorCode != 0)
                    {

                        this.SetCurrentStatus(ResourcesMTSeries.ResourceManager.GetString("INFO_GET_CO2OFFSET_FAIL") + "\t" + response.errorText);
                    }
                    else
                    {

                        this.SetCurrentStatus(ResourcesMTSeries.ResourceManager.GetString("INFO_GET_CO2OFFSET_OK") + "\t" + response.errorText);
                        // Same positional parsing as the other offset replies. A reply without '='
                        // throws on resps[1].
                        string strResp = response.sdi12Response;
                        strResp = strResp.Substring(2);
                        string[] resps = strResp.Trim().Split('=');
                        this.textBoxCO2Offset.Text = resps[1];
                    }
                    break;
                case ENUM_COMMAND_DigiGasCD.SET_CO2OFFSET:
                    base.ShowSDI12CommLog("Request：  " + response.sdi12Request);
                    base.ShowSDI12CommLog("Respons：  " + response.sdi12Response);
                    if (response.errorCode != 0)
                    {

                        this.SetCurrentStatusAndShowMessage(ResourcesMTSeries.ResourceManager.GetString("INFO_SET_CO2OFFSET_FAIL") + "\t" + response.errorText);
                    }
                    else
                    {

                        this.SetCurrentStatusAndShowMessage(ResourcesMTSeries.ResourceManager.GetString("INFO_SET_CO2OFFSET_OK") + "\t" + response.errorText);
                    }
                    break;

                case ENUM_COMMAND_DigiGasCD.GET_WUT:
                    base.ShowSDI12CommLog("Request：  " + response.sdi12Request);
                    base.ShowSDI12CommLog("Respons：  " + response.sdi12Response);
                    if (response.errorCode != 0)
                    {

                        this.SetCurrentStatus(ResourcesMTSeries.ResourceManager.GetString("INFO_GET_WUT_FAIL") + "\t" + response.errorText);
                    }
                    else
                    {

                        this.SetCurrentStatus(ResourcesMTSeries.ResourceManager.GetString("INFO_GET_WUT_OK") + "\t" + response.errorText);
                        // Warm-up time uses the same positional parsing. The text is shown as
                        // received, without a range check.
                        string strResp = response.sdi12Response;
                        strResp = strResp.Substring(2);
                        string[] resps = strResp.Trim().Split('=');
                        this.textBoxWUT.Text = resps[1];
                    }
                    break;
                case ENUM_COMMAND_DigiGasCD.SET_WUT:
                    base.ShowSDI12CommLog("Request：  " + response.sdi12Request);
                    base.ShowSDI12CommLog("Respons：  " + response.sdi12Response);
                    if (response.errorCode != 0)
                    {

                        this.SetCurrentStatusAndShowMessage(ResourcesMTSeries.ResourceManager.GetString("INFO_SET_WUT_FAIL") + "\t" + response.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatusAndShowMessage(ResourcesMTSeries.ResourceManager.GetString("INFO_SET_WUT_OK") + "\t" + response.errorText);
                    }
                    break;


                // Auto-calibration reply. The setting is matched against the item values rather
                // than the list positions.
                case ENUM_COMMAND_DigiGasCD.GET_AUTOCALIB:
                    base.ShowSDI12CommLog("Request：  " + response.sdi12Request);
                    base.ShowSDI12CommLog("Respons：  " + response.sdi12Response);
                    if (response.errorCode != 0)
                    {

                        this.SetCurrentStatus(ResourcesMTSeries.ResourceManager.GetString("INFO_GET_AUTOCALIB_FAIL") + "\t" + response.errorText);
                    }
                    else
                    {

                        this.SetCurrentStatus(ResourcesMTSeries.ResourceManager.GetString("INFO_GET_AUTOCALIB_OK") + "\t" + response.errorText);
                        string strResp = response.sdi12Response + "\r\n";
                        string res = StringMatch_MidStr(strResp, "AUTOCALIB=", "\r\n");

                        // "0" selects the disable item and "1" selects the enable item by value.
                        // Any other value leaves the selection unchanged.
                        if ("0".Equals(res))
                        {
                            this.comboBoxAutoCalib.SelectedValue = DigiGasCDDataModel.CONST_AUTOCALIB_DISABLE;
                        }

                        if ("1".Equals(res))
                        {
                            this.comboBoxAutoCalib.SelectedValue = DigiGasCDDataModel.CONST_AUTOCALIB_ENABLE;
                        }
                    }
                    break;
                case ENUM_COMMAND_DigiGasCD.SET_AUTOCALIB:
                    base.ShowSDI12CommLog("Request：  " + response.sdi12Request);
                    base.ShowSDI12CommLog("Respons：  " + response.sdi12Response);
                    if (response.errorCode != 0)
                    {

                        this.SetCurrentStatusAndShowMessage(ResourcesMTSeries.ResourceManager.GetString("INFO_SET_AUTOCALIB_FAIL") + "\t" + response.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatusAndShowMessage(ResourcesMTSeries.ResourceManager.GetString("INFO_SET_AUTOCALIB_OK") + "\t" + response.errorText);
                    }
                    break;


                // Both force-calibration commands share this handling. Unlike most Set cases, they
                // queue no read afterwards.
                case ENUM_COMMAND_DigiGasCD.SET_FORCECALIB:
                case ENUM_COMMAND_DigiGasCD.SET_FORCECALIBEX:
                    base.ShowSDI12CommLog("Request：  " + response.sdi12Request);
                    base.ShowSDI12CommLog("Respons：  " + response.sdi12Response);
                    if (response.errorCode != 0)
                    {

                        this.SetCurrentStatusAndShowMessage(ResourcesMTSeries.ResourceManager.GetString("INFO_SET_FORCECALIB_FAIL") + "\t" + response.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatusAndShowMessage(ResourcesMTSeries.ResourceManager.GetString("INFO_SET_FORCECALIB_OK") + "\t" + response.errorText);
                    }
                    break;
                // Both reset commands report their result the same way and queue no follow-up
                // read.
                case ENUM_COMMAND_DigiGasCD.SET_RESETCALIB:
                case ENUM_COMMAND_DigiGasCD.SET_RESETCALIBEX:
                    base.ShowSDI12CommLog("Request：  " + response.sdi12Request);
                    base.ShowSDI12CommLog("Respons：  " + response.sdi12Response);
                    if (response.errorCode != 0)
                    {

                        this.SetCurrentStatusAndShowMessage(ResourcesMTSeries.ResourceManager.GetString("INFO_SET_RESETCALIB_FAIL") + "\t" + response.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatusAndShowMessage(ResourcesMTSeries.ResourceManager.GetString("INFO_SET_RESETCALIB_OK") + "\t" + response.errorText);
                    }
                    break;
                case ENUM_COMMAND_DigiGasCD.GET_SENSORTYPE:
                    base.ShowSDI12CommLog("Request：  " + response.sdi12Request);
                    base.ShowSDI12CommLog("Respons：  " + response.sdi12Response);
                    if (response.errorCode != 0)
                    {

                        this.SetCurrentStatus("读取传感器类型失败" + "\t" + response.errorText);
                    }
                    else
                    {

                        this.SetCurrentStatus("读取传感器类型成功" + "\t" + response.errorText);
                        string strResp = response.sdi12Response;
                        strResp = strResp.Substring(2);
                        string[] resps = strResp.Trim().Split('=');
                        // Only "0" is mapped, to the DigiGasCD entry chosen by index. Any other
                        // value leaves the combo unchanged without a message. A reply without '='
                        // throws on resps[1].
                        if ("0".Equals(resps[1]))
                        {
                            this.comboBoxSensorType.SelectedIndex = DigiGasCDDataModel.CONST_SENSORTYPE_DigiGasCD;
                        }
                    }
                    break;
                case ENUM_COMMAND_DigiGasCD.SET_SENSORTYPE:
                    base.ShowSDI12CommLog("Request：  " + response.sdi12Request);
                    base.ShowSDI12CommLog("Respons：  " + response.sdi12Response);
                    if (response.errorCode != 0)
                    {

                        this.SetCurrentStatus("设置传感器类型失败" + "\t" + response.errorText);
                    }
                    else
                    {
                        // Success shows a message box before the status is written, while failure
                        // only sets the status. A type read is queued in both cases.
                        MessageBox.Show("设置传感器类型成功" + "\t");
                        this.SetCurrentStatus("设置传感器类型成功" + "\t" + response.errorText);
                    }
                    this.GetSensorType();
                    break;
                case ENUM_COMMAND_DigiGasCD.GET_TEMPSENSOR:
                    base.ShowSDI12CommLog("Request：  " + response.sdi12Request);
                    base.ShowSDI12CommLog("Respons：  " + response.sdi12Response);
                    if (response.errorCode != 0)
                    {

                        this.SetCurrentStatus("读取温度传感器类型失败" + "\t" + response.errorText);
                    }
                    else
                    {

                        this.SetCurrentStatus("读取温度传感器类型成功" + "\t" + response.errorText);
                        string strResp = response.sdi12Response;
                        strResp = strResp.Substring(2);
                        string[] resps = strResp.Trim().Split('=');
                        // Unlike the sensor-type reply, any value other than "0" is reported in a
                        // message box.
                        if ("0".Equals(resps[1]))
                        {
                            this.comboBoxTempSensor.SelectedIndex = DigiGasCDDataModel.CONST_TEMPSENSOR_NTC;
                        }
                        else
                        {
                            MessageBox.Show("温度传感器类型值异常");
                        }
                    }
                    break;
                case ENUM_COMMAND_DigiGasCD.SET_TEMPSENSOR:
                    base.ShowSDI12CommLog("Request：  " + response.sdi12Request);
                    base.ShowSDI12CommLog("Respons：  " + response.sdi12Response);
                    if (response.errorCode != 0)
                    {

                        this.SetCurrentStatus("设置温度传感器类型失败" + "\t" + response.errorText);
                    }
                    else
                    {
                        MessageBox.Show("设置温度传感器类型成功" + "\t");
                        this.SetCurrentStatus("设置温度传感器类型成功" + "\t" + response.errorText);
                    }
                    this.GetTempSensor();
                    break;
                // ADIEN reply. Here a read failure also opens a message box, unlike most Get
                // cases.
                case ENUM_COMMAND_DigiGasCD.GET_ADIEN:
                    base.ShowSDI12CommLog("Request：  " + response.sdi12Request);
                    base.ShowSDI12CommLog("Respons：  " + response.sdi12Response);
                    if (response.errorCode != 0)
                    {

                        this.SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_GET_ADIEN_FAIL") + "\t" + response.errorText);
                    }
                    else
                    {

                        this.SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_ADIEN_OK") + "\t" + response.errorText);
                        string strResp = response.sdi12Response + "\r\n";
                        string res = StringMatch_MidStr(strResp, "ADIEN=", "\r\n");

                        // "0" and "1" select the disable and enable items by value. Anything else,
                        // including an empty match, shows an error box.
                        if ("0".Equals(res))
                        {
                            this.comboBoxADI.SelectedValue = DigiGasCDDataModel.CONST_ADI_DISABLE;
                        }
                        else if ("1".Equals(res))
                        {
                            this.comboBoxADI.SelectedValue = DigiGasCDDataModel.CONST_ADI_ENABLE;

                        }
                        else
                        {
                            MessageBox.Show(Resources.ResourceManager.GetString("INFO_ADIEN_VALUE_ERROR"));
                        }
                    }
                    break;
                case ENUM_COMMAND_DigiGasCD.SET_ADIEN:
                    base.ShowSDI12CommLog("Request：  " + response.sdi12Request);
                    base.ShowSDI12CommLog("Respons：  " + response.sdi12Response);
                    if (response.errorCode != 0)
                    {

                        this.SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_ADIEN_FAIL") + "\t" + response.errorText);
                    }
                    else
                    {

                        this.SetCurrentStatusAndShowMessage(Resources.ResourceManager.GetString("INFO_SET_ADIEN_OK") + "\t" + response.errorText);
                    }
                    // Re-reads the ADI setting after every write attempt.
                    this.GetADIEN();
                    break;
                case ENUM_COMMAND_DigiGasCD.SET_ADDRESS:
                    base.ShowSDI12CommLog("Request：  " + response.sdi12Request);
                    base.ShowSDI12CommLog("Respons：  " + response.sdi12Response);
                    if (response.errorCode != 0)
                    {

                        this.SetCurrentStatusAndShowMessage(ResourcesMTSeries.ResourceManager.GetString("INFO_SET_SDI12ADDRESS_FAIL") + "\t" + response.errorText);
                    }
                    else
                    {

                        this.SetCurrentStatusAndShowMessage(ResourcesMTSeries.ResourceManager.GetString("INFO_SET_SDI12ADDRESS_OK") + "\t" + response.errorText);
                        // The reply text becomes the stored address in deviceCommParams, and
                        // setCommParams rebuilds the summary so it shows the new address.
                        deviceCommParams.sdi12Address = response.sdi12Response;
                        this.setCommParams();
                    }
                    break;
                case ENUM_COMMAND_DigiGasCD.GET_ADDRESS:
                    base.ShowSDI12CommLog("Request：  " + response.sdi12Request);
                    base.ShowSDI12CommLog("Respons：  " + response.sdi12Response);
                    if (response.errorCode != 0)
                    {

                        this.SetCurrentStatusAndShowMessage(ResourcesMTSeries.ResourceManager.GetString("INFO_GET_SDI12ADDRESS_FAIL") + "\t" + response.errorText);
                    }
                    else
                    {

                        this.SetCurrentStatus(ResourcesMTSeries.ResourceManager.GetString("INFO_GET_SDI12ADDRESS_OK") + "\t" + response.errorText);
                        // The whole reply text is shown as the address. The same box is also the
                        // source for the next SET_ADDRESS and GET_ADDRESS requests.
                        this.textBoxAddress.Text = response.sdi12Response;
                    }
                    break;
                case ENUM_COMMAND_DigiGasCD.SET_SENSORINFO:
                    base.ShowSDI12CommLog("Request：  " + response.sdi12Request);
                    base.ShowSDI12CommLog("Respons：  " + response.sdi12Response);
                    if (response.errorCode != 0)
                    {

                        this.SetCurrentStatus("设置设备标识失败" + "\t" + response.errorText);
                    }
                    else
                    {
                        MessageBox.Show("设置设备标识成功" + "\t");
                        this.SetCurrentStatus("设置设备标识成功" + "\t" + response.errorText);
                        // After a successful write, the identity is read back so both identity
                        // boxes show what the device stored.
                        this.GetID();
                    }
                    break;
            }
        }

        /// <summary>
        /// Builds the read-only connection summary from deviceCommParams, which must be non-null.
        /// Each numeric setting is turned into its display name by a linear search of the matching
        /// list in Constant.
        /// </summary>
        private void setCommParams()
        {
            string sdi12Address = deviceCommParams.sdi12Address;
            string commPort = deviceCommParams.commPort;

            // Each search leaves item at the first entry whose value matches. If none matches, the
            // loop runs out and item is the list's last entry, so that entry's name is shown. If
            // the baud-rate list is empty, item stays null and reading its name throws. An empty
            // later list keeps the previous list's item.
            DataItem item = null;
            for (int i = 0; i < Constant.commBaudrate.Count; i++)
            {
                item = (DataItem)Constant.commBaudrate[i];
                if (item.value == this.deviceCommParams.commBaudrate)
                {
                    break;
                }
            }
            string brname = item.name;
            for (int i = 0; i < Constant.commProtocol.Count; i++)
            {
                item = (DataItem)Constant.commProtocol[i];
                if (item.value == this.deviceCommParams.commProtocol)
                {
                    break;
                }
            }
            string ptname = item.name;
            for (int i = 0; i < Constant.commDatabits.Count; i++)
            {
                item = (DataItem)Constant.commDatabits[i];
                if (item.value == this.deviceCommParams.commDatabits)
                {
                    break;
                }
            }
            string dbname = item.name;
            for (int i = 0; i < Constant.commParity.Count; i++)
            {
                item = (DataItem)Constant.commParity[i];
                // Parity and stop bits are cast to int so they can be compared with the stored
                // list values.
                if (item.value == (int)this.deviceCommParams.commParity)
                {
                    break;
                }
            }
            string paname = item.name;
            for (int i = 0; i < Constant.commStopbits.Count; i++)
            {
                item = (DataItem)Constant.commStopbits[i];
                if (item.value == (int)this.deviceCommParams.commStopbits)
                {
                    break;
                }
            }
            string sbname = item.name;

            // The localized format string takes seven arguments in this order: address, protocol,
            // port, baud rate, data bits, parity and stop bits.
            string strComm = string.Format(
            Resources.ResourceManager.GetString("INFO_DEVICE_COMM_INFO"),
            sdi12Address, ptname, commPort, brname, dbname, paname, sbname);
            this.textBoxCommParams.Text = strComm;
        }

        /// <summary>
        /// Reads the identity on request and refuses with a message when communication is not
        /// running.
        /// </summary>
        private void buttonGetDeviceInfo_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            this.GetID();
        }

        /// <summary>
        /// Queues an identity read, which requires a running service. The reply is handled in
        /// Message's GET_ID case.
        /// </summary>
        private void GetID()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_DigiGasCD.GET_ID;
            this.commService.AddUserRequest(request);
        }
                
        private void buttonFillModInfo_Click(object sender, EventArgs e)
        {
            this.FillDeviceInfo();
        }

        /// <summary>
        /// Composes the factory identity text. It is made of the SDI-12 version, the 8-char vendor
        /// id, the model number, the typed version, then yyMMdd, a 4-digit counter and "000".
        /// Example: counter 7 gives "0007" in that position.
        /// </summary>
        private void FillDeviceInfo()
        {
            string sdi12Version = "13";            
            string vendorId = "SYTERA  ";

            // The model field defaults to a nine-character name. For the DigiGasCD type it is
            // replaced by a five-letter code padded with a space to six characters, the width
            // GET_ID reads back.
            string modelNo = "DigiGasCD";
            switch (sensorTypeCode)
            {
                case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_DigiGasCD:
                    modelNo = "DGGCD ";
                    break;
            }

            // The version is used exactly as typed. For the DigiGasCD type the other parts total
            // 29 characters, so SetSensorInfo's 32-character check passes only with a
            // three-character version such as "6.1".
            string softVer = this.textBoxSensorVersion.Text.Trim();
            if (softVer.Equals(""))
            {
                MessageBox.Show("请输入版本号，如： 6.1");
            }
            else
            {                
                DateTime dt1 = System.DateTime.Now;
                // yyMMdd gives six digits from the local date.
                string year_month_day = dt1.ToString("yyMMdd");
                string serialStr = this.serial_nbr.ToString("0000");
                string serialendStr = "000";
                string sn = year_month_day + serialStr + serialendStr;
                this.textBoxSensorInfo.Text = sdi12Version + vendorId + modelNo + softVer + sn;
                // Counter values run from 0 to 9998. At 9998 the counter wraps to 0 instead of
                // incrementing, so 9999 is never produced.
                if (serial_nbr < 9998)
                {
                    serial_nbr++;
                } else
                {
                    serial_nbr = 0;
                }
            }
        }

        private void buttonSetSensorInfo_Click(object sender, EventArgs e)
        {
            this.SetSensorInfo();
        }

        /// <summary>
        /// Writes the identity text from textBoxSensorInfo. Nothing is sent unless the trimmed text
        /// is exactly 32 characters long.
        /// </summary>
        private void SetSensorInfo()
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            string paramStr = this.textBoxSensorInfo.Text.Trim();
            try
            {
                if (paramStr.Length != 32)
                {
                    MessageBox.Show("设备标识信息有错误，应为32个字符");
                    return;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("设备标识信息有错误");
                return;
            }
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_DigiGasCD.SET_SENSORINFO;
            request.sdi12CommandParams = paramStr;
            this.commService.AddUserRequest(request);
        }

        /// <summary>
        /// Ends communication. It asks the service to stop, returns the buttons and progress bar to
        /// the stopped state, and drops both the service and the settings. When already stopped,
        /// only the UI reset and the clearing run.
        /// </summary>
        public void Stop()
        {
            if (this.commService != null)
            {
                this.commService.RequestStop();
            }
            this.buttonStartComm.Enabled = true;
            this.buttonStopComm.Enabled = false;
            // Clearing the settings here is what forces the settings dialog on the next start.
            this.deviceCommParams = null;
            this.progressBar.Style = ProgressBarStyle.Blocks;
            // After this, IsRunning returns false. Request helpers that skip the running check
            // throw if called.
            this.commService = null;
        }

        /// <summary>
        /// Running means only that a service object exists. It does not check whether the worker
        /// thread is still alive.
        /// </summary>
        public bool IsRunning()
        {
            if (this.commService != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the WinForms control that owns the focused window handle, or null when no window
        /// on this thread has focus.
        /// </summary>
        private Control GetFocusedControl()
        {
            Control result = null;

            IntPtr focusedHandle = GetFocus();

            if (focusedHandle != IntPtr.Zero)
                // Note that if the focused Control is not a .Net control,
                // then this will return null.
                result = Control.FromHandle(focusedHandle);

            return result;
        }
        /// <summary>
        /// Queues the measured-value read. This is the only request here sent through
        /// AddCommonRequest; all others use AddUserRequest.
        /// </summary>
        private void GetR9()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_DigiGasCD.GET_R9;
            this.commService.AddCommonRequest(request);
        }
        private void buttonRefreshAllParams_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            this.RefreshDeviceParams();
        }
        /// <summary>
        /// Sends the unlock command. A successful reply triggers a full parameter read in Message.
        /// </summary>
        private void buttonUnlock_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            this.SetDebugEnablePassword();
        }

        /// <summary>
        /// Queues SET_DEBUGEABLE without parameters and requires a running service.
        /// </summary>
        private void SetDebugEnablePassword()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_DigiGasCD.SET_DEBUGEABLE;
            this.commService.AddUserRequest(request);
        }
        private void buttonGetSensorType_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            this.GetSensorType();
        }

        /// <summary>
        /// Queues a sensor-type read. It is also queued after every sensor-type write.
        /// </summary>
        private void GetSensorType()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_DigiGasCD.GET_SENSORTYPE;
            this.commService.AddUserRequest(request);
        }
        private void buttonSetSensorType_Click(object sender, EventArgs e)
        {
            this.SetSensorType();
        }

        /// <summary>
        /// Queues the sensor-type write, with "0" for the DigiGasCD entry. The combo's
        /// SelectedValue must be a boxed int, or the unboxing cast throws.
        /// </summary>
        private void SetSensorType()
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_DigiGasCD.SET_SENSORTYPE;
            if (this.comboBoxSensorType.SelectedValue == null)
            {
                return;
            }
            // Nothing is sent when no item is selected. If the selection is another value, the
            // request is queued without parameters.
            if ((ushort)(int)this.comboBoxSensorType.SelectedValue == DigiGasCDDataModel.CONST_SENSORTYPE_DigiGasCD)
            {
                request.sdi12CommandParams = "0";
            }
            this.commService.AddUserRequest(request);
        }

        private void buttonGetTempUnit_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            this.GetTempUnit();
        }

        /// <summary>
        /// Queues a temperature-unit read. It is also queued after every unit write.
        /// </summary>
        private void GetTempUnit()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_DigiGasCD.GET_TEMPUNIT;
            this.commService.AddUserRequest(request);
        }

        /// <summary>
        /// Sends the unit letter chosen in the combo. Message then re-reads the unit.
        /// </summary>
        private void buttonSetTempUnit_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_DigiGasCD.SET_TEMPUNIT;
            if (this.comboBoxTempUnit.SelectedValue == null)
            {
                return;
            }
            // Anything other than F or C is sent as "K". Nothing is sent without a selection.
            if ((ushort)(int)this.comboBoxTempUnit.SelectedValue == DigiGasCDDataModel.CONST_TEMPUNIT_F)
            {
                request.sdi12CommandParams = "F";
            }
            else if ((ushort)(int)this.comboBoxTempUnit.SelectedValue == DigiGasCDDataModel.CONST_TEMPUNIT_C)
            {
                request.sdi12CommandParams = "C";
            }
            else
            {
                request.sdi12CommandParams = "K";
            }
            this.commService.AddUserRequest(request);
        }

        private void buttonSetAddress_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_DigiGasCD.SET_ADDRESS;
            // The trimmed address box text is sent as it is, with no check of its length or
            // characters. The reply becomes the stored address.
            request.sdi12CommandParams = this.textBoxAddress.Text.Trim();
            this.commService.AddUserRequest(request);
        }

        private void buttonGetAddress_Click(object sender, EventArgs e)
        {
            this.GetAddress();
        }

        /// <summary>
        /// Checks the running state itself, so RefreshDeviceParams shows a message rather than
        /// throwing here when stopped.
        /// </summary>
        private void GetAddress()
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_DigiGasCD.GET_ADDRESS;
            // The current address box text goes with the read request as its parameter. The reply
            // then replaces that text.
            request.sdi12CommandParams = this.textBoxAddress.Text.Trim();
            this.commService.AddUserRequest(request);
        }

        private void buttonGetTempSensor_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            this.GetTempSensor();
        }

        /// <summary>
        /// Queues a temperature-sensor read. It is also queued after every temperature-sensor
        /// write.
        /// </summary>
        private void GetTempSensor()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_DigiGasCD.GET_TEMPSENSOR;
            this.commService.AddUserRequest(request);
        }

        private void buttonSetTempSensor_Click(object sender, EventArgs e)
        {
            this.SetTempSensor();
        }

        private void SetTempSensor()
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_DigiGasCD.SET_TEMPSENSOR;
            if (this.comboBoxTempSensor.SelectedValue == null)
            {
                return;
            }
            // Only the NTC entry sets "0". Any other selected value queues the request without
            // parameters.
            if ((ushort)(int)this.comboBoxTempSensor.SelectedValue == DigiGasCDDataModel.CONST_TEMPSENSOR_NTC)
            {
                request.sdi12CommandParams = "0";
            }
            this.commService.AddUserRequest(request);
        }
        private void ButtonGetSN_Click(object sender, EventArgs e)
        {
            this.GetSN();
        }

        /// <summary>
        /// Unlike most Get helpers, this one checks the running state itself, so it shows a message
        /// instead of throwing when called while stopped.
        /// </summary>
        private void GetSN()
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_DigiGasCD.GET_SN;
            this.commService.AddUserRequest(request);
        }
        private void ButtonSetSN_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_DigiGasCD.SET_SN;
            string paramStr = this.textBoxSN.Text.Trim();
            // PadRight fills the serial number with spaces to at least eight characters. Longer
            // text is sent unchanged. Example: "AB12" is sent as "AB12    ".
            request.sdi12CommandParams = paramStr.PadRight(8,' ');
            this.commService.AddUserRequest(request);
        }

        private void ButtonGetADIEN_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            this.GetADIEN();
        }

        /// <summary>
        /// Queues an ADI read. It is also queued after every ADI write.
        /// </summary>
        private void GetADIEN()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_DigiGasCD.GET_ADIEN;
            this.commService.AddUserRequest(request);
        }
        private void buttonSetADIEN_Click(object sender, EventArgs e)
        {
            this.SetADIEN();
        }

        private void SetADIEN()
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_DigiGasCD.SET_ADIEN;
            if (this.comboBoxADI.SelectedValue == null)
            {
                return;
            }
            // The disable entry sends "0" and any other selection sends "1". The reply handler
            // re-reads the setting.
            if ((ushort)(int)this.comboBoxADI.SelectedValue == DigiGasCDDataModel.CONST_ADI_DISABLE)
            {
                request.sdi12CommandParams = "0";
            }
            else
            {
                request.sdi12CommandParams = "1";
            }

            this.commService.AddUserRequest(request);
        }


        private void ButtonGetTOffset_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            this.GetTempCalib();
        }

        /// <summary>
        /// Queues a temperature-offset read and is part of RefreshDeviceParams.
        /// </summary>
        private void GetTempCalib()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_DigiGasCD.GET_TEMPOFFSET;
            this.commService.AddUserRequest(request);
        }
        private void ButtonSetTOffset_Click(object sender, EventArgs e)
        {
            this.SetTempCalib();
        }

        /// <summary>
        /// Checks and sends the temperature offset. The trimmed text must parse as a float in the
        /// current culture and lie between -10 and 10 inclusive. Parse errors, including empty
        /// text, show the error message, and out-of-range values show the range message. The text
        /// is sent exactly as typed, so "1.5" is not reformatted.
        /// </summary>
        private void SetTempCalib()
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            string paramStr = "+0.00";
            try
            {
                paramStr = this.textBoxTOffset.Text.Trim();
                float val = float.Parse(paramStr);
                if (val > 10 || val < -10)
                {
                    MessageBox.Show(ResourcesMTSeries.ResourceManager.GetString("VALIDATE_TEMPOFFSET_RANGE1"));
                    return;
                }
            }
            catch (Exception)
            {
                MessageBox.Show(ResourcesMTSeries.ResourceManager.GetString("VALIDATE_TEMPOFFSET_ERROR1"));
                return;
            }
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_DigiGasCD.SET_TEMPOFFSET;
            request.sdi12CommandParams = paramStr;
            this.commService.AddUserRequest(request);
        }

        private void ButtonGetHumiOffset_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            this.GetHumiCalib();
        }

        /// <summary>
        /// Queues a humidity-offset read and is part of RefreshDeviceParams.
        /// </summary>
        private void GetHumiCalib()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_DigiGasCD.GET_HUMIOFFSET;
            this.commService.AddUserRequest(request);
        }



        private void ButtonGetCO2Offset_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            this.GetCO2Calib();
        }

        /// <summary>
        /// Queues a CO2-offset read and is part of RefreshDeviceParams.
        /// </summary>
        private void GetCO2Calib()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_DigiGasCD.GET_CO2OFFSET;
            this.commService.AddUserRequest(request);
        }
        private void ButtonGetWUT_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            this.GetWUT();
        }

        /// <summary>
        /// Queues a warm-up time read and is part of RefreshDeviceParams.
        /// </summary>
        private void GetWUT()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_DigiGasCD.GET_WUT;
            this.commService.AddUserRequest(request);
        }

        private void ButtonSetHumiOffset_Click(object sender, EventArgs e)
        {
            this.SetHumiCalib();
        }

        /// <summary>
        /// Checks and sends the humidity offset the same way as SetTempCalib. The trimmed text is
        /// sent unchanged.
        /// </summary>
        private void SetHumiCalib()
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            string paramStr = "+0.00";
            try
            {
                paramStr = this.textBoxHumiOffset.Text.Trim();
                float val = float.Parse(paramStr);
                // Same -10..10 limit as the temperature offset, with the humidity messages.
                if (val > 10 || val < -10)
                {
                    MessageBox.Show(ResourcesMTSeries.ResourceManager.GetString("VALIDATE_HUMIOFFSET_RANGE1"));
                    return;
                }
            }
            catch (Exception)
            {
                MessageBox.Show(ResourcesMTSeries.ResourceManager.GetString("VALIDATE_HUMIOFFSET_ERROR1"));
                return;
            }
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_DigiGasCD.SET_HUMIOFFSET;
            request.sdi12CommandParams = paramStr;
            this.commService.AddUserRequest(request);
        }

        private void ButtonSetCO2Offset_Click(object sender, EventArgs e)
        {
            this.SetCO2Calib();
        }

        private void SetCO2Calib()
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            string paramStr = "+0.00";
            try
            {
                paramStr = this.textBoxCO2Offset.Text.Trim();
                float val = float.Parse(paramStr);
                // The CO2 offset is limited to -1000 to 1000 inclusive, so 1000 is accepted and
                // 1000.5 is rejected.
                if (val > 1000 || val < -1000)
                {
                    MessageBox.Show(ResourcesMTSeries.ResourceManager.GetString("VALIDATE_CO2OFFSET_RANGE1"));
                    return;
                }
            }
            catch (Exception)
            {
                MessageBox.Show(ResourcesMTSeries.ResourceManager.GetString("VALIDATE_CO2OFFSET_ERROR1"));
                return;
            }
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_DigiGasCD.SET_CO2OFFSET;
            request.sdi12CommandParams = paramStr;
            this.commService.AddUserRequest(request);
        }

        private void ButtonSetWUT_Click(object sender, EventArgs e)
        {
            this.SetWUT();
        }

        private void SetWUT()
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            string paramStr = "0";
            try
            {
                paramStr = this.textBoxWUT.Text.Trim();
                int val = int.Parse(paramStr);
                // Warm-up time must parse as an integer from 6 to 300 inclusive. "6.5" fails
                // int.Parse and shows the error message instead of the range message.
                if (val < 6 || val > 300)
                {
                    MessageBox.Show(ResourcesMTSeries.ResourceManager.GetString("VALIDATE_WUT_RANGE1"));
                    return;
                }
            }
            catch (Exception)
            {
                MessageBox.Show(ResourcesMTSeries.ResourceManager.GetString("VALIDATE_WUT_ERROR1"));
                return;
            }
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_DigiGasCD.SET_WUT;
            request.sdi12CommandParams = paramStr;
            this.commService.AddUserRequest(request);
        }

        private void ButtonGetAutoCalib_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            this.GetAutoCalib();
        }

        /// <summary>
        /// Queues an auto-calibration read and is part of RefreshDeviceParams.
        /// </summary>
        private void GetAutoCalib()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_DigiGasCD.GET_AUTOCALIB;
            this.commService.AddUserRequest(request);
        }
        private void ButtonSetAutoCalib_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_DigiGasCD.SET_AUTOCALIB;
            if (this.comboBoxAutoCalib.SelectedValue == null)
            {
                return;
            }
            // Any selection other than disable sends "1". Nothing is sent without a selection.
            if ((ushort)(int)this.comboBoxAutoCalib.SelectedValue == DigiGasCDDataModel.CONST_AUTOCALIB_DISABLE)
            {
                request.sdi12CommandParams = "0";
            }
            else
            {
                request.sdi12CommandParams = "1";
            }

            this.commService.AddUserRequest(request);
        }
        private void ButtonSetForceCalibEx_Click(object sender, EventArgs e)
        {
            this.SetForceCalibEx();
        }
        private void SetForceCalibEx()
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            string paramStr = "0";
            try
            {
                paramStr = this.textBoxForceCalib.Text.Trim();
                float val = float.Parse(paramStr);
                // Only an upper limit of 5000 applies. Negative values pass and are sent as typed.
                if (val > 5000)
                {
                    MessageBox.Show(ResourcesMTSeries.ResourceManager.GetString("VALIDATE_FORCECALIB_RANGE1"));
                    return;
                }
            }
            catch (Exception)
            {
                MessageBox.Show(ResourcesMTSeries.ResourceManager.GetString("VALIDATE_FORCECALIB_ERROR1"));
                return;
            }
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_DigiGasCD.SET_FORCECALIBEX;
            request.sdi12CommandParams = paramStr;
            this.commService.AddUserRequest(request);
        }

        private void ButtonSetForceCalib_Click(object sender, EventArgs e)
        {
            this.SetForceCalib();
        }

        /// <summary>
        /// Same checks and parameter text as SetForceCalibEx; only the command differs. Message
        /// handles both replies in one case.
        /// </summary>
        private void SetForceCalib()
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            string paramStr = "0";
            try
            {
                paramStr = this.textBoxForceCalib.Text.Trim();
                float val = float.Parse(paramStr);
                if (val > 5000)
                {
                    MessageBox.Show(ResourcesMTSeries.ResourceManager.GetString("VALIDATE_FORCECALIB_RANGE1"));
                    return;
                }
            }
            catch (Exception)
            {
                MessageBox.Show(ResourcesMTSeries.ResourceManager.GetString("VALIDATE_FORCECALIB_ERROR1"));
                return;
            }
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_DigiGasCD.SET_FORCECALIB;
            request.sdi12CommandParams = paramStr;
            this.commService.AddUserRequest(request);
        }
        private void ButtonSetResetCalibEx_Click(object sender, EventArgs e)
        {
            this.SetResetCalibEx();
        }
        /// <summary>
        /// Queues the reset without parameters or input checks. Only the running check guards it.
        /// </summary>
        private void SetResetCalibEx()
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_DigiGasCD.SET_RESETCALIBEX;
            this.commService.AddUserRequest(request);
        }

        private void ButtonSetResetCalib_Click(object sender, EventArgs e)
        {
            this.SetResetCalib();
        }

        /// <summary>
        /// Queues the plain reset with no parameters. Its reply shares the reset case in Message.
        /// </summary>
        private void SetResetCalib()
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_DigiGasCD.SET_RESETCALIB;
            this.commService.AddUserRequest(request);
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container when disposing, then lets the base class release the
            // control and its children.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. It creates every child control, loads position, size and text from the
        /// control's localized resources, wires each button's Click and the control's Load to the
        /// handlers above, and nests controls in their group boxes. Layout is suspended while
        /// building and resumed at the end so it is computed once.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCDigiGasCD));
            this.labelSensorType = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.buttonUnlock = new System.Windows.Forms.Button();
            this.comboBoxSensorType = new System.Windows.Forms.ComboBox();
            this.buttonSetSensorType = new System.Windows.Forms.Button();
            this.buttonGetSensorType = new System.Windows.Forms.Button();
            this.textBoxSensorVersion = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.buttonGetAddress = new System.Windows.Forms.Button();
            this.buttonSetAddress = new System.Windows.Forms.Button();
            this.textBoxAddress = new System.Windows.Forms.TextBox();
            this.buttonGetDeviceInfo = new System.Windows.Forms.Button();
            this.textBoxDeviceInfo = new System.Windows.Forms.TextBox();
            this.textBoxSensorInfo = new System.Windows.Forms.TextBox();
            this.buttonSetSensorInfo = new System.Windows.Forms.Button();
            this.labelUnitTemp = new System.Windows.Forms.Label();
            this.groupBoxFactoryConfig = new System.Windows.Forms.GroupBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.buttonSetTempSensor = new System.Windows.Forms.Button();
            this.buttonGetTempSensor = new System.Windows.Forms.Button();
            this.comboBoxTempSensor = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.buttonFillModInfo = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.textBoxMsvCO2Calibed = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBoxMsvDewCalibed = new System.Windows.Forms.TextBox();
            this.textBoxMsvHumidityCalibed = new System.Windows.Forms.TextBox();
            this.textBoxMsvTemperatureCalibed = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxMsvCO2 = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.labelUnitDew = new System.Windows.Forms.Label();
            this.textBoxMsvDew = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.textBoxMsvHumidity = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.textBoxMsvTemperature = new System.Windows.Forms.TextBox();
            this.buttonRefreshAllParams = new System.Windows.Forms.Button();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.label14 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.buttonGetSN = new System.Windows.Forms.Button();
            this.buttonSetSN = new System.Windows.Forms.Button();
            this.textBoxSN = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxCurrentStatus = new System.Windows.Forms.TextBox();
            this.textBoxCommParams = new System.Windows.Forms.TextBox();
            this.buttonStopComm = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label23 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.buttonGetHumiOffset = new System.Windows.Forms.Button();
            this.textBoxHumiOffset = new System.Windows.Forms.TextBox();
            this.buttonSetHumiOffset = new System.Windows.Forms.Button();
            this.buttonGetCO2Offset = new System.Windows.Forms.Button();
            this.textBoxCO2Offset = new System.Windows.Forms.TextBox();
            this.buttonSetCO2Offset = new System.Windows.Forms.Button();
            this.buttonGetTOffset = new System.Windows.Forms.Button();
            this.textBoxTOffset = new System.Windows.Forms.TextBox();
            this.buttonGetWUT = new System.Windows.Forms.Button();
            this.buttonSetTOffset = new System.Windows.Forms.Button();
            this.textBoxWUT = new System.Windows.Forms.TextBox();
            this.comboBoxADI = new System.Windows.Forms.ComboBox();
            this.buttonSetTempUnit = new System.Windows.Forms.Button();
            this.buttonSetWUT = new System.Windows.Forms.Button();
            this.buttonGetTempUnit = new System.Windows.Forms.Button();
            this.comboBoxTempUnit = new System.Windows.Forms.ComboBox();
            this.buttonGetADIEN = new System.Windows.Forms.Button();
            this.buttonSetADIEN = new System.Windows.Forms.Button();
            this.buttonStartComm = new System.Windows.Forms.Button();
            this.buttonSetAutoCalib = new System.Windows.Forms.Button();
            this.buttonGetAutoCalib = new System.Windows.Forms.Button();
            this.comboBoxAutoCalib = new System.Windows.Forms.ComboBox();
            this.textBoxForceCalib = new System.Windows.Forms.TextBox();
            this.buttonSetForceCalib = new System.Windows.Forms.Button();
            this.buttonSetForceCalibEx = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.buttonSetResetCalibEx = new System.Windows.Forms.Button();
            this.buttonSetResetCalib = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.groupBoxFactoryConfig.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelSensorType
            // 
            resources.ApplyResources(this.labelSensorType, "labelSensorType");
            this.labelSensorType.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.labelSensorType.Name = "labelSensorType";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // buttonUnlock
            // 
            resources.ApplyResources(this.buttonUnlock, "buttonUnlock");
            this.buttonUnlock.Name = "buttonUnlock";
            this.buttonUnlock.UseVisualStyleBackColor = true;
            this.buttonUnlock.Click += new System.EventHandler(this.buttonUnlock_Click);
            // 
            // comboBoxSensorType
            // 
            resources.ApplyResources(this.comboBoxSensorType, "comboBoxSensorType");
            this.comboBoxSensorType.FormattingEnabled = true;
            this.comboBoxSensorType.Name = "comboBoxSensorType";
            // 
            // buttonSetSensorType
            // 
            resources.ApplyResources(this.buttonSetSensorType, "buttonSetSensorType");
            this.buttonSetSensorType.Name = "buttonSetSensorType";
            this.buttonSetSensorType.UseVisualStyleBackColor = true;
            this.buttonSetSensorType.Click += new System.EventHandler(this.buttonSetSensorType_Click);
            // 
            // buttonGetSensorType
            // 
            resources.ApplyResources(this.buttonGetSensorType, "buttonGetSensorType");
            this.buttonGetSensorType.Name = "buttonGetSensorType";
            this.buttonGetSensorType.UseVisualStyleBackColor = true;
            this.buttonGetSensorType.Click += new System.EventHandler(this.buttonGetSensorType_Click);
            // 
            // textBoxSensorVersion
            // 
            resources.ApplyResources(this.textBoxSensorVersion, "textBoxSensorVersion");
            this.textBoxSensorVersion.Name = "textBoxSensorVersion";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // buttonGetAddress
            // 
            resources.ApplyResources(this.buttonGetAddress, "buttonGetAddress");
            this.buttonGetAddress.Name = "buttonGetAddress";
            this.buttonGetAddress.UseVisualStyleBackColor = true;
            this.buttonGetAddress.Click += new System.EventHandler(this.buttonGetAddress_Click);
            // 
            // buttonSetAddress
            // 
            resources.ApplyResources(this.buttonSetAddress, "buttonSetAddress");
            this.buttonSetAddress.Name = "buttonSetAddress";
            this.buttonSetAddress.UseVisualStyleBackColor = true;
            this.buttonSetAddress.Click += new System.EventHandler(this.buttonSetAddress_Click);
            // 
            // textBoxAddress
            // 
            resources.ApplyResources(this.textBoxAddress, "textBoxAddress");
            this.textBoxAddress.Name = "textBoxAddress";
            // 
            // buttonGetDeviceInfo
            // 
            resources.ApplyResources(this.buttonGetDeviceInfo, "buttonGetDeviceInfo");
            this.buttonGetDeviceInfo.Name = "buttonGetDeviceInfo";
            this.buttonGetDeviceInfo.UseVisualStyleBackColor = true;
            this.buttonGetDeviceInfo.Click += new System.EventHandler(this.buttonGetDeviceInfo_Click);
            // 
            // textBoxDeviceInfo
            // 
            resources.ApplyResources(this.textBoxDeviceInfo, "textBoxDeviceInfo");
            this.textBoxDeviceInfo.Name = "textBoxDeviceInfo";
            this.textBoxDeviceInfo.ReadOnly = true;
            // 
            // textBoxSensorInfo
            // 
            resources.ApplyResources(this.textBoxSensorInfo, "textBoxSensorInfo");
            this.textBoxSensorInfo.Name = "textBoxSensorInfo";
            // 
            // buttonSetSensorInfo
            // 
            resources.ApplyResources(this.buttonSetSensorInfo, "buttonSetSensorInfo");
            this.buttonSetSensorInfo.Name = "buttonSetSensorInfo";
            this.buttonSetSensorInfo.UseVisualStyleBackColor = true;
            this.buttonSetSensorInfo.Click += new System.EventHandler(this.buttonSetSensorInfo_Click);
            // 
            // labelUnitTemp
            // 
            resources.ApplyResources(this.labelUnitTemp, "labelUnitTemp");
            this.labelUnitTemp.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.labelUnitTemp.Name = "labelUnitTemp";
            // 
            // groupBoxFactoryConfig
            // 
            resources.ApplyResources(this.groupBoxFactoryConfig, "groupBoxFactoryConfig");
            this.groupBoxFactoryConfig.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.groupBoxFactoryConfig.Controls.Add(this.groupBox7);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonUnlock);
            this.groupBoxFactoryConfig.Controls.Add(this.comboBoxSensorType);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetSensorType);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonGetSensorType);
            this.groupBoxFactoryConfig.Name = "groupBoxFactoryConfig";
            this.groupBoxFactoryConfig.TabStop = false;
            // 
            // groupBox7
            // 
            resources.ApplyResources(this.groupBox7, "groupBox7");
            this.groupBox7.Controls.Add(this.buttonSetTempSensor);
            this.groupBox7.Controls.Add(this.buttonGetTempSensor);
            this.groupBox7.Controls.Add(this.comboBoxTempSensor);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.TabStop = false;
            // 
            // buttonSetTempSensor
            // 
            resources.ApplyResources(this.buttonSetTempSensor, "buttonSetTempSensor");
            this.buttonSetTempSensor.Name = "buttonSetTempSensor";
            this.buttonSetTempSensor.UseVisualStyleBackColor = true;
            this.buttonSetTempSensor.Click += new System.EventHandler(this.buttonSetTempSensor_Click);
            // 
            // buttonGetTempSensor
            // 
            resources.ApplyResources(this.buttonGetTempSensor, "buttonGetTempSensor");
            this.buttonGetTempSensor.Name = "buttonGetTempSensor";
            this.buttonGetTempSensor.UseVisualStyleBackColor = true;
            this.buttonGetTempSensor.Click += new System.EventHandler(this.buttonGetTempSensor_Click);
            // 
            // comboBoxTempSensor
            // 
            resources.ApplyResources(this.comboBoxTempSensor, "comboBoxTempSensor");
            this.comboBoxTempSensor.FormattingEnabled = true;
            this.comboBoxTempSensor.Name = "comboBoxTempSensor";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // buttonFillModInfo
            // 
            resources.ApplyResources(this.buttonFillModInfo, "buttonFillModInfo");
            this.buttonFillModInfo.Name = "buttonFillModInfo";
            this.buttonFillModInfo.UseVisualStyleBackColor = true;
            this.buttonFillModInfo.Click += new System.EventHandler(this.buttonFillModInfo_Click);
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.textBoxMsvCO2Calibed);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.textBoxMsvDewCalibed);
            this.groupBox3.Controls.Add(this.textBoxMsvHumidityCalibed);
            this.groupBox3.Controls.Add(this.textBoxMsvTemperatureCalibed);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.textBoxMsvCO2);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.labelUnitDew);
            this.groupBox3.Controls.Add(this.textBoxMsvDew);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.label17);
            this.groupBox3.Controls.Add(this.textBoxMsvHumidity);
            this.groupBox3.Controls.Add(this.label19);
            this.groupBox3.Controls.Add(this.labelUnitTemp);
            this.groupBox3.Controls.Add(this.textBoxMsvTemperature);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // textBoxMsvCO2Calibed
            // 
            resources.ApplyResources(this.textBoxMsvCO2Calibed, "textBoxMsvCO2Calibed");
            this.textBoxMsvCO2Calibed.Name = "textBoxMsvCO2Calibed";
            this.textBoxMsvCO2Calibed.ReadOnly = true;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // textBoxMsvDewCalibed
            // 
            resources.ApplyResources(this.textBoxMsvDewCalibed, "textBoxMsvDewCalibed");
            this.textBoxMsvDewCalibed.Name = "textBoxMsvDewCalibed";
            this.textBoxMsvDewCalibed.ReadOnly = true;
            // 
            // textBoxMsvHumidityCalibed
            // 
            resources.ApplyResources(this.textBoxMsvHumidityCalibed, "textBoxMsvHumidityCalibed");
            this.textBoxMsvHumidityCalibed.Name = "textBoxMsvHumidityCalibed";
            this.textBoxMsvHumidityCalibed.ReadOnly = true;
            // 
            // textBoxMsvTemperatureCalibed
            // 
            resources.ApplyResources(this.textBoxMsvTemperatureCalibed, "textBoxMsvTemperatureCalibed");
            this.textBoxMsvTemperatureCalibed.Name = "textBoxMsvTemperatureCalibed";
            this.textBoxMsvTemperatureCalibed.ReadOnly = true;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Name = "label4";
            // 
            // textBoxMsvCO2
            // 
            resources.ApplyResources(this.textBoxMsvCO2, "textBoxMsvCO2");
            this.textBoxMsvCO2.Name = "textBoxMsvCO2";
            this.textBoxMsvCO2.ReadOnly = true;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // labelUnitDew
            // 
            resources.ApplyResources(this.labelUnitDew, "labelUnitDew");
            this.labelUnitDew.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.labelUnitDew.Name = "labelUnitDew";
            // 
            // textBoxMsvDew
            // 
            resources.ApplyResources(this.textBoxMsvDew, "textBoxMsvDew");
            this.textBoxMsvDew.Name = "textBoxMsvDew";
            this.textBoxMsvDew.ReadOnly = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.BackColor = System.Drawing.Color.Transparent;
            this.label17.Name = "label17";
            // 
            // textBoxMsvHumidity
            // 
            resources.ApplyResources(this.textBoxMsvHumidity, "textBoxMsvHumidity");
            this.textBoxMsvHumidity.Name = "textBoxMsvHumidity";
            this.textBoxMsvHumidity.ReadOnly = true;
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // textBoxMsvTemperature
            // 
            resources.ApplyResources(this.textBoxMsvTemperature, "textBoxMsvTemperature");
            this.textBoxMsvTemperature.Name = "textBoxMsvTemperature";
            this.textBoxMsvTemperature.ReadOnly = true;
            // 
            // buttonRefreshAllParams
            // 
            resources.ApplyResources(this.buttonRefreshAllParams, "buttonRefreshAllParams");
            this.buttonRefreshAllParams.Name = "buttonRefreshAllParams";
            this.buttonRefreshAllParams.UseVisualStyleBackColor = true;
            this.buttonRefreshAllParams.Click += new System.EventHandler(this.buttonRefreshAllParams_Click);
            // 
            // progressBar
            // 
            resources.ApplyResources(this.progressBar, "progressBar");
            this.progressBar.Name = "progressBar";
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.buttonGetSN);
            this.groupBox1.Controls.Add(this.buttonSetSN);
            this.groupBox1.Controls.Add(this.textBoxSN);
            this.groupBox1.Controls.Add(this.textBoxSensorVersion);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.buttonGetAddress);
            this.groupBox1.Controls.Add(this.buttonSetAddress);
            this.groupBox1.Controls.Add(this.textBoxAddress);
            this.groupBox1.Controls.Add(this.buttonGetDeviceInfo);
            this.groupBox1.Controls.Add(this.textBoxDeviceInfo);
            this.groupBox1.Controls.Add(this.textBoxSensorInfo);
            this.groupBox1.Controls.Add(this.buttonSetSensorInfo);
            this.groupBox1.Controls.Add(this.buttonFillModInfo);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // buttonGetSN
            // 
            resources.ApplyResources(this.buttonGetSN, "buttonGetSN");
            this.buttonGetSN.Name = "buttonGetSN";
            this.buttonGetSN.UseVisualStyleBackColor = true;
            this.buttonGetSN.Click += new System.EventHandler(this.ButtonGetSN_Click);
            // 
            // buttonSetSN
            // 
            resources.ApplyResources(this.buttonSetSN, "buttonSetSN");
            this.buttonSetSN.Name = "buttonSetSN";
            this.buttonSetSN.UseVisualStyleBackColor = true;
            this.buttonSetSN.Click += new System.EventHandler(this.ButtonSetSN_Click);
            // 
            // textBoxSN
            // 
            resources.ApplyResources(this.textBoxSN, "textBoxSN");
            this.textBoxSN.Name = "textBoxSN";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // textBoxCurrentStatus
            // 
            resources.ApplyResources(this.textBoxCurrentStatus, "textBoxCurrentStatus");
            this.textBoxCurrentStatus.Name = "textBoxCurrentStatus";
            this.textBoxCurrentStatus.ReadOnly = true;
            // 
            // textBoxCommParams
            // 
            resources.ApplyResources(this.textBoxCommParams, "textBoxCommParams");
            this.textBoxCommParams.Name = "textBoxCommParams";
            this.textBoxCommParams.ReadOnly = true;
            // 
            // buttonStopComm
            // 
            resources.ApplyResources(this.buttonStopComm, "buttonStopComm");
            this.buttonStopComm.Name = "buttonStopComm";
            this.buttonStopComm.UseVisualStyleBackColor = true;
            this.buttonStopComm.Click += new System.EventHandler(this.buttonStopComm_Click);
            // 
            // groupBox4
            // 
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Controls.Add(this.label23);
            this.groupBox4.Controls.Add(this.label22);
            this.groupBox4.Controls.Add(this.label21);
            this.groupBox4.Controls.Add(this.label20);
            this.groupBox4.Controls.Add(this.buttonGetHumiOffset);
            this.groupBox4.Controls.Add(this.textBoxHumiOffset);
            this.groupBox4.Controls.Add(this.buttonSetHumiOffset);
            this.groupBox4.Controls.Add(this.buttonGetCO2Offset);
            this.groupBox4.Controls.Add(this.textBoxCO2Offset);
            this.groupBox4.Controls.Add(this.buttonSetCO2Offset);
            this.groupBox4.Controls.Add(this.buttonGetTOffset);
            this.groupBox4.Controls.Add(this.textBoxTOffset);
            this.groupBox4.Controls.Add(this.buttonGetWUT);
            this.groupBox4.Controls.Add(this.buttonSetTOffset);
            this.groupBox4.Controls.Add(this.textBoxWUT);
            this.groupBox4.Controls.Add(this.comboBoxADI);
            this.groupBox4.Controls.Add(this.buttonSetTempUnit);
            this.groupBox4.Controls.Add(this.buttonSetWUT);
            this.groupBox4.Controls.Add(this.buttonGetTempUnit);
            this.groupBox4.Controls.Add(this.comboBoxTempUnit);
            this.groupBox4.Controls.Add(this.buttonGetADIEN);
            this.groupBox4.Controls.Add(this.buttonSetADIEN);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // buttonGetHumiOffset
            // 
            resources.ApplyResources(this.buttonGetHumiOffset, "buttonGetHumiOffset");
            this.buttonGetHumiOffset.Name = "buttonGetHumiOffset";
            this.buttonGetHumiOffset.UseVisualStyleBackColor = true;
            this.buttonGetHumiOffset.Click += new System.EventHandler(this.ButtonGetHumiOffset_Click);
            // 
            // textBoxHumiOffset
            // 
            resources.ApplyResources(this.textBoxHumiOffset, "textBoxHumiOffset");
            this.textBoxHumiOffset.Name = "textBoxHumiOffset";
            // 
            // buttonSetHumiOffset
            // 
            resources.ApplyResources(this.buttonSetHumiOffset, "buttonSetHumiOffset");
            this.buttonSetHumiOffset.Name = "buttonSetHumiOffset";
            this.buttonSetHumiOffset.UseVisualStyleBackColor = true;
            this.buttonSetHumiOffset.Click += new System.EventHandler(this.ButtonSetHumiOffset_Click);
            // 
            // buttonGetCO2Offset
            // 
            resources.ApplyResources(this.buttonGetCO2Offset, "buttonGetCO2Offset");
            this.buttonGetCO2Offset.Name = "buttonGetCO2Offset";
            this.buttonGetCO2Offset.UseVisualStyleBackColor = true;
            this.buttonGetCO2Offset.Click += new System.EventHandler(this.ButtonGetCO2Offset_Click);
            // 
            // textBoxCO2Offset
            // 
            resources.ApplyResources(this.textBoxCO2Offset, "textBoxCO2Offset");
            this.textBoxCO2Offset.Name = "textBoxCO2Offset";
            // 
            // buttonSetCO2Offset
            // 
            resources.ApplyResources(this.buttonSetCO2Offset, "buttonSetCO2Offset");
            this.buttonSetCO2Offset.Name = "buttonSetCO2Offset";
            this.buttonSetCO2Offset.UseVisualStyleBackColor = true;
            this.buttonSetCO2Offset.Click += new System.EventHandler(this.ButtonSetCO2Offset_Click);
            // 
            // buttonGetTOffset
            // 
            resources.ApplyResources(this.buttonGetTOffset, "buttonGetTOffset");
            this.buttonGetTOffset.Name = "buttonGetTOffset";
            this.buttonGetTOffset.UseVisualStyleBackColor = true;
            this.buttonGetTOffset.Click += new System.EventHandler(this.ButtonGetTOffset_Click);
            // 
            // textBoxTOffset
            // 
            resources.ApplyResources(this.textBoxTOffset, "textBoxTOffset");
            this.textBoxTOffset.Name = "textBoxTOffset";
            // 
            // buttonGetWUT
            // 
            resources.ApplyResources(this.buttonGetWUT, "buttonGetWUT");
            this.buttonGetWUT.Name = "buttonGetWUT";
            this.buttonGetWUT.UseVisualStyleBackColor = true;
            this.buttonGetWUT.Click += new System.EventHandler(this.ButtonGetWUT_Click);
            // 
            // buttonSetTOffset
            // 
            resources.ApplyResources(this.buttonSetTOffset, "buttonSetTOffset");
            this.buttonSetTOffset.Name = "buttonSetTOffset";
            this.buttonSetTOffset.UseVisualStyleBackColor = true;
            this.buttonSetTOffset.Click += new System.EventHandler(this.ButtonSetTOffset_Click);
            // 
            // textBoxWUT
            // 
            resources.ApplyResources(this.textBoxWUT, "textBoxWUT");
            this.textBoxWUT.Name = "textBoxWUT";
            // 
            // comboBoxADI
            // 
            resources.ApplyResources(this.comboBoxADI, "comboBoxADI");
            this.comboBoxADI.FormattingEnabled = true;
            this.comboBoxADI.Name = "comboBoxADI";
            // 
            // buttonSetTempUnit
            // 
            resources.ApplyResources(this.buttonSetTempUnit, "buttonSetTempUnit");
            this.buttonSetTempUnit.Name = "buttonSetTempUnit";
            this.buttonSetTempUnit.UseVisualStyleBackColor = true;
            this.buttonSetTempUnit.Click += new System.EventHandler(this.buttonSetTempUnit_Click);
            // 
            // buttonSetWUT
            // 
            resources.ApplyResources(this.buttonSetWUT, "buttonSetWUT");
            this.buttonSetWUT.Name = "buttonSetWUT";
            this.buttonSetWUT.UseVisualStyleBackColor = true;
            this.buttonSetWUT.Click += new System.EventHandler(this.ButtonSetWUT_Click);
            // 
            // buttonGetTempUnit
            // 
            resources.ApplyResources(this.buttonGetTempUnit, "buttonGetTempUnit");
            this.buttonGetTempUnit.Name = "buttonGetTempUnit";
            this.buttonGetTempUnit.UseVisualStyleBackColor = true;
            this.buttonGetTempUnit.Click += new System.EventHandler(this.buttonGetTempUnit_Click);
            // 
            // comboBoxTempUnit
            // 
            resources.ApplyResources(this.comboBoxTempUnit, "comboBoxTempUnit");
            this.comboBoxTempUnit.FormattingEnabled = true;
            this.comboBoxTempUnit.Name = "comboBoxTempUnit";
            // 
            // buttonGetADIEN
            // 
            resources.ApplyResources(this.buttonGetADIEN, "buttonGetADIEN");
            this.buttonGetADIEN.Name = "buttonGetADIEN";
            this.buttonGetADIEN.UseVisualStyleBackColor = true;
            this.buttonGetADIEN.Click += new System.EventHandler(this.ButtonGetADIEN_Click);
            // 
            // buttonSetADIEN
            // 
            resources.ApplyResources(this.buttonSetADIEN, "buttonSetADIEN");
            this.buttonSetADIEN.Name = "buttonSetADIEN";
            this.buttonSetADIEN.UseVisualStyleBackColor = true;
            this.buttonSetADIEN.Click += new System.EventHandler(this.buttonSetADIEN_Click);
            // 
            // buttonStartComm
            // 
            resources.ApplyResources(this.buttonStartComm, "buttonStartComm");
            this.buttonStartComm.Name = "buttonStartComm";
            this.buttonStartComm.UseVisualStyleBackColor = true;
            this.buttonStartComm.Click += new System.EventHandler(this.buttonStartComm_Click);
            // 
            // buttonSetAutoCalib
            // 
            resources.ApplyResources(this.buttonSetAutoCalib, "buttonSetAutoCalib");
            this.buttonSetAutoCalib.Name = "buttonSetAutoCalib";
            this.buttonSetAutoCalib.UseVisualStyleBackColor = true;
            this.buttonSetAutoCalib.Click += new System.EventHandler(this.ButtonSetAutoCalib_Click);
            // 
            // buttonGetAutoCalib
            // 
            resources.ApplyResources(this.buttonGetAutoCalib, "buttonGetAutoCalib");
            this.buttonGetAutoCalib.Name = "buttonGetAutoCalib";
            this.buttonGetAutoCalib.UseVisualStyleBackColor = true;
            this.buttonGetAutoCalib.Click += new System.EventHandler(this.ButtonGetAutoCalib_Click);
            // 
            // comboBoxAutoCalib
            // 
            resources.ApplyResources(this.comboBoxAutoCalib, "comboBoxAutoCalib");
            this.comboBoxAutoCalib.FormattingEnabled = true;
            this.comboBoxAutoCalib.Name = "comboBoxAutoCalib";
            // 
            // textBoxForceCalib
            // 
            resources.ApplyResources(this.textBoxForceCalib, "textBoxForceCalib");
            this.textBoxForceCalib.Name = "textBoxForceCalib";
            // 
            // buttonSetForceCalib
            // 
            resources.ApplyResources(this.buttonSetForceCalib, "buttonSetForceCalib");
            this.buttonSetForceCalib.Name = "buttonSetForceCalib";
            this.buttonSetForceCalib.UseVisualStyleBackColor = true;
            this.buttonSetForceCalib.Click += new System.EventHandler(this.ButtonSetForceCalib_Click);
            // 
            // buttonSetForceCalibEx
            // 
            resources.ApplyResources(this.buttonSetForceCalibEx, "buttonSetForceCalibEx");
            this.buttonSetForceCalibEx.Name = "buttonSetForceCalibEx";
            this.buttonSetForceCalibEx.UseVisualStyleBackColor = true;
            this.buttonSetForceCalibEx.Click += new System.EventHandler(this.ButtonSetForceCalibEx_Click);
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.label18);
            this.groupBox2.Controls.Add(this.label16);
            this.groupBox2.Controls.Add(this.label15);
            this.groupBox2.Controls.Add(this.buttonSetResetCalibEx);
            this.groupBox2.Controls.Add(this.buttonSetResetCalib);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.buttonGetAutoCalib);
            this.groupBox2.Controls.Add(this.buttonSetForceCalibEx);
            this.groupBox2.Controls.Add(this.comboBoxAutoCalib);
            this.groupBox2.Controls.Add(this.buttonSetAutoCalib);
            this.groupBox2.Controls.Add(this.textBoxForceCalib);
            this.groupBox2.Controls.Add(this.buttonSetForceCalib);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.BackColor = System.Drawing.Color.Transparent;
            this.label16.Name = "label16";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // buttonSetResetCalibEx
            // 
            resources.ApplyResources(this.buttonSetResetCalibEx, "buttonSetResetCalibEx");
            this.buttonSetResetCalibEx.Name = "buttonSetResetCalibEx";
            this.buttonSetResetCalibEx.UseVisualStyleBackColor = true;
            this.buttonSetResetCalibEx.Click += new System.EventHandler(this.ButtonSetResetCalibEx_Click);
            // 
            // buttonSetResetCalib
            // 
            resources.ApplyResources(this.buttonSetResetCalib, "buttonSetResetCalib");
            this.buttonSetResetCalib.Name = "buttonSetResetCalib";
            this.buttonSetResetCalib.UseVisualStyleBackColor = true;
            this.buttonSetResetCalib.Click += new System.EventHandler(this.ButtonSetResetCalib_Click);
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // UCDigiGasCD
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.labelSensorType);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.groupBoxFactoryConfig);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.buttonRefreshAllParams);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxCurrentStatus);
            this.Controls.Add(this.textBoxCommParams);
            this.Controls.Add(this.buttonStopComm);
            this.Controls.Add(this.buttonStartComm);
            this.Controls.Add(this.groupBox4);
            this.Name = "UCDigiGasCD";
            this.Load += new System.EventHandler(this.UCDigiGasCD_Load);
            this.groupBoxFactoryConfig.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Designer-created child controls. Their layout and text come from the resource file
        /// through InitializeComponent.
        /// </summary>
        private System.Windows.Forms.Label labelSensorType;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button buttonUnlock;
        private System.Windows.Forms.ComboBox comboBoxSensorType;
        private System.Windows.Forms.Button buttonSetSensorType;
        private System.Windows.Forms.Button buttonGetSensorType;
        private System.Windows.Forms.TextBox textBoxSensorVersion;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Button buttonGetAddress;
        private System.Windows.Forms.Button buttonSetAddress;
        private System.Windows.Forms.TextBox textBoxAddress;
        private System.Windows.Forms.Button buttonGetDeviceInfo;
        private System.Windows.Forms.TextBox textBoxDeviceInfo;
        private System.Windows.Forms.TextBox textBoxSensorInfo;
        private System.Windows.Forms.Button buttonSetSensorInfo;
        private System.Windows.Forms.Label labelUnitTemp;
        /// <summary>
        /// Factory group holding unlock, sensor type and the temperature-sensor group. It is hidden
        /// in Load.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBoxFactoryConfig;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.Button buttonSetTempSensor;
        private System.Windows.Forms.Button buttonGetTempSensor;
        private System.Windows.Forms.ComboBox comboBoxTempSensor;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button buttonFillModInfo;
        /// <summary>
        /// Group holding the raw and calibrated measured-value boxes filled by GET_R9 replies,
        /// together with the temperature and dew-point unit labels.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox textBoxMsvTemperature;
        private System.Windows.Forms.Button buttonRefreshAllParams;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label label14;
        /// <summary>
        /// Group holding the serial number, address and identity controls.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Status line written by SetCurrentStatus. Its background colour shows the result of the
        /// last reply.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxCurrentStatus;
        /// <summary>
        /// Connection summary built by setCommParams. It is read-only.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxCommParams;
        private System.Windows.Forms.Button buttonStopComm;
        /// <summary>
        /// Group holding the offset, warm-up time, ADI and temperature-unit controls.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button buttonSetTempUnit;
        private System.Windows.Forms.Button buttonGetTempUnit;
        private System.Windows.Forms.ComboBox comboBoxTempUnit;
        private System.Windows.Forms.Button buttonStartComm;
        private System.Windows.Forms.Button buttonGetSN;
        private System.Windows.Forms.Button buttonSetSN;
        private System.Windows.Forms.TextBox textBoxSN;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox textBoxMsvHumidity;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.ComboBox comboBoxADI;
        private System.Windows.Forms.Button buttonGetADIEN;
        private System.Windows.Forms.Button buttonSetADIEN;
        private System.Windows.Forms.Button buttonGetTOffset;
        private System.Windows.Forms.TextBox textBoxTOffset;
        private System.Windows.Forms.Button buttonSetTOffset;
        private System.Windows.Forms.Button buttonGetCO2Offset;
        private System.Windows.Forms.TextBox textBoxCO2Offset;
        private System.Windows.Forms.Button buttonSetCO2Offset;
        private System.Windows.Forms.Button buttonGetHumiOffset;
        private System.Windows.Forms.TextBox textBoxHumiOffset;
        private System.Windows.Forms.Button buttonSetHumiOffset;
        private System.Windows.Forms.Button buttonSetAutoCalib;
        private System.Windows.Forms.Button buttonGetAutoCalib;
        private System.Windows.Forms.ComboBox comboBoxAutoCalib;
        private System.Windows.Forms.Button buttonGetWUT;
        private System.Windows.Forms.TextBox textBoxWUT;
        private System.Windows.Forms.Button buttonSetWUT;
        /// <summary>
        /// Force-calibration value shared by both force-calibration buttons. Load sets it to 400.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxForceCalib;
        private System.Windows.Forms.Button buttonSetForceCalib;
        private System.Windows.Forms.Button buttonSetForceCalibEx;
        private System.Windows.Forms.Label labelUnitDew;
        private System.Windows.Forms.TextBox textBoxMsvDew;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBoxMsvCO2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textBoxMsvCO2Calibed;
        private System.Windows.Forms.TextBox textBoxMsvDewCalibed;
        private System.Windows.Forms.TextBox textBoxMsvHumidityCalibed;
        private System.Windows.Forms.TextBox textBoxMsvTemperatureCalibed;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        /// <summary>
        /// Group holding the auto-calibration, force-calibration and reset-calibration controls.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button buttonSetResetCalibEx;
        private System.Windows.Forms.Button buttonSetResetCalib;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label22;
    }
}
