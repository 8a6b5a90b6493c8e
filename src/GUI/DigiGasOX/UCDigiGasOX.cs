/*
 * Configures one SDI-12 sensor over a serial link. The button handlers check the form fields,
 * build CommRequest objects and queue them on a CommSrviceDigiGasOX worker that runs on its own
 * thread. The worker reports each finished exchange through MessageSend. _subthread_MessageSend
 * moves that report onto the UI thread with Invoke, and Message switches on the command code to
 * log the exchange, set the status line and fill the matching fields. Start must run before any
 * request is queued: it creates commService, which IsRunning tests and Stop clears along with
 * deviceCommParams. Several set responses queue a read-back, so the form shows what the device
 * reports afterwards.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Com.DrasaRen.SensorOneSetSDI12.Common;
using Com.DrasaRen.SensorOneSetSDI12.Properties;
using System.Threading;
using System.Text.RegularExpressions;
using Com.DrasaRen.SensorOneSetSDI12.GUI;
using Com.DrasaRen.SensorOneSetSDI12.GUI.DigiGasOX;
using System.Globalization;

namespace Com.DrasaRen.SensorOneSetSDI12.GUI.DigiGasOX
{
    /// <summary>
    /// Both constructors register the instance with CommPortManager. Start calls
    /// StopAllCommController on that same manager before it creates its own worker. The public Stop
    /// and IsRunning methods expose the worker's lifetime to callers outside the control.
    /// </summary>
    public class UCDigiGasOX : MyUserControl, ICommController
    {
        /// <summary>
        /// Load copies this header text into labelSensorType. Only the typed constructor sets it,
        /// and only for the one type code it recognises, so in every other case it stays null and
        /// the label shows nothing.
        /// </summary>
        private String title;
        /// <summary>
        /// This code selects the constructor's title and the sensor id used by FillDeviceInfo. It
        /// also decides whether GET_R9 values are mapped into the measurement boxes. The
        /// parameterless constructor leaves it at the enum's zero value.
        /// </summary>
        private ENUM_SENSOR_TYPECODE sensorTypeCode;

        #region GUI element var
        private System.Windows.Forms.Label labelSensorType;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button buttonUnlock;
        private ComboBox comboBoxSensorType;
        private Button buttonSetSensorType;
        private Button buttonGetSensorType;
        private TextBox textBoxSensorVersion;
        private Label label13;
        private Label label11;
        private Button buttonGetAddress;
        private Button buttonSetAddress;
        private TextBox textBoxAddress;
        private Button buttonGetDeviceInfo;
        private TextBox textBoxDeviceInfo;
        private TextBox textBoxSensorInfo;
        private Button buttonSetSensorInfo;
        private Label labelUnitTemp;
        private GroupBox groupBoxFactoryConfig;
        private GroupBox groupBox7;
        private Button buttonSetTempSensor;
        private Button buttonGetTempSensor;
        private ComboBox comboBoxTempSensor;
        private Label label9;
        private Button buttonFillModInfo;
        private GroupBox groupBox3;
        private TextBox textBoxMsvTemperature;
        private Button buttonRefreshAllParams;
        private ProgressBar progressBar;
        private Label label14;
        private GroupBox groupBox1;
        private Label label1;
        private TextBox textBoxCurrentStatus;
        private TextBox textBoxCommParams;
        private Button buttonStopComm;
        private GroupBox groupBox4;
        private Button buttonSetTempUnit;
        private Button buttonGetTempUnit;
        private ComboBox comboBoxTempUnit;
        private Button buttonStartComm;
        private Button buttonGetSN;
        private Button buttonSetSN;
        private TextBox textBoxSN;
        private Label label17;
        private TextBox textBoxMsvBaro;
        private Label label19;
        private ComboBox comboBoxADI;
        private Button buttonGetADIEN;
        private Button buttonSetADIEN;
        private Button buttonGetTOffset;
        private TextBox textBoxTOffset;
        private Button buttonSetTOffset;
        private Button buttonGetBaroOffset;
        private TextBox textBoxBaroOffset;
        private Button buttonSetBaroOffset;
        private Button buttonGetO2Offset;
        private TextBox textBoxO2Offset;
        private Button buttonSetO2Offset;
        private Button buttonGetWUT;
        private TextBox textBoxWUT;
        private Button buttonSetWUT;
        private TextBox textBoxMsvO2Percent;
        private Label label3;
        private Label label4;
        private TextBox textBoxMsvO2;
        private Label label5;
        private TextBox textBoxMsvO2Calibed;
        private TextBox textBoxMsvO2PercentCalibed;
        private TextBox textBoxMsvBaroCalibed;
        private TextBox textBoxMsvTemperatureCalibed;
        private Label label6;
        private Label label7;
        private Label label21;
        private Label label20;
        private Label label23;
        private Label label2;
        private Label label10;
        #endregion

        #region 传感器配置参数类变量
        /// <summary>
        /// Assigning through the property also rebuilds the connection summary box by calling
        /// setCommParams. That method reads the object's fields straight away, so null must not be
        /// assigned here. The public field below accepts assignments without that refresh.
        /// </summary>
        public DeviceCommParams DeviceCommParams
        {
            get { return deviceCommParams; }
            set
            {
                deviceCommParams = value;
                setCommParams();
            }
        }
        /// <summary>
        /// Stays null until the parameters dialog in Start returns OK or the property is set. Stop
        /// resets it to null, so every Start after a Stop opens the dialog again. Successful
        /// SET_ADDRESS responses write the new address into it.
        /// </summary>
        public DeviceCommParams deviceCommParams = null;
        #endregion
        /// <summary>
        /// Holds the worker that receives every queued request. It is non-null only between Start
        /// and Stop, and that is all IsRunning reports. Helpers that do not check IsRunning
        /// themselves use it directly and rely on their callers to make the check first.
        /// </summary>
        private CommSrviceDigiGasOX commService = null;

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        internal static extern IntPtr GetFocus();

        private Control GetFocusedControl()
        {
            Control focusedControl = null;
            // To get hold of the focused control: 
            IntPtr focusedHandle = GetFocus();
            if (focusedHandle != IntPtr.Zero)
                // Note that if the focused Control is not a .Net control, then this will return null. 
                focusedControl = Control.FromHandle(focusedHandle);
            return focusedControl;
        }

        /// <summary>
        /// Counter that FillDeviceInfo puts into the serial part of the identity string. It starts
        /// at zero in each new control instance and cycles through 0 to 9998, always formatted as
        /// four digits.
        /// </summary>
        private short serial_nbr = 0;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Leaves title null and sensorTypeCode at its zero value, so Load shows an empty header.
        /// </summary>
        public UCDigiGasOX()
        {
            InitializeComponent();
            CommPortManager.GetInstance().AddCloseableWindow(this);
        }

        /// <summary>
        /// Only the one recognised type code gets a title from the resources. Any other code leaves
        /// title null, but it is still stored and still drives the later switches on
        /// sensorTypeCode.
        /// </summary>
        public UCDigiGasOX(ENUM_SENSOR_TYPECODE sensorTypeCode)
        {
            InitializeComponent();
            CommPortManager.GetInstance().AddCloseableWindow(this);

            this.sensorTypeCode = sensorTypeCode;
            switch (sensorTypeCode)
            {
                case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_DigiGasOX:
                    title = Resources.INFO_TITLE_DIGIGAS_OX;
                    break;
                default:
                    break;
            }
        }

        private double caculateEpsilonFromCalibratedRawCountsVWC(double rawCountsVWC)
        {
            double eps = (2.887E-09 * Math.Pow(rawCountsVWC, 3)) - (2.080E-05 * Math.Pow(rawCountsVWC, 2)) + (5.276E-02 * Math.Pow(rawCountsVWC, 1)) - (4.339E+01);
            double dielectricpermittivity = Math.Pow(eps, 2);
            return dielectricpermittivity;
        }

        /// <summary>
        /// Queues the measurement read through AddCommonRequest, while every other command in this
        /// control goes through AddUserRequest. The reply comes back in Message under GET_R9 and is
        /// split there into signed numbers.
        /// </summary>
        private void GetR9()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (byte)ENUM_COMMAND_DigiGasOX.GET_R9;
            commService.AddCommonRequest(commRequest);
        }


        #region 界面事件处理
        /// <summary>
        /// The order of steps matters. Other controllers are stopped first, then the connection
        /// parameters are obtained, then the worker is created and MessageSend is subscribed before
        /// the thread starts. The dialog appears only when no parameters are set, and cancelling it
        /// returns before any state changes.
        /// </summary>
        private void buttonStartComm_Click(object sender, EventArgs e)
        {
            CommPortManager.GetInstance().StopAllCommController();

            if (deviceCommParams == null)
            {
                FormDeviceCommParams formDeviceCommParams = new FormDeviceCommParams();
                if (DialogResult.OK == formDeviceCommParams.ShowDialog())
                {
                    deviceCommParams = formDeviceCommParams.deviceCommParams;
                    setCommParams();
                }
                else
                {
                    return;
                }
            }

            commService = new CommSrviceDigiGasOX(deviceCommParams);
            commService.MessageSend += new CommSrviceDigiGasOX.MessageEventHandler(_subthread_MessageSend);

            Thread t = new Thread(commService.DoWork);
            // LANGUAGE_IDX 0 gives the worker thread the zh-CN UI culture and any other value
            // gives it en-US. Resource lookups made on that thread therefore follow the
            // application's language setting.
            int c = Properties.Settings.Default.LANGUAGE_IDX;
            if (c == 0)
            {
                t.CurrentUICulture = new CultureInfo("zh-CN");
            }
            else
            {
                t.CurrentUICulture = new CultureInfo("en-US");
            }
            t.Name = "CommServiceMTSDI";
            t.Start();//线程开始

            while (!t.IsAlive) ;
            // These calls run only after the spin on IsAlive has returned, so the worker thread
            // has already started when requests are queued. The full read set is queued twice in a
            // row.
            RefreshDeviceParams();
            RefreshDeviceParams();

            // The button states and the marquee style mark the running state, and Stop reverses
            // all three.
            buttonStartComm.Enabled = false;
            buttonStopComm.Enabled = true;
            progressBar.Style = ProgressBarStyle.Marquee;
        }

        //点击刷新参数按钮查询参数
        private void RefreshDeviceParams()
        {
            // Queues the reads that fill the form in this order, and their responses come back one
            // by one through Message. GetAddress and GetSN show the not-started message themselves
            // when there is no worker. The other reads use commService directly, so every caller
            // of this method checks IsRunning first. Sensor type, temperature sensor and ADIEN are
            // not in this set; they are read only from their own buttons or after their own set
            // commands.
            GetAddress();
            GetID();
            GetSN();
            GetR9();
            GetTempUnit();
            GetTempCalib();
            GetO2Calib();
            GetBaroCalib();
            GetWUT();
        }


        //点击停止设置按钮
        private void buttonStopComm_Click(object sender, EventArgs e)
        {
            Stop();
        }


        //窗口初始化显示
        private void UCDigiGasOX_Load(object sender, EventArgs e)
        {
            // Each combo box is bound to Clone() of the shared model list, not to the list object
            // itself. Its selection is then cleared to -1, so SelectedValue stays null until the
            // user or a read response picks an entry. While it is null, the matching Set handler
            // returns without sending anything.
            comboBoxADI.DataSource = DigiGasOXDataModel.adiEn.Clone();
            comboBoxADI.DisplayMember = "Name";
            comboBoxADI.ValueMember = "Value";
            comboBoxADI.SelectedIndex = -1;

            comboBoxTempSensor.DataSource = DigiGasOXDataModel.tempSensor.Clone();
            comboBoxTempSensor.DisplayMember = "Name";
            comboBoxTempSensor.ValueMember = "Value";
            comboBoxTempSensor.SelectedIndex = -1;

            comboBoxSensorType.DataSource = DigiGasOXDataModel.sensorType.Clone();
            comboBoxSensorType.DisplayMember = "Name";
            comboBoxSensorType.ValueMember = "Value";
            comboBoxSensorType.SelectedIndex = -1;

            comboBoxTempUnit.DataSource = DigiGasOXDataModel.tempUnit.Clone();
            comboBoxTempUnit.DisplayMember = "Name";
            comboBoxTempUnit.ValueMember = "Value";
            comboBoxTempUnit.SelectedIndex = -1;

            // Sets the idle state: only Start is enabled, and the bar is static. This overrides
            // the Marquee style that InitializeComponent gives the progress bar.
            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;
            progressBar.Style = ProgressBarStyle.Blocks;


            labelSensorType.Text = title;
            switch (sensorTypeCode)
            {
                case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_DigiGasOX:
                    break;
                default:
                    break;
            }

            // Hides the factory group (sensor type, temperature sensor, unlock) and the fill and
            // write identity buttons, and disables the two identity text boxes. GET_ID responses
            // still write into the disabled boxes.
            groupBoxFactoryConfig.Visible = false;
            textBoxSensorInfo.Enabled = false;
            textBoxSensorVersion.Enabled = false;

            buttonFillModInfo.Visible = false;
            buttonSetSensorInfo.Visible = false;
        }

        //匹配获取values后的第一行值
        public static string StringMatch_MidStr(string origString, string startString, string endString)
        {
            // The lookbehind for startString, the lazy body and the lookahead for endString
            // together return the text between the first startString and the next endString, with
            // neither included. Both arguments are inserted into the pattern as regex text without
            // escaping. For "0TUNIT=C" followed by CR LF, with "TUNIT=" and CR LF as the
            // delimiters, the result is "C". When nothing matches, Match.Value is the empty
            // string.
            Regex regex = new Regex("(?<=(" + startString + "))[.\\s\\S]*?(?=(" + endString + "))", RegexOptions.Multiline | RegexOptions.Singleline);

            return regex.Match(origString).Value;
        }

        /// <summary>
        /// Runs on the worker thread. Invoke blocks that thread until Message has finished on the
        /// UI thread, so a MessageBox opened by Message also holds up the worker. Any exception is
        /// discarded here, including one thrown inside Message and passed back through Invoke. In
        /// that case the rest of that response's handling is left undone.
        /// </summary>
        private void _subthread_MessageSend(object sender, MessageEventArgs e)
        {
            try
            {
                MessageHandler mh = new MessageHandler(Message);
                this.Invoke(mh, new object[] { e });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Stamps the text with the local time and also shows it in a modal box. The box blocks the
        /// UI thread, and through Invoke the waiting worker, until it is dismissed.
        /// </summary>
        private void SetCurrentStatusAndShowMessage(string message)
        {
            textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
            MessageBox.Show(textBoxCurrentStatus.Text);
        }
        private void SetCurrentStatus(string message)
        {
            textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
        }
        /// <summary>
        /// Every response is counted in the total first. A non-zero errorCode also counts a failure
        /// and turns the status box red before the command-specific case runs, so the colour always
        /// reflects the latest response. Unknown command codes reach default and change only the
        /// counters and the colour.
        /// </summary>
        public void Message(MessageEventArgs e)
        {
            IncreaseCommCountTotal();

            CommResponse commResponse = e.commRespose;
            ENUM_COMMAND_DigiGasOX command = (ENUM_COMMAND_DigiGasOX)commResponse.command;

            if (commResponse.errorCode != 0)
            {
                textBoxCurrentStatus.BackColor = Color.Red;
                IncreaseCommCountFail();
            }
            else
            {
                textBoxCurrentStatus.BackColor = Color.LightGreen;
            }

            switch (command)
            {
                case ENUM_COMMAND_DigiGasOX.GET_R9:
                    ShowSDI12CommLog("Request：  " + commResponse.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + commResponse.sdi12Response);
                    if (commResponse.errorCode != 0)
                    {
                        string _str_GET_MEASVALUE_FAIL = Resources.INFO_GET_MEASVALUE_FAIL;
                        SetCurrentStatus(_str_GET_MEASVALUE_FAIL + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        string msv = commResponse.sdi12Response;

                        // Each value is a sign followed by digits and any dots and digits, so the
                        // unsigned address at the front of the response is skipped. Matches are
                        // assigned by position: 0 and 1 are raw and calibrated O2, 2 and 3
                        // temperature, 4 and 5 baro, 6 and 7 O2 percent. For "0+20.95+20.90+25.1"
                        // the first match is "+20.95". Matches after the eighth are ignored, and
                        // fewer matches leave the remaining boxes with their old text.
                        Regex r = new Regex(@"[+-]([0-9]{1,}\.{0,}[0-9]{0,})");
                        MatchCollection mc = r.Matches(msv);
                        int i = 0;
                        // Values are mapped only for the recognised sensor type. For any other
                        // type nothing is shown, but the OK status is still set.
                        switch (sensorTypeCode)
                        {
                            case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_DigiGasOX:
                                foreach (Match m in mc)
                                {
                                    if (i == 0)
                                        textBoxMsvO2.Text = m.Value;
                                    if (i == 1)
                                        textBoxMsvO2Calibed.Text = m.Value;
                                    if (i == 2)
                                        textBoxMsvTemperature.Text = m.Value;
                                    if (i == 3)
                                        textBoxMsvTemperatureCalibed.Text = m.Value;
                                    if (i == 4)
                                        textBoxMsvBaro.Text = m.Value;
                                    if (i == 5)
                                    {
                                        textBoxMsvBaroCalibed.Text = m.Value;
                                    }
                                    if (i == 6)
                                        textBoxMsvO2Percent.Text = m.Value;
                                    if (i == 7)
                                    {
                                        textBoxMsvO2PercentCalibed.Text = m.Value;
                                    }

                                    i++;
                                }
                                break;
                        }
                        string _str_GET_MEASVALUE_OK = Resources.INFO_GET_MEASVALUE_OK;
                        SetCurrentStatus(_str_GET_MEASVALUE_OK + "\t" + commResponse.errorText);
                    }
                    break;
                case ENUM_COMMAND_DigiGasOX.GET_ID:
                    ShowSDI12CommLog("Request：  " + commResponse.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + commResponse.sdi12Response);
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus(ResourcesMTSeries.INFO_READ_DEVICEID_FAIL + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        string deviceID = commResponse.sdi12Response;
                        // The response has a fixed column layout after the address at index 0. Two
                        // characters hold the SDI-12 version, eight the vendor, six the sensor id
                        // and three the sensor version; the rest is the serial, and each piece is
                        // trimmed. A response shorter than 20 characters makes Substring throw.
                        // That exception is discarded in _subthread_MessageSend, so neither the
                        // boxes nor the OK status are updated.
                        string sdi12Version = deviceID.Substring(1, 2).Trim();
                        string vendorID = deviceID.Substring(3, 8).Trim();
                        string sensorID = deviceID.Substring(11, 6).Trim();
                        string sensorVersion = deviceID.Substring(17, 3).Trim();
                        string sn = deviceID.Substring(20).Trim();

                        // For sensor id "ABC", version "1.0", SDI-12 version "13" and serial "X1",
                        // the box shows "ABC-V1.0 (SDI12-V13) SN:X1".
                        textBoxDeviceInfo.Text = String.Format("{0}-V{1} (SDI12-V{2}) SN:{3}", sensorID, sensorVersion, sdi12Version, sn);
                        textBoxSensorVersion.Text = sensorVersion;
                        // Everything after the address goes here, which is the same layout
                        // FillDeviceInfo builds and SetSensorInfo sends.
                        textBoxSensorInfo.Text = deviceID.Substring(1);
                        SetCurrentStatus(ResourcesMTSeries.INFO_READ_DEVICEID_OK + "\t" + commResponse.errorText);

                        // A warning is shown when the sensor id from the device is not the short
                        // id of the type this control was built for. The values are still
                        // displayed.
                        if (!"DGGOX".Equals(sensorID.Trim()))
                        {
                            SetCurrentStatus(ResourcesMTSeries.INFO_USE_PROPER_SENSOR_CONFIG + "\t" + commResponse.errorText);
                        }
                    }

                    break;
                //unlock
                case ENUM_COMMAND_DigiGasOX.SET_DEBUGEABLE:
                    ShowSDI12CommLog("Request：  " + commResponse.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + commResponse.sdi12Response);
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("设置解锁失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("设置解锁成功" + "\t" + commResponse.errorText);
                        // A successful unlock queues the full refresh of readable settings. A
                        // failure only updates the status line.
                        RefreshDeviceParams();
                    }
                    break;
                //温度单位
                case ENUM_COMMAND_DigiGasOX.GET_TEMPUNIT:
                    ShowSDI12CommLog("Request：  " + commResponse.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + commResponse.sdi12Response);
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus(ResourcesMTSeries.INFO_GET_TEMPUNIT_FAIL + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(ResourcesMTSeries.INFO_GET_TEMPUNIT_OK + "\t" + commResponse.errorText);
                        // CR LF is appended so that a value at the very end of the response still
                        // has the terminator StringMatch_MidStr's lookahead needs. Any value other
                        // than C or F, including an empty match, leaves the combo and the unit
                        // label unchanged. SelectedIndex is set from the same constants the set
                        // handler compares with SelectedValue, so each constant must be both the
                        // item's list position and its value.
                        string msv = commResponse.sdi12Response + "\r\n";
                        string tpval = StringMatch_MidStr(msv, "TUNIT=", "\r\n");
                        if ("C".Equals(tpval))
                        {
                            comboBoxTempUnit.SelectedIndex = DigiGasOXDataModel.CONST_TEMPUNIT_C;
                            labelUnitTemp.Text = "℃";
                        }
                        if ("F".Equals(tpval))
                        {
                            comboBoxTempUnit.SelectedIndex = DigiGasOXDataModel.CONST_TEMPUNIT_F;
                            labelUnitTemp.Text = "℉";
                        }
                    }

                    break;
                //温度单位设置
                case ENUM_COMMAND_DigiGasOX.SET_TEMPUNIT:
                    ShowSDI12CommLog("Request：  " + commResponse.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + commResponse.sdi12Response);
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatusAndShowMessage(ResourcesMTSeries.INFO_SET_TEMPUNIT_FAIL + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatusAndShowMessage(ResourcesMTSeries.INFO_SET_TEMPUNIT_OK + "\t" + commResponse.errorText);
                    }
                    // The unit is read back after the set whether the write succeeded or failed.
                    GetTempUnit();
                    break;
                case ENUM_COMMAND_DigiGasOX.GET_SN:
                    ShowSDI12CommLog("Request：  " + commResponse.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + commResponse.sdi12Response);
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus(Resources.INFO_GET_USERSN_FAIL + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(Resources.INFO_GET_USERSN_OK + "\t" + commResponse.errorText);
                        string msv = commResponse.sdi12Response + "\r\n";
                        // If the response has no SN= field, the match is empty and textBoxSN is
                        // cleared.
                        string product_code = StringMatch_MidStr(msv, "SN=", "\r\n");
                        textBoxSN.Text = product_code;
                    }
                    break;

                //客户端反馈的信息
                case ENUM_COMMAND_DigiGasOX.SET_SN:
                    ShowSDI12CommLog("Request：  " + commResponse.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + commResponse.sdi12Response);
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatusAndShowMessage(Resources.INFO_SET_USERSN_FAIL + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatusAndShowMessage(Resources.INFO_SET_USERSN_OK + "\t" + commResponse.errorText);
                    }

                    // The serial number is read back after every set attempt, successful or not.
                    GetSN();
                    break;

                /*客户端反馈的信息*/
                case ENUM_COMMAND_DigiGasOX.GET_TEMPOFFSET:
                    ShowSDI12CommLog("Request：  " + commResponse.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + commResponse.sdi12Response);
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus(ResourcesMTSeries.INFO_GET_TEMPOFFSET_FAIL + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(ResourcesMTSeries.INFO_GET_TEMPOFFSET_OK + "\t" + commResponse.errorText);
                        string result = commResponse.sdi12Response;
                        result = result.Substring(2); // 去掉前面的地址和 C
                        // After the first two characters are dropped, the rest is split on '=' and
                        // element 1 is shown. For "0Cxx=+0.50" that is "+0.50". Without an '=' the
                        // array has one element, so indexing throws and _subthread_MessageSend
                        // discards the exception. With more than one '=', only the text up to the
                        // second '=' is shown.
                        string[] sPara = result.Trim().Split(new char[] { '=' });
                        textBoxTOffset.Text = sPara[1];
                    }
                    break;

                //客户端反馈的信息
                case ENUM_COMMAND_DigiGasOX.SET_TEMPOFFSET:
                    // The offset and WUT set cases only report the result. Unlike the unit, serial
                    // number, sensor type, temperature sensor and ADIEN cases, they queue no
                    // read-back.
                    ShowSDI12CommLog("Request：  " + commResponse.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + commResponse.sdi12Response);
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatusAndShowMessage(ResourcesMTSeries.INFO_SET_TEMPOFFSET_FAIL + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatusAndShowMessage(ResourcesMTSeries.INFO_SET_TEMPOFFSET_OK + "\t" + commResponse.errorText);
                    }
                    break;
                /*客户端反馈的信息*/
                case ENUM_COMMAND_DigiGasOX.GET_O2OFFSET:
                    ShowSDI12CommLog("Request：  " + commResponse.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + commResponse.sdi12Response);
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus(ResourcesMTSeries.INFO_GET_O2OFFSET_FAIL + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(ResourcesMTSeries.INFO_GET_O2OFFSET_OK + "\t" + commResponse.errorText);
                        string result = commResponse.sdi12Response;
                        result = result.Substring(2); // 去掉前面的地址和 C
                        // Parsed the same way as the temperature offset. The text is shown
                        // unchanged, so if the user does not edit it, it is exactly what
                        // SetO2Calib sends back.
                        string[] sPara = result.Trim().Split(new char[] { '=' });
                        textBoxO2Offset.Text = sPara[1];
                    }
                    break;

                //客户端反馈的信息
                case ENUM_COMMAND_DigiGasOX.SET_O2OFFSET:
                    ShowSDI12CommLog("Request：  " + commResponse.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + commResponse.sdi12Response);
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatusAndShowMessage(ResourcesMTSeries.INFO_SET_O2OFFSET_FAIL + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatusAndShowMessage(ResourcesMTSeries.INFO_SET_O2OFFSET_OK + "\t" + commResponse.errorText);
                    }
                    break;
                /*客户端反馈的信息*/
                case ENUM_COMMAND_DigiGasOX.GET_BAROOFFSET:
                    ShowSDI12CommLog("Request：  " + commResponse.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + commResponse.sdi12Response);
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus(ResourcesMTSeries.INFO_GET_BAROOFFSET_FAIL + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(ResourcesMTSeries.INFO_GET_BAROOFFSET_OK + "\t" + commResponse.errorText);
                        string result = commResponse.sdi12Response;
                        result = result.Substring(2); // 去掉前面的地址和 C
                        // Same split as the other offsets. The value is displayed exactly as the
                        // device sent it.
                        string[] sPara = result.Trim().Split(new char[] { '=' });
                        textBoxBaroOffset.Text = sPara[1];
                    }
                    break;

                //客户端反馈的信息
                case ENUM_COMMAND_DigiGasOX.SET_BAROOFFSET:
                    ShowSDI12CommLog("Request：  " + commResponse.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + commResponse.sdi12Response);
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatusAndShowMessage(ResourcesMTSeries.INFO_SET_BAROOFFSET_FAIL + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatusAndShowMessage(ResourcesMTSeries.INFO_SET_BAROOFFSET_OK + "\t" + commResponse.errorText);
                    }
                    break;
                /*客户端反馈的信息*/
                case ENUM_COMMAND_DigiGasOX.GET_WUT:
                    ShowSDI12CommLog("Request：  " + commResponse.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + commResponse.sdi12Response);
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus(ResourcesMTSeries.INFO_GET_WUT_FAIL + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(ResourcesMTSeries.INFO_GET_WUT_OK + "\t" + commResponse.errorText);
                        string result = commResponse.sdi12Response;
                        result = result.Substring(2); // 去掉前面的地址和 C
                        // Same split as the offsets. SetWUT sends the shown value back only if it
                        // parses as an integer from 2 to 300.
                        string[] sPara = result.Trim().Split(new char[] { '=' });
                        textBoxWUT.Text = sPara[1];
                    }
                    break;

                //客户端反馈的信息
                case ENUM_COMMAND_DigiGasOX.SET_WUT:
                    ShowSDI12CommLog("Request：  " + commResponse.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + commResponse.sdi12Response);
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatusAndShowMessage(ResourcesMTSeries.INFO_SET_WUT_FAIL + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatusAndShowMessage(ResourcesMTSeries.INFO_SET_WUT_OK + "\t" + commResponse.errorText);
                    }
                    break;
                //传感器类型
                case ENUM_COMMAND_DigiGasOX.GET_SENSORTYPE:
                    ShowSDI12CommLog("Request：  " + commResponse.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + commResponse.sdi12Response);
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取传感器类型失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取传感器类型成功" + "\t" + commResponse.errorText);
                        string result = commResponse.sdi12Response;
                        result = result.Substring(2); // 去掉前面的地址和 C
                        string[] sPara = result.Trim().Split(new char[] { '=' });
                        // Only "0" is recognised, and it selects the entry. Any other value is
                        // still reported as a successful read but leaves the combo unchanged.
                        if ("0".Equals(sPara[1])) //DG
                        {
                            comboBoxSensorType.SelectedIndex = DigiGasOXDataModel.CONST_SENSORTYPE_DigiGasOX;
                        }
                    }

                    break;
                //传感器类型设置
                case ENUM_COMMAND_DigiGasOX.SET_SENSORTYPE:
                    ShowSDI12CommLog("Request：  " + commResponse.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + commResponse.sdi12Response);
                    if (commResponse.errorCode != 0)
                    {

                        SetCurrentStatus("设置传感器类型失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        // On success the modal box appears before the status text is set. The type
                        // is read back in both outcomes.
                        MessageBox.Show("设置传感器类型成功" + "\t");
                        SetCurrentStatus("设置传感器类型成功" + "\t" + commResponse.errorText);
                    }
                    GetSensorType();
                    break;
                case ENUM_COMMAND_DigiGasOX.GET_TEMPSENSOR:
                    ShowSDI12CommLog("Request：  " + commResponse.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + commResponse.sdi12Response);
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatus("读取温度传感器类型失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取温度传感器类型成功" + "\t" + commResponse.errorText);
                        string result = commResponse.sdi12Response;
                        result = result.Substring(2); // 去掉前面的地址和 C
                        string[] sPara = result.Trim().Split(new char[] { '=' });
                        // Here any value other than "0" opens a modal warning, whereas the sensor
                        // type read above ignores unknown values silently.
                        if ("0".Equals(sPara[1])) //DG
                        {
                            comboBoxTempSensor.SelectedIndex = DigiGasOXDataModel.CONST_TEMPSENSOR_NTC;
                        }
                        else
                        {
                            MessageBox.Show("温度传感器类型值异常");
                        }
                    }

                    break;
                //温度传感器类型设置
                case ENUM_COMMAND_DigiGasOX.SET_TEMPSENSOR:
                    ShowSDI12CommLog("Request：  " + commResponse.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + commResponse.sdi12Response);
                    if (commResponse.errorCode != 0)
                    {

                        SetCurrentStatus("设置温度传感器类型失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        MessageBox.Show("设置温度传感器类型成功" + "\t");
                        SetCurrentStatus("设置温度传感器类型成功" + "\t" + commResponse.errorText);
                    }
                    GetTempSensor();
                    break;
                //readADIDevicemodel
                case ENUM_COMMAND_DigiGasOX.GET_ADIEN:
                    ShowSDI12CommLog("Request：  " + commResponse.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + commResponse.sdi12Response);
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatusAndShowMessage(Resources.INFO_GET_ADIEN_FAIL + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(Resources.INFO_GET_ADIEN_OK + "\t" + commResponse.errorText);
                        string msv = commResponse.sdi12Response + "\r\n";
                        string adden = StringMatch_MidStr(msv, "ADIEN=", "\r\n");
                        // Unlike the temperature unit, this combo is set through SelectedValue, so
                        // the constants are matched against the items' Value members. An empty
                        // value or any other value shows the value-error message.
                        if ("0".Equals(adden))
                            comboBoxADI.SelectedValue = DigiGasOXDataModel.CONST_ADI_DISABLE;
                        else if ("1".Equals(adden))
                            comboBoxADI.SelectedValue = DigiGasOXDataModel.CONST_ADI_ENABLE;
                        else
                        {
                            MessageBox.Show(Resources.INFO_ADIEN_VALUE_ERROR);
                        }
                    }
                    break;
                //setADIEN
                case ENUM_COMMAND_DigiGasOX.SET_ADIEN:
                    ShowSDI12CommLog("Request：  " + commResponse.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + commResponse.sdi12Response);
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatusAndShowMessage(Resources.INFO_SET_ADIEN_FAIL + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatusAndShowMessage(Resources.INFO_SET_ADIEN_OK + "\t" + commResponse.errorText);
                    }
                    GetADIEN();
                    break;

                //设置SDI12地址
                case ENUM_COMMAND_DigiGasOX.SET_ADDRESS:
                    ShowSDI12CommLog("Request：  " + commResponse.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + commResponse.sdi12Response);
                    if (commResponse.errorCode != 0)
                    {

                        SetCurrentStatusAndShowMessage(ResourcesMTSeries.INFO_SET_SDI12ADDRESS_FAIL + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatusAndShowMessage(ResourcesMTSeries.INFO_SET_SDI12ADDRESS_OK + "\t" + commResponse.errorText);
                        // The response text is taken as the new address and stored in
                        // deviceCommParams, and then the summary box is rebuilt. textBoxAddress
                        // itself is not changed here.
                        deviceCommParams.sdi12Address = commResponse.sdi12Response;
                        setCommParams();
                    }
                    break;

                //客户端反馈的信息
                case ENUM_COMMAND_DigiGasOX.GET_ADDRESS:
                    ShowSDI12CommLog("Request：  " + commResponse.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + commResponse.sdi12Response);
                    if (commResponse.errorCode != 0)
                    {
                        SetCurrentStatusAndShowMessage(ResourcesMTSeries.INFO_GET_SDI12ADDRESS_FAIL + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(ResourcesMTSeries.INFO_GET_SDI12ADDRESS_OK + "\t" + commResponse.errorText);
                        // The address read from the device replaces whatever was typed in the box.
                        // GetAddress sends that box text with its next query.
                        textBoxAddress.Text = commResponse.sdi12Response;
                    }
                    break;
                //客户端反馈的信息
                case ENUM_COMMAND_DigiGasOX.SET_SENSORINFO:
                    ShowSDI12CommLog("Request：  " + commResponse.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + commResponse.sdi12Response);
                    if (commResponse.errorCode != 0)
                    {

                        SetCurrentStatus("设置设备标识失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        MessageBox.Show("设置设备标识成功" + "\t");
                        SetCurrentStatus("设置设备标识成功" + "\t" + commResponse.errorText);
                        // The identity is read again only when the write succeeded.
                        GetID();
                    }

                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// Turns each numeric setting into its display name by a linear search of the matching
        /// Constant list, stopping at the first match. The loop variable is shared, so when nothing
        /// matches, item is left at the list's last entry and that entry's name is shown. For
        /// example, a baud rate that is not listed displays the name of the last listed rate.
        /// Parity and stop bits are compared after a cast to int.
        /// </summary>
        private void setCommParams()
        {
            string sdi12Address = deviceCommParams.sdi12Address;
            string commPort = deviceCommParams.commPort;

            DataItem item = null;
            for (int i = 0; i < Constant.commBaudrate.Count; i++)
            {
                item = (DataItem)Constant.commBaudrate[i];
                if (item.value == deviceCommParams.commBaudrate)
                    break;
            }
            string commBaudrateName = item.name;

            for (int i = 0; i < Constant.commProtocol.Count; i++)
            {
                item = (DataItem)Constant.commProtocol[i];
                if (item.value == deviceCommParams.commProtocol)
                    break;
            }
            string commProtocolName = item.name;

            for (int i = 0; i < Constant.commDatabits.Count; i++)
            {
                item = (DataItem)Constant.commDatabits[i];
                if (item.value == deviceCommParams.commDatabits)
                    break;
            }
            string commDatabitsName = item.name;

            for (int i = 0; i < Constant.commParity.Count; i++)
            {
                item = (DataItem)Constant.commParity[i];
                if (item.value == (int)deviceCommParams.commParity)
                    break;
            }
            string commParityName = item.name;

            for (int i = 0; i < Constant.commStopbits.Count; i++)
            {
                item = (DataItem)Constant.commStopbits[i];
                if (item.value == (int)deviceCommParams.commStopbits)
                    break;
            }
            string commStopbitsName = item.name;

            // The seven values fill the resource format string in this order: address, protocol,
            // port, baud rate, data bits, parity, stop bits.
            string s = String.Format(Resources.INFO_DEVICE_COMM_INFO,
              sdi12Address, commProtocolName, commPort,
              commBaudrateName, commDatabitsName, commParityName, commStopbitsName);


            textBoxCommParams.Text = s;
        }




        /// <summary>
        /// The check is made here because GetID itself does not test IsRunning.
        /// </summary>
        private void buttonGetDeviceInfo_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            GetID();
        }

        /// <summary>
        /// Called from RefreshDeviceParams, from the button and after a successful SET_SENSORINFO.
        /// It uses commService without a null check.
        /// </summary>
        private void GetID()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (byte)ENUM_COMMAND_DigiGasOX.GET_ID;
            commService.AddUserRequest(commRequest);
        }

        private void buttonFillModInfo_Click(object sender, EventArgs e)
        {
            FillDeviceInfo();
        }

        private void FillDeviceInfo()
        {
            // The identity string is built as the SDI-12 version, vendor, sensor id, version and a
            // 13-character serial. SetSensorInfo only accepts the result at exactly 32 characters
            // after trimming.
            string sdi12Version = "13";

            // The vendor and sensor id literals are padded with spaces to 8 and 6 characters. With
            // 2 + 8 + 6 + 13 = 29 fixed characters, only a three-character version such as "6.1"
            // gives the 32 that SetSensorInfo accepts. A version like "10.2" gives 33 and is
            // rejected there, not here.
            string vendorId = "SYTERA  ";
            string sensorId = "DGGOX ";
            switch (sensorTypeCode)
            {
                case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_DigiGasOX:
                    sensorId = "DGGOX ";
                    break;
                default:
                    break;
            }

            string sensorVersion = textBoxSensorVersion.Text.Trim();
            if (sensorVersion.Equals(""))
            {
                MessageBox.Show("请输入版本号，如： 6.1");
                return;
            }


            // The serial is the six-digit yyMMdd date, then serial_nbr as four digits (7 becomes
            // "0007"), then "000", for 13 characters in all.
            DateTime dt = DateTime.Now;
            string snDate = dt.ToString("yyMMdd");
            string snNbr = serial_nbr.ToString("0000");
            string snRev = "000";

            string sn = snDate + snNbr + snRev;
            textBoxSensorInfo.Text = sdi12Version + vendorId + sensorId + sensorVersion + sn;

            // Advances the counter for the next fill. A value of 9998 is used once and then wraps
            // to 0.
            if (serial_nbr < 9998)
                serial_nbr++;
            else
                serial_nbr = 0;
        }

        private void buttonSetSensorInfo_Click(object sender, EventArgs e)
        {
            SetSensorInfo();
        }

        /// <summary>
        /// Checks only the trimmed length of the text, not its content. The write result arrives as
        /// SET_SENSORINFO in Message, which reads the identity again on success.
        /// </summary>
        private void SetSensorInfo()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }

            string sensorInfo = textBoxSensorInfo.Text.Trim();
            try
            {
                if (sensorInfo.Length != 32) // 13(2)+8+6+3+13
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

            CommRequest commRequest = new CommRequest();
            commRequest.command = (byte)ENUM_COMMAND_DigiGasOX.SET_SENSORINFO;
            commRequest.sdi12CommandParams = sensorInfo;

            commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Asks the worker to stop and drops both references at once, without waiting for the
        /// thread to end, so IsRunning is false from here on. Because deviceCommParams is cleared,
        /// the next Start opens the parameters dialog again. textBoxCommParams keeps showing the
        /// old summary.
        /// </summary>
        public void Stop()
        {
            if (commService != null)
            {
                commService.RequestStop();
            }

            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;
            deviceCommParams = null;
            progressBar.Style = ProgressBarStyle.Blocks;
            commService = null;
        }

        /// <summary>
        /// Reports only whether a worker object is held, not whether its thread is still alive.
        /// </summary>
        public bool IsRunning()
        {
            if (commService != null) return true;
            return false;
        }

        private void buttonRefreshAllParams_Click(System.Object sender, System.EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
            }
            else
                RefreshDeviceParams();
        }

        /// <summary>
        /// 点击unlock按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonUnlock_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
            }
            else
                SetDebugEnablePassword();
        }


        /// <summary>
        /// 发送设置交互密码的命令
        /// </summary>
        private void SetDebugEnablePassword()
        {
            // Sends the unlock command without parameters. On success Message queues a full
            // refresh.
            CommRequest commRequest = new CommRequest();
            commRequest.command = (byte)ENUM_COMMAND_DigiGasOX.SET_DEBUGEABLE;
            commService.AddUserRequest(commRequest);
        }

        private void buttonGetSensorType_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            GetSensorType();
        }

        private void GetSensorType()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (byte)ENUM_COMMAND_DigiGasOX.GET_SENSORTYPE;
            commService.AddUserRequest(commRequest);
        }

        private void buttonSetSensorType_Click(object sender, EventArgs e)
        {
            SetSensorType();
        }

        /// <summary>
        /// Only the one known sensor type has a parameter value, "0". Message reads the type back
        /// whatever the outcome.
        /// </summary>
        private void SetSensorType()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (byte)ENUM_COMMAND_DigiGasOX.SET_SENSORTYPE;

            if (comboBoxSensorType.SelectedValue == null)
            {
                return;
            }
            // SelectedValue is null while nothing is selected (index -1 after load), and then
            // nothing is sent. A selection must exist before this is clicked.
            if ((UInt16)(int)comboBoxSensorType.SelectedValue == DigiGasOXDataModel.CONST_SENSORTYPE_DigiGasOX)
            {
                commRequest.sdi12CommandParams = "0";
            }
            commService.AddUserRequest(commRequest);
        }

        private void buttonGetTempUnit_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
            }
            else
                GetTempUnit();
        }

        /// <summary>
        /// Also called from Message after every SET_TEMPUNIT response and from RefreshDeviceParams.
        /// It does not check IsRunning itself.
        /// </summary>
        private void GetTempUnit()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (byte)ENUM_COMMAND_DigiGasOX.GET_TEMPUNIT;
            commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Maps the selected value to a unit letter: the F constant sends "F", the C constant "C",
        /// and any other value "K". The GET_TEMPUNIT handling recognises only C and F, so after a
        /// "K" write the read-back leaves the combo and the label as they were.
        /// </summary>
        private void buttonSetTempUnit_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (byte)ENUM_COMMAND_DigiGasOX.SET_TEMPUNIT;
            if (comboBoxTempUnit.SelectedValue == null)
            {
                return;
            }
            if ((UInt16)(int)comboBoxTempUnit.SelectedValue == DigiGasOXDataModel.CONST_TEMPUNIT_F)
            {
                commRequest.sdi12CommandParams = "F";
            }
            else
           if ((UInt16)(int)comboBoxTempUnit.SelectedValue == DigiGasOXDataModel.CONST_TEMPUNIT_C)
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
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }

            // Sends the trimmed text as the new address without checking its length or characters.
            // The device's reply, not this text, becomes the address stored in deviceCommParams.
            CommRequest commRequest = new CommRequest();
            commRequest.command = (byte)ENUM_COMMAND_DigiGasOX.SET_ADDRESS;
            commRequest.sdi12CommandParams = textBoxAddress.Text.Trim();
            commService.AddUserRequest(commRequest);
        }

        private void buttonGetAddress_Click(object sender, EventArgs e)
        {
            GetAddress();
        }

        /// <summary>
        /// Unlike the other reads, it also fills sdi12CommandParams with the trimmed address box
        /// text. That text is empty until an address has been read or typed.
        /// </summary>
        private void GetAddress()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (byte)ENUM_COMMAND_DigiGasOX.GET_ADDRESS;
            commRequest.sdi12CommandParams = textBoxAddress.Text.Trim();
            commService.AddUserRequest(commRequest);
        }

        private void buttonGetTempSensor_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            GetTempSensor();
        }

        private void GetTempSensor()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (byte)ENUM_COMMAND_DigiGasOX.GET_TEMPSENSOR;
            commService.AddUserRequest(commRequest);
        }

        private void buttonSetTempSensor_Click(object sender, EventArgs e)
        {
            SetTempSensor();
        }

        /// <summary>
        /// Only the NTC entry has a parameter value, "0". Message reads the setting back after the
        /// set response in both outcomes.
        /// </summary>
        private void SetTempSensor()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (byte)ENUM_COMMAND_DigiGasOX.SET_TEMPSENSOR;
            if (comboBoxTempSensor.SelectedValue == null)
            {
                return;
            }
            if ((UInt16)(int)comboBoxTempSensor.SelectedValue == DigiGasOXDataModel.CONST_TEMPSENSOR_NTC)
            {
                commRequest.sdi12CommandParams = "0";
            }
            commService.AddUserRequest(commRequest);
        }

        private void ButtonGetSN_Click(object sender, EventArgs e)
        {
            GetSN();
        }

        /// <summary>
        /// Has its own IsRunning check, so the refresh and the SET_SN follow-up can call it without
        /// one.
        /// </summary>
        private void GetSN()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (byte)ENUM_COMMAND_DigiGasOX.GET_SN;
            commService.AddUserRequest(commRequest);
        }

        private void ButtonSetSN_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (byte)ENUM_COMMAND_DigiGasOX.SET_SN;
            string product_code = textBoxSN.Text.Trim();
            // PadRight widens short entries to eight characters with trailing spaces, so "A12" is
            // sent followed by five spaces. Longer entries are sent unchanged, and empty text
            // becomes eight spaces.
            commRequest.sdi12CommandParams = product_code.PadRight(8, ' ');
            commService.AddUserRequest(commRequest);
        }

        private void ButtonGetADIEN_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            GetADIEN();
        }

        private void GetADIEN()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (byte)ENUM_COMMAND_DigiGasOX.GET_ADIEN;
            commService.AddUserRequest(commRequest);
        }

        private void buttonSetADIEN_Click(object sender, EventArgs e)
        {
            SetADIEN();
        }

        private void SetADIEN()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (byte)ENUM_COMMAND_DigiGasOX.SET_ADIEN;
            if (comboBoxADI.SelectedValue == null)
            {
                return;
            }
            // Anything other than the disable entry sends "1". Nothing is sent without a
            // selection.
            if ((UInt16)(int)comboBoxADI.SelectedValue == DigiGasOXDataModel.CONST_ADI_DISABLE)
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
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            GetTempCalib();
        }

        private void GetTempCalib()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (byte)ENUM_COMMAND_DigiGasOX.GET_TEMPOFFSET;
            commService.AddUserRequest(commRequest);
        }

        private void ButtonSetTOffset_Click(object sender, EventArgs e)
        {
            SetTempCalib();
        }

        /// <summary>
        /// Validation parses with float.Parse under the UI thread's current culture and accepts -10
        /// to 10 inclusive. The trimmed text is sent, not the parsed number: "+1.5" goes out as
        /// "+1.5", "12" is refused with the range message and "abc" with the format message. The
        /// initial "+0.00" is always replaced before anything is sent.
        /// </summary>
        private void SetTempCalib()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            string sTpOffset = "+0.00";
            try
            {
                sTpOffset = textBoxTOffset.Text.Trim();
                float tpOffset = float.Parse(sTpOffset);
                if (tpOffset > 10 || tpOffset < -10)
                {
                    MessageBox.Show(ResourcesMTSeries.VALIDATE_TEMPOFFSET_RANGE1);
                    return;
                }
            }
            catch (Exception)
            {
                MessageBox.Show(ResourcesMTSeries.VALIDATE_TEMPOFFSET_ERROR1);
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (byte)ENUM_COMMAND_DigiGasOX.SET_TEMPOFFSET;
            commRequest.sdi12CommandParams = sTpOffset;
            commService.AddUserRequest(commRequest);
        }

        private void ButtonGetO2Offset_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            GetO2Calib();
        }

        private void GetO2Calib()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (byte)ENUM_COMMAND_DigiGasOX.GET_O2OFFSET;
            commService.AddUserRequest(commRequest);
        }

        private void ButtonGetBaroOffset_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            GetBaroCalib();
        }
        private void GetBaroCalib()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (byte)ENUM_COMMAND_DigiGasOX.GET_BAROOFFSET;
            commService.AddUserRequest(commRequest);
        }

        private void ButtonGetWUT_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            GetWUT();
        }

        private void GetWUT()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (byte)ENUM_COMMAND_DigiGasOX.GET_WUT;
            commService.AddUserRequest(commRequest);
        }
        private void ButtonSetO2Offset_Click(object sender, EventArgs e)
        {
            SetO2Calib();
        }

        /// <summary>
        /// Uses the same rule as SetTempCalib: a number from -10 to 10 inclusive, sent exactly as
        /// typed, with separate messages for out-of-range and unparsable input.
        /// </summary>
        private void SetO2Calib()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }

            string sO2Offset = "+0.00";
            try
            {
                sO2Offset = textBoxO2Offset.Text.Trim();
                float co2offset = float.Parse(sO2Offset);
                if (co2offset > 10 || co2offset < -10)
                {
                    MessageBox.Show(ResourcesMTSeries.VALIDATE_O2OFFSET_RANGE);
                    return;
                }
            }
            catch (Exception)
            {
                MessageBox.Show(ResourcesMTSeries.VALIDATE_O2OFFSET_ERROR);
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (byte)ENUM_COMMAND_DigiGasOX.SET_O2OFFSET;
            commRequest.sdi12CommandParams = sO2Offset;
            commService.AddUserRequest(commRequest);
        }

        private void ButtonSetBaroOffset_Click(object sender, EventArgs e)
        {
            SetBaroCalib();
        }
        /// <summary>
        /// Uses the same rule as the other offsets: the range is -10 to 10 inclusive, and the
        /// trimmed text is sent rather than the parsed value.
        /// </summary>
        private void SetBaroCalib()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }

            string sBpOffset = "+0.00";
            try
            {
                sBpOffset = textBoxBaroOffset.Text.Trim();
                float bpoffset = float.Parse(sBpOffset);
                if (bpoffset > 10 || bpoffset < -10)
                {
                    MessageBox.Show(ResourcesMTSeries.VALIDATE_BAROOFFSET_RANGE);
                    return;
                }
            }
            catch (Exception)
            {
                MessageBox.Show(ResourcesMTSeries.VALIDATE_BAROOFFSET_ERROR);
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (byte)ENUM_COMMAND_DigiGasOX.SET_BAROOFFSET;
            commRequest.sdi12CommandParams = sBpOffset;
            commService.AddUserRequest(commRequest);
        }

        private void ButtonSetWUT_Click(object sender, EventArgs e)
        {
            SetWUT();
        }

        /// <summary>
        /// Accepts integers from 2 to 300 inclusive using int.Parse. Decimals such as "2.5" fail to
        /// parse and get the format message. The trimmed text is sent, so "030" passes as 30 and is
        /// sent as "030".
        /// </summary>
        private void SetWUT()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }

            int wbl = 0;
            string sWbl = "0";
            try
            {
                sWbl = textBoxWUT.Text.Trim();
                wbl = int.Parse(sWbl);
                if (wbl < 2 || wbl > 300)
                {
                    MessageBox.Show(ResourcesMTSeries.VALIDATE_WUT_RANGE2);
                    return;
                }
            }
            catch (Exception)
            {
                MessageBox.Show(ResourcesMTSeries.VALIDATE_WUT_ERROR1);
                return;
            }

            CommRequest commRequest = new CommRequest();
            commRequest.command = (byte)ENUM_COMMAND_DigiGasOX.SET_WUT;
            commRequest.sdi12CommandParams = sWbl;
            commService.AddUserRequest(commRequest);
        }

        #endregion






        #region 界面生成代码

        /// <summary>
        /// Disposes only the designer's component container before the base control. Stopping the
        /// worker is left to Stop.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Creates every child control, applies text, size and position from this type's localized
        /// resources, adds the controls to their group boxes, and wires the Click handlers and
        /// Load. The combo boxes get no change handlers; their values are read only when a Set
        /// button is clicked. Layout is suspended while the control tree is built and resumed at
        /// the end.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCDigiGasOX));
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
            this.label2 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.textBoxMsvO2Calibed = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBoxMsvO2PercentCalibed = new System.Windows.Forms.TextBox();
            this.textBoxMsvBaroCalibed = new System.Windows.Forms.TextBox();
            this.textBoxMsvTemperatureCalibed = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxMsvO2 = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxMsvO2Percent = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.textBoxMsvBaro = new System.Windows.Forms.TextBox();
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
            this.label10 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.buttonGetO2Offset = new System.Windows.Forms.Button();
            this.textBoxO2Offset = new System.Windows.Forms.TextBox();
            this.buttonSetO2Offset = new System.Windows.Forms.Button();
            this.buttonGetBaroOffset = new System.Windows.Forms.Button();
            this.textBoxBaroOffset = new System.Windows.Forms.TextBox();
            this.buttonSetBaroOffset = new System.Windows.Forms.Button();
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
            this.groupBoxFactoryConfig.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox4.SuspendLayout();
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
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.textBoxMsvO2Calibed);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.textBoxMsvO2PercentCalibed);
            this.groupBox3.Controls.Add(this.textBoxMsvBaroCalibed);
            this.groupBox3.Controls.Add(this.textBoxMsvTemperatureCalibed);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.textBoxMsvO2);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.textBoxMsvO2Percent);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.label17);
            this.groupBox3.Controls.Add(this.textBoxMsvBaro);
            this.groupBox3.Controls.Add(this.label19);
            this.groupBox3.Controls.Add(this.labelUnitTemp);
            this.groupBox3.Controls.Add(this.textBoxMsvTemperature);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Name = "label2";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // textBoxMsvO2Calibed
            // 
            resources.ApplyResources(this.textBoxMsvO2Calibed, "textBoxMsvO2Calibed");
            this.textBoxMsvO2Calibed.Name = "textBoxMsvO2Calibed";
            this.textBoxMsvO2Calibed.ReadOnly = true;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // textBoxMsvO2PercentCalibed
            // 
            resources.ApplyResources(this.textBoxMsvO2PercentCalibed, "textBoxMsvO2PercentCalibed");
            this.textBoxMsvO2PercentCalibed.Name = "textBoxMsvO2PercentCalibed";
            this.textBoxMsvO2PercentCalibed.ReadOnly = true;
            // 
            // textBoxMsvBaroCalibed
            // 
            resources.ApplyResources(this.textBoxMsvBaroCalibed, "textBoxMsvBaroCalibed");
            this.textBoxMsvBaroCalibed.Name = "textBoxMsvBaroCalibed";
            this.textBoxMsvBaroCalibed.ReadOnly = true;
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
            // textBoxMsvO2
            // 
            resources.ApplyResources(this.textBoxMsvO2, "textBoxMsvO2");
            this.textBoxMsvO2.Name = "textBoxMsvO2";
            this.textBoxMsvO2.ReadOnly = true;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // textBoxMsvO2Percent
            // 
            resources.ApplyResources(this.textBoxMsvO2Percent, "textBoxMsvO2Percent");
            this.textBoxMsvO2Percent.Name = "textBoxMsvO2Percent";
            this.textBoxMsvO2Percent.ReadOnly = true;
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
            // textBoxMsvBaro
            // 
            resources.ApplyResources(this.textBoxMsvBaro, "textBoxMsvBaro");
            this.textBoxMsvBaro.Name = "textBoxMsvBaro";
            this.textBoxMsvBaro.ReadOnly = true;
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
            this.groupBox4.Controls.Add(this.label10);
            this.groupBox4.Controls.Add(this.label23);
            this.groupBox4.Controls.Add(this.label21);
            this.groupBox4.Controls.Add(this.label20);
            this.groupBox4.Controls.Add(this.buttonGetO2Offset);
            this.groupBox4.Controls.Add(this.textBoxO2Offset);
            this.groupBox4.Controls.Add(this.buttonSetO2Offset);
            this.groupBox4.Controls.Add(this.buttonGetBaroOffset);
            this.groupBox4.Controls.Add(this.textBoxBaroOffset);
            this.groupBox4.Controls.Add(this.buttonSetBaroOffset);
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
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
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
            // buttonGetO2Offset
            // 
            resources.ApplyResources(this.buttonGetO2Offset, "buttonGetO2Offset");
            this.buttonGetO2Offset.Name = "buttonGetO2Offset";
            this.buttonGetO2Offset.UseVisualStyleBackColor = true;
            this.buttonGetO2Offset.Click += new System.EventHandler(this.ButtonGetO2Offset_Click);
            // 
            // textBoxO2Offset
            // 
            resources.ApplyResources(this.textBoxO2Offset, "textBoxO2Offset");
            this.textBoxO2Offset.Name = "textBoxO2Offset";
            // 
            // buttonSetO2Offset
            // 
            resources.ApplyResources(this.buttonSetO2Offset, "buttonSetO2Offset");
            this.buttonSetO2Offset.Name = "buttonSetO2Offset";
            this.buttonSetO2Offset.UseVisualStyleBackColor = true;
            this.buttonSetO2Offset.Click += new System.EventHandler(this.ButtonSetO2Offset_Click);
            // 
            // buttonGetBaroOffset
            // 
            resources.ApplyResources(this.buttonGetBaroOffset, "buttonGetBaroOffset");
            this.buttonGetBaroOffset.Name = "buttonGetBaroOffset";
            this.buttonGetBaroOffset.UseVisualStyleBackColor = true;
            this.buttonGetBaroOffset.Click += new System.EventHandler(this.ButtonGetBaroOffset_Click);
            // 
            // textBoxBaroOffset
            // 
            resources.ApplyResources(this.textBoxBaroOffset, "textBoxBaroOffset");
            this.textBoxBaroOffset.Name = "textBoxBaroOffset";
            // 
            // buttonSetBaroOffset
            // 
            resources.ApplyResources(this.buttonSetBaroOffset, "buttonSetBaroOffset");
            this.buttonSetBaroOffset.Name = "buttonSetBaroOffset";
            this.buttonSetBaroOffset.UseVisualStyleBackColor = true;
            this.buttonSetBaroOffset.Click += new System.EventHandler(this.ButtonSetBaroOffset_Click);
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
            // UCDigiGasOX
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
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
            this.Name = "UCDigiGasOX";
            this.Load += new System.EventHandler(this.UCDigiGasOX_Load);
            this.groupBoxFactoryConfig.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Matches the signature of Message. _subthread_MessageSend wraps Message in it so Invoke
        /// can call it with the event arguments as its one parameter.
        /// </summary>
        public delegate void MessageHandler(MessageEventArgs e);
    }
}
