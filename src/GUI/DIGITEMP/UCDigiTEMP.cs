/*
 * Runs a configuration session with one SDI-12 temperature sensor from a WinForms user control.
 * Start communication creates a CommServiceDigiTEMP from the chosen DeviceCommParams, runs its
 * DoWork on a new thread and queues a batch of read requests. Each button builds a CommRequest
 * with a command code and optional parameter text, then hands it to the service through
 * AddUserRequest or AddCommonRequest. Replies come back through the MessageSend event and are
 * moved onto the UI thread with Invoke to Message, which parses the response text, fills the
 * controls and sometimes queues a follow-up read. commService being non-null is the only "running"
 * state; Stop clears it and deviceCommParams together.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Text.RegularExpressions;

using Com.DrasaRen.SensorOneSetSDI12.Common;
using Com.DrasaRen.SensorOneSetSDI12.GUI.DIGITEMP;
using Com.DrasaRen.SensorOneSetSDI12.Properties;

namespace Com.DrasaRen.SensorOneSetSDI12.GUI.DigiTEMP
{
    public partial class UCDigiTEMP : MyUserControl, ICommController
    {
        /// <summary>
        /// Display title picked from resources in the typed constructor and copied into
        /// labelSensorType on Load. It stays null when the parameterless constructor is used or
        /// when the type code matches no case in the constructor's switch.
        /// </summary>
        private string title;
        /// <summary>
        /// Drives several type-dependent steps: the title, whether Message shows the GET_R0 value,
        /// the device-model check on GET_SENSORINFO and the 6-character type code in FillModInfo.
        /// With the parameterless constructor it keeps the enum's default value.
        /// </summary>
        private ENUM_SENSOR_TYPECODE sensorTypeCode;
        
        /// <summary>
        /// The setter also rewrites textBoxCommParams through setCommParams, which reads fields of
        /// the new value, so it expects a non-null object. Writing the public field directly skips
        /// that display refresh.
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
        /// Null means no parameters have been chosen, so buttonStartComm_Click opens the parameter
        /// dialog. Stop sets it back to null, so every new start asks again unless a caller set the
        /// property in between.
        /// </summary>
        public DeviceCommParams deviceCommParams = null;

        /// <summary>
        /// Non-null from a successful start until Stop. IsRunning looks only at this reference, and
        /// every GetX/SetX helper calls methods on it, so it must be set before any request is
        /// queued.
        /// </summary>
        private CommServiceDigiTEMP commService = null;

        /// <summary>
        /// Four-digit batch counter used by FillModInfo. It belongs to this control instance,
        /// starts at 0, counts up to 9998 and then wraps to 0.
        /// </summary>
        private short serial_nbr = 0;

        /// <summary>
        /// Registers the control with the shared CommPortManager, the same manager whose
        /// StopAllCommController is called when any page starts communicating. sensorTypeCode and
        /// title keep their defaults here.
        /// </summary>
        public UCDigiTEMP()
        {
            this.InitializeComponent();

            // 加入页面关闭管理器
            CommPortManager.GetInstance().AddCloseableWindow(this);
        }

        /// <summary>
        /// Same registration as the parameterless constructor, followed by choosing the title
        /// resource key from the sensor type code.
        /// </summary>
        public UCDigiTEMP(ENUM_SENSOR_TYPECODE sensorTypeCode)
        {
            this.InitializeComponent();

            // 加入页面关闭管理器
            CommPortManager.GetInstance().AddCloseableWindow(this);

            this.sensorTypeCode = sensorTypeCode;

            // Each listed type maps to its own INFO_TITLE_* key. Type codes with no case here,
            // such as SENSOR_TYPECODE_MT21B, which FillModInfo does handle, leave title null.
            switch (sensorTypeCode)
            {
                case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_MT10A:
                    this.title = Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.ResourceManager.GetString("INFO_TITLE_MT10A");
                    break;
                case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_MT20A:
                    this.title = Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.ResourceManager.GetString("INFO_TITLE_MT20A");
                    break;
                case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_MT21A:
                    this.title = Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.ResourceManager.GetString("INFO_TITLE_MT21A");
                    break;
                case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_MT22A:
                    this.title = Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.ResourceManager.GetString("INFO_TITLE_MT22A");
                    break;
                case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_SlabSense:
                    this.title = Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.ResourceManager.GetString("INFO_TITLE_SlabSense");
                    break;
                case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_DigiTEMP:
                    this.title = Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.ResourceManager.GetString("INFO_TITLE_DigiTEMP");
                    break;
                case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_MT10B:
                    this.title = Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.ResourceManager.GetString("INFO_TITLE_MT10B");
                    break;
                case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_MT20B:
                    this.title = Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.ResourceManager.GetString("INFO_TITLE_MT20B");
                    break;
                case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_MT22B:
                    this.title = Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.ResourceManager.GetString("INFO_TITLE_MT22B");
                    break;

            }
        }

        /// <summary>
        /// 开始通讯
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonStartComm_Click(object sender, EventArgs e)
        {
            // 当前页面关闭其他正在通信的窗口
            CommPortManager.GetInstance().StopAllCommController();
            
            // 如果未设置设备通讯参数，则提示弹出窗口供用户设置
            if (deviceCommParams == null)
            {
                // The dialog only appears when no parameters exist yet. If the user cancels, the
                // method returns before any service or thread is created, so the buttons and state
                // stay as they were.
                FormDeviceCommParams dialog = new FormDeviceCommParams();
                // 弹出窗口
                if (DialogResult.OK == dialog.ShowDialog())
                {
                    // 如果选择确认，则返回通讯参数对象
                    deviceCommParams = dialog.deviceCommParams;
                    // Writes the field directly and then refreshes the display by hand, which has
                    // the same effect as going through the property setter.
                    setCommParams();
                }
                else
                {
                    return;
                }
            }

            // 启动线程
            commService = new CommServiceDigiTEMP(deviceCommParams);
            // The handler is attached before the thread starts, so it is already in place when
            // DoWork begins producing replies.
            commService.MessageSend += new CommServiceDigiTEMP.MessageEventHandler(_subthread_MessageSend);
            // 创建新线程，在新线程中执行通讯处理程序
            Thread thread = new Thread(new ThreadStart(commService.DoWork));

            // 设置线程文化
            int idx = Settings.Default.LANGUAGE_IDX;
            // The worker thread gets the UI language from the saved setting, so culture-dependent
            // resource lookups made on that thread follow it. Any index other than Chinese falls
            // back to en-US.
            if (idx == (int)Constant.LANGUAGE.Chinese)
            {
                thread.CurrentUICulture = new CultureInfo("zh-CN");
            }
            else
            {
                thread.CurrentUICulture = new CultureInfo("en-US");
            }

            // 设置线程名称
            thread.Name = "CommServiceMTSDI";

            // 运行处理线程
            thread.Start();
            // Spins without sleeping until the thread reports IsAlive. RefreshDeviceParams
            // therefore queues its requests only after the worker has started.
            while (!thread.IsAlive)
            {
            }

            // Queues the initial reads. Because commService was assigned above, the helpers that
            // call it without an IsRunning check are valid at this point.
            RefreshDeviceParams();

            // 更改按钮状态
            this.buttonStartComm.Enabled = false;
            // Swapping the two buttons' enabled states is the only guard against pressing Start
            // twice. A second start would replace commService with a new service and thread.
            this.buttonStopComm.Enabled = true;

            // 进度条
            progressBar.Style = ProgressBarStyle.Marquee;
        }

        // 刷新设备参数
        private void RefreshDeviceParams()
        {
            // Queues one request per setting, in this order. GetMSV and Get0XGMA go through
            // AddCommonRequest and the others through AddUserRequest, so the order actually sent
            // depends on how the service drains its two queues. Only GetAddress and GetSN check
            // IsRunning themselves, so this method needs a running service. The unlock success
            // path in Message also calls it to re-read everything.
            this.GetID(); // 设备型号检查
            this.GetMSV(); // 读传感器值
            this.Get0XGMA(); // 读取测量值
            this.GetTempCalib();
            this.GetTempUnit();
            this.GetAddress();

            this.GetSN();
        }

        /// <summary>
        /// 关闭通讯
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonStopComm_Click(object sender, EventArgs e)
        {
            // The button only forwards to Stop, which is also the public ICommController entry
            // point.
            this.Stop();
        }

        /// <summary>
        /// Builds a regex from startString and endString without escaping them, so both are treated
        /// as regex patterns, not literal text. A lookbehind and a lookahead surround a lazy match,
        /// so the result is the shortest text after the first start marker up to the next end
        /// marker. No match returns an empty string. Example: "0TUNIT=C\r\n" with "TUNIT=" and
        /// "\r\n" returns "C". Every caller appends "\r\n" so the end marker is always present.
        /// </summary>
        public static string StringMatch_MidStr(String origString, String startString, String endString)
        {
            Regex re = new Regex("(?<=(" + startString + "))[.\\s\\S]*?(?=(" + endString + "))", RegexOptions.Multiline | RegexOptions.Singleline);
            return re.Match(origString).Value;
        }

        /// <summary>
        /// Binds each combo box to a Clone of the matching DigiTEMPDataModel list, shows the Name
        /// property and uses the Value property as SelectedValue.
        /// </summary>
        private void UCDigiTEMP_Load(object sender, EventArgs e)
        {
            // 温度补偿类型
            comboBoxTempSensor.DataSource = DigiTEMPDataModel.tempSensor.Clone();
            comboBoxTempSensor.DisplayMember = "Name";
            comboBoxTempSensor.ValueMember = "Value";
            // No item is selected until a device reply sets one. The SetX handlers return early
            // while SelectedValue is null, so nothing is sent before a choice is made.
            comboBoxTempSensor.SelectedIndex = -1;

            // 传感器类型
            comboBoxSensorType.DataSource = DigiTEMPDataModel.sensorType.Clone();
            comboBoxSensorType.DisplayMember = "Name";
            comboBoxSensorType.ValueMember = "Value";
            comboBoxSensorType.SelectedIndex = -1;

            // 温度单位
            comboBoxTempUnit.DataSource = DigiTEMPDataModel.tempUnit.Clone();
            comboBoxTempUnit.DisplayMember = "Name";
            comboBoxTempUnit.ValueMember = "Value";
            comboBoxTempUnit.SelectedIndex = -1;

            // 通讯加载时，通讯按钮状态
            this.buttonStartComm.Enabled = true;
            // Initial button state is "stopped". Start and Stop swap these two buttons afterwards.
            this.buttonStopComm.Enabled = false;

            // 把进度条停止
            progressBar.Style = ProgressBarStyle.Blocks;

            // 设置传感器类型
            this.labelSensorType.Text = this.title;

            // 出厂参数窗口暂时隐藏
            this.groupBoxFactoryConfig.Visible = false;
            // Both boxes are disabled, so their text changes only through Message (device-info
            // reply) and FillModInfo.
            this.textBoxSensorInfo.Enabled = false;
            this.textBoxSensorVersion.Enabled = false;

            // 标识信息的功能应用在通讯的外边，批量产生报告
            this.buttonFillModInfo.Visible = false; // 产生标识信息窗口暂时隐藏
            // Both buttons are hidden, so FillModInfo and SetModInfo can only run if code
            // elsewhere makes these buttons visible again.
            this.buttonSetModInfo.Visible = false; // 设置标识信息窗口暂时隐藏
        }

        /// <summary>
        /// 消息显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _subthread_MessageSend(object sender, MessageEventArgs e)
        {
            // Invoke runs Message on the UI thread and blocks the calling thread until it
            // finishes. Any exception from Message, such as a Substring or index error while
            // parsing a short reply, is passed back through Invoke and discarded by this catch.
            // When that happens the reply is dropped with no status change.
            try
            {
                // 在当前线程中执行消息显示
                MessageHandler d = new MessageHandler(Message);
                // 跨线程调用代理
                this.Invoke(d, new object[] { e });
            }
            catch (Exception)
            {
            }
        }

        // 设置当前状态，并弹出消息窗体
        private void SetCurrentStatusAndShowMessage(string message)
        {
            // 显示消息
            this.textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
            // Shows the same timestamped text that was just written to the status box, as a modal
            // dialog.
            MessageBox.Show(this.textBoxCurrentStatus.Text);
        }

        private void SetCurrentStatus(string message)
        {
            // Prefixes the message with DateTime.Now in the current culture's default format. Each
            // call replaces the previous status.
            this.textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
        }

        /// <summary>
        /// 消息显示为代理
        /// </summary>
        /// <param name="e"></param>
        public delegate void MessageHandler(MessageEventArgs e);

        /// <summary>
        /// 消息显示执行体
        /// </summary>
        /// <param name="e"></param>
        public void Message(MessageEventArgs e)
        {
            // Every reply counts toward the total, and a non-zero errorCode also counts as a
            // failure. The status box colour follows the latest reply only.
            IncreaseCommCountTotal();
            // 通讯对象
            CommResponse cr = e.commRespose;
            // 获得当前响应的命令
            ENUM_COMMAND_DIGITEMP command = (ENUM_COMMAND_DIGITEMP)cr.command;

            // 当响应失败时,让SDI通讯错误信息框变为红色
            if (cr.errorCode != 0)
            {
                this.textBoxCurrentStatus.BackColor = Color.Red;

                IncreaseCommCountFail();
            }
            else
            {
                this.textBoxCurrentStatus.BackColor = Color.LightGreen;
            }

            // 解析数据
            switch (command)
            {
                // **** 两个模式共用命令 ****
                case ENUM_COMMAND_DIGITEMP.GET_R0:
                    // Every case logs the raw request and response before it branches on
                    // errorCode, so failed exchanges are logged too.
                    this.ShowSDI12CommLog("Request：  " + cr.sdi12Request);
                    this.ShowSDI12CommLog("Respons：  " + cr.sdi12Response);

                    if (cr.errorCode != 0)
                    {
                        string metaString = Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_FAIL");
                        // 从通讯对象读取错误代码对应的文本描述
                        this.SetCurrentStatus(metaString + "\t" + cr.errorText);
                    }
                    else
                    {
                        // 响应数据
                        string responseData = cr.sdi12Response;

                        // 正则匹配数值对
                        // 比如0+126+345.91+125.98+19.1-3.14，则匹配出126、345.91、125.98、19.1、-3.14
                        Regex r = new Regex(@"[+-]([0-9]{1,}\.{0,}[0-9]{0,})");
                        // Each match includes its sign, because m.Value is the whole match and not
                        // group 1. Example: "0+126+345.91-3.14" gives "+126", "+345.91" and
                        // "-3.14". The leading address digit has no sign, so it does not match.
                        MatchCollection mc = r.Matches(responseData);
                        int idx = 0;

                        // Only the DigiTEMP type code shows a value. For other type codes the
                        // matches are computed and ignored, but the success status is still
                        // written.
                        switch (sensorTypeCode)
                        {
                            case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_DigiTEMP:
                                foreach (Match m in mc)
                                {
                                    // 没有接入传感器时，显示-273.15
                                    if (idx == 0)
                                    {
                                        // Only the first signed value reaches textBoxMSVTemp, sign
                                        // included, for example "+126". Later matches only advance
                                        // idx.
                                        textBoxMSVTemp.Text = m.Value;
                                    }
                                    ++idx;
                                }
                                break;
                        }

                        // 从通讯对象读取错误代码对应的文本描述
                        string cn = Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_OK");
                        this.SetCurrentStatus(cn + "\t" + cr.errorText);
                    }
                    break;
                case ENUM_COMMAND_DIGITEMP.GET_SENSORINFO: // int型
                    this.ShowSDI12CommLog("Request：  " + cr.sdi12Request);
                    this.ShowSDI12CommLog("Respons：  " + cr.sdi12Response);

                    // Placeholders are filled in this order: device type, firmware version, SDI-12
                    // version, user SN.
                    string FormatOfDeviceInfo = "{0}-V{1} (SDI12-V{2}) SN:{3}";
                    if (cr.errorCode != 0)
                    {
                        string metaString = Com.DrasaRen.SensorOneSetSDI12.Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_READ_DEVICEID_FAIL");
                        // 从通讯对象读取错误代码对应的文本描述
                        this.SetCurrentStatus(metaString + "\t" + cr.errorText);
                    }
                    else
                    {
                        // The reply is cut at fixed positions. Index 0 is the address, 1–2 the
                        // SDI-12 version, 3–10 an 8-character field, 11–16 the 6-character device
                        // type, 17–19 a 3-character firmware version, and 20 onward the user SN. A
                        // reply shorter than 20 characters makes Substring throw, and the reply is
                        // then dropped by the catch in _subthread_MessageSend.
                        string result = cr.sdi12Response;
                        // 0MT20A050002171409x312211003
                        String SDIversion = result.Substring(1, 2).Trim();   // SDI12版本

                        String SN = result.Substring(3, 8).Trim();           // SN
                        String DeviceType = result.Substring(11, 6).Trim();  // 设备类型
                        String FirmwareVersion = result.Substring(17, 3).Trim(); // 固件版本号
                        String UserSN = result.Substring(20).Trim(); // 用户SN

                        this.textBoxDeviceInfo.Text = string.Format(FormatOfDeviceInfo, DeviceType, FirmwareVersion, SDIversion, UserSN);
                        this.textBoxSensorVersion.Text = FirmwareVersion;

                        // Everything after the address goes back into textBoxSensorInfo, in the
                        // same layout that FillModInfo builds and SetModInfo sends.
                        this.textBoxSensorInfo.Text = result.Substring(1);

                        // 从通讯对象读取错误代码对应的文本描述
                        string cn = Com.DrasaRen.SensorOneSetSDI12.Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_READ_DEVICEID_OK");
                        this.SetCurrentStatus(cn + "\t" + cr.errorText);

                        // 检查传感器类型与设备型号是否匹配
                        if (!this.sensorTypeCode.ToString().Contains(DeviceType.Trim())
                            && !(this.sensorTypeCode == ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_DigiTEMP && "DGTEMP".Equals(DeviceType.Trim())))
                        {
                            // On a model mismatch this message replaces the success status written
                            // just above. The fields are still filled in.
                            string metaString2 = Com.DrasaRen.SensorOneSetSDI12.Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_USE_PROPER_SENSOR_CONFIG");
                            // 从通讯对象读取错误代码对应的文本描述
                            this.SetCurrentStatus(metaString2 + "\t" + cr.errorText);
                        }
                    }
                    break;
                // A successful unlock triggers a full re-read through RefreshDeviceParams. A
                // failed one only updates the status.
                case ENUM_COMMAND_DIGITEMP.SET_DEBUGEABLE:
                    this.ShowSDI12CommLog("Request：  " + cr.sdi12Request);
                    this.ShowSDI12CommLog("Respons：  " + cr.sdi12Response);

                    if (cr.errorCode != 0)
                    {
                        // 从通讯对象读取错误代码对应的文本描述
                        this.SetCurrentStatus("设置解锁失败" + "\t" + cr.errorText);
                    }
                    else
                    {
                        // 从通讯对象读取错误代码对应的文本描述
                        this.SetCurrentStatus("设置解锁成功" + "\t" + cr.errorText);

                        // 刷新设备参数
                        // 中途会有出错，方便中途续传
                        RefreshDeviceParams();
                    }
                    break;
                case ENUM_COMMAND_DIGITEMP.GET_MSV:
                    this.ShowSDI12CommLog("Request：  " + cr.sdi12Request);
                    this.ShowSDI12CommLog("Respons：  " + cr.sdi12Response);

                    if (cr.errorCode != 0)
                    {
                        // 从通讯对象读取错误代码对应的文本描述
                        this.SetCurrentStatus("读取标定值失败" + "\t" + cr.errorText);
                    }
                    else
                    {
                        // 解析各温度值
                        String str = cr.sdi12Response;
                        // Drops the address character, splits on single spaces and expects
                        // key=value tokens. Example: "0Temp=23.5 TempNTC=23.4" sets labelSHT40 to
                        // "23.5" and labelNTC to "23.4". A token without '=', including the empty
                        // token left by a double space, makes subss[1] throw, and the reply is
                        // dropped.
                        str = str.Substring(1);
                        String[] ss = str.Split(' ');
                        for (int i = 0; i < ss.Length; i++)
                        {
                            String value = ss[i].Trim();
                            String[] subss = value.Split('=');
                            String v0 = subss[0].Trim();
                            String v1 = subss[1].Trim();
                            if (v0.Equals("Temp"))
                            {
                                this.labelSHT40.Text = v1;
                            }
                            if (v0.Equals("TempNTC"))
                            {
                                this.labelNTC.Text = v1;
                            }
                        }

                        // 从通讯对象读取错误代码对应的文本描述 
                        this.SetCurrentStatus("读取标定值成功" + "\t" + cr.errorText);
                    }
                    break;
                case ENUM_COMMAND_DIGITEMP.GET_SN:
                    this.ShowSDI12CommLog("Request：  " + cr.sdi12Request);
                    this.ShowSDI12CommLog("Respons：  " + cr.sdi12Response);

                    if (cr.errorCode != 0)
                    {
                        string metaString = Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.ResourceManager.GetString("INFO_GET_USERSN_FAIL");
                        // 从通讯对象读取错误代码对应的文本描述
                        this.SetCurrentStatus(metaString + "\t" + cr.errorText);
                    }
                    else
                    {
                        // 从通讯对象读取错误代码对应的文本描述
                        string cn = Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.ResourceManager.GetString("INFO_GET_USERSN_OK");
                        this.SetCurrentStatus(cn + "\t" + cr.errorText);

                        // The appended "\r\n" gives StringMatch_MidStr its end marker. Everything
                        // after "SN=" is kept, including padding spaces, so "0SN=AB12    " puts
                        // "AB12    " in the box.
                        string sdi12MessageWithLineSeparator = cr.sdi12Response + "\r\n";
                        string value = StringMatch_MidStr(sdi12MessageWithLineSeparator, "SN=", "\r\n");
                        // 把SN回写入输入框
                        textBoxSN.Text = value;
                    }
                    break;
                case ENUM_COMMAND_DIGITEMP.SET_SN:
                    this.ShowSDI12CommLog("Request：  " + cr.sdi12Request);
                    this.ShowSDI12CommLog("Respons：  " + cr.sdi12Response);
                    // On either outcome the case goes on to queue GetSN, so the box shows what the
                    // device holds and not what was typed. GetSN checks IsRunning itself.
                    if (cr.errorCode != 0)
                    {
                        string metaString = Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.ResourceManager.GetString("INFO_SET_USERSN_FAIL");
                        // 从通讯对象读取错误代码对应的文本描述
                        this.SetCurrentStatusAndShowMessage(metaString + "\t" + cr.errorText);
                    }
                    else
                    {
                        string metaString = Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.ResourceManager.GetString("INFO_SET_USERSN_OK");
                        // 从通讯对象读取错误代码对应的文本描述
                        this.SetCurrentStatusAndShowMessage(metaString + "\t" + cr.errorText);
                    }

                    // 刷新SN
                    GetSN();
                    break;
                case ENUM_COMMAND_DIGITEMP.GET_TEMPUNIT:
                    this.ShowSDI12CommLog("Request：  " + cr.sdi12Request);
                    this.ShowSDI12CommLog("Respons：  " + cr.sdi12Response);

                    if (cr.errorCode != 0)
                    {
                        string metaString = Com.DrasaRen.SensorOneSetSDI12.Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_GET_TEMPUNIT_FAIL");
                        // 从通讯对象读取错误代码对应的文本描述
                        this.SetCurrentStatus(metaString + "\t" + cr.errorText);
                    }
                    else
                    {
                        // 从通讯对象读取错误代码对应的文本描述
                        string cn = Com.DrasaRen.SensorOneSetSDI12.Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_GET_TEMPUNIT_OK");
                        this.SetCurrentStatus(cn + "\t" + cr.errorText);

                        string sdi12MessageWithLineSeparator = cr.sdi12Response + "\r\n";
                        // Only an exact "C", "F" or "K" changes the combo box and the unit label.
                        // Any other value leaves both as they were and shows no warning.
                        string value = StringMatch_MidStr(sdi12MessageWithLineSeparator, "TUNIT=", "\r\n");
                        if ("C".Equals(value))
                        {
                            this.comboBoxTempUnit.SelectedValue = DigiTEMPDataModel.CONST_TEMPUNIT_C;
                            this.labelUnitTemp.Text = "℃";
                        }
                        if ("F".Equals(value))
                        {
                            this.comboBoxTempUnit.SelectedValue = DigiTEMPDataModel.CONST_TEMPUNIT_F;
                            this.labelUnitTemp.Text = "℉";
                        }
                        if ("K".Equals(value))
                        {
                            this.comboBoxTempUnit.SelectedValue = DigiTEMPDataModel.CONST_TEMPUNIT_K;
                            this.labelUnitTemp.Text = "K";
                        }
                    }
                    break;
                case ENUM_COMMAND_DIGITEMP.SET_TEMPUNIT:
                    this.ShowSDI12CommLog("Request：  " + cr.sdi12Request);
                    this.ShowSDI12CommLog("Respons：  " + cr.sdi12Response);

                    // On either outcome GetTempUnit is queued afterwards, so the combo box and
                    // unit label are reloaded from the device.
                    if (cr.errorCode != 0)
                    {
                        string metaString = Com.DrasaRen.SensorOneSetSDI12.Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_SET_TEMPUNIT_FAIL");
                        // 从通讯对象读取错误代码对应的文本描述
                        this.SetCurrentStatusAndShowMessage(metaString + "\t" + cr.errorText);
                    }
                    else
                    {
                        string metaString = Com.DrasaRen.SensorOneSetSDI12.Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_SET_TEMPUNIT_OK");
                        // 从通讯对象读取错误代码对应的文本描述
                        this.SetCurrentStatusAndShowMessage(metaString + "\t" + cr.errorText);
                    }

                    // 刷新单位参数
                    GetTempUnit();
                    break;
                case ENUM_COMMAND_DIGITEMP.GET_TEMPCALIB:
                    this.ShowSDI12CommLog("Request：  " + cr.sdi12Request);
                    this.ShowSDI12CommLog("Respons：  " + cr.sdi12Response);

                    if (cr.errorCode != 0)
                    {
                        string metaString = Com.DrasaRen.SensorOneSetSDI12.Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_GET_TEMPOFFSET_FAIL");
                        // 从通讯对象读取错误代码对应的文本描述
                        this.SetCurrentStatus(metaString + "\t" + cr.errorText);
                    }
                    else
                    {
                        string metaString = Com.DrasaRen.SensorOneSetSDI12.Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_GET_TEMPOFFSET_OK");
                        // 从通讯对象读取错误代码对应的文本描述
                        this.SetCurrentStatus(metaString + "\t" + cr.errorText);

                        string sdi12MessageWithLineSeparator = cr.sdi12Response + "\r\n";
                        // The text after "TOFFSET=" is shown exactly as received. SetTempCalib
                        // later parses and range-checks this same box before sending it.
                        string value = StringMatch_MidStr(sdi12MessageWithLineSeparator, "TOFFSET=", "\r\n");
                        this.textBoxTempCalib.Text = value;
                    }
                    break;
                case ENUM_COMMAND_DIGITEMP.SET_TEMPCALIB:
                    this.ShowSDI12CommLog("Request：  " + cr.sdi12Request);
                    this.ShowSDI12CommLog("Respons：  " + cr.sdi12Response);

                    // Unlike GET_TEMPCALIB, this case queues no re-read, so textBoxTempCalib keeps
                    // the text the user entered.
                    if (cr.errorCode != 0)
                    {
                        string metaString = Com.DrasaRen.SensorOneSetSDI12.Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_SET_TEMPOFFSET_FAIL");
                        // 从通讯对象读取错误代码对应的文本描述
                        this.SetCurrentStatusAndShowMessage(metaString + "\t" + cr.errorText);
                    }
                    else
                    {
                        string metaString = Com.DrasaRen.SensorOneSetSDI12.Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_SET_TEMPOFFSET_OK");
                        // 从通讯对象读取错误代码对应的文本描述
                        this.SetCurrentStatusAndShowMessage(metaString + "\t" + cr.errorText);
                    }
                    break;
                case ENUM_COMMAND_DIGITEMP.GET_SENSORTYPE:
                    this.ShowSDI12CommLog("Request：  " + cr.sdi12Request);
                    this.ShowSDI12CommLog("Respons：  " + cr.sdi12Response);

                    if (cr.errorCode != 0)
                    {
                        // 从通讯对象读取错误代码对应的文本描述
                        this.SetCurrentStatus("读取传感器类型失败" + "\t" + cr.errorText);
                    }
                    else
                    {
                        // 从通讯对象读取错误代码对应的文本描述
                        this.SetCurrentStatus("读取传感器类型成功" + "\t" + cr.errorText);

                        string sdi12MessageWithLineSeparator = cr.sdi12Response + "\r\n";
                        // "0" is the only value mapped to a combo entry. Anything else, including
                        // an empty match, raises a modal warning and leaves the selection
                        // unchanged.
                        string value = StringMatch_MidStr(sdi12MessageWithLineSeparator, "SENSORTYPE=", "\r\n");
                        if ("0".Equals(value))
                        {
                            this.comboBoxSensorType.SelectedValue = DigiTEMPDataModel.CONST_SENSORTYPE_TEMP;
                        }
                        else
                        {
                            MessageBox.Show("传感器类型值异常");
                        }
                    }
                    break;
                case ENUM_COMMAND_DIGITEMP.SET_SENSORTYPE:
                    this.ShowSDI12CommLog("Request：  " + cr.sdi12Request);
                    this.ShowSDI12CommLog("Respons：  " + cr.sdi12Response);

                    // On either outcome GetSensorType is queued afterwards, so the combo box
                    // reflects what the device holds.
                    if (cr.errorCode != 0)
                    {
                        // 从通讯对象读取错误代码对应的文本描述
                        this.SetCurrentStatus("设置传感器类型失败" + "\t" + cr.errorText);
                    }
                    else
                    {
                        // 从通讯对象读取错误代码对应的文本描述
                        MessageBox.Show("设置传感器类型成功" + "\t");
                        this.SetCurrentStatus("设置传感器类型成功" + "\t" + cr.errorText);
                    }

                    // 刷新传感器类型
                    GetSensorType();
                    break;

                case ENUM_COMMAND_DIGITEMP.GET_TEMPSENSOR:
                    this.ShowSDI12CommLog("Request：  " + cr.sdi12Request);
                    this.ShowSDI12CommLog("Respons：  " + cr.sdi12Response);

                    if (cr.errorCode != 0)
                    {
                        // 从通讯对象读取错误代码对应的文本描述
                        this.SetCurrentStatus("读取温度传感器类型失败" + "\t" + cr.errorText);
                    }
                    else
                    {
                        // 从通讯对象读取错误代码对应的文本描述
                        this.SetCurrentStatus("读取温度传感器类型成功" + "\t" + cr.errorText);

                        string sdi12MessageWithLineSeparator = cr.sdi12Response + "\r\n";
                        // Codes map as 0 to NTC, 1 to SHT40 and 2 to SHT40 with NTC backup. These
                        // are the same three codes SetTempSensor sends, so a successful set
                        // followed by the automatic re-read restores the same selection.
                        string value = StringMatch_MidStr(sdi12MessageWithLineSeparator, "TSENSOR=", "\r\n");
                        if ("0".Equals(value))
                        {
                            this.comboBoxTempSensor.SelectedValue = DigiTEMPDataModel.CONST_TEMPSENSOR_NTC;
                        }
                        else if ("1".Equals(value))
                        {
                            this.comboBoxTempSensor.SelectedValue = DigiTEMPDataModel.CONST_TEMPSENSOR_SHT40;
                        }
                        else if ("2".Equals(value))
                        {
                            this.comboBoxTempSensor.SelectedValue = DigiTEMPDataModel.CONST_TEMPSENSOR_SHT40_NTC_BKUP;
                        }
                        else {
                            MessageBox.Show("温度传感器类型值异常");
                        }
                    }
                    break;
                case ENUM_COMMAND_DIGITEMP.SET_TEMPSENSOR:
                    this.ShowSDI12CommLog("Request：  " + cr.sdi12Request);
                    this.ShowSDI12CommLog("Respons：  " + cr.sdi12Response);

                    // On either outcome GetTempSensor is queued afterwards to reload the
                    // selection.
                    if (cr.errorCode != 0)
                    {
                        // 从通讯对象读取错误代码对应的文本描述
                        this.SetCurrentStatus("设置温度传感器类型失败" + "\t" + cr.errorText);
                    }
                    else
                    {
                        // 从通讯对象读取错误代码对应的文本描述
                        MessageBox.Show("设置温度传感器类型成功" + "\t");
                        this.SetCurrentStatus("设置温度传感器类型成功" + "\t" + cr.errorText);
                    }

                    // 刷新温度传感器类型
                    GetTempSensor();
                    break;
                case ENUM_COMMAND_DIGITEMP.SET_ADDRESS: // 设置SDI12地址
                    this.ShowSDI12CommLog("Request：  " + cr.sdi12Request);
                    this.ShowSDI12CommLog("Respons：  " + cr.sdi12Response);

                    // Address replies show a modal message on failure as well as on success,
                    // unlike most other reads, which only update the status box.
                    if (cr.errorCode != 0)
                    {
                        string metaString = Com.DrasaRen.SensorOneSetSDI12.Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_SET_SDI12ADDRESS_FAIL");
                        // 从通讯对象读取错误代码对应的文本描述
                        this.SetCurrentStatusAndShowMessage(metaString + "\t" + cr.errorText);
                    }
                    else
                    {
                        // 从通讯对象读取错误代码对应的文本描述
                        string cn = Com.DrasaRen.SensorOneSetSDI12.Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_SET_SDI12ADDRESS_OK");
                        // After the message, the whole response string becomes the stored SDI-12
                        // address on the same DeviceCommParams object that was passed to the
                        // service's constructor. setCommParams then redraws the parameter text.
                        this.SetCurrentStatusAndShowMessage(cn + "\t" + cr.errorText);

                        // 更新通讯参数中的SDI12地址
                        this.deviceCommParams.sdi12Address = cr.sdi12Response;
                        // 再添加进当前界面保存起来，要不然后续的通讯参数不同步
                        this.setCommParams();
                    }
                    break;
                case ENUM_COMMAND_DIGITEMP.GET_ADDRESS: // 获取SDI12地址
                    this.ShowSDI12CommLog("Request：  " + cr.sdi12Request);
                    this.ShowSDI12CommLog("Respons：  " + cr.sdi12Response);

                    if (cr.errorCode != 0)
                    {
                        string metaString = Com.DrasaRen.SensorOneSetSDI12.Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_GET_SDI12ADDRESS_FAIL");
                        // 从通讯对象读取错误代码对应的文本描述
                        this.SetCurrentStatusAndShowMessage(metaString + "\t" + cr.errorText);
                    }
                    else
                    {
                        // 从通讯对象读取错误代码对应的文本描述
                        string cn = Com.DrasaRen.SensorOneSetSDI12.Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_GET_SDI12ADDRESS_OK");
                        // The whole response string goes into textBoxAddress. This is also the
                        // text that buttonSetAddress_Click and GetAddress send as their parameter.
                        this.SetCurrentStatus(cn + "\t" + cr.errorText);

                        // 设备SDI12地址
                        this.textBoxAddress.Text = cr.sdi12Response;
                    }
                    break;
                // SDI传感器参数
                case ENUM_COMMAND_DIGITEMP.SET_SENSORINFO: // 设置标识信息
                    this.ShowSDI12CommLog("Request：  " + cr.sdi12Request);
                    this.ShowSDI12CommLog("Respons：  " + cr.sdi12Response);

                    // On success the modal dialog comes first, then the status, then GetID to read
                    // the stored identification back. A failure queues no re-read.
                    if (cr.errorCode != 0)
                    {
                        // 从通讯对象读取错误代码对应的文本描述
                        this.SetCurrentStatus("设置设备标识失败" + "\t" + cr.errorText);
                    }
                    else
                    {
                        // 从通讯对象读取错误代码对应的文本描述
                        MessageBox.Show("设置设备标识成功" + "\t");
                        this.SetCurrentStatus("设置设备标识成功" + "\t" + cr.errorText);

                        GetID();
                    }
                    break;
            }
        }

        private void setCommParams()
        {
            // Turns each numeric setting into a display name by a linear search of the matching
            // Constant list. If no entry matches, the loop ends on the last entry, and that
            // entry's name is shown. An empty list leaves the item null, and reading .name then
            // throws.
            string address = deviceCommParams.sdi12Address;
            string port = deviceCommParams.commPort;

            DataItem commBaudrateItem = null;
            for (int i = 0; i < Constant.commBaudrate.Count; i++)
            {
                commBaudrateItem = (DataItem)Constant.commBaudrate[i];
                if (commBaudrateItem.value == deviceCommParams.commBaudrate)
                {
                    break;
                }
            }
            string baudrate = commBaudrateItem.name;

            DataItem commProtocolItem = null;
            for (int i = 0; i < Constant.commProtocol.Count; i++)
            {
                commProtocolItem = (DataItem)Constant.commProtocol[i];
                if (commProtocolItem.value == deviceCommParams.commProtocol)
                {
                    break;
                }
            }
            string protocol = commProtocolItem.name;

            DataItem commDatabitsItem = null;
            for (int i = 0; i < Constant.commDatabits.Count; i++)
            {
                commDatabitsItem = (DataItem)Constant.commDatabits[i];
                if (commDatabitsItem.value == deviceCommParams.commDatabits)
                {
                    break;
                }
            }
            string databits = commDatabitsItem.name;

            DataItem commParityItem = null;
            for (int i = 0; i < Constant.commParity.Count; i++)
            {
                commParityItem = (DataItem)Constant.commParity[i];
                // Parity and stop bits are enum-typed in DeviceCommParams, so they are cast to int
                // before being compared with DataItem.value.
                if (commParityItem.value == (int)deviceCommParams.commParity)
                {
                    break;
                }
            }
            string parity = commParityItem.name;

            DataItem commStopbitsItem = null;
            for (int i = 0; i < Constant.commStopbits.Count; i++)
            {
                commStopbitsItem = (DataItem)Constant.commStopbits[i];
                if (commStopbitsItem.value == (int)deviceCommParams.commStopbits)
                {
                    break;
                }
            }
            string stopbits = commStopbitsItem.name;


            string metaString = Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.ResourceManager.GetString("INFO_DEVICE_COMM_INFO");

            // The resource string's placeholders are filled in this order: address, protocol,
            // port, baud rate, data bits, parity, stop bits.
            string deviceCommParamsString = string.Format(metaString, address, protocol, port, baudrate, databits, parity, stopbits);
            this.textBoxCommParams.Text = deviceCommParamsString;
        }

        /// <summary>
        /// 获取设备信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonGetDeviceInfo_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            GetDeviceInfo();
        }

        private void GetDeviceInfo()
        {
            CommRequest tr = new CommRequest();
            this.commService.AddUserRequest(tr);
        }

        /// <summary>
        /// 根据通讯协议获取设备ID
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonGetModInfo_Click(object sender, EventArgs e)
        {
            // The device-info button is wired to this handler in the designer. It checks for a
            // running service and then queues GET_SENSORINFO.
            if (!this.IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            GetID();
        }

        /// <summary>
        /// 根据通讯协议获取设备ID
        /// </summary>
        private void GetID()
        {
            // No IsRunning check here. Callers either check first or run right after commService
            // has been assigned.
            CommRequest tr = new CommRequest();
            tr.command = (int)ENUM_COMMAND_DIGITEMP.GET_SENSORINFO;
            this.commService.AddUserRequest(tr);
        }

        /// <summary>
        /// 读取读写频率
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonGetUsart_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            GetUsart();
        }

        /// <summary>
        /// 获取读写频率
        /// </summary>
        private void GetUsart()
        {
            CommRequest tr = new CommRequest();
            this.commService.AddUserRequest(tr);
        }

        /// <summary>
        /// 产生标识信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonFillModInfo_Click(object sender, EventArgs e)
        {
            // Only builds text locally and sends nothing, so it works without a running service.
            FillModInfo();
        }

        // 标识信息构件体
        private void FillModInfo()
        {
            /*
             * 发送：3 acquire-sensor-info 长度22 13SYTERA  MT21A71710290000000末尾3个0留作不同通道类型区分用
             * 接收：3W
             */

            // 2位数的SMD
            String SDI = "13";
            // 产线SN
            String SN = "SYTERA  ";
            // 传感器类型码
            String SNType = "DGTEMP";
            // Every code is exactly 6 characters, with 5-character model names padded by a
            // trailing space, so the fixed-position parsing in the GET_SENSORINFO case lines up.
            // Type codes without a case keep "DGTEMP".
            switch (this.sensorTypeCode)
            {
                case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_MT10A:
                    SNType = "MT10A ";
                    break;

                case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_MT20A:
                    SNType = "MT20A ";
                    break;

                case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_MT10B:
                    SNType = "MT10B ";
                    break;

                case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_MT20B:
                    SNType = "MT20B ";
                    break;

                case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_MT21A:
                    SNType = "MT21A ";
                    break;

                case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_MT21B:
                    SNType = "MT21B ";
                    break;

                case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_MT22A:
                    SNType = "MT22A ";
                    break;

                case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_DigiTEMP:
                    SNType = "DGTEMP";
                    break;                    

                case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_MT22B:
                    SNType = "MT22B ";
                    break;
            }
            // 传感器硬件版本号
            String HardwareVersion = this.textBoxSensorVersion.Text.Trim();
            // Only emptiness is checked here. The total length of 32 is enforced later by
            // SetModInfo, which works out only when the version is 3 characters, for example
            // "6.1".
            if (HardwareVersion.Equals(""))
            {
                MessageBox.Show("请输入版本号，如： 6.1");
                return;
            }
            // 产线生产日期
            DateTime dt1 = DateTime.Now;
            // Uses the local clock as two-digit year, month and day, which is 6 characters.
            String ProduceDate = dt1.ToString("yyMMdd");
            // 产线生产批次
            String ProduceBatch; // NNNN
            // Zero-padded to 4 digits, so serial_nbr 7 becomes "0007".
            ProduceBatch = serial_nbr.ToString("0000"); // NNNN
            String temp = "000";
            String DateBatch = ProduceDate + ProduceBatch + temp;
            // Length trace: 2 ("13") + 8 (production field) + 6 (type code) + 3 (version such as
            // "6.1") + 6 (date) + 4 (batch) + 3 ("000") = 32 characters. That is the length
            // SetModInfo requires.
            this.textBoxSensorInfo.Text = SDI + SN + SNType + HardwareVersion + DateBatch;

            // 完成一次赋值，取号完成
            if (serial_nbr < 9998)
            {
                serial_nbr++;
            }
            else
            {
                serial_nbr = 0;
            }
        }

        /// <summary>
        /// 设置标识信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonSetModInfo_Click(object sender, EventArgs e)
        {
            SetModInfo();
        }

        /// <summary>
        /// Queues SET_SENSORINFO with the trimmed identification text. On success, Message queues
        /// GetID to read it back.
        /// </summary>
        private void SetModInfo()
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            String str = this.textBoxSensorInfo.Text.Trim();
            // 出厂标识设置验证
            try {
                // Exactly 32 characters after trimming. This matches the FillModInfo layout and
                // the offsets the GET_SENSORINFO parser uses after the address character.
                if (!(str.Length == 32)) {
                    MessageBox.Show("设备标识信息有错误，应为32个字符");
                    return;
                }
            }
            catch (System.Exception)
            {
                MessageBox.Show("设备标识信息有错误");
                return;
            }

            CommRequest tr = new CommRequest();
            tr.command = (int)ENUM_COMMAND_DIGITEMP.SET_SENSORINFO;
            tr.sdi12CommandParams = str;
            this.commService.AddUserRequest(tr);
        }

        /// <summary>
        /// 刷新设备参数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonGetChnlParams_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            // 刷新设备参数
            RefreshDeviceParams();
        }

        /// <summary>
        /// 关闭通讯服务
        /// </summary>
        public void Stop()
        {
            // Safe to call when nothing is running, because the service call is skipped when
            // commService is null. IsRunning turns false as soon as the reference is cleared,
            // whether or not the worker thread has finished. textBoxCommParams is not cleared, and
            // deviceCommParams is reset by writing the field directly.
            if (this.commService != null)
            {
                this.commService.RequestStop();
            }
            // 设置开始通讯按钮
            this.buttonStartComm.Enabled = true;
            this.buttonStopComm.Enabled = false;

            // 释放通讯参数
            this.deviceCommParams = null;

            // 进度条
            progressBar.Style = ProgressBarStyle.Blocks;

            // 释放通讯对象
            this.commService = null;
        }

        /// <summary>
        /// 判断通信服务是否正在运行
        /// </summary>
        /// <returns></returns>
        public bool IsRunning()
        {
            // Only the reference is checked, not the state of the worker thread.
            if (this.commService != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        private void buttonGetMSV_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            GetMSV();
        }

        /// <summary>
        /// 获取传感器值
        /// </summary>
        private void GetMSV()
        {
            CommRequest tr = new CommRequest();
            tr.command = (int)ENUM_COMMAND_DIGITEMP.GET_MSV;
            // Measurement reads go through the common queue, while settings and identification
            // reads go through the user queue.
            this.commService.AddCommonRequest(tr);
        }

        /// <summary>
        /// 读取测量值
        /// </summary>
        private void Get0XGMA()
        {
            CommRequest commonRequest;

            commonRequest = new CommRequest();
            commonRequest.command = (int)ENUM_COMMAND_DIGITEMP.GET_R0;
            // GET_R0 carries no parameter. Its reply is parsed in Message for signed values, and
            // only the first one is shown.
            this.commService.AddCommonRequest(commonRequest);
        }

        /// <summary>
        /// 刷新所有参数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonRefreshAllParams_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            // Same batch of reads as right after start. GetAddress and GetSN re-check IsRunning on
            // their own.
            RefreshDeviceParams();
        }

        private void buttonUnlock_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            // 设置解锁密码
            SetDebugEnablePassword();
        }

        /// <summary>
        /// 设置解锁密码
        /// </summary>
        private void SetDebugEnablePassword()
        {
            CommRequest tr = new CommRequest();
            tr.command = (int)ENUM_COMMAND_DIGITEMP.SET_DEBUGEABLE;
            // The request carries no parameter. On success, Message re-reads every setting.
            this.commService.AddUserRequest(tr);
        }

        private void buttonGetSensorType_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            GetSensorType();
        }

        private void GetSensorType()
        {
            CommRequest tr = new CommRequest();
            tr.command = (int)ENUM_COMMAND_DIGITEMP.GET_SENSORTYPE;
            // Its reply selects the combo entry only for value "0".
            this.commService.AddUserRequest(tr);
        }

        private void buttonSetSensorType_Click(object sender, EventArgs e)
        {
            SetSensorType();
        }

        private void SetSensorType()
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest tr = new CommRequest();
            tr.command = (int)ENUM_COMMAND_DIGITEMP.SET_SENSORTYPE;
            // tr is created before this check, so with nothing selected it is discarded and
            // nothing is queued. The casts below unbox SelectedValue as int, so the bound Value
            // property must hold an int.
            if (this.comboBoxSensorType.SelectedValue == null)
            {
                return;
            }
            // This needs a selection. After load SelectedIndex is -1, and nothing is sent until a
            // value is chosen. Values other than the temperature type leave the parameter unset.
            if ((UInt16)(int)this.comboBoxSensorType.SelectedValue == DigiTEMPDataModel.CONST_SENSORTYPE_TEMP)
            {
                tr.sdi12CommandParams = "0";
            }
            this.commService.AddUserRequest(tr);
        }

        private void buttonGetSoilType_Click(object sender, EventArgs e)
        {
            GetSoilType();
        }

        private void GetSoilType()
        {
            CommRequest tr = new CommRequest();
            this.commService.AddUserRequest(tr);
        }

        private void buttonGetTempCalib_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            GetTempCalib();
        }

        private void GetTempCalib()
        {
            // The reply fills textBoxTempCalib with the text after "TOFFSET=".
            CommRequest tr = new CommRequest();
            tr.command = (int)ENUM_COMMAND_DIGITEMP.GET_TEMPCALIB;
            this.commService.AddUserRequest(tr);
        }

        private void buttonSetTempCalib_Click(object sender, EventArgs e)
        {
            SetTempCalib();
        }

        private void SetTempCalib()
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            // The value is parsed with float.Parse, which follows the current thread culture. A
            // result outside -10 to 10 inclusive is rejected. Empty or non-numeric text throws
            // FormatException and shows the error message. The trimmed text itself, not the parsed
            // float, is sent, so "  +2.5 " goes out as "+2.5" and "12" is rejected.
            float v = 0f;
            String str = "+0.00";
            // 温度补偿系数验证
            try
            {
                str = this.textBoxTempCalib.Text.Trim();
                v = float.Parse(str);
                if (v > 10.0 || v < -10.0)
                {
                    MessageBox.Show(Com.DrasaRen.SensorOneSetSDI12.Properties.ResourcesMTSeries.ResourceManager.GetString("VALIDATE_TEMPOFFSET_RANGE1"));
                    return;
                }
            }
            catch (System.Exception)
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSetSDI12.Properties.ResourcesMTSeries.ResourceManager.GetString("VALIDATE_TEMPOFFSET_ERROR1"));
                return;
            }

            CommRequest tr = new CommRequest();
            tr.command = (int)ENUM_COMMAND_DIGITEMP.SET_TEMPCALIB;
            tr.sdi12CommandParams = str;
            this.commService.AddUserRequest(tr);
        }

        private void buttonGetTempUnit_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            GetTempUnit();
        }

        private void GetTempUnit()
        {
            CommRequest tr = new CommRequest();
            // The reply sets both the combo box and the unit label next to the measured value.
            tr.command = (int)ENUM_COMMAND_DIGITEMP.GET_TEMPUNIT;
            this.commService.AddUserRequest(tr);
        }

        private void buttonSetTempUnit_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            // tr is created before the null check, so with nothing selected it is discarded
            // unsent.
            CommRequest tr = new CommRequest();
            tr.command = (int)ENUM_COMMAND_DIGITEMP.SET_TEMPUNIT;
            if (this.comboBoxTempUnit.SelectedValue == null)
            {
                return;
            }
            // These casts need a selection; nothing is sent without one. Any value that is neither
            // F nor C is sent as K.
            if ((UInt16)(int)this.comboBoxTempUnit.SelectedValue == DigiTEMPDataModel.CONST_TEMPUNIT_F)
            {
                tr.sdi12CommandParams = "F";
            }
            else if ((UInt16)(int)this.comboBoxTempUnit.SelectedValue == DigiTEMPDataModel.CONST_TEMPUNIT_C)
            {
                tr.sdi12CommandParams = "C";
            }
            else
            {
                // 其他为开尔文
                tr.sdi12CommandParams = "K";
            }

            this.commService.AddUserRequest(tr);
        }

        private void buttonSetAddress_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest tr = new CommRequest();
            tr.command = (int)ENUM_COMMAND_DIGITEMP.SET_ADDRESS; // SDI12通讯地址
            // The box text is sent without validation. On success, Message stores the device's
            // response as the new address on deviceCommParams.
            tr.sdi12CommandParams = this.textBoxAddress.Text.Trim();
            this.commService.AddUserRequest(tr);
        }

        private void buttonGetAddress_Click(object sender, EventArgs e)
        {
            GetAddress();
        }

        private void GetAddress()
        {

            // This helper has its own IsRunning check, unlike most others. It also sends the
            // current box text as the request parameter.
            if (!this.IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest tr = new CommRequest();
            tr.command = (int)ENUM_COMMAND_DIGITEMP.GET_ADDRESS; // SDI12通讯地址
            tr.sdi12CommandParams = this.textBoxAddress.Text.Trim();
            this.commService.AddUserRequest(tr);
        }

        private void buttonGetTempSensor_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            GetTempSensor();
        }

        private void GetTempSensor()
        {
            CommRequest tr = new CommRequest();
            // The reply is mapped back to a combo entry through codes 0, 1 and 2.
            tr.command = (int)ENUM_COMMAND_DIGITEMP.GET_TEMPSENSOR;
            this.commService.AddUserRequest(tr);
        }

        private void buttonSetTempSensor_Click(object sender, EventArgs e)
        {
            SetTempSensor();
        }

        private void SetTempSensor()
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest tr = new CommRequest();
            tr.command = (int)ENUM_COMMAND_DIGITEMP.SET_TEMPSENSOR;
            if (this.comboBoxTempSensor.SelectedValue == null)
            {
                return;
            }
            // NTC is sent as "0", SHT40 as "1", and SHT40 with NTC backup as "2". Any other bound
            // value also sends "2", the same as the backup choice.
            if ((UInt16)(int)this.comboBoxTempSensor.SelectedValue == DigiTEMPDataModel.CONST_TEMPSENSOR_NTC)
            {
                tr.sdi12CommandParams = "0";
            }
            else if ((UInt16)(int)this.comboBoxTempSensor.SelectedValue == DigiTEMPDataModel.CONST_TEMPSENSOR_SHT40)
            {
                tr.sdi12CommandParams = "1";
            }
            else if ((UInt16)(int)this.comboBoxTempSensor.SelectedValue == DigiTEMPDataModel.CONST_TEMPSENSOR_SHT40_NTC_BKUP)
            {
                tr.sdi12CommandParams = "2";
            }
            else
            {// 默认SHT40加NTC备份
                tr.sdi12CommandParams = "2";
            }

            this.commService.AddUserRequest(tr);
        }

        private void ButtonGetSN_Click(object sender, EventArgs e)
        {
            GetSN();
        }

        private void GetSN()
        {
            // Because this check sits here, the SET_SN reply handler can call GetSN directly.
            if (!this.IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest tr = new CommRequest();
            tr.command = (int)ENUM_COMMAND_DIGITEMP.GET_SN;

            this.commService.AddUserRequest(tr);
        }

        private void ButtonSetSN_Click(object sender, EventArgs e)
        {
            if (!this.IsRunning())
            {
                MessageBox.Show(Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            CommRequest tr = new CommRequest();
            tr.command = (int)ENUM_COMMAND_DIGITEMP.SET_SN;

            // PadRight only lengthens the text. "AB12" becomes "AB12    " with 8 characters, while
            // text of 8 or more characters is sent unchanged and is not cut.
            String str = this.textBoxSN.Text.Trim();
            // 右边补空格
            tr.sdi12CommandParams = str.PadRight(8,' ');

            this.commService.AddUserRequest(tr);
        }
    }
}
