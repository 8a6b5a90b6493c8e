/*
 * Runs a configuration and monitoring panel for one SDI-12 sensor over a serial link. Button
 * handlers build CommRequest objects (a command code plus an optional text parameter) and queue
 * them on a CommSrviceLWS10 whose DoWork loop runs on its own thread. Each reply comes back
 * through the service's MessageSend event on that thread, is marshalled to the UI thread, and
 * Message dispatches on the command code to parse the SDI-12 response text into controls and the
 * status line. commService being non-null is the only marker of a live session, and
 * deviceCommParams supplies the port settings; Start must run before any request helper is used,
 * and Stop clears both fields.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Com.DrasaRen.SensorOneSetSDI12.Common;
using System.Text.RegularExpressions;
using System.Globalization;
using Com.DrasaRen.SensorOneSetSDI12.Properties;
using MessageEventArgs = Com.DrasaRen.SensorOneSetSDI12.GUI.ALS20.MessageEventArgs;

namespace Com.DrasaRen.SensorOneSetSDI12.GUI.LWS10
{
    /// <summary>
    /// One live session per control instance: Start creates the worker and queues reads, handlers
    /// queue single requests, and Message turns replies into control values. Nothing here talks to
    /// the port directly; every device access is a request placed on commService.
    /// </summary>
    public class UCLWS10 : MyUserControl, ICommController
    {
        /// <summary>
        /// Set only by the typed constructor for SENSOR_TYPECODE_LWS10; otherwise it stays null,
        /// and UCLWS10_Load copies it into labelSensorType as is.
        /// </summary>
        private string title;

        /// <summary>
        /// Chooses the constructor title, the measurement parsing branch for GET_R9, the model
        /// field in FillDeviceInfo, and the name that the GET_ID reply's sensor type is checked
        /// against. The parameterless constructor leaves it at the enum's default value.
        /// </summary>
        private ENUM_SENSOR_TYPECODE sensorTypeCode;
       
        private Label labelSensorType;
        private Label label8;

        private GroupBox groupBox2;
        private TextBox textBoxRawAD;
        private Button buttonSetCalibM1;
        private TextBox textBoxCalibM1;
        private Button buttonGetCalibM1;
        
        private Button buttonSetCalibM0;
        private TextBox textBoxCalibM0;
        private Button buttonGetCalibM0;
        private Label label21;
        private TextBox textBoxFactoryRawAD;
        private Label label2;
        
        private Button buttonUnlock;
        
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
        private TextBox textBoxMsvMoisture;
        private Label label19;
        private ComboBox comboBoxADI;
        private Button buttonGetADIEN;
        private Button buttonSetADIEN;
        private Button buttonGetTOffset;
        private TextBox textBoxTOffset;
        private Button buttonSetTOffset;
        private Label label23;
        private Button buttonSetCalibM1DirectValue;
        private Button buttonSetCalibM0DirectValue;
        private Label label3;

        /// <summary>
        /// Returns the handle of the window that has keyboard focus for the calling thread's
        /// message queue, or zero when none has it; GetFocusedControl maps that handle to a
        /// Control.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        internal static extern IntPtr GetFocus();

        /// <summary>
        /// Setting the property also redraws the connection summary through setCommParams. That
        /// method reads fields of the new value, so assigning null here throws, while Stop clears
        /// the backing field directly.
        /// </summary>
        public DeviceCommParams DeviceCommParams {
            get {
                return deviceCommParams;
            }
            set {
                deviceCommParams = value;
                setCommParams();
            }
        }
        /// <summary>
        /// Same storage as the property, but writing the field skips the summary refresh.
        /// buttonStartComm_Click shows the parameter dialog only while this is null, Stop nulls it,
        /// and a successful SET_ADDRESS overwrites its sdi12Address.
        /// </summary>
        public DeviceCommParams deviceCommParams = null;

        /// <summary>
        /// Non-null only from a successful Start until Stop. IsRunning checks nothing else, and
        /// every request helper queues on this object, so helpers that skip the IsRunning check
        /// throw a NullReferenceException when called with no session.
        /// </summary>
        private CommSrviceLWS10 commService = null;

        /// <summary>
        /// Four-digit counter used by FillDeviceInfo for the serial part of the identification
        /// string. It starts at 0 for each control instance, cycles through 0 to 9998, and lives
        /// only in memory.
        /// </summary>
        private short serial_nbr = 0;

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Registers with the shared CommPortManager like the typed constructor, but sets neither
        /// title nor sensorTypeCode.
        /// </summary>
        public UCLWS10() {
            // 该调用是 Windows.Forms 设计器所必需的。
            InitializeComponent();
            CommPortManager.GetInstance().AddCloseableWindow(this);
        }

        /// <summary>
        /// Registration happens right after the designer builds the controls, so the manager holds
        /// the control from construction on.
        /// </summary>
        public UCLWS10(ENUM_SENSOR_TYPECODE sensorTypeCode)
        {
            // 该调用是 Windows.Forms 设计器所必需的。
            InitializeComponent();
            CommPortManager.GetInstance().AddCloseableWindow(this);

            this.sensorTypeCode = sensorTypeCode;
            // Only SENSOR_TYPECODE_LWS10 gets a title; any other code leaves title null and the
            // label blank at load.
            switch (sensorTypeCode)
            {
                case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_LWS10:
                    title = Resources.INFO_TITLE_LWS10;
                    break;
            }
        }

        //根据querying的求meter count得到填充乘2得到epsilon
        private double caculateEpsilonFromCalibratedRawCountsVWC(double rawCountsVWC) {
            // Evaluates a cubic in the raw count and squares the result. For rawCountsVWC = 1000
            // the terms are 2.887, -20.80, 52.76 and -43.39, summing to -8.543, so the method
            // returns about 72.98.
            double p1 = 2.887E-09;
            double p2 = -2.080E-05;
            double p3 = 5.276E-02;
            double p4 = -43.39;
            // Math.Pow(x, 1) is just x. Because the sum is squared on the next line, its sign is
            // lost and the result is never negative.
            double mix_eq_term = p1 * Math.Pow(rawCountsVWC, 3) + p2 * Math.Pow(rawCountsVWC, 2) + p3 * Math.Pow(rawCountsVWC, 1) + p4;
            double epsilon = Math.Pow(mix_eq_term, 2);
            return epsilon;
        }
        
        /// <summary>
        /// Starts a session: stops controllers, obtains port settings if none are held, spins up
        /// the worker thread, queues the initial reads and switches the buttons. The parameters are
        /// fixed for the life of the service created here.
        /// </summary>
        private void buttonStartComm_Click(object sender, EventArgs e) {

            // This runs before any new service exists. The constructors registered this control
            // with the same manager, so this control is among those the manager holds.
            CommPortManager.GetInstance().StopAllCommController();

            // The dialog appears only when no parameters are held, i.e. on the first start or
            // after Stop cleared them; parameters set through the property are reused without
            // asking.
            if (deviceCommParams == null) {
                FormDeviceCommParams formDeviceCommParams = new FormDeviceCommParams();
                if (DialogResult.OK == formDeviceCommParams.ShowDialog()) {
                    deviceCommParams = formDeviceCommParams.deviceCommParams;
                    setCommParams();// 显示设备通信参数
                } else {
                    // Cancelling leaves commService untouched and the buttons as they were, so no
                    // session starts.
                    return;
                }
            }
            
            // A fresh service is built on every start with the current deviceCommParams; the
            // previous one is only reachable until Stop nulls the field.
            this.commService = new CommSrviceLWS10(deviceCommParams);
            // The worker raises this event on its own thread; _subthread_MessageSend is what moves
            // the reply onto the UI thread.
            this.commService.MessageSend += new CommSrviceLWS10.MessageEventHandler(_subthread_MessageSend);
            Thread dataThread = new Thread(new ThreadStart(commService.DoWork));
            // The worker's UI culture follows the stored language index: 0 gives zh-CN and any
            // other value gives en-US, so resource strings read on that thread match the chosen
            // language.
            int languageIdx = Properties.Settings.Default.LANGUAGE_IDX;
            if (languageIdx == 0) {
                dataThread.CurrentUICulture = new CultureInfo("zh-CN");
            } else {
                dataThread.CurrentUICulture = new CultureInfo("en-US");
            }

            dataThread.Name = "CommServiceMTSDI";
            dataThread.Start();

            // Busy-waits on the UI thread until the worker reports it has started, so the requests
            // queued next are produced only after the worker thread is running.
            while (!dataThread.IsAlive) { }

            // Each call queues six reads, so these two lines queue twelve requests in total;
            // commService is already set above, so the IsRunning checks inside GetSN and
            // GetAddress pass.
            RefreshDeviceParams();
            RefreshDeviceParams();

            // Start is disabled and Stop enabled only after the thread is running; the marquee bar
            // marks an active session.
            this.buttonStartComm.Enabled = false;
            this.buttonStopComm.Enabled = true;
            this.progressBar.Style = ProgressBarStyle.Marquee;
        }

        //刷新参数
        private void RefreshDeviceParams() {
            // Queues, in this order, the identification, user serial number, measurement,
            // temperature offset, temperature unit and address reads. Only GetSN and GetAddress
            // check IsRunning; the other four use commService directly, so call this only while a
            // session is running.
            GetID();
            GetSN();
            // Unlike the other reads, the measurement request goes through AddCommonRequest rather
            // than AddUserRequest.
            GetR9();
            GetTempCalib();//获取温度偏移
            GetTempUnit();//获取温度单位
            GetAddress();
        }

        private void buttonStopComm_Click(object sender, EventArgs e) {
            // Shared with the ICommController-style Stop below, so the button and external callers
            // take the same path.
            Stop();
        }

        /// <summary>
        /// Binds each combo box to a copy of its model list and sets the idle button state and the
        /// factory-only controls. It runs once, when the control is loaded.
        /// </summary>
        private void UCLWS10_Load(object sender, EventArgs e) {
            // ArrayList.Clone makes a shallow copy: the list is this control's own, but its items
            // are shared with the model.
            this.comboBoxADI.DataSource = LWS10DataModel.adiEn.Clone() as ArrayList;
            this.comboBoxADI.DisplayMember = "Name";
            this.comboBoxADI.ValueMember = "Value";
            // Binding a DataSource selects the first item automatically; -1 clears that so nothing
            // is shown until a device reply sets a value.
            this.comboBoxADI.SelectedIndex = -1;

            this.comboBoxTempSensor.DataSource = LWS10DataModel.tempSensor.Clone() as ArrayList;
            this.comboBoxTempSensor.DisplayMember = "Name";
            this.comboBoxTempSensor.ValueMember = "Value";
            this.comboBoxTempSensor.SelectedIndex = -1;

            this.comboBoxSensorType.DataSource = LWS10DataModel.sensorType.Clone() as ArrayList;
            this.comboBoxSensorType.DisplayMember = "Name";
            this.comboBoxSensorType.ValueMember = "Value";
            this.comboBoxSensorType.SelectedIndex = -1;

            this.comboBoxTempUnit.DataSource = LWS10DataModel.tempUnit.Clone() as ArrayList;
            this.comboBoxTempUnit.DisplayMember = "Name";
            this.comboBoxTempUnit.ValueMember = "Value";
            this.comboBoxTempUnit.SelectedIndex = -1;

            // Start enabled, Stop disabled and a block-style bar together form the idle state,
            // overriding the designer's marquee style.
            this.buttonStartComm.Enabled = true;
            this.buttonStopComm.Enabled = false;
            this.progressBar.Style = ProgressBarStyle.Blocks;

            // title is null for the parameterless constructor or any type code other than LWS10,
            // which leaves the label empty.
            this.labelSensorType.Text = title;
            
            // At load the factory group is hidden, the identification fields are disabled, and the
            // fill and write buttons are hidden.
            this.groupBoxFactoryConfig.Visible = false;
            this.textBoxSensorInfo.Enabled = false;
            this.textBoxSensorVersion.Enabled = false;
            this.buttonFillModInfo.Visible = false;
            this.buttonSetSensorInfo.Visible = false;
            
        }

        /// <summary>
        /// 定义一个静态方法，用于截取左右字符串中间的部分 这里有两个注意的地方： 
        /// 1. 需要使用反向环视 (?<=exp)，它匹配exp前面的位置 
        /// 2. 两个点“.”代表一个任意字符，但不包括换行符
        /// </summary>
        /// <param name="origString">原始字符串</param>
        /// <param name="startString">起始字符串</param>
        /// <param name="endString">结束字符串</param>
        public static String StringMatch_MidStr(string origString, string startString, string endString) {
            // A lookbehind for startString and a lazy run up to the first lookahead for endString
            // return only the text between them. For "0SN=AB12\r\n" with "SN=" and "\r\n" the
            // result is "AB12"; with no match Value is the empty string. Both arguments are pasted
            // into the pattern unescaped, so regex metacharacters in them act as syntax.
            Regex regex = new Regex("(?<=(" + startString + "))[.\\s\\S]*?(?=(" + endString + "))", RegexOptions.Multiline | RegexOptions.Singleline);
            return regex.Match(origString).Value;
        }

        /// <summary>
        /// Called on the worker thread for every reply and forwarded to Message on the UI thread.
        /// </summary>
        void _subthread_MessageSend(object sender, MessageEventArgs e) {
            try {
                MessageHandler myhanler = new MessageHandler(this.Message);
                // Control.Invoke is synchronous: the worker thread waits until Message returns,
                // including any MessageBox it opens.
                this.Invoke(myhanler, new object[] { e });
            } catch (Exception err) {
                //... 这里问题，当前进程结束时调用时抛出异常
            }
        }

        /// <summary>
        /// Same timestamped text as SetCurrentStatus, then shown in a modal box that blocks the UI
        /// thread until dismissed.
        /// </summary>
        private void SetCurrentStatusAndShowMessage(string message) {
            textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
            MessageBox.Show(textBoxCurrentStatus.Text);
        }

        private void SetCurrentStatus(string message) {
            textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
        }

        /// <summary>
        /// Dispatches one reply on its command code. Every handled case first logs the raw request
        /// and response, then either writes a failure status or parses the response into controls;
        /// several set commands also queue a fresh read so the controls show the device's stored
        /// value.
        /// </summary>
        public void Message(MessageEventArgs e) {

            // Every reply is counted, failed or not; failures are also counted below.
            IncreaseCommCountTotal();

            CommResponse commRespose = e.commRespose;
            // The reply's numeric command is cast back to this panel's command enum, so codes
            // outside it reach no case.
            ENUM_COMMAND_LWS10 commandLWS10 = (ENUM_COMMAND_LWS10)(commRespose.command);
            //表明指示灯
            if (commRespose.errorCode != 0)
            {
                //红灯
                this.textBoxCurrentStatus.BackColor = Color.Red;
                // A non-zero errorCode counts as a failure and turns the status box red; zero
                // turns it green before any parsing happens.
                IncreaseCommCountFail();
            }
            else {
                this.textBoxCurrentStatus.BackColor = Color.LightGreen;
            }
            // Commands with no case here only update the counters and the status colour.
            switch (commandLWS10)
            {
                case ENUM_COMMAND_LWS10.GET_R9:
                    // Each case starts with the same two log lines, so the raw exchange is
                    // recorded even when parsing below fails.
                    this.ShowSDI12CommLog("Request：  " + commRespose.sdi12Request);
                    this.ShowSDI12CommLog("Respons：  " + commRespose.sdi12Response);
                    if (commRespose.errorCode != 0)
                    {
                        //失败处理
                        string strInfo = Resources.INFO_GET_MEASVALUE_FAIL;
                        SetCurrentStatus(strInfo + "\t" + commRespose.errorText);
                    }
                    else
                    {
                        //成功处理
                        string rspContent = commRespose.sdi12Response;
                        // Matches a sign followed by digits with an optional decimal part. For
                        // "0+1.2+23.5+0.3+45.1" the matches are +1.2, +23.5, +0.3 and +45.1; the
                        // leading address digit has no sign and is skipped.
                        Regex digitReg = new Regex(@"[+-]([0-9]{1,}\.{0,}[0-9]{0,})");
                        MatchCollection mc = digitReg.Matches(rspContent);
                        // Only the LWS10 type code has a parsing branch; for any other code the
                        // measurement boxes keep their old text.
                        switch (sensorTypeCode) {
                            case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_LWS10:
                                int idx = 0;
                                foreach (Match m in mc) {
                                    // Match 1 goes to temperature and match 3 to moisture, so the
                                    // example above shows +23.5 and +45.1; a reply with fewer than
                                    // four matches leaves the later boxes unchanged.
                                    if (idx == 1) textBoxMsvTemperature.Text = m.Value;
                                    if (idx == 3) textBoxMsvMoisture.Text = m.Value;
                                    idx++;
                                }
                                break;
                        }
                        SetCurrentStatus(Resources.INFO_GET_MEASVALUE_OK + "\t" + commRespose.errorText);

                    }
                    break;

                case ENUM_COMMAND_LWS10.GET_ID:
                    this.ShowSDI12CommLog("Request：  " + commRespose.sdi12Request);
                    this.ShowSDI12CommLog("Respons：  " + commRespose.sdi12Response);
                    if (commRespose.errorCode != 0)
                    {
                        SetCurrentStatus(ResourcesMTSeries.INFO_READ_DEVICEID_FAIL + "\t" + commRespose.errorText);
                    }
                    else
                    {
                        // Fixed-width layout: index 0 is the address, 1-2 the SDI-12 version, 3-10
                        // an 8-character vendor field, 11-16 a 6-character model, 17-19 a
                        // 3-character version, and 20 onward the serial number. A reply shorter
                        // than 20 characters makes Substring throw.
                        string sensorInfo = commRespose.sdi12Response;
                        string sdi12Version = sensorInfo.Substring(1, 2).Trim();
                        string company = sensorInfo.Substring(3, 8).Trim();
                        string sensorType = sensorInfo.Substring(11, 6).Trim();
                        string sensorVersion = sensorInfo.Substring(17, 3).Trim();
                        string userSN = sensorInfo.Substring(20).Trim();
                        this.textBoxDeviceInfo.Text = String.Format("{0}-V{1} (SDI12-V{2}) SN:{3}", sensorType, sensorVersion, sdi12Version, userSN);
                        this.textBoxSensorVersion.Text = sensorVersion;
                        // Dropping the address leaves the same 32-character layout that
                        // FillDeviceInfo builds and SetSensorInfo sends.
                        this.textBoxSensorInfo.Text = sensorInfo.Substring(1);
                        SetCurrentStatus(ResourcesMTSeries.INFO_READ_DEVICEID_OK + "\t" + commRespose.errorText);
                        // 提示是不是用对了加载的传感器，主要是根据设备?I返回的内容来判断
                        if (!this.sensorTypeCode.ToString().Contains(sensorType.Trim()))
                        {
                            // The check is a substring test: SENSOR_TYPECODE_LWS10 contains
                            // "LWS10", so a model field of "LWS10 " trims to a match and no
                            // warning is shown. When the warning appears, it overwrites the
                            // success status just written.
                            SetCurrentStatus(ResourcesMTSeries.INFO_USE_PROPER_SENSOR_CONFIG + "\t" + commRespose.errorText);
                        }
                    }
                    break;

                case ENUM_COMMAND_LWS10.SET_DEBUGEABLE:
                    this.ShowSDI12CommLog("Request：  " + commRespose.sdi12Request);
                    this.ShowSDI12CommLog("Respons：  " + commRespose.sdi12Response);
                    if (commRespose.errorCode != 0)
                    {
                        // These unlock status texts are fixed literals rather than resource
                        // strings, so they do not change with the language setting.
                        SetCurrentStatus("设置解锁失败" + "\t" + commRespose.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("设置解锁成功" + "\t" + commRespose.errorText);
                        // A successful unlock queues the full six-read refresh.
                        this.RefreshDeviceParams();
                    }
                    break;

                case ENUM_COMMAND_LWS10.GET_CALIB_AND_MSV:
                    this.ShowSDI12CommLog("Request：  " + commRespose.sdi12Request);
                    this.ShowSDI12CommLog("Respons：  " + commRespose.sdi12Response);
                    if (commRespose.errorCode != 0)
                    {
                        SetCurrentStatus("读取标定值失败" + "\t" + commRespose.errorText);
                    }
                    else
                    {
                        String calibContent = commRespose.sdi12Response;
                        // Drops the first two characters of the reply and splits the rest on
                        // single spaces into key=value tokens, e.g. "MCalib0=1200 MCalib1=3000".
                        calibContent = calibContent.Substring(2);
                        String[] calibArray = calibContent.Split(new Char[] { ' ' });
                        for (int i = 0; i < calibArray.Length; i++)
                        {
                            String ss = calibArray[i].Trim();
                            // A token without '=' (including the empty token that two adjacent
                            // spaces produce) leaves kv with one element, and kv[1] throws.
                            String[] kv = ss.Split(new Char[] { '=' });
                            String key = kv[0].Trim();
                            String value = kv[1].Trim();
                            if (key.Equals("MCalib0"))
                            {
                                // The calibration boxes are not overwritten while they have focus,
                                // so a value the user is typing survives a read; the raw-count
                                // boxes are read-only and are always updated.
                                if (!this.textBoxCalibM0.Focused) this.textBoxCalibM0.Text = value;
                            }
                            if (key.Equals("MCalib1"))
                            {
                                if (!this.textBoxCalibM1.Focused) this.textBoxCalibM1.Text = value;
                            }
                            // Unknown keys are ignored, and a repeated key leaves the last value
                            // in the box.
                            if (key.Equals("MRawAD"))
                            {
                                this.textBoxFactoryRawAD.Text = value;
                            }
                            if (key.Equals("MRawADc"))
                            {
                                this.textBoxRawAD.Text = value;
                            }
                        }
                        SetCurrentStatus("读取标定值成功" + "\t" + commRespose.errorText);
                    }
                    break;

                case ENUM_COMMAND_LWS10.SET_CALIB_MOISTURE0:
                    this.ShowSDI12CommLog("Request：  " + commRespose.sdi12Request);
                    this.ShowSDI12CommLog("Respons：  " + commRespose.sdi12Response);
                    if (commRespose.errorCode != 0)
                    {
                        SetCurrentStatus("设置空气标定失败" + "\t" + commRespose.errorText);
                    }
                    else
                    {
                        // The success box is shown before the status line is updated, and unlike
                        // the unit and serial-number cases, no read-back is queued after a
                        // calibration write.
                        MessageBox.Show("设置空气标定成功" + "\t");
                        SetCurrentStatus("设置空气标定成功" + "\t" + commRespose.errorText);
                    }
                    break;

                case ENUM_COMMAND_LWS10.SET_CALIB_MOISTURE1:
                    this.ShowSDI12CommLog("Request：  " + commRespose.sdi12Request);
                    this.ShowSDI12CommLog("Respons：  " + commRespose.sdi12Response);
                    if (commRespose.errorCode != 0)
                    {
                        SetCurrentStatus("设置纯净水标定失败" + "\t" + commRespose.errorText);
                    }
                    else
                    {
                        MessageBox.Show("设置纯净水标定成功" + "\t");
                        SetCurrentStatus("设置纯净水标定成功" + "\t" + commRespose.errorText);
                    }
                    break;

                case ENUM_COMMAND_LWS10.GET_TEMPUNIT:
                    this.ShowSDI12CommLog("Request：  " + commRespose.sdi12Request);
                    this.ShowSDI12CommLog("Respons：  " + commRespose.sdi12Response);
                    if (commRespose.errorCode != 0)
                    {
                        SetCurrentStatus(ResourcesMTSeries.INFO_GET_TEMPUNIT_FAIL + "\t" + commRespose.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(ResourcesMTSeries.INFO_GET_TEMPUNIT_OK + "\t" + commRespose.errorText);
                        // The appended CRLF gives the end lookahead a terminator even when the
                        // reply has none, so "0TUNIT=C" yields "C".
                        string strTemp = commRespose.sdi12Response + "\r\n";
                        string strTempUnitValue = StringMatch_MidStr(strTemp, "TUNIT=", "\r\n");
                        // Only "C" and "F" are recognised; any other value leaves the combo box
                        // and the unit label as they were.
                        if ("C".Equals(strTempUnitValue)) {
                            this.comboBoxTempUnit.SelectedIndex = LWS10DataModel.CONST_TEMPUNIT_C;
                            this.labelUnitTemp.Text = "℃";
                        }
                        if ("F".Equals(strTempUnitValue)) {
                            this.comboBoxTempUnit.SelectedIndex = LWS10DataModel.CONST_TEMPUNIT_F;
                            this.labelUnitTemp.Text = "℉";
                        }
                    }
                    break;

                case ENUM_COMMAND_LWS10.SET_TEMPUNIT:
                    this.ShowSDI12CommLog("Request：  " + commRespose.sdi12Request);
                    this.ShowSDI12CommLog("Respons：  " + commRespose.sdi12Response);
                    if (commRespose.errorCode != 0)
                    {
                        // Write results for the unit go through the modal variant, so the user
                        // must dismiss a box for both success and failure.
                        SetCurrentStatusAndShowMessage(ResourcesMTSeries.INFO_SET_TEMPUNIT_FAIL + "\t" + commRespose.errorText);
                    }
                    else
                    {
                        SetCurrentStatusAndShowMessage(ResourcesMTSeries.INFO_SET_TEMPUNIT_OK + "\t" + commRespose.errorText);
                    }
                    // Queued whether or not the write succeeded, so the combo box shows what the
                    // device actually holds.
                    GetTempUnit();// 重新读取设备内的当前值
                    break;

                case ENUM_COMMAND_LWS10.GET_SN:
                    this.ShowSDI12CommLog("Request：  " + commRespose.sdi12Request);
                    this.ShowSDI12CommLog("Respons：  " + commRespose.sdi12Response);
                    if (commRespose.errorCode != 0)
                    {
                        SetCurrentStatus(Resources.INFO_GET_USERSN_FAIL + "\t" + commRespose.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(Resources.INFO_GET_USERSN_OK + "\t" + commRespose.errorText);
                        // Same terminator trick as the unit read; "0SN=AB12" yields "AB12", and a
                        // reply without "SN=" blanks the box.
                        string strTemp = commRespose.sdi12Response + "\r\n";
                        string userSN = StringMatch_MidStr(strTemp, "SN=", "\r\n");
                        this.textBoxSN.Text = userSN;
                    }
                    break;

                case ENUM_COMMAND_LWS10.SET_SN:
                    this.ShowSDI12CommLog("Request：  " + commRespose.sdi12Request);
                    this.ShowSDI12CommLog("Respons：  " + commRespose.sdi12Response);
                    if (commRespose.errorCode != 0)
                    {
                        SetCurrentStatusAndShowMessage(Resources.INFO_SET_USERSN_FAIL + "\t" + commRespose.errorText);
                    }
                    else
                    {
                        SetCurrentStatusAndShowMessage(Resources.INFO_SET_USERSN_OK + "\t" + commRespose.errorText);
                    }
                    // Re-read on success and failure alike.
                    GetSN();// 重新读取设备内的当前值
                    break;

                #region 温度偏移量
                case ENUM_COMMAND_LWS10.GET_TEMPOFFSET:
                    this.ShowSDI12CommLog("Request：  " + commRespose.sdi12Request);
                    this.ShowSDI12CommLog("Respons：  " + commRespose.sdi12Response);
                    if (commRespose.errorCode != 0)
                    {
                        SetCurrentStatus(ResourcesMTSeries.INFO_GET_TEMPOFFSET_FAIL + "\t" + commRespose.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(ResourcesMTSeries.INFO_GET_TEMPOFFSET_OK + "\t" + commRespose.errorText);
                        string rpc = commRespose.sdi12Response;
                        // Drops the first two characters, then takes the text after the first '=';
                        // a reply with no '=' throws on rpcArray[1], and any text after a second
                        // '=' is dropped.
                        rpc = rpc.Substring(2);
                        string[] rpcArray = rpc.Trim().Split(new Char[] { '=' });
                        // The offset text is copied as received, with no numeric parsing.
                        textBoxTOffset.Text = rpcArray[1];
                    }
                    break;
                case ENUM_COMMAND_LWS10.SET_TEMPOFFSET:
                    this.ShowSDI12CommLog("Request：  " + commRespose.sdi12Request);
                    this.ShowSDI12CommLog("Respons：  " + commRespose.sdi12Response);
                    if (commRespose.errorCode != 0)
                    {
                        SetCurrentStatusAndShowMessage(ResourcesMTSeries.INFO_SET_TEMPOFFSET_FAIL + "\t" + commRespose.errorText);
                    }
                    else
                    {
                        SetCurrentStatusAndShowMessage(ResourcesMTSeries.INFO_SET_TEMPOFFSET_OK + "\t" + commRespose.errorText);
                    }
                    break;
                #endregion

                #region 传感器类型
                case ENUM_COMMAND_LWS10.GET_SENSORTYPE:
                    this.ShowSDI12CommLog("Request：  " + commRespose.sdi12Request);
                    this.ShowSDI12CommLog("Respons：  " + commRespose.sdi12Response);
                    if (commRespose.errorCode != 0)
                    {
                        SetCurrentStatus("读取传感器类型失败" + "\t" + commRespose.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取传感器类型成功" + "\t" + commRespose.errorText);
                        string rpc = commRespose.sdi12Response;
                        rpc = rpc.Substring(2);
                        string[] rpcArray = rpc.Trim().Split(new Char[] { '=' });
                        // Only "0" is mapped; any other value leaves the selection unchanged and
                        // raises no message.
                        if ("0".Equals(rpcArray[1])) {
                            this.comboBoxSensorType.SelectedIndex = LWS10DataModel.CONST_SENSORTYPE_LWS10;
                        }
                    }
                    break;
                case ENUM_COMMAND_LWS10.SET_SENSORTYPE:
                    this.ShowSDI12CommLog("Request：  " + commRespose.sdi12Request);
                    this.ShowSDI12CommLog("Respons：  " + commRespose.sdi12Response);
                    if (commRespose.errorCode != 0)
                    {
                        SetCurrentStatus("设置传感器类型失败" + "\t" + commRespose.errorText);
                    }
                    else
                    {
                        MessageBox.Show("设置传感器类型成功" + "\t");
                        SetCurrentStatus("设置传感器类型成功" + "\t" + commRespose.errorText);
                    }
                    // Queued after both success and failure so the combo box follows the device.
                    GetSensorType();
                    break;
                #endregion

                #region 温度传感器类型
                case ENUM_COMMAND_LWS10.GET_TEMPSENSOR:
                    this.ShowSDI12CommLog("Request：  " + commRespose.sdi12Request);
                    this.ShowSDI12CommLog("Respons：  " + commRespose.sdi12Response);
                    if (commRespose.errorCode != 0)
                    {
                        SetCurrentStatus("读取温度传感器类型失败" + "\t" + commRespose.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取温度传感器类型成功" + "\t" + commRespose.errorText);
                        string rpc = commRespose.sdi12Response;
                        rpc = rpc.Substring(2);
                        string[] rpcArray = rpc.Trim().Split(new Char[] { '=' });
                        // Only "0" maps to the NTC entry; anything else raises a warning and keeps
                        // the current selection.
                        switch (rpcArray[1])
                        {
                            case "0":
                                this.comboBoxTempSensor.SelectedIndex = LWS10DataModel.CONST_TEMPSENSOR_NTC;
                                break;
                            default:
                                MessageBox.Show("温度传感器类型值异常");
                                break;
                        }
                    }
                    break;
                case ENUM_COMMAND_LWS10.SET_TEMPSENSOR:
                    this.ShowSDI12CommLog("Request：  " + commRespose.sdi12Request);
                    this.ShowSDI12CommLog("Respons：  " + commRespose.sdi12Response);
                    if (commRespose.errorCode != 0)
                    {
                        SetCurrentStatus("设置温度传感器类型失败" + "\t" + commRespose.errorText);
                    }
                    else
                    {
                        MessageBox.Show("设置温度传感器类型成功" + "\t");
                        SetCurrentStatus("设置温度传感器类型成功" + "\t" + commRespose.errorText);
                    }
                    // Re-read after both outcomes, as with the sensor type.
                    GetTempSensor();
                    break;
                #endregion

                case ENUM_COMMAND_LWS10.GET_ADIEN:
                    this.ShowSDI12CommLog("Request：  " + commRespose.sdi12Request);
                    this.ShowSDI12CommLog("Respons：  " + commRespose.sdi12Response);
                    if (commRespose.errorCode != 0)
                    {
                        // Unlike most reads, a failure here also opens a modal box.
                        SetCurrentStatusAndShowMessage(Resources.INFO_GET_ADIEN_FAIL + "\t" + commRespose.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(Resources.INFO_GET_ADIEN_OK + "\t" + commRespose.errorText);
                        string strTemp = commRespose.sdi12Response + "\r\n";
                        string strADIValue = StringMatch_MidStr(strTemp, "ADIEN=", "\r\n");
                        // This read selects by SelectedValue, so the constants must equal the
                        // Value members of the bound items; the unit and sensor-type reads use
                        // their constants as SelectedIndex instead.
                        if ("0".Equals(strADIValue)) {
                            this.comboBoxADI.SelectedValue = LWS10DataModel.CONST_ADI_DISABLE;
                        } else if ("1".Equals(strADIValue)) {
                            this.comboBoxADI.SelectedValue = LWS10DataModel.CONST_ADI_ENABLE;
                        } else {
                            MessageBox.Show(Resources.INFO_ADIEN_VALUE_ERROR);
                        }
                    }
                    break;

                case ENUM_COMMAND_LWS10.SET_ADIEN:
                    this.ShowSDI12CommLog("Request：  " + commRespose.sdi12Request);
                    this.ShowSDI12CommLog("Respons：  " + commRespose.sdi12Response);
                    if (commRespose.errorCode != 0)
                    {
                        SetCurrentStatusAndShowMessage(Resources.INFO_SET_ADIEN_FAIL + "\t" + commRespose.errorText);
                    }
                    else
                    {
                        SetCurrentStatusAndShowMessage(Resources.INFO_SET_ADIEN_OK + "\t" + commRespose.errorText);
                    }
                    // Re-read after the write on both outcomes.
                    GetADIEN();// 重新读取设备内的当前值
                    break;

                case ENUM_COMMAND_LWS10.SET_ADDRESS:
                    this.ShowSDI12CommLog("Request：  " + commRespose.sdi12Request);
                    this.ShowSDI12CommLog("Respons：  " + commRespose.sdi12Response);
                    if (commRespose.errorCode != 0)
                    {
                        SetCurrentStatusAndShowMessage(ResourcesMTSeries.INFO_SET_SDI12ADDRESS_FAIL + "\t" + commRespose.errorText);
                    }
                    else
                    {
                        SetCurrentStatusAndShowMessage(ResourcesMTSeries.INFO_SET_SDI12ADDRESS_OK + "\t" + commRespose.errorText);
                        // The whole response text becomes the stored address, and the summary line
                        // is rebuilt from it.
                        this.deviceCommParams.sdi12Address = commRespose.sdi12Response;
                        setCommParams();
                    }
                    break;

                case ENUM_COMMAND_LWS10.GET_ADDRESS:
                    this.ShowSDI12CommLog("Request：  " + commRespose.sdi12Request);
                    this.ShowSDI12CommLog("Respons：  " + commRespose.sdi12Response);
                    if (commRespose.errorCode != 0)
                    {
                        SetCurrentStatusAndShowMessage(ResourcesMTSeries.INFO_GET_SDI12ADDRESS_FAIL + "\t" + commRespose.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(ResourcesMTSeries.INFO_GET_SDI12ADDRESS_OK + "\t" + commRespose.errorText);
                        // The address box receives the raw response with no trimming or parsing.
                        this.textBoxAddress.Text = commRespose.sdi12Response;
                    }
                    break;

                case ENUM_COMMAND_LWS10.SET_SENSORINFO:
                    this.ShowSDI12CommLog("Request：  " + commRespose.sdi12Request);
                    this.ShowSDI12CommLog("Respons：  " + commRespose.sdi12Response);
                    if (commRespose.errorCode != 0)
                    {
                        SetCurrentStatus("设置设备标识失败" + "\t" + commRespose.errorText);
                    }
                    else {
                        MessageBox.Show("设置设备标识成功" + "\t");
                        SetCurrentStatus("设置设备标识成功" + "\t" + commRespose.errorText);
                        // Only a successful identification write triggers a fresh identification
                        // read.
                        this.GetID();
                    }
                    break;
            }
        }

        /// <summary>
        /// Builds the one-line connection summary by mapping each stored numeric setting to its
        /// display name through a linear scan of the matching Constant list. It needs
        /// deviceCommParams to be non-null.
        /// </summary>
        private void setCommParams() {
            
            string address = this.deviceCommParams.sdi12Address;
            string commPort = this.deviceCommParams.commPort;
            DataItem dataItem = null;
            // With no match the loop ends on the last item, so the summary shows that item's name;
            // an empty list leaves dataItem null and the following .name throws.
            for (int i = 0; i < Constant.commBaudrate.Count; i++)
            {
                dataItem = Constant.commBaudrate[i] as DataItem;
                if (dataItem.value == this.deviceCommParams.commBaudrate)
                {
                    break;
                }
            }
            string strBaudrate = dataItem.name;
            for (int i = 0; i < Constant.commProtocol.Count; i++)
            {
                dataItem = Constant.commProtocol[i] as DataItem;
                if (dataItem.value == this.deviceCommParams.commProtocol)
                {
                    break;
                }
            }
            string strProtocol = dataItem.name;
            for (int i = 0; i < Constant.commDatabits.Count; i++)
            {
                dataItem = Constant.commDatabits[i] as DataItem;
                if (dataItem.value == this.deviceCommParams.commDatabits)
                {
                    break;
                }
            }
            string strDatabits = dataItem.name;
            for (int i = 0; i < Constant.commParity.Count; i++)
            {
                dataItem = Constant.commParity[i] as DataItem;
                // Parity and stop bits are enums in the parameters and are cast to int to compare
                // with the DataItem values.
                if (dataItem.value == (int)this.deviceCommParams.commParity)
                {
                    break;
                }
            }
            string strParity = dataItem.name;
            for (int i = 0; i < Constant.commStopbits.Count; i++)
            {
                dataItem = Constant.commStopbits[i] as DataItem;
                if (dataItem.value == (int)this.deviceCommParams.commStopbits)
                {
                    break;
                }
            }
            string strStopbits = dataItem.name;
            string format = Resources.INFO_DEVICE_COMM_INFO;
            // Placeholders are filled in this order: address, protocol, port, baud rate, data
            // bits, parity, stop bits; the resource format string must use the same order.
            string msg = String.Format(format, address, strProtocol, commPort, strBaudrate, strDatabits, strParity, strStopbits);
            this.textBoxCommParams.Text = msg;
        }

        private void buttonGetDeviceInfo_Click(object sender, EventArgs e) {
            if (!IsRunning()) {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            GetID();
        }

        /// <summary>
        /// No IsRunning check here; callers check first, or the null commService throws.
        /// </summary>
        private void GetID() {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (short)(ENUM_COMMAND_LWS10.GET_ID);
            this.commService.AddUserRequest(commRequest);
        }

        private void buttonFillModInfo_Click(object sender, EventArgs e) {
            FillDeviceInfo();
        }

        /// <summary>
        /// Fills the identification box with a 32-character string: "13" (2), an 8-character vendor
        /// field, a 6-character model, the version text, and a 13-character serial. The version
        /// must therefore be exactly 3 characters, e.g. "6.1", for SetSensorInfo's length check to
        /// pass.
        /// </summary>
        private void FillDeviceInfo() {
            string sdi12Version = "13";
            //此处需要和SetSensorInfo一致
            string company = "SYTERA  ";//8位不用，补充空格
            //基于sensorTypeCode来设定，目前只支持lws10
            string model = "LWS10";
            // Only LWS10 gets the padded 6-character "LWS10 "; any other type code keeps the
            // 5-character default, and the string comes out one character short.
            switch (sensorTypeCode)
            {
                case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_LWS10:
                    model = "LWS10 ";
                    break;
            }

            string version = this.textBoxSensorVersion.Text.Trim();
            // Only an empty version is rejected; a wrong length is caught only later by
            // SetSensorInfo.
            if ("".Equals(version))
            {
                MessageBox.Show("请输入版本号，如： 6.1");
                return;
            }
            DateTime dt = DateTime.Now;
            string date_six = dt.ToString("yyMMdd");
            string serial_nbr_4 = serial_nbr.ToString("0000");
            string tmp_3 = "000";
            // Serial = yyMMdd + four-digit counter + "000"; for example, counter 42 on a date
            // formatted as 240315 gives "2403150042000".
            string user_sn = date_six + serial_nbr_4 + tmp_3;
            this.textBoxSensorInfo.Text = sdi12Version + company + model + version + user_sn;
            // The counter advances after each fill: at 9997 it becomes 9998, and at 9998 it wraps
            // to 0, so 9999 is never used.
            if (serial_nbr < 9998)
            {
                this.serial_nbr++;
            }
            else
            {
                this.serial_nbr = 0;
            }
        }

        private void buttonSetSensorInfo_Click(object sender, EventArgs e)
        {
            SetSensorInfo();
        }

        /// <summary>
        /// Sends the identification box text as the SET_SENSORINFO parameter after trimming and
        /// checking its length.
        /// </summary>
        private void SetSensorInfo() {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            string str = this.textBoxSensorInfo.Text.Trim();
            //检验长度为32
            try
            {
                // Length is the only check; the content is sent as typed. The catch below guards
                // only this comparison.
                if (str.Length != 32)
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
            commRequest.command = (short)(ENUM_COMMAND_LWS10.SET_SENSORINFO);
            // A successful write queues a GET_ID read in Message, which refreshes this box from
            // the device.
            commRequest.sdi12CommandParams = str;
            this.commService.AddUserRequest(commRequest);
        }

        private void buttonGetChnlParams_Click(object sender, EventArgs e) {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }

            // Same checked refresh as the refresh-all button.
            RefreshDeviceParams();
        }

        /// <summary>
        /// Asks the worker to stop, resets the buttons and clears the session fields. Nulling
        /// deviceCommParams makes the next Start ask for port settings again, and nulling
        /// commService makes IsRunning false at once.
        /// </summary>
        public void Stop() {
            if (this.commService != null) {
                // RequestStop is called only when a service exists, so Stop is harmless before any
                // Start.
                this.commService.RequestStop();
            }
            this.buttonStartComm.Enabled = true;
            this.buttonStopComm.Enabled = false;
            this.deviceCommParams = null;
            this.progressBar.Style = ProgressBarStyle.Blocks;
            this.commService = null;
        }

        /// <summary>
        /// Reports only whether commService is set, not whether the worker thread is still alive.
        /// </summary>
        public bool IsRunning() {
            if (this.commService != null) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Returns the Control whose handle has focus, or null when no window has focus or the
        /// handle does not belong to a Windows Forms control.
        /// </summary>
        private Control GetFocusedControl()
        {
            Control controlFocus = null;
            IntPtr focusHandle = GetFocus();
            if (focusHandle != IntPtr.Zero)
                controlFocus = Control.FromHandle(focusHandle);
            return controlFocus;
        }

        /// <summary>
        /// Measurement read; like GetCalibAndMSV it goes through AddCommonRequest and has no
        /// IsRunning check.
        /// </summary>
        private void GetR9() {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (short)(ENUM_COMMAND_LWS10.GET_R9);
            this.commService.AddCommonRequest(commRequest);
        }

        /// <summary>
        /// One request returns both calibration points and both raw counts, parsed in the
        /// GET_CALIB_AND_MSV case.
        /// </summary>
        private void GetCalibAndMSV() {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (short)(ENUM_COMMAND_LWS10.GET_CALIB_AND_MSV);
            this.commService.AddCommonRequest(commRequest);
        }

        private void buttonRefreshAllParams_Click(object sender, EventArgs e) {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            RefreshDeviceParams();
        }
        
        private void buttonUnlock_Click(object sender, EventArgs e) {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            SetDebugEnablePassword();
        }

        /// <summary>
        /// Sends SET_DEBUGEABLE with no parameter; on success Message queues a full refresh.
        /// </summary>
        private void SetDebugEnablePassword() {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (short)(ENUM_COMMAND_LWS10.SET_DEBUGEABLE);
            this.commService.AddUserRequest(commRequest);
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

        /// <summary>
        /// No IsRunning check; it is called from the checked button handler and from Message after
        /// a sensor-type write.
        /// </summary>
        private void GetSensorType()
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (short)(ENUM_COMMAND_LWS10.GET_SENSORTYPE);
            this.commService.AddUserRequest(commRequest);
        }

        private void buttonSetSensorType_Click(object sender, EventArgs e)
        {
            SetSensorType();
        }

        /// <summary>
        /// Only the LWS10 entry has a parameter mapping to "0".
        /// </summary>
        private void SetSensorType()
        {
            if (!IsRunning()) {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (short)(ENUM_COMMAND_LWS10.SET_SENSORTYPE);
            if (this.comboBoxSensorType.SelectedValue == null)
            {
                return;
            }
            // SelectedValue is unboxed as int before narrowing to ushort, so the bound Value items
            // must be int. With nothing selected, SelectedValue is null and nothing is sent.
            // If another type is selected, no parameter is set before the request is queued.
            if ((ushort)(int)this.comboBoxSensorType.SelectedValue == LWS10DataModel.CONST_SENSORTYPE_LWS10)
            {
                commRequest.sdi12CommandParams = "0";
            }
            this.commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Same path as the sensor-type write button.
        /// </summary>
        private void buttonSetAll1_Click(object sender, EventArgs e) {
            SetSensorType();
        }

        /// <summary>
        /// Both calibration read buttons queue the same combined request, so one click refreshes
        /// both points.
        /// </summary>
        private void buttonGetCalibM0_Click(object sender, EventArgs e) {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            GetCalibAndMSV();
        }

        private void buttonSetCalibM0_Click(object sender, EventArgs e) {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            // Passes -1, which is sent as the parameter "-1" without the 0 to 4095 check that the
            // direct-value path applies.
            SetCalibM0DirectValue(-1);
        }

        private void buttonGetCalibM1_Click(object sender, EventArgs e) {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            GetCalibAndMSV();
        }

        private void buttonSetCalibM1_Click(object sender, EventArgs e) {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            SetCalibM1DirectValue(-1);
        }

        private void buttonGetTempUnit_Click(object sender, EventArgs e) {
            if (!IsRunning()) {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            GetTempUnit();
        }

        /// <summary>
        /// No IsRunning check; it is also queued from Message after a unit write.
        /// </summary>
        private void GetTempUnit() {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (short)(ENUM_COMMAND_LWS10.GET_TEMPUNIT);
            this.commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Maps the selected unit to a one-letter parameter; with nothing selected, nothing is
        /// sent.
        /// </summary>
        private void buttonSetTempUnit_Click(object sender, EventArgs e) {
            if (!IsRunning()) {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (short)(ENUM_COMMAND_LWS10.SET_TEMPUNIT);
            if (this.comboBoxTempUnit.SelectedValue == null)
            {
                return;
            }
            // F and C get their letters; any other selected value sends "K".
            if ((ushort)(int)this.comboBoxTempUnit.SelectedValue == LWS10DataModel.CONST_TEMPUNIT_F)
            {
                commRequest.sdi12CommandParams = "F";
            } else if ((ushort)(int)this.comboBoxTempUnit.SelectedValue == LWS10DataModel.CONST_TEMPUNIT_C) {
                commRequest.sdi12CommandParams = "C";
            } else {
                commRequest.sdi12CommandParams = "K";
            }
            this.commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// The address text is sent as typed, trimmed but not validated; the reply handler then
        /// stores the device's response as the new address.
        /// </summary>
        private void buttonSetAddress_Click(object sender, EventArgs e) {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (short)(ENUM_COMMAND_LWS10.SET_ADDRESS);
            commRequest.sdi12CommandParams = this.textBoxAddress.Text.Trim();
            this.commService.AddUserRequest(commRequest);
        }

        private void buttonGetAddress_Click(object sender, EventArgs e) {
            GetAddress();
        }

        /// <summary>
        /// Checks IsRunning itself, so it is safe to call from RefreshDeviceParams; it also passes
        /// the address box text as the parameter.
        /// </summary>
        private void GetAddress() {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (short)(ENUM_COMMAND_LWS10.GET_ADDRESS);
            commRequest.sdi12CommandParams = this.textBoxAddress.Text.Trim();
            this.commService.AddUserRequest(commRequest);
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
            commRequest.command = (short)(ENUM_COMMAND_LWS10.GET_TEMPSENSOR);
            this.commService.AddUserRequest(commRequest);
        }

        private void buttonSetTempSensor_Click(object sender, EventArgs e)
        {
            SetTempSensor();
        }

        /// <summary>
        /// Only the NTC entry maps to "0"; any other selection queues the request with no parameter
        /// set.
        /// </summary>
        private void SetTempSensor()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (short)(ENUM_COMMAND_LWS10.SET_TEMPSENSOR);
            if (this.comboBoxTempSensor.SelectedValue == null)
            {
                return;
            }
            if ((ushort)(int)this.comboBoxTempSensor.SelectedValue == LWS10DataModel.CONST_TEMPSENSOR_NTC)
            {
                commRequest.sdi12CommandParams = "0";
            }
            this.commService.AddUserRequest(commRequest);
        }

        private void ButtonGetSN_Click(object sender, EventArgs e) {
            GetSN();
        }

        /// <summary>
        /// Checks IsRunning and shows a message itself, which is why the button handler calls it
        /// directly.
        /// </summary>
        private void GetSN() {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (short)(ENUM_COMMAND_LWS10.GET_SN);
            this.commService.AddUserRequest(commRequest);
        }

        private void ButtonSetSN_Click(object sender, EventArgs e) {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (short)(ENUM_COMMAND_LWS10.SET_SN);
            string sn = this.textBoxSN.Text.Trim();
            // Pads on the right to at least 8 characters: "A12" becomes "A12     "; longer text is
            // sent unchanged.
            commRequest.sdi12CommandParams = sn.PadRight(8, ' ');
            this.commService.AddUserRequest(commRequest);
        }

        private void ButtonGetADIEN_Click(object sender, EventArgs e) {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            GetADIEN();
        }

        /// <summary>
        /// No IsRunning check; it is also queued from Message after an ADIEN write.
        /// </summary>
        private void GetADIEN() {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (short)(ENUM_COMMAND_LWS10.GET_ADIEN);
            this.commService.AddUserRequest(commRequest);
        }

        private void buttonSetADIEN_Click(object sender, EventArgs e) {
            SetADIEN();
        }

        private void SetADIEN() {
            if (!IsRunning()) {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (short)(ENUM_COMMAND_LWS10.SET_ADIEN);
            // Here an empty selection shows a message, whereas the other combo-box writes just
            // return silently.
            if (this.comboBoxADI.SelectedValue == null) {
                MessageBox.Show(Resources.INFO_ADIEN_VALUE_ERROR);
                return;
            }
            // Only the disable constant sends "0"; every other value sends "1".
            if ((ushort)(int)this.comboBoxADI.SelectedValue == LWS10DataModel.CONST_ADI_DISABLE)
            {
                commRequest.sdi12CommandParams = "0";
            }
            else {
                commRequest.sdi12CommandParams = "1";
            }
            this.commService.AddUserRequest(commRequest);
        }

        private void ButtonGetTOffset_Click(object sender, EventArgs e) {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            GetTempCalib();
        }

        /// <summary>
        /// Temperature offset read; no IsRunning check.
        /// </summary>
        private void GetTempCalib() {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (short)(ENUM_COMMAND_LWS10.GET_TEMPOFFSET);
            this.commService.AddUserRequest(commRequest);
        }

        private void ButtonSetTOffset_Click(object sender, EventArgs e) {
            SetTempCalib();
        }

        /// <summary>
        /// Validates the offset text and sends it exactly as typed if it parses to a value from -10
        /// to 10 inclusive.
        /// </summary>
        private void SetTempCalib() {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            // The default is always replaced by the box text before parsing, so it is never sent.
            string str ="+0.00";
            try
            {
                str = this.textBoxTOffset.Text.Trim();
                // float.Parse follows the current culture, so the decimal separator accepted
                // depends on the UI thread's culture.
                float d = float.Parse(str);
                // Bounds are inclusive: "10" and "-10" pass, "10.01" is rejected.
                if (d > 10 || d < -10)
                {
                    MessageBox.Show(ResourcesMTSeries.VALIDATE_TEMPOFFSET_RANGE1);
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ResourcesMTSeries.VALIDATE_TEMPOFFSET_ERROR1);
                return;
            }
            CommRequest commRequest = new CommRequest();
            commRequest.command = (short)(ENUM_COMMAND_LWS10.SET_TEMPOFFSET);
            // The trimmed text, not the parsed float, is sent, so "1.5" goes out as "1.5" rather
            // than being reformatted.
            commRequest.sdi12CommandParams = str;
            this.commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Validates the air calibration box as a whole number from 0 to 4095 before sending it.
        /// </summary>
        private void SetCalibM0DirectValue_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            short sn;
            string sn_str ="+0.0";
            try
            {
                sn_str = this.textBoxCalibM0.Text.Trim();
                // short.Parse rejects decimals such as "+0.0", and values above 32767 overflow;
                // both land in the catch with the generic input error.
                sn = short.Parse(sn_str);
                // Parsed but out-of-range values such as 5000 or -3 get the range message instead.
                if (sn > 4095 || sn < 0) {
                    MessageBox.Show("空气校准输入应在0~4095之间");
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("空气校准输入错误");
                return;
            }
            SetCalibM0DirectValue(sn);
        }

        /// <summary>
        /// No IsRunning check; both callers check first. The short is sent in invariant decimal
        /// digits, e.g. 1200 becomes "1200".
        /// </summary>
        private void SetCalibM0DirectValue(short value)
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (short)(ENUM_COMMAND_LWS10.SET_CALIB_MOISTURE0);
            commRequest.sdi12CommandParams = value.ToString();
            this.commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// Same validation as the air point, applied to the water calibration box.
        /// </summary>
        private void SetCalibM1DirectValue_Click(object sender, EventArgs e) {
            if (!IsRunning()) {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            short sn;
            string sn_str ="+0.0";
            try
            {
                sn_str = this.textBoxCalibM1.Text.Trim();
                sn = short.Parse(sn_str);
                if (sn > 4095 || sn < 0)
                {
                    MessageBox.Show("纯净水校准输入应在0~4095之间");
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("纯净水校准输入错误");
                return;
            }
            SetCalibM1DirectValue(sn);
        }

        /// <summary>
        /// Water calibration counterpart of SetCalibM0DirectValue, with the same sending and no
        /// running check.
        /// </summary>
        private void SetCalibM1DirectValue(short value)
        {
            CommRequest commRequest = new CommRequest();
            commRequest.command = (short)(ENUM_COMMAND_LWS10.SET_CALIB_MOISTURE1);
            commRequest.sdi12CommandParams = value.ToString();
            this.commService.AddUserRequest(commRequest);
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCLWS10));
            this.labelSensorType = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonSetCalibM1DirectValue = new System.Windows.Forms.Button();
            this.buttonSetCalibM0DirectValue = new System.Windows.Forms.Button();
            this.label23 = new System.Windows.Forms.Label();
            this.textBoxRawAD = new System.Windows.Forms.TextBox();
            this.buttonSetCalibM1 = new System.Windows.Forms.Button();
            this.textBoxCalibM1 = new System.Windows.Forms.TextBox();
            this.buttonGetCalibM1 = new System.Windows.Forms.Button();
            this.buttonSetCalibM0 = new System.Windows.Forms.Button();
            this.textBoxCalibM0 = new System.Windows.Forms.TextBox();
            this.buttonGetCalibM0 = new System.Windows.Forms.Button();
            this.label21 = new System.Windows.Forms.Label();
            this.textBoxFactoryRawAD = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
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
            this.label17 = new System.Windows.Forms.Label();
            this.textBoxMsvMoisture = new System.Windows.Forms.TextBox();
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
            this.buttonGetTOffset = new System.Windows.Forms.Button();
            this.textBoxTOffset = new System.Windows.Forms.TextBox();
            this.buttonSetTOffset = new System.Windows.Forms.Button();
            this.comboBoxADI = new System.Windows.Forms.ComboBox();
            this.buttonSetTempUnit = new System.Windows.Forms.Button();
            this.buttonGetTempUnit = new System.Windows.Forms.Button();
            this.buttonGetADIEN = new System.Windows.Forms.Button();
            this.buttonSetADIEN = new System.Windows.Forms.Button();
            this.comboBoxTempUnit = new System.Windows.Forms.ComboBox();
            this.buttonStartComm = new System.Windows.Forms.Button();
            this.groupBox2.SuspendLayout();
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
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.buttonSetCalibM1DirectValue);
            this.groupBox2.Controls.Add(this.buttonSetCalibM0DirectValue);
            this.groupBox2.Controls.Add(this.label23);
            this.groupBox2.Controls.Add(this.textBoxRawAD);
            this.groupBox2.Controls.Add(this.buttonSetCalibM1);
            this.groupBox2.Controls.Add(this.textBoxCalibM1);
            this.groupBox2.Controls.Add(this.buttonGetCalibM1);
            this.groupBox2.Controls.Add(this.buttonSetCalibM0);
            this.groupBox2.Controls.Add(this.textBoxCalibM0);
            this.groupBox2.Controls.Add(this.buttonGetCalibM0);
            this.groupBox2.Controls.Add(this.label21);
            this.groupBox2.Controls.Add(this.textBoxFactoryRawAD);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // buttonSetCalibM1DirectValue
            // 
            resources.ApplyResources(this.buttonSetCalibM1DirectValue, "buttonSetCalibM1DirectValue");
            this.buttonSetCalibM1DirectValue.Name = "buttonSetCalibM1DirectValue";
            this.buttonSetCalibM1DirectValue.UseVisualStyleBackColor = true;
            this.buttonSetCalibM1DirectValue.Click += new System.EventHandler(this.SetCalibM1DirectValue_Click);
            // 
            // buttonSetCalibM0DirectValue
            // 
            resources.ApplyResources(this.buttonSetCalibM0DirectValue, "buttonSetCalibM0DirectValue");
            this.buttonSetCalibM0DirectValue.Name = "buttonSetCalibM0DirectValue";
            this.buttonSetCalibM0DirectValue.UseVisualStyleBackColor = true;
            this.buttonSetCalibM0DirectValue.Click += new System.EventHandler(this.SetCalibM0DirectValue_Click);
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // textBoxRawAD
            // 
            resources.ApplyResources(this.textBoxRawAD, "textBoxRawAD");
            this.textBoxRawAD.Name = "textBoxRawAD";
            this.textBoxRawAD.ReadOnly = true;
            // 
            // buttonSetCalibM1
            // 
            resources.ApplyResources(this.buttonSetCalibM1, "buttonSetCalibM1");
            this.buttonSetCalibM1.Name = "buttonSetCalibM1";
            this.buttonSetCalibM1.UseVisualStyleBackColor = true;
            this.buttonSetCalibM1.Click += new System.EventHandler(this.buttonSetCalibM1_Click);
            // 
            // textBoxCalibM1
            // 
            resources.ApplyResources(this.textBoxCalibM1, "textBoxCalibM1");
            this.textBoxCalibM1.Name = "textBoxCalibM1";
            // 
            // buttonGetCalibM1
            // 
            resources.ApplyResources(this.buttonGetCalibM1, "buttonGetCalibM1");
            this.buttonGetCalibM1.Name = "buttonGetCalibM1";
            this.buttonGetCalibM1.UseVisualStyleBackColor = true;
            this.buttonGetCalibM1.Click += new System.EventHandler(this.buttonGetCalibM1_Click);
            // 
            // buttonSetCalibM0
            // 
            resources.ApplyResources(this.buttonSetCalibM0, "buttonSetCalibM0");
            this.buttonSetCalibM0.Name = "buttonSetCalibM0";
            this.buttonSetCalibM0.UseVisualStyleBackColor = true;
            this.buttonSetCalibM0.Click += new System.EventHandler(this.buttonSetCalibM0_Click);
            // 
            // textBoxCalibM0
            // 
            resources.ApplyResources(this.textBoxCalibM0, "textBoxCalibM0");
            this.textBoxCalibM0.Name = "textBoxCalibM0";
            // 
            // buttonGetCalibM0
            // 
            resources.ApplyResources(this.buttonGetCalibM0, "buttonGetCalibM0");
            this.buttonGetCalibM0.Name = "buttonGetCalibM0";
            this.buttonGetCalibM0.UseVisualStyleBackColor = true;
            this.buttonGetCalibM0.Click += new System.EventHandler(this.buttonGetCalibM0_Click);
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // textBoxFactoryRawAD
            // 
            resources.ApplyResources(this.textBoxFactoryRawAD, "textBoxFactoryRawAD");
            this.textBoxFactoryRawAD.Name = "textBoxFactoryRawAD";
            this.textBoxFactoryRawAD.ReadOnly = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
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
            this.groupBoxFactoryConfig.Controls.Add(this.groupBox2);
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
            this.groupBox3.Controls.Add(this.label17);
            this.groupBox3.Controls.Add(this.textBoxMsvMoisture);
            this.groupBox3.Controls.Add(this.label19);
            this.groupBox3.Controls.Add(this.labelUnitTemp);
            this.groupBox3.Controls.Add(this.textBoxMsvTemperature);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.BackColor = System.Drawing.Color.Transparent;
            this.label17.Name = "label17";
            // 
            // textBoxMsvMoisture
            // 
            resources.ApplyResources(this.textBoxMsvMoisture, "textBoxMsvMoisture");
            this.textBoxMsvMoisture.Name = "textBoxMsvMoisture";
            this.textBoxMsvMoisture.ReadOnly = true;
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
            this.groupBox4.Controls.Add(this.buttonGetTOffset);
            this.groupBox4.Controls.Add(this.textBoxTOffset);
            this.groupBox4.Controls.Add(this.buttonSetTOffset);
            this.groupBox4.Controls.Add(this.comboBoxADI);
            this.groupBox4.Controls.Add(this.buttonSetTempUnit);
            this.groupBox4.Controls.Add(this.buttonGetTempUnit);
            this.groupBox4.Controls.Add(this.buttonGetADIEN);
            this.groupBox4.Controls.Add(this.buttonSetADIEN);
            this.groupBox4.Controls.Add(this.comboBoxTempUnit);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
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
            // buttonSetTOffset
            // 
            resources.ApplyResources(this.buttonSetTOffset, "buttonSetTOffset");
            this.buttonSetTOffset.Name = "buttonSetTOffset";
            this.buttonSetTOffset.UseVisualStyleBackColor = true;
            this.buttonSetTOffset.Click += new System.EventHandler(this.ButtonSetTOffset_Click);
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
            // buttonGetTempUnit
            // 
            resources.ApplyResources(this.buttonGetTempUnit, "buttonGetTempUnit");
            this.buttonGetTempUnit.Name = "buttonGetTempUnit";
            this.buttonGetTempUnit.UseVisualStyleBackColor = true;
            this.buttonGetTempUnit.Click += new System.EventHandler(this.buttonGetTempUnit_Click);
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
            // comboBoxTempUnit
            // 
            resources.ApplyResources(this.comboBoxTempUnit, "comboBoxTempUnit");
            this.comboBoxTempUnit.FormattingEnabled = true;
            this.comboBoxTempUnit.Name = "comboBoxTempUnit";
            // 
            // buttonStartComm
            // 
            resources.ApplyResources(this.buttonStartComm, "buttonStartComm");
            this.buttonStartComm.Name = "buttonStartComm";
            this.buttonStartComm.UseVisualStyleBackColor = true;
            this.buttonStartComm.Click += new System.EventHandler(this.buttonStartComm_Click);
            // 
            // UCLWS10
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
            this.Name = "UCLWS10";
            this.Load += new System.EventHandler(this.UCLWS10_Load);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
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
        /// Signature used to marshal a reply from the worker thread into Message through
        /// Control.Invoke.
        /// </summary>
        public delegate void MessageHandler(MessageEventArgs e);
    }
}
