/*
 * Reads and configures a DigiTH or DigiTHP_GEN2 sensor over SDI-12 from one WinForms screen. Start
 * first stops the controllers CommPortManager knows, asks for communication parameters if none are
 * held, then runs CommServiceDigiTHP.DoWork on a new thread and queues an initial batch of reads.
 * Buttons queue CommRequests on that worker. Each reply raises MessageSend on the worker thread,
 * and _subthread_MessageSend marshals it through Invoke into Message. Message logs the reply,
 * colours the status box, fills the matching field, and for most set commands queues the matching
 * get. The commService and deviceCommParams fields hold the state, and Stop clears both.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

using Com.DrasaRen.SensorOneSetSDI12.Common;
using Com.DrasaRen.SensorOneSetSDI12.GUI.DIGITHP;
using Com.DrasaRen.SensorOneSetSDI12.Properties;

namespace Com.DrasaRen.SensorOneSetSDI12.GUI.DigiTHP
{
    /// <summary>
    /// Screen of the DigiTH and DigiTHP_GEN2 sensors: CommServiceDigiTHP talks SDI-12 on its own
    /// thread, and each reply comes back through Message on the UI thread.
    /// </summary>
    public partial class UCDigiTHP : MyUserControl, ICommController
    {
        /// <summary>
        /// Set only for the two sensor codes handled in the constructor. Any other code leaves it
        /// null, and the load handler copies it into labelSensorType.
        /// </summary>
        private string title;
        /// <summary>
        /// Message checks the model read from a GET_SENSORINFO reply against the enum name of this
        /// code.
        /// </summary>
        private ENUM_SENSOR_TYPECODE sensorTypeCode;

        /// <summary>
        /// The setter rewrites textBoxCommParams at once. setCommParams reads fields of the value,
        /// so it must not be given null.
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
        /// Code in this class writes the field directly. Start fills it from the dialog and Stop
        /// sets it to null, so the next Start opens the dialog again.
        /// </summary>
        public DeviceCommParams deviceCommParams = null;

        /// <summary>
        /// Non-null from Start until Stop. IsRunning, and through it CheckRunning, test only this
        /// reference, not whether the thread is alive.
        /// </summary>
        private CommServiceDigiTHP commService = null;

        /// <summary>
        /// Registers the control with CommPortManager before anything else, then picks the title
        /// for the given sensor code.
        /// </summary>
        public UCDigiTHP(ENUM_SENSOR_TYPECODE sensorTypeCode)
        {
            this.InitializeComponent();

            //载入时将自己加入管理列表,注册
            CommPortManager.GetInstance().AddCloseableWindow(this);

            this.sensorTypeCode = sensorTypeCode;
            switch (sensorTypeCode)
            {
                case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_DigiTH:
                    this.title = Resources.INFO_TITLE_DigiTH;
                    break;
                case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_DigiTHP_GEN2:
                    this.title = Resources.INFO_TITLE_DigiTHP_GEN2;
                    break;
            }
        }

        private void UCDigiTHP_Load(object sender, EventArgs e)
        {
            // Each combo binds to a Clone of the DigiTHPDataModel list rather than the list
            // itself. SelectedIndex -1 leaves it empty until a get reply sets SelectedValue or the
            // user picks an entry. Until then the matching Set button sends nothing, because
            // SelectedValue is null.
            comboBoxTempUnit.DataSource = DigiTHPDataModel.tempUnit.Clone();
            comboBoxTempUnit.DisplayMember = "Name";
            comboBoxTempUnit.ValueMember = "Value";
            comboBoxTempUnit.SelectedIndex = -1;

            comboBoxSensorType.DataSource = DigiTHPDataModel.sensorType.Clone();
            comboBoxSensorType.DisplayMember = "Name";
            comboBoxSensorType.ValueMember = "Value";
            comboBoxSensorType.SelectedIndex = -1;

            comboBoxADI.DataSource = DigiTHPDataModel.adiEn.Clone();
            comboBoxADI.DisplayMember = "Name";
            comboBoxADI.ValueMember = "Value";
            comboBoxADI.SelectedIndex = -1;

            this.buttonStartComm.Enabled = true;
            this.buttonStopComm.Enabled = false;
            this.labelSensorType.Text = this.title;
        }

        /// <summary>
        /// Order matters: other controllers are stopped before a new worker is created. If the
        /// dialog is cancelled, the method returns with both buttons unchanged.
        /// </summary>
        private void buttonStartComm_Click(object sender, EventArgs e)
        {
            //统一停掉所有通讯口
            CommPortManager.GetInstance().StopAllCommController();

            //抛出选择窗口
            if (deviceCommParams == null)
            {
                FormDeviceCommParams dialog = new FormDeviceCommParams();
                if (DialogResult.OK == dialog.ShowDialog())
                {
                    deviceCommParams = dialog.deviceCommParams;
                    setCommParams();
                }
                else
                {
                    return;
                }
            }

            //开启线程进行通讯
            commService = new CommServiceDigiTHP(deviceCommParams);
            // The handler is attached before the thread starts, so no reply is raised without a
            // listener.
            commService.MessageSend += new CommServiceDigiTHP.MessageEventHandler(_subthread_MessageSend);
            Thread thread = new Thread(new ThreadStart(commService.DoWork));
            // The worker's UI culture follows the language setting: the Chinese index gives zh-CN
            // and every other value gives en-US. Resource lookups on that thread use this culture.
            if (Settings.Default.LANGUAGE_IDX == (int)Constant.LANGUAGE.Chinese)
            {
                thread.CurrentUICulture = new CultureInfo("zh-CN");
            }
            else
            {
                thread.CurrentUICulture = new CultureInfo("en-US");
            }
            thread.Name = "CommServiceDigiTHP";
            thread.Start();
            // Spins until the new thread reports alive; only then are the first requests queued.
            while (!thread.IsAlive)
            {
            }

            RefreshDeviceParams();

            this.buttonStartComm.Enabled = false;
            this.buttonStopComm.Enabled = true;
        }

        /// <summary>
        /// Queues the reads in this order, and each result arrives later through Message. The
        /// sensor type is not read here, so its combo stays empty until Get is pressed.
        /// </summary>
        private void RefreshDeviceParams()
        {
            this.GetSensorInfo(); // 设备型号检查
            this.GetR6(); // 读取测量值
            this.GetTempUnit();
            this.GetAddress();
            this.GetSN();
            this.GetADIEN();
        }

        private void buttonStopComm_Click(object sender, EventArgs e)
        {
            this.Stop();
        }

        /// <summary>
        /// RequestStop only asks the worker to finish. The reference and the parameters are dropped
        /// right away, and the buttons return to their idle state.
        /// </summary>
        public void Stop()
        {
            if (this.commService != null)
            {
                this.commService.RequestStop();
            }
            this.buttonStartComm.Enabled = true;
            this.buttonStopComm.Enabled = false;
            this.deviceCommParams = null;
            this.commService = null;
        }

        public bool IsRunning()
        {
            return this.commService != null;
        }

        /// <summary>
        /// Invoke blocks the worker until Message has run on the UI thread. Any exception is
        /// swallowed, including one thrown inside Message or raised because the control has no
        /// handle, so the worker is not stopped by it.
        /// </summary>
        private void _subthread_MessageSend(object sender, MessageEventArgs e)
        {
            try
            {
                MessageHandler d = new MessageHandler(Message);
                this.Invoke(d, new object[] { e });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Used for most set replies: the same timestamped text also appears in a modal box.
        /// </summary>
        private void SetCurrentStatusAndShowMessage(string message)
        {
            this.textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
            MessageBox.Show(this.textBoxCurrentStatus.Text);
        }

        private void SetCurrentStatus(string message)
        {
            this.textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
        }

        /// <summary>
        /// The value after the first "=" of a reply such as "0SN=20260001" (GET_SENSORTYPE keeps the CR LF).
        /// </summary>
        private static string ValueOf(CommResponse cr)
        {
            // For "0SN=20260001", IndexOf gives 3, so the text from index 4 is "20260001". With no
            // '=', IndexOf gives -1 and the whole reply is kept, trimmed.
            return cr.sdi12Response.Substring(cr.sdi12Response.IndexOf('=') + 1).Trim();
        }

        public delegate void MessageHandler(MessageEventArgs e);

        /// <summary>
        /// Every reply is counted and logged, and the status box turns red or green before the
        /// command switch runs. A command with no case stops after this.
        /// </summary>
        public void Message(MessageEventArgs e)
        {
            IncreaseCommCountTotal();
            CommResponse cr = e.commRespose;
            this.ShowSDI12CommLog("Request：  " + cr.sdi12Request);
            this.ShowSDI12CommLog("Respons：  " + cr.sdi12Response);
            if (cr.errorCode != ENUM_ERRORCODE.ERR_OK)
            {
                this.textBoxCurrentStatus.BackColor = Color.Red;
                IncreaseCommCountFail();
            }
            else
            {
                this.textBoxCurrentStatus.BackColor = Color.LightGreen;
            }
            bool ok = cr.errorCode == ENUM_ERRORCODE.ERR_OK;

            // Most set cases re-read the value so the field shows what the device holds.
            // SET_DEBUGEABLE, SET_ADDRESS and GET cases queue nothing further.
            switch ((ENUM_COMMAND_DIGITHP)cr.command)
            {
                case ENUM_COMMAND_DIGITHP.GET_R6:
                    if (!ok)
                    {
                        this.SetCurrentStatus(Resources.INFO_GET_MEASVALUE_FAIL + "\t" + cr.errorText);
                        break;
                    }
                    // Temperature, humidity and pressure, in this order: 0+21.5+45.0+1013.2; a TH
                    // sensor has no pressure: 0+21.5+45.0
                    string[] values = System.Text.RegularExpressions.Regex.Split(cr.sdi12Response.Substring(1), @"(?=[+-])");
                    // The lookahead splits before each sign and keeps it. "+21.5+45.0+1013.2"
                    // becomes "", "+21.5", "+45.0", "+1013.2", so the values start at index 1. A
                    // TH reply gives three elements.
                    if (values.Length > 2)
                    {
                        this.textBoxMsvTemperature.Text = values[1];
                        this.textBoxMsvHumidity.Text = values[2];
                    }
                    // With no pressure element the pressure box is not cleared and keeps any
                    // earlier value.
                    if (values.Length > 3)
                    {
                        this.textBoxMsvPressure.Text = values[3];
                    }
                    this.SetCurrentStatus(Resources.INFO_GET_MEASVALUE_OK + "\t" + cr.errorText);
                    break;
                case ENUM_COMMAND_DIGITHP.GET_SENSORINFO:
                    if (!ok)
                    {
                        this.SetCurrentStatus(ResourcesMTSeries.INFO_READ_DEVICEID_FAIL + "\t" + cr.errorText);
                        break;
                    }
                    // Substring(1) drops the one-character address from the displayed
                    // identification.
                    this.textBoxSensorInfo.Text = cr.sdi12Response.Substring(1);
                    this.SetCurrentStatus(ResourcesMTSeries.INFO_READ_DEVICEID_OK + "\t" + cr.errorText);
                    // Columns 11 to 16 hold the model, which must match the chosen sensor type.
                    if (cr.sdi12Response.Length < 17 || !this.sensorTypeCode.ToString().Contains(cr.sdi12Response.Substring(11, 6).Trim()))
                    {
                        // The mismatch message replaces the success status written just above. A
                        // reply shorter than 17 characters also leads here.
                        this.SetCurrentStatus(ResourcesMTSeries.INFO_USE_PROPER_SENSOR_CONFIG + "\t" + cr.errorText);
                    }
                    break;
                case ENUM_COMMAND_DIGITHP.SET_SENSORINFO:
                    // Fixed Chinese text, then re-reads the identification so the box shows the
                    // stored value.
                    this.SetCurrentStatus((ok ? "设置设备标识成功" : "设置设备标识失败") + "\t" + cr.errorText);
                    this.GetSensorInfo();
                    break;
                case ENUM_COMMAND_DIGITHP.SET_DEBUGEABLE:
                    this.SetCurrentStatus((ok ? "设置解锁成功" : "设置解锁失败") + "\t" + cr.errorText);
                    break;
                case ENUM_COMMAND_DIGITHP.GET_SN:
                    this.SetCurrentStatus((ok ? Resources.INFO_GET_USERSN_OK : Resources.INFO_GET_USERSN_FAIL) + "\t" + cr.errorText);
                    if (ok)
                    {
                        this.textBoxSN.Text = ValueOf(cr);
                    }
                    break;
                case ENUM_COMMAND_DIGITHP.SET_SN:
                    this.SetCurrentStatusAndShowMessage((ok ? Resources.INFO_SET_USERSN_OK : Resources.INFO_SET_USERSN_FAIL) + "\t" + cr.errorText);
                    this.GetSN();
                    break;
                case ENUM_COMMAND_DIGITHP.GET_TEMPUNIT:
                    this.SetCurrentStatus((ok ? ResourcesMTSeries.INFO_GET_TEMPUNIT_OK : ResourcesMTSeries.INFO_GET_TEMPUNIT_FAIL) + "\t" + cr.errorText);
                    if (ok)
                    {
                        // Only an exact "F" selects Fahrenheit; any other value, including an
                        // unexpected one, selects Celsius.
                        this.comboBoxTempUnit.SelectedValue = "F".Equals(ValueOf(cr)) ? DigiTHPDataModel.CONST_TEMPUNIT_F : DigiTHPDataModel.CONST_TEMPUNIT_C;
                    }
                    break;
                case ENUM_COMMAND_DIGITHP.SET_TEMPUNIT:
                    this.SetCurrentStatusAndShowMessage((ok ? ResourcesMTSeries.INFO_SET_TEMPUNIT_OK : ResourcesMTSeries.INFO_SET_TEMPUNIT_FAIL) + "\t" + cr.errorText);
                    this.GetTempUnit();
                    break;
                case ENUM_COMMAND_DIGITHP.GET_SENSORTYPE:
                    this.SetCurrentStatus((ok ? "读取传感器类型成功" : "读取传感器类型失败") + "\t" + cr.errorText);
                    if (ok)
                    {
                        // "1" selects THP; every other value selects TH.
                        this.comboBoxSensorType.SelectedValue = "1".Equals(ValueOf(cr)) ? DigiTHPDataModel.CONST_SENSORTYPE_THP : DigiTHPDataModel.CONST_SENSORTYPE_TH;
                    }
                    break;
                case ENUM_COMMAND_DIGITHP.SET_SENSORTYPE:
                    this.SetCurrentStatus((ok ? "设置传感器类型成功" : "设置传感器类型失败") + "\t" + cr.errorText);
                    this.GetSensorType();
                    break;
                case ENUM_COMMAND_DIGITHP.GET_ADIEN:
                    this.SetCurrentStatus((ok ? Resources.INFO_GET_ADIEN_OK : Resources.INFO_GET_ADIEN_FAIL) + "\t" + cr.errorText);
                    if (ok)
                    {
                        // "1" selects enabled; every other value selects disabled.
                        this.comboBoxADI.SelectedValue = "1".Equals(ValueOf(cr)) ? DigiTHPDataModel.CONST_ADI_ENABLE : DigiTHPDataModel.CONST_ADI_DISABLE;
                    }
                    break;
                case ENUM_COMMAND_DIGITHP.SET_ADIEN:
                    this.SetCurrentStatusAndShowMessage((ok ? Resources.INFO_SET_ADIEN_OK : Resources.INFO_SET_ADIEN_FAIL) + "\t" + cr.errorText);
                    this.GetADIEN();
                    break;
                case ENUM_COMMAND_DIGITHP.SET_ADDRESS:
                    this.SetCurrentStatusAndShowMessage((ok ? ResourcesMTSeries.INFO_SET_SDI12ADDRESS_OK : ResourcesMTSeries.INFO_SET_SDI12ADDRESS_FAIL) + "\t" + cr.errorText);
                    if (ok)
                    {
                        // Stores the whole reply as the new address without ValueOf, and refreshes
                        // the parameter text.
                        this.deviceCommParams.sdi12Address = cr.sdi12Response;
                        this.setCommParams();
                    }
                    break;
                case ENUM_COMMAND_DIGITHP.GET_ADDRESS:
                    this.SetCurrentStatus((ok ? ResourcesMTSeries.INFO_GET_SDI12ADDRESS_OK : ResourcesMTSeries.INFO_GET_SDI12ADDRESS_FAIL) + "\t" + cr.errorText);
                    if (ok)
                    {
                        // The whole reply, not a value after '=', becomes the address text.
                        this.textBoxAddress.Text = cr.sdi12Response;
                    }
                    break;
            }
        }

        private void setCommParams()
        {
            string format = Resources.INFO_DEVICE_COMM_INFO;
            // Parity and stop bits are cast to int so NameOf can match them against the Constant
            // lists.
            this.textBoxCommParams.Text = string.Format(format, deviceCommParams.sdi12Address, NameOf(Constant.commProtocol, deviceCommParams.commProtocol),
                deviceCommParams.commPort, NameOf(Constant.commBaudrate, deviceCommParams.commBaudrate), NameOf(Constant.commDatabits, deviceCommParams.commDatabits),
                NameOf(Constant.commParity, (int)deviceCommParams.commParity), NameOf(Constant.commStopbits, (int)deviceCommParams.commStopbits));
        }

        /// <summary>
        /// The name of the list entry with the value, or the value itself when no entry has it.
        /// </summary>
        private static string NameOf(System.Collections.ArrayList list, int value)
        {
            // Linear search where the first match wins. A baud rate missing from the list is shown
            // as its number, for example "19200".
            foreach (DataItem item in list)
            {
                if (item.value == value)
                {
                    return item.name;
                }
            }
            return value.ToString();
        }

        /// <summary>
        /// commService must be non-null. Button handlers check this through CheckRunning, but
        /// RefreshDeviceParams and the follow-ups in Message call this directly.
        /// </summary>
        private void AddUserRequest(ENUM_COMMAND_DIGITHP command, string param)
        {
            CommRequest request = new CommRequest();
            request.command = (int)command;
            request.sdi12CommandParams = param;
            this.commService.AddUserRequest(request);
        }

        /// <summary>
        /// Every button needs a running worker; this shows INFO_COMM_NOT_STARTED otherwise.
        /// </summary>
        private bool CheckRunning()
        {
            // Calls IsRunning twice: once for the warning and once for the result.
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
            }
            return this.IsRunning();
        }

        /// <summary>
        /// This measurement read goes through AddCommonRequest, unlike every other command, and
        /// takes no parameter.
        /// </summary>
        private void GetR6()
        {
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_DIGITHP.GET_R6;
            this.commService.AddCommonRequest(request);
        }

        private void GetSensorInfo()
        {
            AddUserRequest(ENUM_COMMAND_DIGITHP.GET_SENSORINFO, "");
        }

        private void buttonSetSensorInfo_Click(object sender, EventArgs e)
        {
            if (!CheckRunning())
            {
                return;
            }
            string sensorInfo = this.textBoxSensorInfo.Text.Trim();
            // The identification after the address is 32 characters, as the other screens send it.
            if (sensorInfo.Length != 32)
            {
                MessageBox.Show(ResourcesMTSeries.INFO_DATAFORMAT_ERROR);
                return;
            }
            AddUserRequest(ENUM_COMMAND_DIGITHP.SET_SENSORINFO, sensorInfo);
        }

        private void buttonUnlock_Click(object sender, EventArgs e)
        {
            if (CheckRunning())
            {
                AddUserRequest(ENUM_COMMAND_DIGITHP.SET_DEBUGEABLE, "");
            }
        }

        private void GetSN()
        {
            AddUserRequest(ENUM_COMMAND_DIGITHP.GET_SN, "");
        }

        private void ButtonGetSN_Click(object sender, EventArgs e)
        {
            if (CheckRunning())
            {
                GetSN();
            }
        }

        private void ButtonSetSN_Click(object sender, EventArgs e)
        {
            if (CheckRunning())
            {
                // 右边补空格
                AddUserRequest(ENUM_COMMAND_DIGITHP.SET_SN, this.textBoxSN.Text.Trim().PadRight(8, ' '));
            }
        }

        private void GetAddress()
        {
            // Sends the current text of the address box as the parameter, which is empty on the
            // first Start.
            AddUserRequest(ENUM_COMMAND_DIGITHP.GET_ADDRESS, this.textBoxAddress.Text.Trim());
        }

        private void buttonGetAddress_Click(object sender, EventArgs e)
        {
            if (CheckRunning())
            {
                GetAddress();
            }
        }

        private void buttonSetAddress_Click(object sender, EventArgs e)
        {
            if (CheckRunning())
            {
                AddUserRequest(ENUM_COMMAND_DIGITHP.SET_ADDRESS, this.textBoxAddress.Text.Trim());
            }
        }

        private void GetTempUnit()
        {
            AddUserRequest(ENUM_COMMAND_DIGITHP.GET_TEMPUNIT, "");
        }

        private void buttonGetTempUnit_Click(object sender, EventArgs e)
        {
            if (CheckRunning())
            {
                GetTempUnit();
            }
        }

        private void buttonSetTempUnit_Click(object sender, EventArgs e)
        {
            if (CheckRunning() && this.comboBoxTempUnit.SelectedValue != null)
            {
                // Casts SelectedValue to int. The Fahrenheit constant sends "F"; any other value
                // sends "C".
                AddUserRequest(ENUM_COMMAND_DIGITHP.SET_TEMPUNIT, (int)this.comboBoxTempUnit.SelectedValue == DigiTHPDataModel.CONST_TEMPUNIT_F ? "F" : "C");
            }
        }

        private void GetSensorType()
        {
            AddUserRequest(ENUM_COMMAND_DIGITHP.GET_SENSORTYPE, "");
        }

        private void buttonGetSensorType_Click(object sender, EventArgs e)
        {
            if (CheckRunning())
            {
                GetSensorType();
            }
        }

        private void buttonSetSensorType_Click(object sender, EventArgs e)
        {
            if (CheckRunning() && this.comboBoxSensorType.SelectedValue != null)
            {
                // Sends the selected constant in text form. The get reply is read as THP only when
                // it is "1".
                AddUserRequest(ENUM_COMMAND_DIGITHP.SET_SENSORTYPE, this.comboBoxSensorType.SelectedValue.ToString());
            }
        }

        private void GetADIEN()
        {
            AddUserRequest(ENUM_COMMAND_DIGITHP.GET_ADIEN, "");
        }

        private void ButtonGetADIEN_Click(object sender, EventArgs e)
        {
            if (CheckRunning())
            {
                GetADIEN();
            }
        }

        private void buttonSetADIEN_Click(object sender, EventArgs e)
        {
            if (CheckRunning() && this.comboBoxADI.SelectedValue != null)
            {
                // Sends the selected constant as text, mirroring GET_ADIEN, which treats a reply
                // of "1" as enabled.
                AddUserRequest(ENUM_COMMAND_DIGITHP.SET_ADIEN, this.comboBoxADI.SelectedValue.ToString());
            }
        }
    }
}
