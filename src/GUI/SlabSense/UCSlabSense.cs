/*
 * Drives the SlabSense screen: click handlers check the boxes and queue requests on a
 * CommSrviceSlabSense worker, and Message parses each reply by its command code into the matching
 * controls. The worker exists only between Start and Stop. A non-null commService is what
 * IsRunning and CheckRunning test, and every queuing helper dereferences it. Many set replies
 * queue the matching read, so the boxes end up showing the device's own value. Load must have run
 * before any reply arrives, because it builds the coefficient box arrays that the coefficient
 * replies index into.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

using Com.DrasaRen.SensorOneSetSDI12.Common;
using Com.DrasaRen.SensorOneSetSDI12.GUI.ALS20;
using Com.DrasaRen.SensorOneSetSDI12.GUI.MTSDI;
using Com.DrasaRen.SensorOneSetSDI12.GUI.SLABSENSE;
using Com.DrasaRen.SensorOneSetSDI12.Properties;

namespace Com.DrasaRen.SensorOneSetSDI12.GUI.SlabSense
{
    /// <summary>
    /// Screen of the SlabSense substrate sensor: CommSrviceSlabSense talks SDI-12 on its own
    /// thread, and each reply comes back through Message on the UI thread.
    /// </summary>
    public partial class UCSlabSense : MyUserControl, ICommController
    {
        /// <summary>
        /// Set once in the constructor and shown in labelSensorType on Load.
        /// </summary>
        private string title;
        /// <summary>
        /// The model that the device ID reply must match; GET_ID compares against this code's name.
        /// </summary>
        private ENUM_SENSOR_TYPECODE sensorTypeCode;

        public DeviceCommParams DeviceCommParams
        {
            get
            {
                return this.deviceCommParams;
            }
            set
            {
                // The value must not be null, because setCommParams reads its fields straight away
                // to fill textBoxCommParams.
                this.deviceCommParams = value;
                this.setCommParams();
            }
        }
        /// <summary>
        /// Null means no device is chosen yet; Start then asks for one, and Stop resets it so the
        /// next Start asks again.
        /// </summary>
        public DeviceCommParams deviceCommParams = null;

        /// <summary>
        /// Non-null only while a worker is running; Stop clears it, and IsRunning reports exactly
        /// this.
        /// </summary>
        private CommSrviceSlabSense commService = null;

        /// <summary>
        /// The rows of four coefficients, one box per row, of the three user calibrations.
        /// </summary>
        private TextBox[] arrayEpsilonCalibCoff;
        /// <summary>
        /// Filled in Load in box order 0 to 3, like arrayEpsilonCalibCoff; the coefficient reply
        /// writes row N into element N.
        /// </summary>
        private TextBox[] arrayECVWCCompCoff;
        private TextBox[] arrayVWCCalibCoff;

        public UCSlabSense(ENUM_SENSOR_TYPECODE sensorTypeCode)
        {
            this.InitializeComponent();

            //载入时将自己加入管理列表,注册
            CommPortManager.GetInstance().AddCloseableWindow(this);

            // Keeps the chosen type code for the model check in the GET_ID reply.
            this.sensorTypeCode = sensorTypeCode;
            this.title = Resources.INFO_TITLE_SlabSense;
        }

        private void UCSlabSense_Load(object sender, EventArgs e)
        {
            // Each list is bound to a copy, and SelectedIndex -1 leaves the box blank until a
            // device reply selects an entry.
            comboBoxTempUnit.DataSource = MTSDIDataModel.tempUnit.Clone();
            comboBoxTempUnit.DisplayMember = "Name";
            comboBoxTempUnit.ValueMember = "Value";
            comboBoxTempUnit.SelectedIndex = -1;

            comboBoxSensorType.DataSource = MTSDIDataModel.sensorType.Clone();
            comboBoxSensorType.DisplayMember = "Name";
            comboBoxSensorType.ValueMember = "Value";
            comboBoxSensorType.SelectedIndex = -1;

            comboBoxEpsilonCalibMethod.DataSource = MTSDIDataModel.epCalibMethod.Clone();
            comboBoxEpsilonCalibMethod.DisplayMember = "Name";
            comboBoxEpsilonCalibMethod.ValueMember = "Value";
            comboBoxEpsilonCalibMethod.SelectedIndex = -1;

            comboBoxADI.DataSource = ALS20DataModel.adiEn.Clone();
            comboBoxADI.DisplayMember = "Name";
            comboBoxADI.ValueMember = "Value";
            comboBoxADI.SelectedIndex = -1;

            // Row order here is the row number sent and received: index 0 pairs with request
            // parameter "0", and so on up to "3".
            this.arrayEpsilonCalibCoff = new TextBox[] { textBoxEpsilonCalibCoff0, textBoxEpsilonCalibCoff1, textBoxEpsilonCalibCoff2, textBoxEpsilonCalibCoff3 };
            this.arrayECVWCCompCoff = new TextBox[] { textBoxECVWCCompCoff0, textBoxECVWCCompCoff1, textBoxECVWCCompCoff2, textBoxECVWCCompCoff3 };
            this.arrayVWCCalibCoff = new TextBox[] { textBoxVWCCalibCoff0, textBoxVWCCalibCoff1, textBoxVWCCalibCoff2, textBoxVWCCalibCoff3 };

            // Start and Stop are never enabled together, so only one worker per screen is started
            // through the buttons.
            this.buttonStartComm.Enabled = true;
            this.buttonStopComm.Enabled = false;
            this.labelSensorType.Text = this.title;
        }

        private void buttonStartComm_Click(object sender, EventArgs e)
        {
            //统一停掉所有通讯口
            CommPortManager.GetInstance().StopAllCommController();

            //抛出选择窗口
            if (deviceCommParams == null)
            {
                // Only reached when no device is chosen; cancelling the dialog returns before any
                // worker is created.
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
            commService = new CommSrviceSlabSense(deviceCommParams);
            // Subscribe before the thread starts so that no reply raised by DoWork is missed.
            commService.MessageSend += new CommSrviceSlabSense.MessageEventHandler(_subthread_MessageSend);
            Thread thread = new Thread(new ThreadStart(commService.DoWork));
            // The worker's UI culture follows the language setting, so resource texts built on
            // that thread come out in the chosen language.
            if (Settings.Default.LANGUAGE_IDX == (int)Constant.LANGUAGE.Chinese)
            {
                thread.CurrentUICulture = new CultureInfo("zh-CN");
            }
            else
            {
                thread.CurrentUICulture = new CultureInfo("en-US");
            }
            thread.Name = "CommSrviceSlabSense";
            thread.Start();
            // Spins until the thread reports alive, so the requests queued next go to a worker
            // that has started.
            while (!thread.IsAlive)
            {
            }

            // Queues the first reads at once, so the screen fills without the user pressing each
            // Get button.
            RefreshDeviceParams();

            this.buttonStartComm.Enabled = false;
            this.buttonStopComm.Enabled = true;
        }

        private void RefreshDeviceParams()
        {
            // The ID is queued first, so the model check reply arrives before the other values.
            this.GetID(); // 设备型号检查
            // Unlike the others, this goes through AddCommonRequest rather than AddUserRequest.
            this.GetMSV(); // 读取测量值
            this.GetAllCalib();
            this.GetTempUnit();
            // Sends whatever the address box holds as the request parameter; on a fresh screen
            // this is usually empty.
            this.GetAddress();
            this.GetSN();
        }

        private void buttonStopComm_Click(object sender, EventArgs e)
        {
            this.Stop();
        }

        /// <summary>
        /// Called from the Stop button and through ICommController, so it must work even when no
        /// worker exists.
        /// </summary>
        public void Stop()
        {
            if (this.commService != null)
            {
                // Asks the worker to end; the reference is dropped below without waiting for the
                // thread to finish.
                this.commService.RequestStop();
            }
            this.buttonStartComm.Enabled = true;
            this.buttonStopComm.Enabled = false;
            // Clearing the device makes the next Start show the selection dialog again.
            this.deviceCommParams = null;
            this.commService = null;
        }

        /// <summary>
        /// True from Start until Stop, whatever the state of the worker's thread.
        /// </summary>
        public bool IsRunning()
        {
            return this.commService != null;
        }

        private void _subthread_MessageSend(object sender, MessageEventArgs e)
        {
            try
            {
                MessageHandler d = new MessageHandler(Message);
                // Invoke runs Message on the UI thread and blocks the worker until it returns, so
                // a message box opened by Message also holds the worker. Any exception, including
                // one thrown inside Message, is caught and dropped here.
                this.Invoke(d, new object[] { e });
            }
            catch (Exception)
            {
            }
        }

        private void SetCurrentStatusAndShowMessage(string message)
        {
            // DateTime.Now is formatted with the current culture, so the stamp's layout follows
            // the user's settings.
            this.textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
            // Modal, so the UI thread waits here; set replies use this so the user sees the
            // outcome.
            MessageBox.Show(this.textBoxCurrentStatus.Text);
        }

        private void SetCurrentStatus(string message)
        {
            this.textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
        }

        /// <summary>
        /// The value after the first "=" of a reply such as "0SN=20260001".
        /// </summary>
        private static string ValueOf(CommResponse cr)
        {
            // With no "=", IndexOf gives -1, so the whole reply is returned: "0F" gives "0F", not
            // "F".
            return cr.sdi12Response.Substring(cr.sdi12Response.IndexOf('=') + 1).Trim();
        }

        /// <summary>
        /// The values of a reply as one comma-separated list: "0 S0=100 S1=200" and "0UDFC_D=100,200"
        /// both give "100,200".
        /// </summary>
        private static string ValuesOf(CommResponse cr)
        {
            // Substring(1) drops the one-character SDI-12 address; RemoveEmptyEntries absorbs the
            // leading space of "0 S0=100" and any double spaces.
            string[] items = cr.sdi12Response.Substring(1).Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < items.Length; i++)
            {
                // An item with no "=" is kept whole, because IndexOf -1 plus one gives 0.
                items[i] = items[i].Substring(items[i].IndexOf('=') + 1);
            }
            return string.Join(",", items);
        }

        /// <summary>
        /// Selects the list entry whose value is the number in the reply.
        /// </summary>
        private static void SelectValueOf(ComboBox comboBox, CommResponse cr)
        {
            int value;
            // A non-numeric value leaves the current selection as it is, rather than clearing it.
            if (int.TryParse(ValueOf(cr), out value))
            {
                comboBox.SelectedValue = value;
            }
        }

        public delegate void MessageHandler(MessageEventArgs e);

        public void Message(MessageEventArgs e)
        {
            // Every reply is counted, failed or not; only the failed ones also go to
            // IncreaseCommCountFail.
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
            // Each case below checks this flag; a failed read leaves its boxes unchanged, while a
            // failed set still queues its re-read.
            bool ok = cr.errorCode == ENUM_ERRORCODE.ERR_OK;

            // Only command codes handled below do anything; a reply with any other code is logged
            // and counted but changes no box.
            switch ((ENUM_COMMAND_SLABSENSE)cr.command)
            {
                case ENUM_COMMAND_SLABSENSE.GET_MSV:
                    if (!ok)
                    {
                        this.SetCurrentStatus(Resources.INFO_GET_MEASVALUE_FAIL + "\t" + cr.errorText);
                        break;
                    }
                    // Permittivity, temperature and EC, in this order: 0+25.3+21.5+1.52
                    string[] values = System.Text.RegularExpressions.Regex.Split(cr.sdi12Response.Substring(1), @"(?=[+-])");
                    // The split puts an empty string before the first sign, so "+25.3+21.5+1.52"
                    // gives four items and the readings start at index 1. Fewer than four items
                    // leaves the boxes untouched but still reports success.
                    if (values.Length > 3)
                    {
                        this.textBoxMsvEpsilon.Text = values[1];
                        this.textBoxMsvTemperature.Text = values[2];
                        this.textBoxMsvEC.Text = values[3];
                    }
                    this.SetCurrentStatus(Resources.INFO_GET_MEASVALUE_OK + "\t" + cr.errorText);
                    break;
                case ENUM_COMMAND_SLABSENSE.GET_ID:
                    if (!ok)
                    {
                        this.SetCurrentStatus(ResourcesMTSeries.INFO_READ_DEVICEID_FAIL + "\t" + cr.errorText);
                        break;
                    }
                    // The ID box gets the reply minus its address, so the 32-character text needed
                    // by Set identification can be edited in place.
                    this.textBoxSensorInfo.Text = cr.sdi12Response.Substring(1);
                    // The model check just below may replace this status with the sensor-config
                    // warning. Because Contains("") is always true, a model field of all spaces
                    // passes.
                    this.SetCurrentStatus(ResourcesMTSeries.INFO_READ_DEVICEID_OK + "\t" + cr.errorText);
                    // Columns 11 to 16 hold the model, which must match the chosen sensor type.
                    if (cr.sdi12Response.Length < 17 || !this.sensorTypeCode.ToString().Contains(cr.sdi12Response.Substring(11, 6).Trim()))
                    {
                        this.SetCurrentStatus(ResourcesMTSeries.INFO_USE_PROPER_SENSOR_CONFIG + "\t" + cr.errorText);
                    }
                    break;
                case ENUM_COMMAND_SLABSENSE.SET_PRODINFO:
                    // Re-reads the ID so the box shows what the device actually stored.
                    this.SetCurrentStatusAndShowMessage((ok ? "设置设备标识成功" : "设置设备标识失败") + "\t" + cr.errorText);
                    this.GetID();
                    break;
                case ENUM_COMMAND_SLABSENSE.SET_DEBUGEABLE:
                    // Status only, with no popup and no follow-up read.
                    this.SetCurrentStatus((ok ? "设置解锁成功" : "设置解锁失败") + "\t" + cr.errorText);
                    break;
                case ENUM_COMMAND_SLABSENSE.GET_ALLCALIB:
                    this.SetCurrentStatus((ok ? "读取标定值成功" : "读取标定值失败") + "\t" + cr.errorText);
                    if (ok)
                    {
                        // Name=value pairs after the address: 0 CM0=100 CM1=3000 CE0=100 CE1=3000
                        foreach (string nameValue in cr.sdi12Response.Substring(1).Split(' '))
                        {
                            // A token without "=" gives one part and is skipped, so stray text
                            // between pairs is ignored.
                            string[] nv = nameValue.Trim().Split('=');
                            if (nv.Length < 2)
                            {
                                continue;
                            }
                            // Names other than these four are ignored; each found name overwrites
                            // its box, so a repeated name leaves the last value.
                            switch (nv[0])
                            {
                                case "CM0":
                                    this.textBoxCalibMoisture0.Text = nv[1];
                                    break;
                                case "CM1":
                                    this.textBoxCalibMoisture1.Text = nv[1];
                                    break;
                                case "CE0":
                                    this.textBoxCalibEC0.Text = nv[1];
                                    break;
                                case "CE1":
                                    this.textBoxCalibEC1.Text = nv[1];
                                    break;
                            }
                        }
                    }
                    break;
                case ENUM_COMMAND_SLABSENSE.SET_CALIB_MOISTURE0:
                case ENUM_COMMAND_SLABSENSE.SET_CALIB_MOISTURE1:
                case ENUM_COMMAND_SLABSENSE.SET_CALIB_EC0:
                case ENUM_COMMAND_SLABSENSE.SET_CALIB_EC1:
                    this.SetCurrentStatusAndShowMessage((ok ? "设置标定值成功" : "设置标定值失败") + "\t" + cr.errorText);
                    // All four calibration points come back in one GET_ALLCALIB reply, so one read
                    // refreshes every box.
                    this.GetAllCalib();
                    break;
                case ENUM_COMMAND_SLABSENSE.GET_TEMPUNIT:
                    this.SetCurrentStatus((ok ? ResourcesMTSeries.INFO_GET_TEMPUNIT_OK : ResourcesMTSeries.INFO_GET_TEMPUNIT_FAIL) + "\t" + cr.errorText);
                    if (ok)
                    {
                        // Only an exact "F" gives Fahrenheit; any other value, even "f" or "0F"
                        // when no "=" is present, selects Celsius.
                        this.comboBoxTempUnit.SelectedValue = "F".Equals(ValueOf(cr)) ? MTSDIDataModel.CONST_TEMPUNIT_F : MTSDIDataModel.CONST_TEMPUNIT_C;
                    }
                    break;
                case ENUM_COMMAND_SLABSENSE.SET_TEMPUNIT:
                    this.SetCurrentStatusAndShowMessage((ok ? ResourcesMTSeries.INFO_SET_TEMPUNIT_OK : ResourcesMTSeries.INFO_SET_TEMPUNIT_FAIL) + "\t" + cr.errorText);
                    this.GetTempUnit();
                    break;
                case ENUM_COMMAND_SLABSENSE.GET_TEMPOFFSET:
                    this.SetCurrentStatus((ok ? ResourcesMTSeries.INFO_GET_TEMPOFFSET_OK : ResourcesMTSeries.INFO_GET_TEMPOFFSET_FAIL) + "\t" + cr.errorText);
                    if (ok)
                    {
                        this.textBoxTOffset.Text = ValueOf(cr);
                    }
                    break;
                case ENUM_COMMAND_SLABSENSE.SET_TEMPOFFSET:
                    this.SetCurrentStatusAndShowMessage((ok ? ResourcesMTSeries.INFO_SET_TEMPOFFSET_OK : ResourcesMTSeries.INFO_SET_TEMPOFFSET_FAIL) + "\t" + cr.errorText);
                    // The read-back goes through GetValue directly, which does not check that the
                    // worker is running; a worker exists while replies still arrive.
                    this.GetValue(ENUM_COMMAND_SLABSENSE.GET_TEMPOFFSET);
                    break;
                case ENUM_COMMAND_SLABSENSE.GET_EPSILONOFFSET:
                    this.SetCurrentStatus((ok ? ResourcesMTSeries.INFO_GET_EPSILONOFFSET_OK : ResourcesMTSeries.INFO_GET_EPSILONOFFSET_FAIL) + "\t" + cr.errorText);
                    if (ok)
                    {
                        this.textBoxEpsilonOffset.Text = ValueOf(cr);
                    }
                    break;
                case ENUM_COMMAND_SLABSENSE.SET_EPSILONOFFSET:
                    this.SetCurrentStatusAndShowMessage((ok ? ResourcesMTSeries.INFO_SET_EPSILONOFFSET_OK : ResourcesMTSeries.INFO_SET_EPSILONOFFSET_FAIL) + "\t" + cr.errorText);
                    this.GetValue(ENUM_COMMAND_SLABSENSE.GET_EPSILONOFFSET);
                    break;
                case ENUM_COMMAND_SLABSENSE.GET_SUBSTRATETYPE:
                    this.SetCurrentStatus((ok ? ResourcesMTSeries.INFO_GET_SUBSTRATETYPE_OK : ResourcesMTSeries.INFO_GET_SUBSTRATETYPE_FAIL) + "\t" + cr.errorText);
                    if (ok)
                    {
                        this.textBoxSubstrateType.Text = ValueOf(cr);
                    }
                    break;
                case ENUM_COMMAND_SLABSENSE.SET_SUBSTRATETYPE:
                    this.SetCurrentStatusAndShowMessage((ok ? ResourcesMTSeries.INFO_SET_SUBSTRATETYPE_OK : ResourcesMTSeries.INFO_SET_SUBSTRATETYPE_FAIL) + "\t" + cr.errorText);
                    this.GetValue(ENUM_COMMAND_SLABSENSE.GET_SUBSTRATETYPE);
                    break;
                case ENUM_COMMAND_SLABSENSE.GET_SENSORTYPE:
                    this.SetCurrentStatus((ok ? "读取传感器类型成功" : "读取传感器类型失败") + "\t" + cr.errorText);
                    if (ok)
                    {
                        // The selection is by value, so the reply must carry the same integer the
                        // list entries hold.
                        SelectValueOf(this.comboBoxSensorType, cr);
                    }
                    break;
                case ENUM_COMMAND_SLABSENSE.SET_SENSORTYPE:
                    this.SetCurrentStatusAndShowMessage((ok ? "设置传感器类型成功" : "设置传感器类型失败") + "\t" + cr.errorText);
                    this.GetValue(ENUM_COMMAND_SLABSENSE.GET_SENSORTYPE);
                    break;
                case ENUM_COMMAND_SLABSENSE.GET_EPUDFCALIBMETHOD:
                    this.SetCurrentStatus((ok ? "读取标定方法成功" : "读取标定方法失败") + "\t" + cr.errorText);
                    if (ok)
                    {
                        SelectValueOf(this.comboBoxEpsilonCalibMethod, cr);
                    }
                    break;
                case ENUM_COMMAND_SLABSENSE.SET_EPUDFCALIBMETHOD:
                    this.SetCurrentStatusAndShowMessage((ok ? "设置标定方法成功" : "设置标定方法失败") + "\t" + cr.errorText);
                    this.GetValue(ENUM_COMMAND_SLABSENSE.GET_EPUDFCALIBMETHOD);
                    break;
                case ENUM_COMMAND_SLABSENSE.GET_ECVWCCOMPEN:
                    this.SetCurrentStatus((ok ? "读取EC/VWC补偿成功" : "读取EC/VWC补偿失败") + "\t" + cr.errorText);
                    if (ok)
                    {
                        // Only an exact "1" ticks the box; "0" or anything else clears it.
                        this.checkBoxECVWCCompEn.Checked = "1".Equals(ValueOf(cr));
                    }
                    break;
                case ENUM_COMMAND_SLABSENSE.SET_ECVWCCOMPEN:
                    this.SetCurrentStatusAndShowMessage((ok ? "设置EC/VWC补偿成功" : "设置EC/VWC补偿失败") + "\t" + cr.errorText);
                    this.GetValue(ENUM_COMMAND_SLABSENSE.GET_ECVWCCOMPEN);
                    break;
                case ENUM_COMMAND_SLABSENSE.GET_EPUDFCALIBDIVRAWAD:
                case ENUM_COMMAND_SLABSENSE.GET_ECVWCCOMPDIVEC:
                case ENUM_COMMAND_SLABSENSE.GET_VWCUDFCALIBDIVEP:
                    this.SetCurrentStatus((ok ? "读取自定义标定分段点成功" : "读取自定义标定分段点失败") + "\t" + cr.errorText);
                    if (ok)
                    {
                        // The three division reads share one case; the command code picks the
                        // target box, and anything not matched by the first two goes to the VWC
                        // box.
                        TextBox divisions = (ENUM_COMMAND_SLABSENSE)cr.command == ENUM_COMMAND_SLABSENSE.GET_EPUDFCALIBDIVRAWAD ? this.textBoxEpsilonCalibDiv
                            : (ENUM_COMMAND_SLABSENSE)cr.command == ENUM_COMMAND_SLABSENSE.GET_ECVWCCOMPDIVEC ? this.textBoxECVWCCompDiv : this.textBoxVWCCalibDiv;
                        divisions.Text = ValuesOf(cr);
                    }
                    break;
                case ENUM_COMMAND_SLABSENSE.GET_EPUDFCALIBCOFF:
                case ENUM_COMMAND_SLABSENSE.GET_ECVWCCOMPCOFF:
                case ENUM_COMMAND_SLABSENSE.GET_VWCUDFCALIBCOFF:
                    this.SetCurrentStatus((ok ? "读取自定义标定分系数成功" : "读取自定义标定分段系数失败") + "\t" + cr.errorText);
                    if (ok)
                    {
                        // The request's own parameter ("0".."3") tells the row.
                        TextBox[] rows = (ENUM_COMMAND_SLABSENSE)cr.command == ENUM_COMMAND_SLABSENSE.GET_EPUDFCALIBCOFF ? this.arrayEpsilonCalibCoff
                            : (ENUM_COMMAND_SLABSENSE)cr.command == ENUM_COMMAND_SLABSENSE.GET_ECVWCCOMPCOFF ? this.arrayECVWCCompCoff : this.arrayVWCCalibCoff;
                        // The row comes from the parameter of the request this reply answers, not
                        // from the reply text, so request "2" fills element 2. A parameter outside
                        // 0 to 3 or not a number throws here and is dropped by the catch in
                        // _subthread_MessageSend.
                        rows[int.Parse(cr.sdi12CommandParams)].Text = ValuesOf(cr);
                    }
                    break;
                case ENUM_COMMAND_SLABSENSE.SET_EPUDFCALIBDIVRAWAD:
                case ENUM_COMMAND_SLABSENSE.SET_ECVWCCOMPDIVEC:
                case ENUM_COMMAND_SLABSENSE.SET_VWCUDFCALIBDIVEP:
                    // Table sets are not read back; use the matching Get button to see what the
                    // device holds.
                    this.SetCurrentStatus((ok ? "设置自定义标定分段点成功" : "设置自定义标定分段点失败") + "\t" + cr.errorText);
                    break;
                case ENUM_COMMAND_SLABSENSE.SET_EPUDFCALIBCOFF:
                case ENUM_COMMAND_SLABSENSE.SET_ECVWCCOMPCOFF:
                case ENUM_COMMAND_SLABSENSE.SET_VWCUDFCALIBCOFF:
                    // A table write sends four coefficient rows, so a full write produces four of
                    // these statuses, one per row.
                    this.SetCurrentStatus((ok ? "设置自定义标定分系数成功" : "设置自定义标定分系数失败") + "\t" + cr.errorText);
                    break;
                case ENUM_COMMAND_SLABSENSE.GET_SN:
                    this.SetCurrentStatus((ok ? Resources.INFO_GET_USERSN_OK : Resources.INFO_GET_USERSN_FAIL) + "\t" + cr.errorText);
                    if (ok)
                    {
                        this.textBoxSN.Text = ValueOf(cr);
                    }
                    break;
                case ENUM_COMMAND_SLABSENSE.SET_SN:
                    this.SetCurrentStatusAndShowMessage((ok ? Resources.INFO_SET_USERSN_OK : Resources.INFO_SET_USERSN_FAIL) + "\t" + cr.errorText);
                    this.GetSN();
                    break;
                case ENUM_COMMAND_SLABSENSE.GET_ADIEN:
                    this.SetCurrentStatus((ok ? Resources.INFO_GET_ADIEN_OK : Resources.INFO_GET_ADIEN_FAIL) + "\t" + cr.errorText);
                    if (ok)
                    {
                        SelectValueOf(this.comboBoxADI, cr);
                    }
                    break;
                case ENUM_COMMAND_SLABSENSE.SET_ADIEN:
                    this.SetCurrentStatusAndShowMessage((ok ? Resources.INFO_SET_ADIEN_OK : Resources.INFO_SET_ADIEN_FAIL) + "\t" + cr.errorText);
                    this.GetValue(ENUM_COMMAND_SLABSENSE.GET_ADIEN);
                    break;
                case ENUM_COMMAND_SLABSENSE.SET_ADDRESS:
                    this.SetCurrentStatusAndShowMessage((ok ? ResourcesMTSeries.INFO_SET_SDI12ADDRESS_OK : ResourcesMTSeries.INFO_SET_SDI12ADDRESS_FAIL) + "\t" + cr.errorText);
                    if (ok)
                    {
                        // The reply itself becomes the address, so later requests and the
                        // parameters box use the new address.
                        this.deviceCommParams.sdi12Address = cr.sdi12Response;
                        this.setCommParams();
                    }
                    break;
                case ENUM_COMMAND_SLABSENSE.GET_ADDRESS:
                    this.SetCurrentStatus((ok ? ResourcesMTSeries.INFO_GET_SDI12ADDRESS_OK : ResourcesMTSeries.INFO_GET_SDI12ADDRESS_FAIL) + "\t" + cr.errorText);
                    if (ok)
                    {
                        // The whole reply goes into the box, with no "=" parsing as the other
                        // reads use.
                        this.textBoxAddress.Text = cr.sdi12Response;
                    }
                    break;
            }
        }

        private void setCommParams()
        {
            string format = Resources.INFO_DEVICE_COMM_INFO;
            // The arguments follow the order of INFO_DEVICE_COMM_INFO's placeholders: address,
            // protocol, port, baud rate, data bits, parity and stop bits; the enum values are cast
            // to int for the lookup.
            this.textBoxCommParams.Text = string.Format(format, deviceCommParams.sdi12Address, NameOf(Constant.commProtocol, deviceCommParams.commProtocol),
                deviceCommParams.commPort, NameOf(Constant.commBaudrate, deviceCommParams.commBaudrate), NameOf(Constant.commDatabits, deviceCommParams.commDatabits),
                NameOf(Constant.commParity, (int)deviceCommParams.commParity), NameOf(Constant.commStopbits, (int)deviceCommParams.commStopbits));
        }

        /// <summary>
        /// The name of the list entry with the value, or the value itself when no entry has it.
        /// </summary>
        private static string NameOf(System.Collections.ArrayList list, int value)
        {
            // The list is walked in order and the first entry with the value wins; every element
            // must be a DataItem or the cast throws.
            foreach (DataItem item in list)
            {
                if (item.value == value)
                {
                    return item.name;
                }
            }
            // For example, a baud rate of 9600 with no entry for it is shown as "9600".
            return value.ToString();
        }

        private void AddUserRequest(ENUM_COMMAND_SLABSENSE command, string param)
        {
            CommRequest request = new CommRequest();
            request.command = (int)command;
            request.sdi12CommandParams = param;
            // Throws if no worker exists; the click handlers guard with CheckRunning, and Start
            // queues only after creating commService.
            this.commService.AddUserRequest(request);
        }

        /// <summary>
        /// Every button needs a running worker; this shows INFO_COMM_NOT_STARTED otherwise.
        /// </summary>
        private bool CheckRunning()
        {
            // Checked again for the result; the popup is the only feedback to the clicking user.
            if (!this.IsRunning())
            {
                MessageBox.Show(Resources.INFO_COMM_NOT_STARTED);
            }
            return this.IsRunning();
        }

        /// <summary>
        /// Queues a read that takes no parameter.
        /// </summary>
        private void GetValue(ENUM_COMMAND_SLABSENSE command)
        {
            // The empty string is sent as the parameter, which is what the worker receives for a
            // no-argument read.
            AddUserRequest(command, "");
        }

        /// <summary>
        /// Queues a set when the text is a number from min to max; otherwise shows the messages.
        /// </summary>
        private void SetNumber(ENUM_COMMAND_SLABSENSE command, TextBox textBox, float min, float max, string rangeMessage, string errorMessage)
        {
            if (!CheckRunning())
            {
                return;
            }
            // The trimmed text is sent as typed, not the parsed number, so "+2.50" goes out as
            // "+2.50".
            string text = textBox.Text.Trim();
            float value;
            // float.TryParse uses the current culture, so the decimal separator follows the user's
            // settings.
            if (!float.TryParse(text, out value))
            {
                MessageBox.Show(errorMessage);
                return;
            }
            // Both ends count as inside: for the temperature offset, -10 and 10 are accepted and
            // 10.5 shows the range message.
            if (value > max || value < min)
            {
                MessageBox.Show(rangeMessage);
                return;
            }
            // No check is done here on the reply; the SET case in Message shows the outcome and
            // queues the read-back.
            AddUserRequest(command, text);
        }

        /// <summary>
        /// Reads the divisions and then each row of coefficients of one user calibration.
        /// </summary>
        private void GetCalibTable(ENUM_COMMAND_SLABSENSE getDivisions, ENUM_COMMAND_SLABSENSE getCoefficients)
        {
            if (!CheckRunning())
            {
                return;
            }
            // One division read and then four coefficient reads, parameters "0" to "3", five
            // requests in all.
            GetValue(getDivisions);
            for (int i = 0; i < 4; i++)
            {
                AddUserRequest(getCoefficients, i.ToString());
            }
        }

        /// <summary>
        /// Writes the five divisions (numbers in increasing order) and then each row of four
        /// coefficients, in the form the MT series uses ("+1.5E+00"). A value that is no number, or
        /// divisions out of order, show INFO_DATAFORMAT_ERROR and nothing is sent.
        /// </summary>
        private void SetCalibTable(ENUM_COMMAND_SLABSENSE setDivisions, string divisionsPrefix, TextBox divisions,
            ENUM_COMMAND_SLABSENSE setCoefficients, string rowSeparator, TextBox[] rows)
        {
            if (!CheckRunning())
            {
                return;
            }
            // Rows are built into this array first so that nothing is queued unless every row
            // parses.
            string[] coefficients = new string[rows.Length];
            try
            {
                // Splitting on ',' alone means spaces between numbers are handled by the Trim
                // below and removed when sending.
                string[] items = divisions.Text.Split(',');
                // Starting from the lowest double lets any first value pass; each next one must be
                // strictly larger, so "1,2,2,3,4" fails.
                double previous = double.MinValue;
                foreach (string item in items)
                {
                    double value = double.Parse(item.Trim());
                    // Throwing reuses the catch below, so an order error and a parse error give
                    // the same message.
                    if (value <= previous)
                    {
                        throw new FormatException();
                    }
                    previous = value;
                }
                // The count is checked after the order check, so "1,2,3" fails here even though it
                // is in order.
                if (items.Length != 5)
                {
                    throw new FormatException();
                }
                for (int i = 0; i < rows.Length; i++)
                {
                    // Each row must hold exactly four values; "1,2,3" or "1,2,3,4,5" rejects the
                    // whole table.
                    string[] row = rows[i].Text.Split(',');
                    if (row.Length != 4)
                    {
                        throw new FormatException();
                    }
                    for (int j = 0; j < row.Length; j++)
                    {
                        // The three format sections handle positive, negative and zero. 1.5 gives
                        // "+1.5E+00", 1 gives "+1E+00" because the decimal point is dropped when
                        // no fraction digits show, -0.25 gives "-2.5E-01", and 0 gives
                        // "+0.0000000E+00".
                        row[j] = float.Parse(row[j].Trim()).ToString("+#.#######E+00;-#.#######E+00;+0.0000000E+00");
                    }
                    // The row number and separator come first: with separator "_", row 0 becomes
                    // "0_+1.5E+00,...".
                    coefficients[i] = i + rowSeparator + string.Join(",", row);
                }
            }
            catch (Exception)
            {
                // Catches FormatException and the overflow or null errors of Parse too, so any bad
                // box cancels the whole write.
                MessageBox.Show(ResourcesMTSeries.INFO_DATAFORMAT_ERROR);
                return;
            }
            // The divisions are sent as typed, without reformatting, minus spaces and after the
            // prefix: "D_" and "2, 10,20,40,80" give "D_2,10,20,40,80".
            AddUserRequest(setDivisions, divisionsPrefix + divisions.Text.Replace(" ", ""));
            foreach (string row in coefficients)
            {
                AddUserRequest(setCoefficients, row);
            }
        }

        private void GetID()
        {
            GetValue(ENUM_COMMAND_SLABSENSE.GET_ID);
        }

        private void GetMSV()
        {
            // No parameter is set; the request goes through AddCommonRequest instead of the user
            // request path the other reads use.
            CommRequest request = new CommRequest();
            request.command = (int)ENUM_COMMAND_SLABSENSE.GET_MSV;
            this.commService.AddCommonRequest(request);
        }

        private void buttonSetSensorInfo_Click(object sender, EventArgs e)
        {
            if (!CheckRunning())
            {
                return;
            }
            // Length is counted after trimming, so leading or trailing spaces are not part of the
            // 32.
            string sensorInfo = this.textBoxSensorInfo.Text.Trim();
            // The identification after the address is 32 characters, as the other screens send it.
            if (sensorInfo.Length != 32)
            {
                MessageBox.Show(ResourcesMTSeries.INFO_DATAFORMAT_ERROR);
                return;
            }
            AddUserRequest(ENUM_COMMAND_SLABSENSE.SET_PRODINFO, sensorInfo);
        }

        private void buttonUnlock_Click(object sender, EventArgs e)
        {
            if (CheckRunning())
            {
                // Sent with an empty parameter through the read helper; its reply only sets the
                // status.
                GetValue(ENUM_COMMAND_SLABSENSE.SET_DEBUGEABLE);
            }
        }

        private void GetAllCalib()
        {
            GetValue(ENUM_COMMAND_SLABSENSE.GET_ALLCALIB);
        }

        private void buttonGetCalib_Click(object sender, EventArgs e)
        {
            if (CheckRunning())
            {
                GetAllCalib();
            }
        }

        /// <summary>
        /// A calibration point is a whole number from -32768 to 32767, as the worker sends it.
        /// </summary>
        private void SetCalib(ENUM_COMMAND_SLABSENSE command, TextBox textBox)
        {
            short value;
            if (CheckRunning())
            {
                // short.TryParse limits the value; "40000" fails and shows the data-format
                // message.
                if (short.TryParse(textBox.Text.Trim(), out value))
                {
                    // The number is sent in normal form: "+0100" goes out as "100".
                    AddUserRequest(command, value.ToString());
                }
                else
                {
                    MessageBox.Show(ResourcesMTSeries.INFO_DATAFORMAT_ERROR);
                }
            }
        }

        private void buttonSetCalibMoisture0_Click(object sender, EventArgs e)
        {
            SetCalib(ENUM_COMMAND_SLABSENSE.SET_CALIB_MOISTURE0, this.textBoxCalibMoisture0);
        }

        private void buttonSetCalibMoisture1_Click(object sender, EventArgs e)
        {
            SetCalib(ENUM_COMMAND_SLABSENSE.SET_CALIB_MOISTURE1, this.textBoxCalibMoisture1);
        }

        private void buttonSetCalibEC0_Click(object sender, EventArgs e)
        {
            SetCalib(ENUM_COMMAND_SLABSENSE.SET_CALIB_EC0, this.textBoxCalibEC0);
        }

        private void buttonSetCalibEC1_Click(object sender, EventArgs e)
        {
            SetCalib(ENUM_COMMAND_SLABSENSE.SET_CALIB_EC1, this.textBoxCalibEC1);
        }

        private void GetSN()
        {
            GetValue(ENUM_COMMAND_SLABSENSE.GET_SN);
        }

        private void buttonGetSN_Click(object sender, EventArgs e)
        {
            if (CheckRunning())
            {
                GetSN();
            }
        }

        private void buttonSetSN_Click(object sender, EventArgs e)
        {
            if (CheckRunning())
            {
                // 右边补空格
                AddUserRequest(ENUM_COMMAND_SLABSENSE.SET_SN, this.textBoxSN.Text.Trim().PadRight(8, ' '));
            }
        }

        private void GetAddress()
        {
            // The address box's current text goes out as the parameter; the reply then overwrites
            // that box.
            AddUserRequest(ENUM_COMMAND_SLABSENSE.GET_ADDRESS, this.textBoxAddress.Text.Trim());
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
                // The reply to this request becomes the new working address in the SET_ADDRESS
                // case of Message.
                AddUserRequest(ENUM_COMMAND_SLABSENSE.SET_ADDRESS, this.textBoxAddress.Text.Trim());
            }
        }

        private void GetTempUnit()
        {
            GetValue(ENUM_COMMAND_SLABSENSE.GET_TEMPUNIT);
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
                // The selected value must box an int, because the cast throws otherwise; any value
                // other than the Fahrenheit constant sends "C".
                AddUserRequest(ENUM_COMMAND_SLABSENSE.SET_TEMPUNIT, (int)this.comboBoxTempUnit.SelectedValue == MTSDIDataModel.CONST_TEMPUNIT_F ? "F" : "C");
            }
        }

        private void buttonGetTOffset_Click(object sender, EventArgs e)
        {
            if (CheckRunning())
            {
                GetValue(ENUM_COMMAND_SLABSENSE.GET_TEMPOFFSET);
            }
        }

        private void buttonSetTOffset_Click(object sender, EventArgs e)
        {
            // The offset is allowed from -10 to 10, both ends included.
            SetNumber(ENUM_COMMAND_SLABSENSE.SET_TEMPOFFSET, this.textBoxTOffset, -10f, 10f,
                ResourcesMTSeries.VALIDATE_TEMPOFFSET_RANGE1, ResourcesMTSeries.VALIDATE_TEMPOFFSET_ERROR1);
        }

        private void buttonGetEpsilonOffset_Click(object sender, EventArgs e)
        {
            if (CheckRunning())
            {
                GetValue(ENUM_COMMAND_SLABSENSE.GET_EPSILONOFFSET);
            }
        }

        private void buttonSetEpsilonOffset_Click(object sender, EventArgs e)
        {
            // The permittivity offset is allowed from -1 to 1, both ends included.
            SetNumber(ENUM_COMMAND_SLABSENSE.SET_EPSILONOFFSET, this.textBoxEpsilonOffset, -1f, 1f,
                ResourcesMTSeries.VALIDATE_EPSILONOFFSET_RANGE, ResourcesMTSeries.VALIDATE_EPSILONOFFSET_ERROR);
        }

        private void buttonGetSubstrateType_Click(object sender, EventArgs e)
        {
            if (CheckRunning())
            {
                GetValue(ENUM_COMMAND_SLABSENSE.GET_SUBSTRATETYPE);
            }
        }

        private void buttonSetSubstrateType_Click(object sender, EventArgs e)
        {
            if (CheckRunning())
            {
                // Sent as typed after trimming, with no number or range check.
                AddUserRequest(ENUM_COMMAND_SLABSENSE.SET_SUBSTRATETYPE, this.textBoxSubstrateType.Text.Trim());
            }
        }

        private void buttonGetSensorType_Click(object sender, EventArgs e)
        {
            if (CheckRunning())
            {
                GetValue(ENUM_COMMAND_SLABSENSE.GET_SENSORTYPE);
            }
        }

        private void buttonSetSensorType_Click(object sender, EventArgs e)
        {
            if (CheckRunning() && this.comboBoxSensorType.SelectedValue != null)
            {
                // The selected value's ToString is sent, so the list values must be in the form
                // the device expects.
                AddUserRequest(ENUM_COMMAND_SLABSENSE.SET_SENSORTYPE, this.comboBoxSensorType.SelectedValue.ToString());
            }
        }

        private void buttonGetADIEN_Click(object sender, EventArgs e)
        {
            if (CheckRunning())
            {
                GetValue(ENUM_COMMAND_SLABSENSE.GET_ADIEN);
            }
        }

        private void buttonSetADIEN_Click(object sender, EventArgs e)
        {
            if (CheckRunning() && this.comboBoxADI.SelectedValue != null)
            {
                AddUserRequest(ENUM_COMMAND_SLABSENSE.SET_ADIEN, this.comboBoxADI.SelectedValue.ToString());
            }
        }

        private void buttonGetEpsilonCalibMethod_Click(object sender, EventArgs e)
        {
            if (CheckRunning())
            {
                GetValue(ENUM_COMMAND_SLABSENSE.GET_EPUDFCALIBMETHOD);
            }
        }

        private void buttonSetEpsilonCalibMethod_Click(object sender, EventArgs e)
        {
            if (CheckRunning() && this.comboBoxEpsilonCalibMethod.SelectedValue != null)
            {
                AddUserRequest(ENUM_COMMAND_SLABSENSE.SET_EPUDFCALIBMETHOD, this.comboBoxEpsilonCalibMethod.SelectedValue.ToString());
            }
        }

        private void buttonGetEpsilonCalib_Click(object sender, EventArgs e)
        {
            GetCalibTable(ENUM_COMMAND_SLABSENSE.GET_EPUDFCALIBDIVRAWAD, ENUM_COMMAND_SLABSENSE.GET_EPUDFCALIBCOFF);
        }

        private void buttonSetEpsilonCalib_Click(object sender, EventArgs e)
        {
            // 0XSCD 100,200,300,400,500! then 0XSC0+1E+00,+0.0000000E+00,...!
            SetCalibTable(ENUM_COMMAND_SLABSENSE.SET_EPUDFCALIBDIVRAWAD, "", this.textBoxEpsilonCalibDiv,
                ENUM_COMMAND_SLABSENSE.SET_EPUDFCALIBCOFF, "", this.arrayEpsilonCalibCoff);
        }

        private void buttonGetECVWCCompEn_Click(object sender, EventArgs e)
        {
            if (CheckRunning())
            {
                GetValue(ENUM_COMMAND_SLABSENSE.GET_ECVWCCOMPEN);
            }
        }

        private void buttonSetECVWCCompEn_Click(object sender, EventArgs e)
        {
            if (CheckRunning())
            {
                // Checked sends "1" and unchecked "0", the same values the read case maps back.
                AddUserRequest(ENUM_COMMAND_SLABSENSE.SET_ECVWCCOMPEN, this.checkBoxECVWCCompEn.Checked ? "1" : "0");
            }
        }

        private void buttonGetECVWCComp_Click(object sender, EventArgs e)
        {
            GetCalibTable(ENUM_COMMAND_SLABSENSE.GET_ECVWCCOMPDIVEC, ENUM_COMMAND_SLABSENSE.GET_ECVWCCOMPCOFF);
        }

        private void buttonSetECVWCComp_Click(object sender, EventArgs e)
        {
            // 0XSEVCD 0.5,1,2,4,8! then 0XSEVC0+1E+00,...!
            SetCalibTable(ENUM_COMMAND_SLABSENSE.SET_ECVWCCOMPDIVEC, "", this.textBoxECVWCCompDiv,
                ENUM_COMMAND_SLABSENSE.SET_ECVWCCOMPCOFF, "", this.arrayECVWCCompCoff);
        }

        private void buttonGetVWCCalib_Click(object sender, EventArgs e)
        {
            GetCalibTable(ENUM_COMMAND_SLABSENSE.GET_VWCUDFCALIBDIVEP, ENUM_COMMAND_SLABSENSE.GET_VWCUDFCALIBCOFF);
        }

        private void buttonSetVWCCalib_Click(object sender, EventArgs e)
        {
            // 0XW_UDFC_D_2,10,20,40,80! then 0XW_UDFC_0_+1E+00,...!
            SetCalibTable(ENUM_COMMAND_SLABSENSE.SET_VWCUDFCALIBDIVEP, "D_", this.textBoxVWCCalibDiv,
                ENUM_COMMAND_SLABSENSE.SET_VWCUDFCALIBCOFF, "_", this.arrayVWCCalibCoff);
        }
    }
}
