/*
 * Provides the settings panel for one sensor type and talks to it over SDI-12 through a
 * CommSrviceALS20 worker. Start asks for port settings when none are held, creates the service,
 * runs its DoWork on a new thread and queues a first round of reads. Each button handler builds a
 * CommRequest with a command code and an optional parameter string, then adds it to one of the
 * service's two queues. The worker raises MessageSend on its own thread for every reply;
 * _subthread_MessageSend passes it to the UI thread, where Message parses the reply by command and
 * updates boxes, combos and the status line. Stop drops the service reference, and IsRunning,
 * which only tests that reference, guards most handlers.
 */
using System;
using System.Text.RegularExpressions;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;
using System.Resources;
using Com.DrasaRen.SensorOneSetSDI12.Common;
using Com.DrasaRen.SensorOneSetSDI12.Properties;
using Com.DrasaRen.SensorOneSetSDI12.GUI.MTSDI;

namespace Com.DrasaRen.SensorOneSetSDI12.GUI.ALS20
{
    public partial class UCALS20 : MyUserControl, ICommController
    {
        #region  class inner fields

        /// <summary>
        /// Caption copied into labelSensorType at load. Only the typed constructor sets it, and
        /// only for its one handled case, so otherwise it stays null.
        /// </summary>
        string title;
        /// <summary>
        /// Sensor type chosen at construction. The ID-reply check, the measurement parser and
        /// FillDeviceInfo branch on it; the parameterless constructor leaves it at the enum's
        /// default value.
        /// </summary>
        ENUM_SENSOR_TYPECODE sensorTypeCode;

        /// <summary>
        /// Public access to the port settings. Setting it also rewrites the settings summary, so
        /// the value must be non-null, because setCommParams reads its fields at once. Start opens
        /// the settings dialog only while this is still null, so a value set here skips the dialog.
        /// </summary>
        public DeviceCommParams DeviceCommParams
        {
            get { return this.deviceCommParams; }
            set 
            { 
                this.deviceCommParams = value;
                setCommParams();
            }
        }
        /// <summary>
        /// Backing field for DeviceCommParams. Start assigns it from the dialog, the SET_ADDRESS
        /// reply changes its address in place, and Stop resets it to null.
        /// </summary>
        public DeviceCommParams deviceCommParams =null;
        /// <summary>
        /// Current worker. It is non-null from a completed Start until Stop, which is exactly what
        /// IsRunning reports. Request helpers that lack their own IsRunning check dereference it
        /// directly, so they rely on their callers to have checked.
        /// </summary>
        private CommSrviceALS20 commService =null;

        #endregion

        #region constructors

        /// <summary>
        /// Designer-friendly constructor. It registers with CommPortManager like the typed one, but
        /// leaves the type code at its default and the title null.
        /// </summary>
        public UCALS20()
        {
            InitializeComponent();
            //载入时将自己加入管理列表,注册
            CommPortManager.GetInstance().AddCloseableWindow(this);
        }
        /// <summary>
        /// Registers with the port manager first, then stores the type code and picks the title. A
        /// type code other than the single handled case leaves the title null.
        /// </summary>
        public UCALS20(ENUM_SENSOR_TYPECODE sensorTypeCode)
        {
            InitializeComponent();

            //载入时将自己加入管理列表,注册
            CommPortManager.GetInstance().AddCloseableWindow(this); 

            this.sensorTypeCode = sensorTypeCode;
            switch (sensorTypeCode)
            {
                case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_ALS20:
                    title = Resources.INFO_TITLE_ALS20;
                    break;

                default:
                    break;
            }

        }

        #endregion 

        #region UI event handlers

        /// <summary>
        /// Evaluates a cubic in the raw count and returns the square of the result. For 1000
        /// counts: 2.887 − 20.8 + 52.76 − 43.39 = −8.543, so the return is about 72.98.
        /// </summary>
        private double caculateEpsilonFromCalibratedRawCountsVWC(double rawCountsVWC)
        {
            double vwc = 2.887E-9 * Math.Pow(rawCountsVWC, 3) - .0000208 * Math.Pow(rawCountsVWC, 2) + .05276 * Math.Pow(rawCountsVWC, 1) - 43.39;

            double b=Math.Pow(vwc, 2) ;
            return b;
        }

        /// <summary>
        /// StopAllCommController runs before the settings dialog, so it has already run even when
        /// the user cancels and the handler returns. When settings already exist, no dialog is
        /// shown and a new service is built from them.
        /// </summary>
        private void buttonStartComm_Click(object sender, EventArgs e)
        {
            //统一停掉所有通讯口
            CommPortManager.GetInstance().StopAllCommController();

            //抛出选择窗口
            if (deviceCommParams == null)
            {
                FormDeviceCommParams fdevice = new FormDeviceCommParams();
                if (DialogResult.OK == fdevice.ShowDialog())
                {
                    deviceCommParams = fdevice.deviceCommParams;
                    setCommParams();
                }
                else
                {
                    return;
                }
            }

            //开启线程进行通讯
            commService = new CommSrviceALS20(deviceCommParams); 
            // Subscribed before the thread starts, so every reply the new worker raises reaches
            // _subthread_MessageSend.
            commService.MessageSend += new CommSrviceALS20.MessageEventHandler(_subthread_MessageSend);
            Thread th = new Thread(commService.DoWork); //为线程的委托类型
            // The worker's UI culture follows LANGUAGE_IDX: 0 selects zh-CN and any other value
            // en-US. Resource lookups made on that thread then use the language chosen in the
            // settings.
            int cultureIdx = Settings.Default.LANGUAGE_IDX;
            if (cultureIdx == 0)
            {
                th.CurrentUICulture = new CultureInfo("zh-CN");
            }
            else
            {
                th.CurrentUICulture = new CultureInfo("en-US");
            }
            th.Name = "CommServiceMTSDI";
            th.Start();

            // Spins until the new thread reports alive; only then are read requests queued.
            while (!th.IsAlive)
            {
                //等待线程启动
            }
            // Queues the full read set. Because it is called twice, each of the six reads is
            // queued twice.
            RefreshDeviceParams();
            RefreshDeviceParams();
            // While a session runs, only Stop is enabled and the progress bar shows the marquee.
            buttonStartComm.Enabled = false;
            buttonStopComm.Enabled = true;
            progressBar.Style = ProgressBarStyle.Marquee;
        }

