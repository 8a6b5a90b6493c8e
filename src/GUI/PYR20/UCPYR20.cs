/*
 * A WinForms user control that configures one SDI-12 sensor over a serial link, through a
 * CommSrvicePYR20 worker that runs on its own thread. Each button handler checks that
 * communication is running, builds a CommRequest with a command code and an optional text
 * parameter, and queues it on the service; the control never reads replies itself. The service
 * raises MessageSend from its thread, and _subthread_MessageSend marshals each CommResponse onto
 * the UI thread. There Message dispatches on the command code to log the exchange, parse the reply
 * into text and combo boxes, update the status line and, after several writes, queue the matching
 * read. The commService field is the shared state: a Start click creates it, Stop sets it to null,
 * and IsRunning is just a null test on it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Com.DrasaRen.SensorOneSetSDI12.Common;
using Com.DrasaRen.SensorOneSetSDI12.Properties;
using System.Threading;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;

namespace Com.DrasaRen.SensorOneSetSDI12.GUI.PYR20
{
    public partial class UCPYR20 : MyUserControl, ICommController
    {
        /// <summary>
        /// Caption shown in labelSensorType at load. Only the typed constructor assigns it, and
        /// only for the PYR20 code, so the parameterless constructor leaves it null and the label
        /// blank.
        /// </summary>
        private String title = null;
        /// <summary>
        /// Sensor variant chosen at construction. It drives the title, the GET_R9 parse branch, the
        /// model check after GET_ID and the model field built by FillDeviceInfo; the parameterless
        /// constructor leaves it at the enum's default value.
        /// </summary>
        private ENUM_SENSOR_TYPECODE sensorTypeCode;

        /// <summary>
        /// Win32 GetFocus returns the handle of the window with keyboard focus in the calling
        /// thread's message queue, or zero when there is none; GetFocusedControl maps that handle
        /// back to a WinForms control.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
        internal static extern IntPtr GetFocus();

        /// <summary>
        /// Setting this property, unlike assigning the public field below, also redraws the
        /// read-only connection summary through setCommParams, which reads every member of the
        /// value, so a null value must not be assigned here.
        /// </summary>
        public DeviceCommParams DeviceCommParams
        {
            get { return deviceCommParams; }
            set
            {
                deviceCommParams = value;
                this.setCommParams();
            }
        }
        
        //串口通讯相关

        public DeviceCommParams deviceCommParams = null;
        /// <summary>
        /// Worker that owns the serial exchange. Non-null means communication is running; every
        /// request method dereferences it, so each path to them either checks IsRunning first or
        /// must only run while it is set.
        /// </summary>
        private CommSrvicePYR20 commService = null;
        /// <summary>
        /// Running counter for the four-digit serial part of the identity string made by
        /// FillDeviceInfo; it lives as long as this control instance and cycles through 0..9998.
        /// </summary>
        short serial_nbr = 0;

        /// <summary>
        /// Registers this control with the CommPortManager singleton, the same manager whose
        /// StopAllCommController is called at the start of every Start click.
        /// </summary>
        public UCPYR20()
        {
            InitializeComponent();

            CommPortManager.GetInstance().AddCloseableWindow(this);
        }

        /// <summary>
        /// Same registration as the parameterless constructor, plus the sensor code; a code other
        /// than PYR20 leaves title null.
        /// </summary>
        public UCPYR20(ENUM_SENSOR_TYPECODE sensorTypeCode)
        {
            InitializeComponent();

            CommPortManager.GetInstance().AddCloseableWindow(this);

            this.sensorTypeCode = sensorTypeCode;
            switch (sensorTypeCode)
            {
                case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_PYR20:
                    title = Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.INFO_TITLE_PYR20;
                    break;
            }
        }

        /// <summary>
        /// Evaluates theta = 2.887e-9·x³ − 20.8e-6·x² + 52.76e-3·x − 43.39 and returns its square.
        /// For x = 1000: 2.887 − 20.8 + 52.76 − 43.39 = −8.543, squared ≈ 72.98, so the sign of
        /// theta does not survive into the result.
        /// </summary>
        private double caculateEpsilonFromCalibratedRawCountsVWC(double rawCountsVWC)
        {
            double theta_v = 2.887E-9 * Math.Pow(rawCountsVWC, 3.0) - 20.8E-6 * Math.Pow(rawCountsVWC, 2.0) + 52.76E-3 * Math.Pow(rawCountsVWC, 1.0) - 43.39;
            double epsilon_v = Math.Pow(theta_v, 2.0);
            return epsilon_v;
        }

        /// <summary>
        /// Start sequence: stop every controller registered with CommPortManager, obtain connection
        /// settings (asking the user only when none are held), start a new worker thread, then
        /// queue the initial reads. Cancelling the dialog returns before anything is created,
        /// leaving the buttons as they were.
        /// </summary>
        private void buttonStartComm_Click(object sender, EventArgs e)
        {
            CommPortManager.GetInstance().StopAllCommController();

            if (deviceCommParams == null)
            {
                FormDeviceCommParams deviceCommParamsForm = new FormDeviceCommParams();
                if (DialogResult.OK == deviceCommParamsForm.ShowDialog())
                {
                    this.deviceCommParams = deviceCommParamsForm.deviceCommParams;
                    this.setCommParams();
                }
                else
                {
                    return;
                }
            }

            // A new service is built on every start, and the MessageSend handler is attached
            // before the thread starts, so the worker has a listener from its first reply.
            commService = new CommSrvicePYR20(deviceCommParams);
            commService.MessageSend += new CommSrvicePYR20.MessageEventHandler(this._subthread_MessageSend);
            Thread commThread = new Thread(new ThreadStart(commService.DoWork));
            // The worker thread's UI culture selects the language of any localized resources
            // looked up on that thread: index 0 of the saved language setting gives zh-CN, every
            // other index gives en-US.
            int selectedIndex = Settings.Default.LANGUAGE_IDX;
            if (selectedIndex == 0)
            {
                commThread.CurrentUICulture = new CultureInfo("zh-CN");
            }
            else
            {
                commThread.CurrentUICulture = new CultureInfo("en-US");
            }
            commThread.Name = "CommServiceMTSDI";
            commThread.Start();
            // Spins until the new thread reports alive, so the reads below are queued only after
            // the thread has actually started.
            while (!commThread.IsAlive) { }

            //取得传感器信息
            RefreshDeviceParams();

            //读取实时测量数据 
            RefreshDeviceParams();

            // Reached only after a successful start; Stop reverses these two flags and the
            // progress bar style.
            buttonStartComm.Enabled = false;
            buttonStopComm.Enabled = true;

            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
        }

        /// <summary>
        /// Queues the standard read set in a fixed order: identity, serial number, measurement,
        /// temperature offset, temperature unit, address. Replies arrive later through Message.
        /// Only GetSN and GetAddress check IsRunning themselves, so this must only be called while
        /// commService is set.
        /// </summary>
        private void RefreshDeviceParams()
        {
            GetID();
            GetSN();
            GetR9();
            GetTempCalib();
            GetTempUnit();
            GetAddress();
        }

        private void buttonStopComm_Click(object sender, EventArgs e)
        {
            Stop();
        }

        /// <summary>
        /// Binds the four combo boxes to Clone() results of the model lists, with Name displayed
        /// and Value returned by SelectedValue. The GET_ADIEN reply selects by value, but the
        /// temperature unit, temperature sensor and sensor type replies select by index, so those
        /// constants must equal list positions.
        /// </summary>
        private void UCPYR20_Load(object sender, EventArgs e)
        {
            comboBoxADI.DataSource = PYR20DataModel.adiEn.Clone();
            comboBoxADI.DisplayMember = "Name";
            comboBoxADI.ValueMember = "Value";
            // -1 leaves the combos empty until the device reports a value. The Set handlers send
            // nothing until a value is selected.
            comboBoxADI.SelectedIndex = -1;

            comboBoxTempSensor.DataSource = PYR20DataModel.tempSensor.Clone();
            comboBoxTempSensor.DisplayMember = "Name";
            comboBoxTempSensor.ValueMember = "Value";
            comboBoxTempSensor.SelectedIndex = -1;

            comboBoxSensorType.DataSource = PYR20DataModel.sensorType.Clone();
            comboBoxSensorType.DisplayMember = "Name";
            comboBoxSensorType.ValueMember = "Value";
            comboBoxSensorType.SelectedIndex = -1;

            comboBoxTempUnit.DataSource = PYR20DataModel.tempUnit.Clone();
            comboBoxTempUnit.DisplayMember = "Name";
            comboBoxTempUnit.ValueMember = "Value";
            comboBoxTempUnit.SelectedIndex = -1;

            // Initial idle state, mirrored by Stop: Start enabled, Stop disabled, and the progress
            // bar in Blocks style until a start switches it to Marquee.
            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;

            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Blocks;

            this.labelSensorType.Text = title;

            switch (sensorTypeCode)
            {
                case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_PYR20:
                    break;
                default:

                    break;
            }

            // The factory group (unlock, sensor type, temperature sensor and calibration controls)
            // is hidden and the identity fields are disabled at load, so those handlers have no
            // visible trigger after load.
            groupBoxFactoryConfig.Visible = false;
            
            textBoxSensorInfo.Enabled = false;
            textBoxSensorVersion.Enabled = false;

            buttonFillModInfo.Visible = false;
            buttonSetSensorInfo.Visible = false;
        }

        //用正则表达式获取查询区间的值
        public static string StringMatch_MidStr(string origString, string startString, string endString)
        {
            //从"startString"到"endString"的所有字符
            var reg = new Regex(@"(?<=(" + startString + "))[.\\s\\S]*?(?=(" + endString + "))", RegexOptions.Multiline | RegexOptions.Singleline);
            // Returns the shortest text between startString and the next endString, excluding
            // both, using a lookbehind, a lazy match and a lookahead. Both arguments are inserted
            // into the pattern unescaped, so they act as regex. For "0TUNIT=C\r\n" with "TUNIT="
            // and "\r\n" the result is "C"; with no match, Match.Value is the empty string.
            return reg.Match(origString).Value;
        }


        //subthread system message captrue
        private void _subthread_MessageSend(object sender, MessageEventArgs e)
        {
            // Runs on the worker thread. Invoke blocks that thread until Message has finished on
            // the UI thread, so replies are handled one at a time in the order raised. Any
            // exception from Invoke or from Message is caught and discarded here instead of
            // reaching the worker.
            try
            {
                MessageHandler d = new MessageHandler(this.Message);
                this.Invoke(d, new object[] { e });
            }
            catch (Exception ex) { }
        }

        /// <summary>
        /// Same timestamped status as SetCurrentStatus, then a modal box with that text. When
        /// reached from Message, the box also keeps the worker's Invoke blocked until the user
        /// closes it.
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
        /// UI-thread dispatcher for every reply. Each call counts one exchange, counts a failure
        /// when errorCode is non-zero and colours the status box red or green; the switch then logs
        /// request and response and parses the reply. Command codes without a case are only counted
        /// and coloured.
        /// </summary>
        public void Message(MessageEventArgs e)
        {
            IncreaseCommCountTotal();
            CommResponse commResponse = e.commRespose;
            // The response's command code is cast to the PYR20 command enum to choose the branch
            // below.
            ENUM_COMMAND_PYR20 command = (ENUM_COMMAND_PYR20)commResponse.command;
            if (commResponse.errorCode != 0)
            {
                textBoxCurrentStatus.BackColor = System.Drawing.Color.Red;
                IncreaseCommCountFail();
            }
            else
            {
                textBoxCurrentStatus.BackColor = System.Drawing.Color.LightGreen;
            }

            switch (command)
            {
                case ENUM_COMMAND_PYR20.GET_R9:
                    ShowSDI12CommLog("Request：  " + commResponse.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + commResponse.sdi12Response);
                    if (commResponse.errorCode != 0)
                    {
                        string sGetMeaureValueFail = Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.INFO_GET_MEASVALUE_FAIL;
                        this.SetCurrentStatus(sGetMeaureValueFail + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        string sdi12Response = commResponse.sdi12Response;
                        // Collects every signed number (a + or − followed by digits, an optional
                        // dot and optional digits) in the reply. Only the second match is shown:
                        // for "0+12.5+345.6" the matches are "+12.5" and "+345.6", so the box gets
                        // "+345.6". With fewer than two matches the box keeps its old text.
                        var reg = new Regex("[+-]([0-9]{1,}\\.{0,}[0-9]{0,})");
                        var mc = reg.Matches(sdi12Response);
                        int itemNo = 0;
                        switch (sensorTypeCode)
                        {
                            case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_PYR20:
                                foreach (Match m in mc)
                                {
                                    if (itemNo == 1)
                                    {
                                        this.textBoxMsvAmbientLight.Text = m.Value;
                                    }

                                    itemNo++;
                                }
                                break;
                        }

                        this.SetCurrentStatus(Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.INFO_GET_MEASVALUE_OK + "\t" + commResponse.errorText);
                    }
                    break;
                case ENUM_COMMAND_PYR20.GET_ID:
                    ShowSDI12CommLog("Request：  " + commResponse.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + commResponse.sdi12Response);
                    if (commResponse.errorCode != 0)
                    {
                        this.SetCurrentStatus(Com.DrasaRen.SensorOneSetSDI12.Properties.ResourcesMTSeries.INFO_READ_DEVICEID_FAIL + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        // The reply is read in fixed columns after the one-character address: 2
                        // for the SDI-12 version, 8 for the vendor, 6 for the model, 3 for
                        // firmware, and the rest as the serial block. A reply shorter than 20
                        // characters makes Substring throw, and the try in _subthread_MessageSend
                        // catches it.
                        String deviceInfo = commResponse.sdi12Response;

                        String sdiVersion = deviceInfo.Substring(1, 2).Trim();
                        String mfgId = deviceInfo.Substring(3, 8).Trim();
                        String modelId = deviceInfo.Substring(11, 6).Trim();
                        String firmwareVersion = deviceInfo.Substring(17, 3).Trim();
                        String serialNumber = deviceInfo.Substring(20).Trim();
                        this.textBoxDeviceInfo.Text = string.Format("{0}-V{1} (SDI12-V{2}) SN:{3}", modelId, firmwareVersion, sdiVersion, serialNumber);
                        this.textBoxSensorVersion.Text = firmwareVersion;
                        // Drops only the address character, so the box holds the same version,
                        // vendor, model, firmware and serial layout that FillDeviceInfo builds and
                        // SET_SENSORINFO sends.
                        this.textBoxSensorInfo.Text = deviceInfo.Substring(1);
                        this.SetCurrentStatus(Com.DrasaRen.SensorOneSetSDI12.Properties.ResourcesMTSeries.INFO_READ_DEVICEID_OK + "\t" + commResponse.errorText);
                        // The warning replaces the success status when the trimmed model field
                        // does not occur in the enum name; for SENSOR_TYPECODE_PYR20 the model
                        // "PYR20" passes. An empty model field always passes, because every string
                        // contains the empty string.
                        if (!this.sensorTypeCode.ToString().Contains(modelId.Trim()))
                        {
                            this.SetCurrentStatus(Com.DrasaRen.SensorOneSetSDI12.Properties.ResourcesMTSeries.INFO_USE_PROPER_SENSOR_CONFIG + "\t" + commResponse.errorText);
                        }
                    }
                    break;
                case ENUM_COMMAND_PYR20.SET_DEBUGEABLE:
                    ShowSDI12CommLog("Request：  " + commResponse.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + commResponse.sdi12Response);
                    if (commResponse.errorCode != 0)
                    {
                        this.SetCurrentStatus("设置解锁失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatus("设置解锁成功" + "\t" + commResponse.errorText);
                        // A successful unlock re-reads the standard parameter set so the screen
                        // reflects the unlocked device.
                        RefreshDeviceParams();
                    }
                    break;
                case ENUM_COMMAND_PYR20.GET_CALIB_AND_MSV:
                    ShowSDI12CommLog("Request：  " + commResponse.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + commResponse.sdi12Response);
                    if (commResponse.errorCode != 0)
                    {
                        this.SetCurrentStatus("读取标定值失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        // After the first two characters, the reply is space-separated name=value
                        // pairs. Known names fill their boxes. The four calibration boxes are
                        // skipped while focused, so a refresh does not overwrite a value being
                        // typed; the two read-only raw AD boxes are always updated. Unknown names
                        // are ignored, and a token without '=' makes c_fields[1] throw.
                        String sdi12Response = commResponse.sdi12Response;
                        sdi12Response = sdi12Response.Substring(2);
                        String[] c_datas = sdi12Response.Split(' ');
                        for (int i = 0; i < c_datas.Length; i++)
                        {
                            String c_data = c_datas[i].Trim();
                            String[] c_fields = c_data.Split('=');
                            String c_field = c_fields[0].Trim();
                            String c_field_value = c_fields[1].Trim();

                            if (c_field.Equals("PCalibAd0"))
                            {
                                if (!this.textBoxCalibLAD0.Focused)
                                {
                                    this.textBoxCalibLAD0.Text = c_field_value;
                                }
                            }

                            if (c_field.Equals("PCalibAd1"))
                            {
                                if (!this.textBoxCalibLAD1.Focused)
                                {
                                    this.textBoxCalibLAD1.Text = c_field_value;
                                }
                            }


                            if (c_field.Equals("PCalibValue0"))
                            {
                                if (!this.textBoxCalibLVL0.Focused)
                                {
                                    this.textBoxCalibLVL0.Text = c_field_value;
                                }
                            }

                            if (c_field.Equals("PCalibValue1"))
                            {
                                if (!this.textBoxCalibLVL1.Focused)
                                {
                                    this.textBoxCalibLVL1.Text = c_field_value;
                                }

                            }


                            if (c_field.Equals("PRawAD"))
                            {
                                this.textBoxFactoryRawAD.Text = c_field_value;
                            }


                            if (c_field.Equals("PRawADc"))
                            {
                                this.textBoxRawAD.Text = c_field_value;
                            }
                        }
                        this.SetCurrentStatus("读取标定值成功" + "\t" + commResponse.errorText);
                    }
                    break;

                case ENUM_COMMAND_PYR20.SET_CALIB_PAD0:
                    ShowSDI12CommLog("Request：  " + commResponse.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + commResponse.sdi12Response);
                    if (commResponse.errorCode != 0)
                    {
                        this.SetCurrentStatus("设置低照度AD标定失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        // Calibration writes report success in a message box as well as the status
                        // line. None of the four calibration branches queues a read-back, so the
                        // boxes change only after a Get.
                        MessageBox.Show("设置低照度AD标定成功" + "\t");
                        this.SetCurrentStatus("设置低照度AD标定成功" + "\t" + commResponse.errorText);
                    }
                    break;


                case ENUM_COMMAND_PYR20.SET_CALIB_PAD1:
                    ShowSDI12CommLog("Request：  " + commResponse.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + commResponse.sdi12Response);
                    if (commResponse.errorCode != 0)
                    {
                        this.SetCurrentStatus("设置高照度AD标定失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        MessageBox.Show("设置高照度AD标定成功" + "\t");
                        this.SetCurrentStatus("设置高照度AD标定成功" + "\t" + commResponse.errorText);
                    }
                    break;

                case ENUM_COMMAND_PYR20.SET_CALIB_PVL0:
                    ShowSDI12CommLog("Request：  " + commResponse.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + commResponse.sdi12Response);
                    if (commResponse.errorCode != 0)
                    {
                        this.SetCurrentStatus("设置低照度值标定失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        MessageBox.Show("设置低照度值标定成功" + "\t");
                        this.SetCurrentStatus("设置低照度值标定成功" + "\t" + commResponse.errorText);
                    }
                    break;


                case ENUM_COMMAND_PYR20.SET_CALIB_PVL1:
                    ShowSDI12CommLog("Request：  " + commResponse.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + commResponse.sdi12Response);
                    if (commResponse.errorCode != 0)
                    {
                        this.SetCurrentStatus("设置高照度值标定失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        MessageBox.Show("设置高照度值标定成功" + "\t");
                        this.SetCurrentStatus("设置高照度值标定成功" + "\t" + commResponse.errorText);
                    }
                    break;
                case ENUM_COMMAND_PYR20.GET_TEMPUNIT:
                    ShowSDI12CommLog("Request：  " + commResponse.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + commResponse.sdi12Response);
                    if (commResponse.errorCode != 0)
                    {
                        this.SetCurrentStatus(Com.DrasaRen.SensorOneSetSDI12.Properties.ResourcesMTSeries.INFO_GET_TEMPUNIT_FAIL + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatus(Com.DrasaRen.SensorOneSetSDI12.Properties.ResourcesMTSeries.INFO_GET_TEMPUNIT_OK + "\t" + commResponse.errorText);
                        // The appended "\r\n" gives StringMatch_MidStr its end marker when the
                        // value is the last thing in the reply. A value other than C or F, such as
                        // the K the Set handler can send, leaves the combo unchanged.
                        String sdi12Response = commResponse.sdi12Response + "\r\n";
                        String tUNIT = StringMatch_MidStr(sdi12Response, "TUNIT=", "\r\n");
                        if ("C".Equals(tUNIT))
                        {
                            this.comboBoxTempUnit.SelectedIndex = PYR20DataModel.CONST_TEMPUNIT_C;
                        }
                        if ("F".Equals(tUNIT))
                        {
                            this.comboBoxTempUnit.SelectedIndex = PYR20DataModel.CONST_TEMPUNIT_F;
                        }
                    }
                    break;
                case ENUM_COMMAND_PYR20.SET_TEMPUNIT:
                    ShowSDI12CommLog("Request：  " + commResponse.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + commResponse.sdi12Response);
                    if (commResponse.errorCode != 0)
                    {
                        this.SetCurrentStatusAndShowMessage(Com.DrasaRen.SensorOneSetSDI12.Properties.ResourcesMTSeries.INFO_SET_TEMPUNIT_FAIL + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatusAndShowMessage(Com.DrasaRen.SensorOneSetSDI12.Properties.ResourcesMTSeries.INFO_SET_TEMPUNIT_OK + "\t" + commResponse.errorText);
                    }
                    // Runs whether the write succeeded or failed, so the combo is refreshed from
                    // the device either way.
                    GetTempUnit();
                    break;

                case ENUM_COMMAND_PYR20.GET_SN:
                    ShowSDI12CommLog("Request：  " + commResponse.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + commResponse.sdi12Response);
                    if (commResponse.errorCode != 0)
                    {
                        this.SetCurrentStatus(Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.INFO_GET_USERSN_FAIL + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatus(Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.INFO_GET_USERSN_OK + "\t" + commResponse.errorText);
                        String sdi12Response = commResponse.sdi12Response + "\r\n";
                        // The serial number is the text after "SN=" up to the appended line end,
                        // shown as received, including any padding spaces the device returns.
                        String sn = StringMatch_MidStr(sdi12Response, "SN=", "\r\n");
                        this.textBoxSN.Text = sn;
                    }
                    break;
                case ENUM_COMMAND_PYR20.SET_SN:
                    ShowSDI12CommLog("Request：  " + commResponse.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + commResponse.sdi12Response);
                    if (commResponse.errorCode != 0)
                    {
                        this.SetCurrentStatusAndShowMessage(Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.INFO_SET_USERSN_FAIL + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatusAndShowMessage(Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.INFO_SET_USERSN_OK + "\t" + commResponse.errorText);
                    }
                    GetSN();
                    break;
                case ENUM_COMMAND_PYR20.GET_TEMPOFFSET:
                    ShowSDI12CommLog("Request：  " + commResponse.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + commResponse.sdi12Response);
                    if (commResponse.errorCode != 0)
                    {
                        this.SetCurrentStatus(Com.DrasaRen.SensorOneSetSDI12.Properties.ResourcesMTSeries.INFO_GET_TEMPOFFSET_FAIL + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatus(Com.DrasaRen.SensorOneSetSDI12.Properties.ResourcesMTSeries.INFO_GET_TEMPOFFSET_OK + "\t" + commResponse.errorText);
                        // The value is the text after the first '=' once the first two characters
                        // are dropped: a remainder of "X=+1.50" yields "+1.50". A second '=' cuts
                        // the value short, and no '=' makes the index throw.
                        string sdi12Response = commResponse.sdi12Response;
                        sdi12Response = sdi12Response.Substring(2);
                        String[] c_fields = sdi12Response.Trim().Split('=');
                        this.textBoxTOffset.Text = c_fields[1];
                    }
                    break;
                case ENUM_COMMAND_PYR20.SET_TEMPOFFSET:
                    ShowSDI12CommLog("Request：  " + commResponse.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + commResponse.sdi12Response);
                    if (commResponse.errorCode != 0)
                    {
                        this.SetCurrentStatusAndShowMessage(Com.DrasaRen.SensorOneSetSDI12.Properties.ResourcesMTSeries.INFO_SET_TEMPOFFSET_FAIL + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatusAndShowMessage(Com.DrasaRen.SensorOneSetSDI12.Properties.ResourcesMTSeries.INFO_SET_TEMPOFFSET_OK + "\t" + commResponse.errorText);
                    }
                    break;
                case ENUM_COMMAND_PYR20.GET_SENSORTYPE:
                    ShowSDI12CommLog("Request：  " + commResponse.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + commResponse.sdi12Response);
                    if (commResponse.errorCode != 0)
                    {
                        this.SetCurrentStatus("读取传感器类型失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatus("读取传感器类型成功" + "\t" + commResponse.errorText);
                        string sdi12Response = commResponse.sdi12Response;
                        sdi12Response = sdi12Response.Substring(2);
                        String[] c_fields = sdi12Response.Trim().Split('=');
                        // Only "0" maps to an entry (the PYR20 type). Any other value leaves the
                        // combo as it was, with no message, unlike the temperature-sensor branch
                        // below.
                        if ("0".Equals(c_fields[1]))
                        {
                            this.comboBoxSensorType.SelectedIndex = PYR20DataModel.CONST_SENSORTYPE_PYR20;
                        }
                    }
                    break;
                case ENUM_COMMAND_PYR20.SET_SENSORTYPE:
                    ShowSDI12CommLog("Request：  " + commResponse.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + commResponse.sdi12Response);
                    if (commResponse.errorCode != 0)
                    {
                        this.SetCurrentStatus("设置传感器类型失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        MessageBox.Show("设置传感器类型成功" + "\t");
                        this.SetCurrentStatus("设置传感器类型成功" + "\t" + commResponse.errorText);
                    }
                    GetSensorType();
                    break;
                case ENUM_COMMAND_PYR20.GET_TEMPSENSOR:
                    ShowSDI12CommLog("Request：  " + commResponse.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + commResponse.sdi12Response);
                    if (commResponse.errorCode != 0)
                    {
                        this.SetCurrentStatus("读取温度传感器类型失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatus("读取温度传感器类型成功" + "\t" + commResponse.errorText);
                        string sdi12Response = commResponse.sdi12Response;
                        sdi12Response = sdi12Response.Substring(2);
                        String[] c_fields = sdi12Response.Trim().Split('=');
                        // "0" selects the NTC entry; any other value shows a message box, which
                        // keeps the worker's Invoke blocked until it is closed.
                        if ("0".Equals(c_fields[1]))
                        {
                            this.comboBoxTempSensor.SelectedIndex = PYR20DataModel.CONST_TEMPSENSOR_NTC;
                        }
                        else
                        {
                            MessageBox.Show("温度传感器类型值异常");
                        }
                    }
                    break;
                case ENUM_COMMAND_PYR20.SET_TEMPSENSOR:
                    ShowSDI12CommLog("Request：  " + commResponse.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + commResponse.sdi12Response);
                    if (commResponse.errorCode != 0)
                    {
                        this.SetCurrentStatus("设置温度传感器类型失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        MessageBox.Show("设置温度传感器类型成功" + "\t");
                        this.SetCurrentStatus("设置温度传感器类型成功" + "\t" + commResponse.errorText);
                    }
                    GetTempSensor();
                    break;
                case ENUM_COMMAND_PYR20.GET_ADIEN:
                    ShowSDI12CommLog("Request：  " + commResponse.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + commResponse.sdi12Response);
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatusAndShowMessage(Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.INFO_GET_ADIEN_FAIL + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.INFO_GET_ADIEN_OK + "\t" + commResponse.errorText);
                        String sdi12Response = commResponse.sdi12Response + "\r\n";
                        String adiEn = StringMatch_MidStr(sdi12Response, "ADIEN=", "\r\n");
                        // Selects by SelectedValue, so these constants must match the Value
                        // members bound in UCPYR20_Load. A value other than "0" or "1" leaves the
                        // combo unchanged and shows an error box.
                        if ("0".Equals(adiEn))
                        {
                            comboBoxADI.SelectedValue = PYR20DataModel.CONST_ADI_DISABLE;
                        }
                        else if ("1".Equals(adiEn))
                        {
                            comboBoxADI.SelectedValue = PYR20DataModel.CONST_ADI_ENABLE;
                        }
                        else
                        {
                            MessageBox.Show(Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.INFO_ADIEN_VALUE_ERROR);
                        }
                    }
                    break;

                case ENUM_COMMAND_PYR20.SET_ADIEN:
                    ShowSDI12CommLog("Request：  " + commResponse.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + commResponse.sdi12Response);
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatusAndShowMessage(Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.INFO_SET_ADIEN_FAIL + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatusAndShowMessage(Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.INFO_SET_ADIEN_OK + "\t" + commResponse.errorText);
                    }
                    GetADIEN();
                    break;
                // On success the entire reply text replaces the stored address. The field is
                // changed in place, not through the DeviceCommParams setter, so setCommParams is
                // called by hand to redraw the summary.
                case ENUM_COMMAND_PYR20.SET_ADDRESS:
                    ShowSDI12CommLog("Request：  " + commResponse.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + commResponse.sdi12Response);
                    if (commResponse.errorCode != 0)
                    {
                        this.SetCurrentStatusAndShowMessage(Com.DrasaRen.SensorOneSetSDI12.Properties.ResourcesMTSeries.INFO_SET_SDI12ADDRESS_FAIL + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatusAndShowMessage(Com.DrasaRen.SensorOneSetSDI12.Properties.ResourcesMTSeries.INFO_SET_SDI12ADDRESS_OK + "\t" + commResponse.errorText);
                        //update sdi12 address
                        this.deviceCommParams.sdi12Address = commResponse.sdi12Response;
                        this.setCommParams();
                    }
                    break;
                case ENUM_COMMAND_PYR20.GET_ADDRESS:
                    ShowSDI12CommLog("Request：  " + commResponse.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + commResponse.sdi12Response);
                    if (commResponse.errorCode != 0)
                    {
                        this.SetCurrentStatusAndShowMessage(Com.DrasaRen.SensorOneSetSDI12.Properties.ResourcesMTSeries.INFO_GET_SDI12ADDRESS_FAIL + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        this.SetCurrentStatus(Com.DrasaRen.SensorOneSetSDI12.Properties.ResourcesMTSeries.INFO_GET_SDI12ADDRESS_OK + "\t" + commResponse.errorText);

                        // The reply is shown unchanged; GetAddress later sends whatever this box
                        // holds as its parameter.
                        this.textBoxAddress.Text = commResponse.sdi12Response;
                    }
                    break;
                case ENUM_COMMAND_PYR20.SET_SENSORINFO:
                    ShowSDI12CommLog("Request：  " + commResponse.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + commResponse.sdi12Response);
                    if (commResponse.errorCode != 0)
                    {
                        this.SetCurrentStatus("设置设备标识失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        MessageBox.Show("设置设备标识成功" + "\t");
                        this.SetCurrentStatus("设置设备标识成功" + "\t" + commResponse.errorText);
                        // Only a successful identity write is followed by a new GET_ID, so the
                        // device-info boxes then show what the sensor reports.
                        GetID();
                    }
                    break;
            }
        }

        // set comm params related.
        private void setCommParams()
        {
            //CONTROL params
            String sdi12Address = deviceCommParams.sdi12Address;
            String portName = deviceCommParams.commPort;
            DataItem dataItem = null;
            String baudrate, protocol, databits, parity, stopbits;
            // Each of the five loops scans a Constant list for the entry whose value equals the
            // stored setting and keeps that entry's display name. Parity and stop bits are
            // compared after a cast to int.
            for (int i = 0; i < Constant.commBaudrate.Count; i++)
            {
                dataItem = (DataItem)Constant.commBaudrate[i];
                if (dataItem.value == deviceCommParams.commBaudrate)
                {
                    break;
                }
            }
            baudrate = dataItem.name;

            for (int i = 0; i < Constant.commProtocol.Count; i++)
            {
                dataItem = (DataItem)Constant.commProtocol[i];
                if (dataItem.value == deviceCommParams.commProtocol)
                {
                    break;
                }
            }
            protocol = dataItem.name;

            for (int i = 0; i < Constant.commDatabits.Count; i++)
            {
                dataItem = (DataItem)Constant.commDatabits[i];
                if (dataItem.value == deviceCommParams.commDatabits)
                {
                    break;
                }
            }
            databits = dataItem.name;

            for (int i = 0; i < Constant.commParity.Count; i++)
            {
                dataItem = (DataItem)Constant.commParity[i];
                if (dataItem.value == (int)deviceCommParams.commParity)
                {
                    break;
                }
            }
            parity = dataItem.name;

            for (int i = 0; i < Constant.commStopbits.Count; i++)
            {
                dataItem = (DataItem)Constant.commStopbits[i];
                if (dataItem.value == (int)deviceCommParams.commStopbits)
                {
                    break;
                }
            }
            stopbits = dataItem.name;

            string showText = "";
            string strValueFormat = Resources.INFO_DEVICE_COMM_INFO;
            // The format arguments fill the placeholders by position: address {0}, protocol {1},
            // port {2}, baud rate {3}, data bits {4}, parity {5}, stop bits {6}. Reordering them
            // changes what each placeholder shows.
            showText = string.Format(strValueFormat, sdi12Address, protocol, portName, baudrate, databits, parity, stopbits);

            this.textBoxCommParams.Text = showText;
        }
        private void buttonGetDeviceInfo_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            this.GetID();
        }

        /// <summary>
        /// Queues the identity read without an IsRunning check. Callers must ensure commService is
        /// set: buttonGetDeviceInfo_Click checks it, and RefreshDeviceParams and the SET_SENSORINFO
        /// reply branch call this directly.
        /// </summary>
        private void GetID()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_PYR20.GET_ID;
            commService.AddUserRequest(commRequest);
        }

        private void buttonFillModInfo_Click(object sender, EventArgs e)
        {
            FillDeviceInfo();
        }

        private void FillDeviceInfo()
        {
            // The identity string is built as SDI-12 version + 8-char vendor field + 6-char model
            // field + firmware version + date/serial block. The padding keeps the fixed columns
            // parsed in the GET_ID reply.
            string sdiVersion = "13";
            string mfgId = "SYTERA  ";
            string modelId = "PYR20";

            switch (sensorTypeCode)
            {
                case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_PYR20:
                    modelId = "PYR20 ";
                    break;
            }

            // The firmware text is spliced in unchecked. SetSensorInfo needs exactly 32
            // characters, and for the PYR20 model field the fixed parts are 2 + 8 + 6 + 13 = 29,
            // so only a three-character version such as "6.1" yields a string it will send.
            String firmwareVersion = this.textBoxSensorVersion.Text.Trim();
            if (firmwareVersion.Equals(""))
            {
                MessageBox.Show("请输入版本号，如： 6.1");
                return;
            }
            DateTime dateTime = System.DateTime.Now;
            // The date is six digits in yyMMdd form, then serial_nbr zero-padded to four digits (7
            // becomes "0007"), then "000", making a 13-character block.
            String date = dateTime.ToString("yyMMdd");
            String serialNumber = serial_nbr.ToString("0000");
            String customNumber = "000";
            String dataSerial = date + serialNumber + customNumber;
            this.textBoxSensorInfo.Text = sdiVersion + mfgId + modelId + firmwareVersion + dataSerial;

            // The counter advances after each fill and wraps from 9998 to 0, so generated serials
            // run 0000..9998 before repeating.
            if (serial_nbr < 9998)
            {
                serial_nbr++;
            }
            else
            {
                serial_nbr = 0;
            }
        }

        private void buttonSetSensorInfo_Click(object sender, EventArgs e)
        {
            SetSensorInfo();
        }

        /// <summary>
        /// Sends the trimmed identity text exactly as typed, and only when it is exactly 32
        /// characters long; the SET_SENSORINFO reply branch re-reads GET_ID on success.
        /// </summary>
        private void SetSensorInfo()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            string asensorInfo = this.textBoxSensorInfo.Text.Trim();
            try
            {
                if (asensorInfo.Length != 32)
                {
                    MessageBox.Show("设备标识信息有错误，应为32个字符");
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("设备标识信息有错误");
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_PYR20.SET_SENSORINFO;
            commRequest.sdi12CommandParams = asensorInfo;
            commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Same guarded refresh as the Refresh All button.
        /// </summary>
        private void buttonGetChnlParams_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }

            RefreshDeviceParams();
        }

        //when close Form, resource release.
        public void Stop()
        {
            //停止采集线程
            if (commService != null)
            {
                // Stop is requested, but this method does not join the worker thread.
                commService.RequestStop();
            }

            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;

            // Clearing the settings makes the next Start click open the parameter dialog again
            // instead of reusing them. The summary box keeps showing the old values.
            deviceCommParams = null;

            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Blocks;
            // IsRunning is false from here on, so the Get and Set clicks show the not-started
            // message.
            commService = null;
        }

        //if it's in communication with device.
        public bool IsRunning()
        {
            // The running state is only whether a service object exists; it does not test whether
            // the worker thread is still alive or the port is open.
            if (commService != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the WinForms control that owns the focus handle, or null when nothing in this
        /// thread has focus or when WinForms does not wrap the focused window.
        /// </summary>
        private Control GetFocusedControl()
        {
            Control focusControl = null;
            // Get the handle of the focused control.
            IntPtr focusHandle = GetFocus();
            // If with this handle a Control exists, we get it with FromHandle.
            if (focusHandle != IntPtr.Zero)
                //  Returns the control wich is mapped to that handle or null, if no Control maps to it.
                focusControl = Control.FromHandle(focusHandle);
            return focusControl;
        }

        /// <summary>
        /// This measurement read and GetCalibAndMSV use AddCommonRequest, while every other request
        /// here uses AddUserRequest. The reply is handled in the GET_R9 branch. There is no
        /// IsRunning check.
        /// </summary>
        private void GetR9()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_PYR20.GET_R9;
            commService.AddCommonRequest(commRequest);
        }

        /// <summary>
        /// One request fills all six calibration and raw AD boxes, so each of the four Get buttons
        /// in the calibration group calls this same method.
        /// </summary>
        private void GetCalibAndMSV()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_PYR20.GET_CALIB_AND_MSV;
            commService.AddCommonRequest(commRequest);
        }


        /// <summary>
        /// Re-queues the same read set as the Start click, once the running check passes.
        /// </summary>
        private void buttonRefreshAllParams_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }

            RefreshDeviceParams();
        }

        private void buttonUnlock_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }

            this.SetDebugEnablePassword();
        }

        /// <summary>
        /// The unlock request carries no parameter; on success the reply branch re-reads the
        /// standard parameter set.
        /// </summary>
        private void SetDebugEnablePassword()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_PYR20.SET_DEBUGEABLE;
            commService.AddUserRequest(commRequest);
        }

        private void buttonGetSensorType_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            GetSensorType();
        }

        private void GetSensorType()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_PYR20.GET_SENSORTYPE;
            commService.AddUserRequest(commRequest);
        }

        private void buttonSetSensorType_Click(object sender, EventArgs e)
        {
            SetSensorType();
        }

        /// <summary>
        /// Nothing is sent while no type is selected, because SelectedIndex -1 after load gives a
        /// null SelectedValue. The (UInt16)(int) cast unboxes the bound Value, which must be a
        /// boxed int or the cast throws.
        /// </summary>
        private void SetSensorType()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_PYR20.SET_SENSORTYPE;
            if (this.comboBoxSensorType.SelectedValue == null)
            {
                return;
            }
            if ((UInt16)(int)this.comboBoxSensorType.SelectedValue == PYR20DataModel.CONST_SENSORTYPE_PYR20)
            {
                commRequest.sdi12CommandParams = "0";
            }
            commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Same action as the Set Sensor Type button.
        /// </summary>
        private void buttonSetAll1_Click(object sender, EventArgs e)
        {
            SetSensorType();
        }

        private void buttonGetCalibLAD0_Click(object sender, EventArgs e)
        {
            GetCalibAndMSV();
        }

        /// <summary>
        /// Passes -1 instead of reading the box, so the request parameter is the text "-1"; the
        /// Direct Value button beside it sends the typed number.
        /// </summary>
        private void buttonSetCalibLAD0_Click(object sender, EventArgs e)
        {
            SetCalibLAD0DirectValue(-1);
        }

        private void buttonGetCalibLAD1_Click(object sender, EventArgs e)
        {
            GetCalibAndMSV();
        }

        /// <summary>
        /// Same as the low AD Set button, but for SET_CALIB_PAD1.
        /// </summary>
        private void buttonSetCalibLAD1_Click(object sender, EventArgs e)
        {
            SetCalibLAD1DirectValue(-1);
        }

        private void buttonGetTempUnit_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            GetTempUnit();
        }

        private void GetTempUnit()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_PYR20.GET_TEMPUNIT;
            commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Maps the selection to the letter sent to the device: F for the Fahrenheit entry, C for
        /// Celsius and K for any other value. Nothing is sent while nothing is selected.
        /// </summary>
        private void buttonSetTempUnit_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_PYR20.SET_TEMPUNIT;
            if (this.comboBoxTempUnit.SelectedValue == null)
            {
                return;
            }
            if ((UInt16)(int)this.comboBoxTempUnit.SelectedValue == PYR20DataModel.CONST_TEMPUNIT_F)
            {
                commRequest.sdi12CommandParams = "F";
            }
            else if ((UInt16)(int)this.comboBoxTempUnit.SelectedValue == PYR20DataModel.CONST_TEMPUNIT_C)
            {
                commRequest.sdi12CommandParams = "C";
            }
            else 
            {
                commRequest.sdi12CommandParams = "K";
            }
            commService.AddUserRequest(commRequest);
        }

        private void buttonSetAddress_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_PYR20.SET_ADDRESS;
            // Sends the trimmed box text unchecked; on success the reply text, not this text,
            // becomes the stored address.
            commRequest.sdi12CommandParams = this.textBoxAddress.Text.Trim();
            commService.AddUserRequest(commRequest);
        }

        private void buttonGetAddress_Click(object sender, EventArgs e)
        {
            this.GetAddress();
        }

        /// <summary>
        /// Also sends the address box text as the parameter, so a read started by
        /// RefreshDeviceParams uses whatever the box holds at that moment, which is empty before
        /// the first reply fills it.
        /// </summary>
        private void GetAddress()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_PYR20.GET_ADDRESS;
            commRequest.sdi12CommandParams = this.textBoxAddress.Text.Trim();
            commService.AddUserRequest(commRequest);
        }

        private void buttonGetTempSensor_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            GetTempSensor();
        }

        private void GetTempSensor()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_PYR20.GET_TEMPSENSOR;
            commService.AddUserRequest(commRequest);
        }

        private void buttonSetTempSensor_Click(object sender, EventArgs e)
        {
            SetTempSensor();
        }

        /// <summary>
        /// Only the NTC entry maps to a parameter, "0"; nothing is sent while the combo is empty.
        /// </summary>
        private void SetTempSensor()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_PYR20.SET_TEMPSENSOR;
            if (this.comboBoxTempSensor.SelectedValue == null)
            {
                return;
            }
            if ((UInt16)(int)this.comboBoxTempSensor.SelectedValue == PYR20DataModel.CONST_TEMPSENSOR_NTC)
            {
                commRequest.sdi12CommandParams = "0";
            }
            commService.AddUserRequest(commRequest);
        }

        private void ButtonGetSN_Click(object sender, EventArgs e)
        {
            this.GetSN();
        }

        private void GetSN()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_PYR20.GET_SN;
            commService.AddUserRequest(commRequest);
        }


        private void ButtonSetSN_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_PYR20.SET_SN;
            string userSN = this.textBoxSN.Text.Trim();
            // The serial number is right-padded with spaces to eight characters, so "AB12" becomes
            // "AB12    "; longer input is sent unchanged.
            commRequest.sdi12CommandParams = userSN.PadRight(8, ' ');
            commService.AddUserRequest(commRequest);
        }

        private void ButtonGetADIEN_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            this.GetADIEN();
        }

        private void GetADIEN()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_PYR20.GET_ADIEN;
            commService.AddUserRequest(commRequest);
        }


        private void buttonSetADIEN_Click(object sender, EventArgs e)
        {
            this.SetADIEN();
        }

        /// <summary>
        /// The disable entry sends "0" and any other selected value sends "1", matching the "0"/"1"
        /// parse in the GET_ADIEN branch.
        /// </summary>
        private void SetADIEN()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_PYR20.SET_ADIEN;
            if (this.comboBoxADI.SelectedValue == null)
            {
                return;
            }
            if ((UInt16)(int)this.comboBoxADI.SelectedValue == PYR20DataModel.CONST_ADI_DISABLE)
            {
                commRequest.sdi12CommandParams = "0";
            }
            else
            {
                commRequest.sdi12CommandParams = "1";
            }
            commService.AddUserRequest(commRequest);
        }

        private void ButtonGetTOffset_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            this.GetTempCalib();
        }

        private void GetTempCalib()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_PYR20.GET_TEMPOFFSET;
            commService.AddUserRequest(commRequest);
        }

        private void ButtonSetTOffset_Click(object sender, EventArgs e)
        {
            this.SetTempCalib();
        }

        /// <summary>
        /// The text is parsed only to validate it, using the current culture; the trimmed text
        /// itself is sent. Values from −10 to 10 inclusive pass: "+1.5" is sent as "+1.5", "10.5"
        /// is rejected, and "abc" reaches the catch. No read-back follows the reply.
        /// </summary>
        private void SetTempCalib()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            float value;
            String toffset = "+0.00";
            try
            {
                toffset = this.textBoxTOffset.Text.Trim();
                value = float.Parse(toffset);
                if (value > 10 || value < -10)
                {
                    MessageBox.Show(Com.DrasaRen.SensorOneSetSDI12.Properties.ResourcesMTSeries.VALIDATE_TEMPOFFSET_RANGE1 );
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSetSDI12.Properties.ResourcesMTSeries.VALIDATE_TEMPOFFSET_ERROR1);
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_PYR20.SET_TEMPOFFSET;
            commRequest.sdi12CommandParams = toffset;
            commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Parses the low AD box as a 16-bit integer before sending it. Decimals such as "12.5" and
        /// values outside −32768..32767 such as "40000" throw and show the input-error box, so
        /// nothing is queued.
        /// </summary>
        private void SetCalibLAD0DirectValue_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            short value;
            String PCalibAd0 = "+0.0";
            try
            {
                PCalibAd0 = this.textBoxCalibLAD0.Text.Trim();
                value = short.Parse(PCalibAd0);
            }
            catch (Exception ex)
            {
                MessageBox.Show("校准输入错误");
                return;
            }
            SetCalibLAD0DirectValue(value);
        }
        /// <summary>
        /// Shared sender for the typed value and for the -1 button. value.ToString() writes plain
        /// digits with a leading minus for negatives and no plus sign.
        /// </summary>
        private void SetCalibLAD0DirectValue(short value)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_PYR20.SET_CALIB_PAD0;
            commRequest.sdi12CommandParams = value.ToString();
            commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Same parse rules as the low AD handler; the value is sent as SET_CALIB_PAD1.
        /// </summary>
        private void SetCalibLAD1DirectValue_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            short value;
            String PCalibAd1 = "+0.0";
            try
            {
                PCalibAd1 = this.textBoxCalibLAD1.Text.Trim();
                value = short.Parse(PCalibAd1);
            }
            catch (Exception ex)
            {
                MessageBox.Show("校准输入错误");
                return;
            }
            SetCalibLAD1DirectValue(value);
        }
        private void SetCalibLAD1DirectValue(short value)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_PYR20.SET_CALIB_PAD1;
            commRequest.sdi12CommandParams = value.ToString();
            commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Both value Get buttons share the single calibration read.
        /// </summary>
        private void ButtonGetCalibLVL0_Click(object sender, EventArgs e)
        {
            this.GetCalibAndMSV();
        }

        private void ButtonGetCalibLVL1_Click(object sender, EventArgs e)
        {
            this.GetCalibAndMSV();
        }

        /// <summary>
        /// The value calibration uses the same 16-bit integer parse as the AD boxes, so fractional
        /// input is rejected here too.
        /// </summary>
        private void ButtonSetCalibLVL0DirectValue_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            short value;
            String PCalibValue0 = "+0.0";
            try
            {
                PCalibValue0 = this.textBoxCalibLVL0.Text.Trim();
                value = short.Parse(PCalibValue0);
            }
            catch (Exception ex)
            {
                MessageBox.Show("校准输入错误");
                return;
            }
            this.SetCalibLVL0DirectValue(value);
        }

        private void ButtonSetCalibLVL1DirectValue_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            short value;
            String PCalibValue1 = "+0.0";
            try
            {
                PCalibValue1 = this.textBoxCalibLVL1.Text.Trim();
                value = short.Parse(PCalibValue1);
            }
            catch (Exception ex)
            {
                MessageBox.Show("校准输入错误");
                return;
            }
            this.SetCalibLVL1DirectValue(value);
        }

        /// <summary>
        /// Like the AD Set buttons, this sends -1 without reading the box.
        /// </summary>
        private void ButtonSetCalibLVL0_Click(object sender, EventArgs e)
        {
            SetCalibLVL0DirectValue(-1);
        }

        private void ButtonSetCalibLVL1_Click(object sender, EventArgs e)
        {
            SetCalibLVL1DirectValue(-1);
        }


        /// <summary>
        /// Queued as SET_CALIB_PVL0; its reply shows a success box but queues no re-read, so a Get
        /// button is needed to see the stored values.
        /// </summary>
        private void SetCalibLVL0DirectValue(short value)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_PYR20.SET_CALIB_PVL0;
            commRequest.sdi12CommandParams = value.ToString();
            commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Same as the low value sender, queued as SET_CALIB_PVL1.
        /// </summary>
        private void SetCalibLVL1DirectValue(short value)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (ushort)ENUM_COMMAND_PYR20.SET_CALIB_PVL1;
            commRequest.sdi12CommandParams = value.ToString();
            commService.AddUserRequest(commRequest);
        }

        //when close Form, resource release.
        protected override void Dispose(bool disposing)
        {
            // Disposes only the designer container. Stopping communication is not part of disposal
            // here; it goes through Stop.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Signature of Message, used to pass each reply through Control.Invoke onto the UI thread.
        /// </summary>
        public delegate void MessageHandler(MessageEventArgs e);
    }
}