        /// <summary>
        /// Queues six reads in this order: device ID, user serial, measurement, temperature offset,
        /// temperature unit and address. Replies come back through Message one at a time. GetID,
        /// GetR9, GetTempCalib and GetTempUnit use commService with no IsRunning check, so every
        /// caller must already hold a running service. GetSN and GetAddress check for themselves
        /// and show the not-started message instead.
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
        /// Binds each combo to a clone of the shared static model list, with Name as the display
        /// text and Value as the bound value. Each combo therefore gets its own list object and its
        /// own binding position.
        /// </summary>
        private void UCALS20_Load(object sender, EventArgs e)
        {
            comboBoxADI.DataSource = ALS20DataModel.adiEn.Clone();
            comboBoxADI.DisplayMember = "Name";
            comboBoxADI.ValueMember = "Value";
            // Index −1 leaves the combo unselected. Its set handler then finds SelectedValue null
            // and returns without sending, until the user picks an entry or a read reply selects
            // one.
            comboBoxADI.SelectedIndex = -1;

            comboBoxTempSensor.DataSource = ALS20DataModel.tempSensor.Clone();
            comboBoxTempSensor.DisplayMember = "Name";
            comboBoxTempSensor.ValueMember = "Value";
            comboBoxTempSensor.SelectedIndex = -1;

            comboBoxSensorType.DataSource = ALS20DataModel.sensorType.Clone();
            comboBoxSensorType.DisplayMember = "Name";
            comboBoxSensorType.ValueMember = "Value";
            comboBoxSensorType.SelectedIndex = -1;

            comboBoxTempUnit.DataSource = ALS20DataModel.tempUnit.Clone();
            comboBoxTempUnit.DisplayMember = "Name";
            comboBoxTempUnit.ValueMember = "Value";
            comboBoxTempUnit.SelectedIndex = -1;


            // Idle state: only Start is enabled, and the progress bar shows static blocks instead
            // of the marquee.
            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;
            progressBar.Style = ProgressBarStyle.Blocks;

            //设备标题显示
            this.labelSensorType.Text = title;
            switch (sensorTypeCode)
            {
                case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_ALS20:
                default:
                    break;
            }

            //Set FactoryConfig groupbox
            this.groupBoxFactoryConfig.Visible = false;//存在风险

            //Set UserConfig groupbox
            this.textBoxSensorInfo.Enabled=false;
            // At load the identity boxes are disabled and the fill and set buttons hidden, so the
            // 32-character identity cannot be edited or sent from the panel as loaded. The GET_ID
            // reply still writes both boxes.
            this.textBoxSensorVersion.Enabled = false;
            this.buttonFillModInfo.Visible = false;
            this.buttonSetSensorInfo.Visible = false;
        }
        

        /// <summary>
        /// Returns the text between the first occurrence of startString and the next endString. A
        /// lookbehind and a lazy match up to a lookahead keep both markers out of the result. Both
        /// markers are placed into the pattern as regex syntax, not as escaped literals. Example:
        /// on "SN=AB12\r\n" with "SN=" and "\r\n" the result is "AB12". When either marker is
        /// absent the match fails and Value is the empty string.
        /// </summary>
        public static string StringMatch_MidStr(string origString, string startString, string endString)
        {
            Regex regEx = new Regex(@"(?<=(" + startString + "))[.\\s\\S]*?(?=(" + endString + "))", RegexOptions.Multiline | RegexOptions.Singleline);
            Match matched = regEx.Match(origString);
            return matched.Value;
        }

        #endregion

        #region background thread communication event
        //thread events
        private void _subthread_MessageSend(object sender, MessageEventArgs e)
        {
            // Runs on the worker thread. Invoke blocks it until Message has finished on the UI
            // thread, so replies are handled one at a time and in the order they were raised. Any
            // exception thrown in Message, such as a parse error on a short reply, is rethrown
            // here by Invoke and discarded, and the rest of that reply's handling is skipped.
            try
            {
                MessageHandler h = new MessageHandler(Message);
                this.Invoke(h, new object[] { e });

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same timestamped status as SetCurrentStatus, but also shows it in a modal box. Most set
        /// replies use it so the user must acknowledge the outcome.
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
        /// Delegate type Invoke needs in order to call Message with the reply arguments on the UI
        /// thread.
        /// </summary>
        public delegate void MessageHandler(MessageEventArgs e);
        /// <summary>
        /// Handles one reply on the UI thread. For every reply it first updates the counters and
        /// the status colour, red for any error code and light green otherwise. The command code
        /// then picks a case that logs request and response and reports failure with errorText, or
        /// parses the reply into the controls. A command code without a case is only counted and
        /// coloured.
        /// </summary>
        public void Message(MessageEventArgs e)
        {
            #region ALS20通讯结果分析处理

            IncreaseCommCountTotal();
            CommResponse commResponse = e.commRespose;
            // The service carries the command as a number, which is cast back to the command enum
            // for the switch.
            ENUM_COMMAND_ALS20 cmd =(ENUM_COMMAND_ALS20 )commResponse.command;
           
            if (commResponse.errorCode != ENUM_ERRORCODE.ERR_OK)
            {
                textBoxCurrentStatus.BackColor = Color.Red;
                IncreaseCommCountFail();
            }
            else
            {
                textBoxCurrentStatus.BackColor = Color.LightGreen;
            }

            switch (cmd)
            {
                //GET_CMEAS
                case ENUM_COMMAND_ALS20.GET_R9:
                    ShowSDI12CommLog("Request：  " + commResponse.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + commResponse.sdi12Response);

                    if (commResponse.errorCode != ENUM_ERRORCODE.ERR_OK)
                    {
                        string str = Resources.INFO_GET_MEASVALUE_FAIL;
                        SetCurrentStatus(str + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        // The regex takes a sign, digits, any dots and more digits. On the sample
                        // in the trailing note it yields "+000.6680", "+000.15" and "+21.7". Only
                        // the match at index 1, "+000.15", is written as the ambient light value.
                        // With fewer than two matches the box keeps its old text.
                        string str = commResponse.sdi12Response;//+000.6680.8680.9680.7770.9+000.15+21.7
                        Regex regex = new Regex(@"[+-]([0-9]{1,}\.{0,}[0-9]{0,})");
                        MatchCollection mc = regex.Matches(str);
                        int matchedIdx = 0;
                        switch (sensorTypeCode)
                        {
                            case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_ALS20:
                                foreach (Match ma in mc)
                                {
                                    if (matchedIdx == 1)
                                    {
                                        this.textBoxMsvAmbientLight.Text = ma.Value;

                                    }
                                    matchedIdx++;
                                }
                                break;
                            default:
                                break;
                        }
                        SetCurrentStatus(Resources.INFO_GET_MEASVALUE_OK + "\t" + commResponse.errorText);
                    }

                    break;

                //获取 (版本) 信息 
                case ENUM_COMMAND_ALS20.GET_ID:
                    ShowSDI12CommLog("Request：  " + commResponse.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + commResponse.sdi12Response);
                    if (commResponse.errorCode != ENUM_ERRORCODE.ERR_OK)
                    {
                        SetCurrentStatus(ResourcesMTSeries.INFO_READ_DEVICEID_FAIL + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        string str = commResponse.sdi12Response;
                        // Fixed-column split of the identification reply. Index 0 is skipped, then
                        // 1–2 is the SDI type, 3–10 the producer, 11–16 the product type, 17–19
                        // the version, and 20 to the end the serial. A shorter reply throws here.
                        // The exception goes back through Invoke and is swallowed in
                        // _subthread_MessageSend, so the rest of this case is skipped silently.
                        string sdiType = str.Substring(1, 2).Trim();
                        string producerName = str.Substring(3, 8).Trim();
                        string prdType = str.Substring(11, 6).Trim();
                        string sdiVersion = str.Substring(17, 3).Trim();
                        string serialNbr = str.Substring(20).Trim();

                        // The trimmed fields are combined as product-Vversion (SDI12-Vtype)
                        // SN:serial for the read-only info box.
                        this.textBoxDeviceInfo.Text = String.Format("{0}-V{1} (SDI12-V{2}) SN:{3}",
                                    prdType, sdiVersion, sdiType, serialNbr);
                        this.textBoxSensorVersion.Text = sdiVersion;
                        // The identity box gets the reply without its first character, which is
                        // the same field layout FillDeviceInfo builds and SetSensorInfo sends.
                        this.textBoxSensorInfo.Text = str.Substring(1);
                        SetCurrentStatus(ResourcesMTSeries.INFO_READ_DEVICEID_OK + "\t" + commResponse.errorText);
                        // Compares against the enum member's name text, so this check passes only
                        // if that name contains the trimmed product type field.
                        if (!sensorTypeCode.ToString().Contains(prdType.Trim()))
                        {
                            SetCurrentStatus(ResourcesMTSeries.INFO_USE_PROPER_SENSOR_CONFIG + "\t" + commResponse.errorText);
                        }
                    }
                    break;

                //解锁参数设置
                case ENUM_COMMAND_ALS20.SET_DEBUGEABLE:
                    ShowSDI12CommLog("Request：  " + commResponse.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + commResponse.sdi12Response);
                    if (commResponse.errorCode != ENUM_ERRORCODE.ERR_OK)
                    {
                        SetCurrentStatus(("设置解锁失败") + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(("设置解锁成功") + "\t" + commResponse.errorText);
                        // A successful unlock queues the whole RefreshDeviceParams read set again,
                        // so every box is reloaded from the device.
                        RefreshDeviceParams();//成功解锁后刷新UI

                    }
                    break;

                //读取LCalibAd0 LCalibAd1 LCalibValue0 LCalibValue1 LRawAD LRawADc (出厂信息)   
                //Cxx => LCalibAd0=xx LCalibAd1=xx LCalibValue0=x.xx LCalibValue1=xx.x LRawAD=xxxxxx LRawADc=xxxxxx
                case ENUM_COMMAND_ALS20.GET_CALIB_AND_MSV:
                    ShowSDI12CommLog("Request：  " + commResponse.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + commResponse.sdi12Response);
                    if (commResponse.errorCode != ENUM_ERRORCODE.ERR_OK)
                    {
                        SetCurrentStatus("读取标定值失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        // The first two characters are dropped and the rest is split on single
                        // spaces into key=value tokens; for example "LCalibAd0=120" gives key
                        // LCalibAd0 and value 120. Unknown keys are ignored. A token without '=',
                        // or the empty token a double space produces, throws at rs1[1]. That ends
                        // parsing at that token and skips the success status.
                        string str = commResponse.sdi12Response;
                        str = str.Substring(2);
                        string[] strs = str.Split(' ');
                        for (int i = 0; i < strs.Length; i++)
                        {
                            string rs = strs[i].Trim();
                            string[] rs1 = rs.Split('=');
                            string key = rs1[0].Trim();
                            string value = rs1[1].Trim();
                            // A calibration box that has focus is left alone, so a value being
                            // typed is not overwritten by a read. The two raw-count boxes are
                            // read-only, so they are always updated.
                            if (key.Equals("LCalibAd0") && !this.textBoxCalibLAD0.Focused)
                            {
                                textBoxCalibLAD0.Text = value;
                            }
                            if (key.Equals("LCalibAd1") && !this.textBoxCalibLAD1.Focused)
                            {
                                textBoxCalibLAD1.Text = value;
                            }
                            if (key.Equals("LCalibValue0") && !this.textBoxCalibLVL0.Focused)
                            {
                                textBoxCalibLVL0.Text = value;
                            }
                            if (key.Equals("LCalibValue1") && !this.textBoxCalibLVL1.Focused)
                            {
                                textBoxCalibLVL1.Text = value;
                            }
                            if (key.Equals("LRawAD") )
                            {
                                textBoxFactoryRawAD.Text = value;
                            }
                            if (key.Equals("LRawADc") )
                            {
                                textBoxRawAD.Text = value;
                            }
                        }
                        SetCurrentStatus("读取标定值成功" + "\t" + commResponse.errorText);
                    }
                    break;

                case ENUM_COMMAND_ALS20.SET_CALIB_LVL0:
                    ShowSDI12CommLog("Request：  " + commResponse.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + commResponse.sdi12Response);
                    if (commResponse.errorCode != ENUM_ERRORCODE.ERR_OK)
                    {
                        SetCurrentStatus("设置低照度值标定失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        // A successful calibration set shows a modal box and the status, but no
                        // read-back is queued; the boxes keep whatever they held.
                        MessageBox.Show("设置低照度值标定成功" + "\t");
                        SetCurrentStatus("设置低照度值标定成功" + "\t" + commResponse.errorText);
                    }
                    break;

                case ENUM_COMMAND_ALS20.SET_CALIB_LVL1:
                    ShowSDI12CommLog("Request：  " + commResponse.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + commResponse.sdi12Response);
                    if (commResponse.errorCode != ENUM_ERRORCODE.ERR_OK)
                    {
                        SetCurrentStatus("设置高照度值标定失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        MessageBox.Show("设置高照度值标定成功" + "\t");
                        SetCurrentStatus("设置高照度值标定成功" + "\t" + commResponse.errorText);
                    }
                    break;

                case ENUM_COMMAND_ALS20.SET_CALIB_LAD0:
                    ShowSDI12CommLog("Request：  " + commResponse.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + commResponse.sdi12Response);
                    if (commResponse.errorCode != ENUM_ERRORCODE.ERR_OK)
                    {
                        SetCurrentStatus("设置低照度AD标定失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        MessageBox.Show("设置低照度AD标定成功" + "\t");
                        SetCurrentStatus("设置低照度AD标定成功" + "\t" + commResponse.errorText);
                    }
                    break;
                
                case ENUM_COMMAND_ALS20.SET_CALIB_LAD1:
                    ShowSDI12CommLog("Request：  " + commResponse.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + commResponse.sdi12Response);
                    if (commResponse.errorCode != ENUM_ERRORCODE.ERR_OK)
                    {
                        SetCurrentStatus("设置高照度AD标定失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        MessageBox.Show("设置高照度AD标定成功" + "\t");
                        SetCurrentStatus("设置高照度AD标定成功" + "\t" + commResponse.errorText);
                    }
                    break;

                case ENUM_COMMAND_ALS20.GET_TEMPUNIT:
                    ShowSDI12CommLog("Request：  " + commResponse.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + commResponse.sdi12Response);
                    if (commResponse.errorCode != ENUM_ERRORCODE.ERR_OK)
                    {
                        SetCurrentStatus(ResourcesMTSeries.INFO_GET_TEMPUNIT_FAIL + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(ResourcesMTSeries.INFO_GET_TEMPUNIT_OK + "\t" + commResponse.errorText);
                        // A line end is appended so the value can be cut out even when the reply
                        // has none. Only C and F change the selection; any other text leaves the
                        // combo as it was. Here the unit constants are used as list positions,
                        // while the set handler compares them with SelectedValue.
                        string str = commResponse.sdi12Response + "\r\n";
                        string valueString = StringMatch_MidStr(str, "TUNIT=", "\r\n");
                        if ("C".Equals(valueString))
                        {
                            comboBoxTempUnit.SelectedIndex = ALS20DataModel.CONST_TEMPUNIT_C;
                        }
                        if ("F".Equals(valueString))
                        {
                            comboBoxTempUnit.SelectedIndex = ALS20DataModel.CONST_TEMPUNIT_F;
                        }
                    }
                    break;
                case ENUM_COMMAND_ALS20.SET_TEMPUNIT:
                    ShowSDI12CommLog("Request：  " + commResponse.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + commResponse.sdi12Response);
                    if (commResponse.errorCode != ENUM_ERRORCODE.ERR_OK)
                    {
                        SetCurrentStatusAndShowMessage(ResourcesMTSeries.INFO_SET_TEMPUNIT_FAIL + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatusAndShowMessage(ResourcesMTSeries.INFO_SET_TEMPUNIT_OK + "\t" + commResponse.errorText);
                    }
                    // Read back after every set, successful or not, so the combo shows the unit
                    // the device actually reports.
                    GetTempUnit();
                    break;
                
            //用户SN
                case ENUM_COMMAND_ALS20.GET_SN:
                    ShowSDI12CommLog("Request：  " + commResponse.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + commResponse.sdi12Response);
                    if (commResponse.errorCode != ENUM_ERRORCODE.ERR_OK)
                    {
                        SetCurrentStatus(Resources.INFO_GET_USERSN_FAIL + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(Resources.INFO_GET_USERSN_OK + "\t" + commResponse.errorText);
                        // The appended line end lets StringMatch_MidStr take everything after
                        // "SN=" to the end of the reply; without "SN=" the box is cleared to empty
                        // text.
                        string str = commResponse.sdi12Response + "\r\n";
                        string valueString = StringMatch_MidStr(str, "SN=", "\r\n");
                        this.textBoxSN.Text = valueString;
                    }
                    break; 
                case ENUM_COMMAND_ALS20.SET_SN:
                    ShowSDI12CommLog("Request：  " + commResponse.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + commResponse.sdi12Response);
                    if (commResponse.errorCode != ENUM_ERRORCODE.ERR_OK)
                    {
                        SetCurrentStatusAndShowMessage(Resources.INFO_SET_USERSN_FAIL + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatusAndShowMessage(Resources.INFO_SET_USERSN_OK + "\t" + commResponse.errorText);
                    }
                    // Read back after every serial set, successful or not, so the box shows the
                    // stored value.
                    GetSN();
                    break;

                case ENUM_COMMAND_ALS20.GET_TEMPOFFSET:
                    ShowSDI12CommLog("Request：  " + commResponse.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + commResponse.sdi12Response);
                    if (commResponse.errorCode != ENUM_ERRORCODE.ERR_OK)
                    {
                        SetCurrentStatus(ResourcesMTSeries.INFO_GET_TEMPOFFSET_FAIL + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(ResourcesMTSeries.INFO_GET_TEMPOFFSET_OK + "\t" + commResponse.errorText);
                        // After dropping two characters and trimming, the text after the first '='
                        // is shown. A reply with no '=' throws at index 1 and is discarded by the
                        // Invoke wrapper.
                        string str = commResponse.sdi12Response;
                        str = str.Substring(2);
                        string strRs = str.Trim();
                        string[] strRs1 = strRs.Split('=');
                        this.textBoxTOffset.Text = strRs1[1];
                    }
                    break;
                // Unlike the unit, serial, sensor-type, temperature-sensor and flag sets, this set
                // queues no read-back, so the offset box keeps the typed text.
                case ENUM_COMMAND_ALS20.SET_TEMPOFFSET:
                    ShowSDI12CommLog("Request：  " + commResponse.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + commResponse.sdi12Response);
                    if (commResponse.errorCode != ENUM_ERRORCODE.ERR_OK)
                    {
                        SetCurrentStatusAndShowMessage(ResourcesMTSeries.INFO_SET_TEMPOFFSET_FAIL + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatusAndShowMessage(ResourcesMTSeries.INFO_SET_TEMPOFFSET_OK + "\t" + commResponse.errorText);
                    }
                    break;

                case ENUM_COMMAND_ALS20.GET_SENSORTYPE:
                    ShowSDI12CommLog("Request：  " + commResponse.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + commResponse.sdi12Response);
                    if (commResponse.errorCode != ENUM_ERRORCODE.ERR_OK)
                    {
                        SetCurrentStatus("读取传感器类型失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取传感器类型成功" + "\t" + commResponse.errorText);
                        string str = commResponse.sdi12Response;
                        str = str.Substring(2);
                        string strRs = str.Trim();
                        string[] strRs1 = strRs.Split('=');
                        // Only "0" selects an entry. Any other value leaves the combo unchanged
                        // and shows no message.
                        if ("0".Equals(strRs1[1]))
                        {
                            comboBoxSensorType.SelectedIndex = ALS20DataModel.CONST_SENSORTYPE_ALS20;
                        }
                    }
                    break;
                case ENUM_COMMAND_ALS20.SET_SENSORTYPE:
                    ShowSDI12CommLog("Request：  " + commResponse.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + commResponse.sdi12Response);
                    if (commResponse.errorCode != ENUM_ERRORCODE.ERR_OK)
                    {
                        SetCurrentStatus("设置传感器类型失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        MessageBox.Show("设置传感器类型成功" + "\t");
                        SetCurrentStatus("设置传感器类型成功" + "\t" + commResponse.errorText);
                    }
                    // Read back after every type set, successful or not.
                    GetSensorType();
                    break;

                case ENUM_COMMAND_ALS20.GET_TEMPSENSOR:
                    ShowSDI12CommLog("Request：  " + commResponse.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + commResponse.sdi12Response);
                    if (commResponse.errorCode != ENUM_ERRORCODE.ERR_OK)
                    {
                        SetCurrentStatus("读取温度传感器类型失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取温度传感器类型成功" + "\t" + commResponse.errorText);
                        string str = commResponse.sdi12Response;
                        str = str.Substring(2);
                        string strRs = str.Trim();
                        string[] strRs1 = strRs.Split('=');
                        // Only "0" maps to an entry; any other value leaves the selection and
                        // shows a warning box.
                        if ("0".Equals(strRs1[1]))
                        {
                            comboBoxTempSensor.SelectedIndex = ALS20DataModel.CONST_TEMPSENSOR_NTC;
                        }
                        else
                        {
                            MessageBox.Show("温度传感器类型值异常");
                        }
                    }
                    break;
                case ENUM_COMMAND_ALS20.SET_TEMPSENSOR:
                    ShowSDI12CommLog("Request：  " + commResponse.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + commResponse.sdi12Response);
                    if (commResponse.errorCode != ENUM_ERRORCODE.ERR_OK)
                    {
                        SetCurrentStatus("设置温度传感器类型失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        MessageBox.Show("设置温度传感器类型成功" + "\t");
                        SetCurrentStatus("设置温度传感器类型成功" + "\t" + commResponse.errorText);
                    }
                    // Read back after every temperature-sensor set, successful or not.
                    GetTempSensor();
                    break;

                case ENUM_COMMAND_ALS20.GET_ADIEN:
                    ShowSDI12CommLog("Request：  " + commResponse.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + commResponse.sdi12Response);
                    if (commResponse.errorCode != ENUM_ERRORCODE.ERR_OK)
                    {
                        SetCurrentStatusAndShowMessage(Resources.INFO_GET_ADIEN_FAIL + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(Resources.INFO_GET_ADIEN_OK + "\t" + commResponse.errorText);
                        string str = commResponse.sdi12Response + "\r\n";
                        string valueString = StringMatch_MidStr(str, "ADIEN=", "\r\n");
                        // Unlike the unit and type replies, this one selects by bound value, so
                        // the constants here must equal the Value fields of the flag list.
                        if ("0".Equals(valueString))
                        {
                            this.comboBoxADI.SelectedValue = ALS20DataModel.CONST_ADI_DISABLE;
                        }
                        else if("1".Equals(valueString))
                        {
                            this.comboBoxADI.SelectedValue = ALS20DataModel.CONST_ADI_ENABLE;
                        }
                        else
                        {
                            MessageBox.Show(Resources.INFO_ADIEN_VALUE_ERROR);
                        }
                    }
                    break;
                case ENUM_COMMAND_ALS20.SET_ADIEN:
                    ShowSDI12CommLog("Request：  " + commResponse.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + commResponse.sdi12Response);
                    if (commResponse.errorCode != ENUM_ERRORCODE.ERR_OK)
                    {
                        SetCurrentStatusAndShowMessage(Resources.INFO_SET_ADIEN_FAIL + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatusAndShowMessage(Resources.INFO_SET_ADIEN_OK + "\t" + commResponse.errorText);
                    }
                    // Read back after every flag set, successful or not.
                    GetADIEN();
                    break;


                case ENUM_COMMAND_ALS20.SET_ADDRESS:
                    ShowSDI12CommLog("Request：  " + commResponse.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + commResponse.sdi12Response);
                    //输出修改是否成功
                    if (commResponse.errorCode != ENUM_ERRORCODE.ERR_OK)
                    {
                        SetCurrentStatusAndShowMessage(ResourcesMTSeries.INFO_SET_SDI12ADDRESS_FAIL + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatusAndShowMessage(ResourcesMTSeries.INFO_SET_SDI12ADDRESS_OK + "\t" + commResponse.errorText);
                        // The whole reply becomes the stored address and the settings summary is
                        // redrawn; the address box itself is not changed here.
                        this.deviceCommParams.sdi12Address = commResponse.sdi12Response;
                        setCommParams();
                    }
                    break;
                case ENUM_COMMAND_ALS20.GET_ADDRESS:
                    ShowSDI12CommLog("Request：  " + commResponse.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + commResponse.sdi12Response);
                    if (commResponse.errorCode != ENUM_ERRORCODE.ERR_OK)
                    {
                        SetCurrentStatusAndShowMessage(ResourcesMTSeries.INFO_GET_SDI12ADDRESS_FAIL + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(ResourcesMTSeries.INFO_GET_SDI12ADDRESS_OK + "\t" + commResponse.errorText);
                        // The whole reply text is shown as the address.
                        this.textBoxAddress.Text = commResponse.sdi12Response;
                    }
                    break;
                case ENUM_COMMAND_ALS20.SET_SENSORINFO:
                    ShowSDI12CommLog("Request：  " + commResponse.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + commResponse.sdi12Response);
                    if (commResponse.errorCode != ENUM_ERRORCODE.ERR_OK)
                    {
                        SetCurrentStatus("设置设备标识失败" + "\t" + commResponse.errorText);
                    }
                    else
                    {
                        MessageBox.Show("设置设备标识成功" + "\t" );
                        SetCurrentStatus("设置设备标识成功" + "\t" + commResponse.errorText);
                        // After a successful write the ID is read again, so the info boxes show
                        // the identity now stored.
                        GetID();
                    }
                    break;
                default:
                    break;
            }
            #endregion
        }


        //主界面传入的统一参数
        void setCommParams()
        {
            // Builds the one-line settings summary from deviceCommParams. Each of the five code
            // lists (baud, protocol, data bits, parity, stop bits) is scanned for the first entry
            // whose value equals the stored setting, and that entry's name is used. When nothing
            // matches, di is left on the last entry scanned.
            string dsa = deviceCommParams.sdi12Address;
            string commPort=deviceCommParams.commPort;

            //读取波特率名称
            DataItem di = null;
            for (int i = 0; i < Constant.commBaudrate.Count; i++)
            {
                di= (DataItem)Constant.commBaudrate[i];
                if (di.value == deviceCommParams.commBaudrate)
                {
                    break;
                }
            }
            string commBaudrate = di.name;

            //读取通讯协议名称
            for (int i = 0; i < Constant.commProtocol.Count; i++)
            {
                di = (DataItem)Constant.commProtocol[i];
                if (di.value == deviceCommParams.commProtocol)
                {
                    break;
                }
            }
            string commProtocol = di.name;

            //读取数据比特名称
            for (int i = 0; i < Constant.commDatabits.Count; i++)
            {
                di = (DataItem)Constant.commDatabits[i];
                if (di.value == deviceCommParams.commDatabits)
                {
                    break;
                }
            }
            string commDatabits = di.name;

            //校验位名称
            for (int i = 0; i < Constant.commParity.Count; i++)
            {
                di = (DataItem)Constant.commParity[i];
                // Parity and stop bits are stored as enums, so they are cast to int before
                // comparing them with the list values.
                if (di.value == (int)deviceCommParams.commParity)
                {
                    break;
                }
            }
            string verifyBits = di.name;

            //停止位名称
            for (int i = 0; i < Constant.commStopbits.Count; i++)
            {
                di = (DataItem)Constant.commStopbits[i];
                if (di.value == (int)deviceCommParams.commStopbits)
                {
                    break;
                }
            }
            string checkBits = di.name;

            // Seven arguments fill the resource format in this order: address, protocol, port,
            // baud, data bits, parity name (verifyBits) and stop-bit name (checkBits).
            string commParamsStr = string.Format(Resources.INFO_DEVICE_COMM_INFO, dsa, commProtocol, commPort, commBaudrate, commDatabits, verifyBits, checkBits);


            //顺次转换成字符串
            this.textBoxCommParams.Text = commParamsStr;
        }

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
        /// Queues the identification read with no parameter and no running check; callers check
        /// IsRunning first.
        /// </summary>
        private void GetID()
        {
            CommRequest req = new CommRequest();
            req.command = (ushort)ENUM_COMMAND_ALS20.GET_ID;
            commService.AddUserRequest(req);
        }


        private void buttonFillModInfo_Click(object sender, EventArgs e)
        {
            FillDeviceInfo();
        }

        /// <summary>
        /// Per-control counter for the four-digit sequence in FillDeviceInfo. It runs from 0 to
        /// 9998 and then starts again at 0. It lives only in this instance, so a new control starts
        /// at 0 again.
        /// </summary>
        short serial_nbr = 0;
        /// <summary>
        /// Builds the 32-character identity: a two-digit type field, an eight-character producer
        /// field, a six-character product field, the typed version, yyMMdd, the counter as four
        /// digits and "000". With version 6.1 the length is 2+8+6+3+6+4+3 = 32, the length
        /// SetSensorInfo demands. After the leading address character the fields sit where the
        /// GET_ID split reads them. A version of any other length gives a string SetSensorInfo
        /// rejects.
        /// </summary>
        private void FillDeviceInfo()
        {
            string sdiType = "13";
            string producerName = "SYTERA  ";
            string prdType = "ALS20";
            // The handled case pads the product field to six characters. Any other type code keeps
            // the five-character initial value, which makes the result one character short.
            switch (sensorTypeCode)
            {
                case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_ALS20:
                    prdType = "ALS20 ";
                    break;
                default:
                    break;
            }
            string sdiVersion = textBoxSensorVersion.Text.Trim();
            if (sdiVersion.Equals(""))
            {
                MessageBox.Show("请输入版本号，如： 6.1");
                return;
            }
            DateTime dt = DateTime.Now;
            string yyyymmdd = dt.ToString("yyMMdd");
            // The counter is zero-padded to four digits; for example 7 becomes "0007".
            string serialNbr = serial_nbr.ToString("0000");
            string cmdEnd = "000";
            string timeandnbr = yyyymmdd + serialNbr + cmdEnd;
            this.textBoxSensorInfo.Text = sdiType + producerName + prdType + sdiVersion + timeandnbr;
            // After the value 9998 is used, the next fill starts again from 0.
            if (serial_nbr < 9998)
            {
                serial_nbr++;
            }
            else
            {
                serial_nbr = 0;
            }
        }

        //使用设置的数据
        private void buttonSetSensorInfo_Click(object sender, EventArgs e)
        {
            SetSensorInfo();
        }

        /// <summary>
        /// The trimmed identity must be exactly 32 characters. It is then sent unchanged as the
        /// command parameter, and a successful reply triggers a fresh ID read.
        /// </summary>
        private void SetSensorInfo()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            string sensorInfoStr = this.textBoxSensorInfo.Text.Trim();
            try
            {
                if (sensorInfoStr.Length != 32)
                {
                    MessageBox.Show( "设备标识信息有错误，应为32个字符");
                    return;
                }
            }
            catch (Exception)
            {
                MessageBox.Show("设备标识信息有错误");
                return;
            }

            //发送指令使用用户输入信息
            CommRequest req = new CommRequest();
            req.command = (ushort)ENUM_COMMAND_ALS20.SET_SENSORINFO;
            req.sdi12CommandParams = sensorInfoStr;
            commService.AddUserRequest(req);

        }


        /// <summary>
        /// Same guard-and-refresh as buttonRefreshAllParams_Click.
        /// </summary>
        private void buttonGetChnlParams_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            RefreshDeviceParams();
        }

        /// <summary>
        /// Asks the worker to stop if one exists, then clears both the service and the settings.
        /// IsRunning turns false at once, and the next Start opens the settings dialog again.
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
        /// Running means only that a service object is held; it does not look at the thread or the
        /// port.
        /// </summary>
        public bool IsRunning()
        {
            if (commService != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Win32 GetFocus returns the handle of the focused window attached to the calling thread's
        /// message queue, or zero when there is none.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "GetFocus", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        internal static extern IntPtr GetFocus();
        /// <summary>
        /// Returns the control with focus
        /// </summary>
        /// <returns></returns>
        private Control GetFocusedControl()
        {
            Control focusedControl = null;

            //hWnd typically is the window handle of the
            //window whose message queue the message was posted into.
            IntPtr focusedHandle = GetFocus();
            // Zero means no focused window for this thread. Control.FromHandle also returns null
            // for a handle that does not belong to a .NET control.
            if (focusedHandle != IntPtr.Zero)
                //Returns a Control given a handle to a window control.
                focusedControl = Control.FromHandle(focusedHandle);
            return focusedControl;
        }


        #endregion

        //触发一次GET_R9
        private void GetR9()
        {
            // The measurement read and the calibration read go to AddCommonRequest; every other
            // request in this class uses AddUserRequest.
            CommRequest req = new CommRequest();
            req.command = (ushort)ENUM_COMMAND_ALS20.GET_R9;
            commService.AddCommonRequest(req);
        }

        /// <summary>
        /// A single request fills all six calibration and raw-count boxes, which is why the four
        /// calibration get buttons all call this method.
        /// </summary>
        private void GetCalibAndMSV()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            CommRequest req = new CommRequest();
            req.command = (ushort)ENUM_COMMAND_ALS20.GET_CALIB_AND_MSV;
            commService.AddCommonRequest(req);
        }

        private void buttonRefreshAllParams_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            RefreshDeviceParams();
        }


        private void buttonUnlock_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            SetDebugEnablePassword();
        }

        /// <summary>
        /// The unlock request carries no parameter; success triggers a full refresh in Message.
        /// </summary>
        private void SetDebugEnablePassword()
        {
            CommRequest req = new CommRequest();
            req.command = (ushort)ENUM_COMMAND_ALS20.SET_DEBUGEABLE;
            commService.AddUserRequest(req);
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
            CommRequest req = new CommRequest();
            req.command = (ushort)ENUM_COMMAND_ALS20.GET_SENSORTYPE;
            commService.AddUserRequest(req);
        }

        private void buttonSetSensorType_Click(object sender, EventArgs e)
        {
            SetSensorType();
        }

        private void SetSensorType()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            CommRequest req = new CommRequest();
            req.command = (ushort)ENUM_COMMAND_ALS20.SET_SENSORTYPE;
            // Nothing is sent when nothing is selected, because Load sets SelectedIndex to −1.
            // If the value does not match, the request is sent with no parameter.
            if (comboBoxSensorType.SelectedValue == null)
            {
                return;
            }
            // The double cast unboxes an int Value and narrows it to ushort. A Value of any other
            // boxed type would throw InvalidCastException.
            if ((ushort)(int)comboBoxSensorType.SelectedValue == ALS20DataModel.CONST_SENSORTYPE_ALS20)
            {
                req.sdi12CommandParams = "0";
            }
            commService.AddUserRequest(req);
        }

        /// <summary>
        /// Same path as buttonSetSensorType_Click.
        /// </summary>
        private void buttonSetAll1_Click(object sender, EventArgs e)
        {
            SetSensorType();
        }

        #region 照度AD校准

        private void buttonGetCalibLAD0_Click(object sender, EventArgs e)
        {
            GetCalibAndMSV();
        }

        private void buttonSetCalibLAD0_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            // Sends -1 instead of the box text. SetCalibLAD0DirectValue_Click sends the parsed box
            // value instead.
            SetCalibLAD0DirectValue(-1);
        }

        private void buttonGetCalibLAD1_Click(object sender, EventArgs e)
        {
            GetCalibAndMSV();
        }

        private void buttonSetCalibLAD1_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            // Sends -1 instead of the box text, mirroring the low-point button.
            SetCalibLAD1DirectValue(-1);

        }

        #endregion
        

        

        private void buttonGetTempUnit_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            GetTempUnit();
        }

        private void GetTempUnit()
        {
            CommRequest req = new CommRequest();
            req.command = (ushort)ENUM_COMMAND_ALS20.GET_TEMPUNIT;
            commService.AddUserRequest(req);
        }

        private void buttonSetTempUnit_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            CommRequest req = new CommRequest();
            req.command = (ushort)ENUM_COMMAND_ALS20.SET_TEMPUNIT;
            if (comboBoxTempUnit.SelectedValue == null)
            {
                return;
            }
            // F sends "F", C sends "C", and any other selected value sends "K".
            if ((ushort)(int)comboBoxTempUnit.SelectedValue == ALS20DataModel.CONST_TEMPUNIT_F)
            {
                req.sdi12CommandParams = "F";
            }
            else if ((ushort)(int)comboBoxTempUnit.SelectedValue == ALS20DataModel.CONST_TEMPUNIT_C)
            {
                req.sdi12CommandParams = "C";
            }
            else
            {
                req.sdi12CommandParams = "K";
            }
            commService.AddUserRequest(req);
        }


        private void buttonSetAddress_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            CommRequest req = new CommRequest();
            req.command = (ushort)ENUM_COMMAND_ALS20.SET_ADDRESS;
            // The trimmed box text is sent as the new address without checking its length or
            // characters.
            req.sdi12CommandParams = this.textBoxAddress.Text.Trim();
            commService.AddUserRequest(req);
        }

        private void buttonGetAddress_Click(object sender, EventArgs e)
        {
            GetAddress();
        }
        
        private void GetAddress()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            CommRequest req = new CommRequest();
            req.command = (ushort)ENUM_COMMAND_ALS20.GET_ADDRESS;
            // The current box text is sent as the parameter; an empty box sends an empty
            // parameter.
            req.sdi12CommandParams = this.textBoxAddress.Text.Trim();
            commService.AddUserRequest(req);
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
            CommRequest req = new CommRequest();
            req.command = (ushort)ENUM_COMMAND_ALS20.GET_TEMPSENSOR;
            commService.AddUserRequest(req);
        }

        private void buttonSetTempSensor_Click(object sender, EventArgs e)
        {
            SetTempSensor();
        }

        private void SetTempSensor()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            CommRequest req = new CommRequest();
            req.command = (ushort)ENUM_COMMAND_ALS20.SET_TEMPSENSOR;
            if (comboBoxTempSensor.SelectedValue == null)
            {
                return;
            }
            // Only the NTC entry sets the parameter "0". Any other selected value sends the
            // request with no parameter.
            if ((ushort)(int)comboBoxTempSensor.SelectedValue == ALS20DataModel.CONST_TEMPSENSOR_NTC)
            {
                req.sdi12CommandParams = "0";
            }
            commService.AddUserRequest(req);
        }

        private void ButtonGetSN_Click(object sender, EventArgs e)
        {
            GetSN();
        }

        private void GetSN()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            CommRequest req = new CommRequest();
            req.command = (ushort)ENUM_COMMAND_ALS20.GET_SN;
            commService.AddUserRequest(req);
        }

        private void ButtonSetSN_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            CommRequest req = new CommRequest();
            req.command = (ushort)ENUM_COMMAND_ALS20.SET_SN;
            string value = textBoxSN.Text.Trim();
            // Right-pads the serial to eight characters; "A12" is sent as "A12" followed by five
            // spaces. Longer text is sent unchanged.
            req.sdi12CommandParams = value.PadRight(8, ' ');
            commService.AddUserRequest(req);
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
            CommRequest req = new CommRequest();
            req.command = (ushort)ENUM_COMMAND_ALS20.GET_ADIEN;
            commService.AddUserRequest(req);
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
            CommRequest req = new CommRequest();
            req.command = (ushort)ENUM_COMMAND_ALS20.SET_ADIEN;
            if (comboBoxADI.SelectedValue == null)
            {
                return;
            }
            // The disable value sends "0" and any other selected value sends "1".
            if ((ushort)(int)comboBoxADI.SelectedValue == ALS20DataModel.CONST_ADI_DISABLE)
            {
                req.sdi12CommandParams = "0";
            }
            else
            {
                req.sdi12CommandParams = "1";
            }
            commService.AddUserRequest(req);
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
            CommRequest req = new CommRequest();
            req.command = (ushort)ENUM_COMMAND_ALS20.GET_TEMPOFFSET;
            commService.AddUserRequest(req);
        }

        private void ButtonSetTOffset_Click(object sender, EventArgs e)
        {
            SetTempCalib();
        }

        private void SetTempCalib()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }

            // The text is parsed as float with the current culture, and anything in the range −10
            // to 10 inclusive is accepted. The trimmed text is sent as typed, not reformatted, so
            // "+1.5" goes out as "+1.5". "12" is rejected by the range check, and "abc" by the
            // parse error message.
            float recvParam;
            string tempOffsetString="+0.00";
            try
            {
                tempOffsetString = this.textBoxTOffset.Text.Trim();
                recvParam = float.Parse(tempOffsetString);
                if (recvParam > 10.0 || recvParam < -10.0)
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
            
            CommRequest req = new CommRequest();
            req.command = (ushort)ENUM_COMMAND_ALS20.SET_TEMPOFFSET;
            req.sdi12CommandParams = tempOffsetString;
            commService.AddUserRequest(req);
        }

        #region "LAD0和LAD1设置20250107"
        private void SetCalibLAD0DirectValue_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            // short.Parse accepts an optional sign and an integer from −32768 to 32767. "250"
            // becomes 250 and is sent as "250"; "1.5" and "40000" both show the input error
            // instead.
            short param;
            string str = "+0.0";
            try
            {
                str = textBoxCalibLAD0.Text.Trim();

                param = short.Parse(str);
            }
            catch (Exception)
            {
                MessageBox.Show("校准输入错误");
                return;

            }
            SetCalibLAD0DirectValue(param);
        }
        /// <summary>
        /// Adding "" converts the value to its decimal text; for example -1 becomes "-1". The
        /// queued request carries no running check of its own.
        /// </summary>
        private void SetCalibLAD0DirectValue(short value)
        {
            CommRequest req = new CommRequest();
            req.command = (ushort)ENUM_COMMAND_ALS20.SET_CALIB_LAD0;
            req.sdi12CommandParams = value + "";
            commService.AddUserRequest(req);
        }


        private void SetCalibLAD1DirectValue_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            short param;
            string str = "+0.0";
            try
            {
                str = textBoxCalibLAD1.Text.Trim();

                param = short.Parse(str);
            }
            catch (Exception)
            {
                MessageBox.Show("校准输入错误");
                return;

            }
            SetCalibLAD1DirectValue(param);
        }
        /// <summary>
        /// Same conversion as the low point; sends the decimal text of the value with the
        /// high-point command.
        /// </summary>
        private void SetCalibLAD1DirectValue(short value)
        {
            CommRequest req = new CommRequest();
            req.command = (ushort)ENUM_COMMAND_ALS20.SET_CALIB_LAD1;
            req.sdi12CommandParams = value + "";
            commService.AddUserRequest(req);
        }
        #endregion


        #region LVL0和LVL1

        /// <summary>
        /// Both LVL get buttons use the same combined calibration read as the LAD buttons.
        /// </summary>
        private void ButtonGetCalibLVL0_Click(object sender, EventArgs e)
        {
            GetCalibAndMSV();
        }

        private void ButtonGetCalibLVL1_Click(object sender, EventArgs e)
        {
            GetCalibAndMSV();
        }

        /// <summary>
        /// The low-light value is parsed as an integer the same way as the AD points; text with a
        /// decimal part such as "1.5" is rejected.
        /// </summary>
        private void ButtonSetCalibLVL0DirectValue_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            short param;
            string str = "+0.0";
            try
            {
                str = textBoxCalibLVL0.Text.Trim();

                param = short.Parse(str);
            }
            catch (Exception)
            {
                MessageBox.Show("校准输入错误");
                return;

            }
            SetCalibLVL0DirectValue(param);
        }

        private void ButtonSetCalibLVL1DirectValue_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            short param;
            string str = "+0.0";
            try
            {
                str = textBoxCalibLVL1.Text.Trim();

                param = short.Parse(str);
            }
            catch (Exception)
            {
                MessageBox.Show("校准输入错误");
                return;

            }
            SetCalibLVL1DirectValue(param);
        }

        private void ButtonSetCalibLVL0_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            // Sends -1 instead of the box text; the direct-value button sends the parsed box
            // value.
            SetCalibLVL0DirectValue(-1);
        }

        private void ButtonSetCalibLVL1_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
                return;
            }
            SetCalibLVL1DirectValue(-1);
        }

        /// <summary>
        /// Sends the value's decimal text with the low-light command. A successful reply only shows
        /// a message; it does not re-read the boxes.
        /// </summary>
        private void SetCalibLVL0DirectValue(short value)
        {
            CommRequest req = new CommRequest();
            req.command = (ushort)ENUM_COMMAND_ALS20.SET_CALIB_LVL0;
            req.sdi12CommandParams = value + "";
            commService.AddUserRequest(req);
        }

        private void SetCalibLVL1DirectValue(short value)
        {
            CommRequest req = new CommRequest();
            req.command = (ushort)ENUM_COMMAND_ALS20.SET_CALIB_LVL1;
            req.sdi12CommandParams = value + "";
            commService.AddUserRequest(req);
        }
        #endregion
    }
}
