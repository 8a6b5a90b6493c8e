/*
 * Hosts a WinForms panel that reads and writes the settings of one SDI-12 soil sensor through a
 * CommSrviceMTSDI worker. Start creates the service, runs its DoWork on a new thread and queues a
 * first batch of reads. After that, each button builds a CommRequest (a command code plus an
 * optional sdi12CommandParams string) and hands it to the service without waiting for an answer.
 * Replies come back on the worker thread as MessageSend events and are marshalled to the UI
 * thread, where Message picks a parser by command code and writes the parsed SDI-12 text into the
 * matching boxes. The sensorTypeCode given at construction decides the labels, how measurement
 * values are split, and the model string in the identification record. Two pieces of state tie the
 * steps together: commService, whose null or non-null value is the running flag, and
 * deviceCommParams, which Stop clears.
 */
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using Com.DrasaRen.SensorOneSetSDI12.Common;
using Com.DrasaRen.SensorOneSetSDI12.GUI;
using Com.DrasaRen.SensorOneSetSDI12.Properties;
using Com.DrasaRen.SensorOneSetSDI12.GUI.MTSDI;
using System.Threading;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace Com.DrasaRen.SensorOneSetSDI12.GUI.MT20A
{
    public partial class UCMT20A : MyUserControl, ICommController
    {
        /// <summary>
        /// Win32 GetFocus returns the handle of the window that has keyboard focus for the calling
        /// thread, or zero when there is none; GetFocusedControl maps that handle back to a
        /// WinForms control.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        static internal extern IntPtr GetFocus();


        #region properties
        /// <summary>
        /// Setting the property also rewrites the connection summary box. Writing the public field
        /// directly, as Stop does, skips that refresh unless setCommParams is called afterwards.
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
        /// Connection settings used to create the service. Null means none have been chosen, which
        /// makes Start open the settings dialog. Stop sets it back to null, so every restart asks
        /// again.
        /// </summary>
        public DeviceCommParams deviceCommParams = null;


        /// <summary>
        /// The worker that talks to the sensor. IsRunning tests only whether this is non-null, so
        /// every request path checks IsRunning before calling into it.
        /// </summary>
        private CommSrviceMTSDI commService = null;

        /// <summary>
        /// Both arrays are built in the Load handler. The first holds the five breakpoint boxes at
        /// indexes 0 to 4, matching reply names S0 to S4. The second holds four rows of four
        /// coefficient boxes: row n matches the coefficient request with parameter n, and column k
        /// matches reply name Ck. Both stay null until Load has run.
        /// </summary>
        TextBox[] arrayEpCalibSeg;
        TextBox[][] arrayEpCalibSegCoff;
        string title;
        /// <summary>
        /// Model code fixed by the second constructor. It chooses the title, the initial labels,
        /// how measurement replies are split, the model string in FillModInfo and the mismatch
        /// check on GET_ID replies.
        /// </summary>
        private ENUM_SENSOR_TYPECODE sensorTypeCode;

        private int ecUnit = MTSDIDataModel.ECUNIT_US_CM;
        private int saltUnit = MTSDIDataModel.SALTUNIT_MG_L;
        private int tdsUnit = MTSDIDataModel.TDSUNIT_MG_L;
        /// <summary>
        /// Running counter for FillModInfo, formatted as four digits. It counts from 0 up to 9998
        /// and then starts again at 0.
        /// </summary>
        private short serial_nbr = 0;

        /// <summary>
        /// Converts a calibrated VWC count to a permittivity. A cubic in the count gives the square
        /// root of epsilon, and that result is then squared. For a count of 3000 the cubic gives
        /// 77.949 - 187.2 + 158.28 - 43.39 = 5.639, so epsilon is about 31.80. Because of the
        /// squaring, a negative cubic result also gives a positive epsilon.
        /// </summary>
        private double caculateEpsilonFromCalibratedRawCountsVWC(double rawCountsVWC)
        {
            double epsilon2 = 2.887e-09 * Math.Pow(rawCountsVWC, 3) - 2.080e-5 * Math.Pow(rawCountsVWC, 2) + 0.05276 * Math.Pow(rawCountsVWC, 1) - 43.39;
            double epsilon = Math.Pow(epsilon2, 2);
            return epsilon;
        }
        #endregion

        #region constructors
        /// <summary>
        /// Parameterless form used by the designer. sensorTypeCode keeps the default value of its
        /// enum type and title stays null.
        /// </summary>
        public UCMT20A()
        {
            InitializeComponent();
            // Both constructors register the control with the process-wide CommPortManager
            // instance before any communication starts.
            CommPortManager.GetInstance().AddCloseableWindow(this);
		}

        /// <summary>
        /// Constructor for a known model. It sets sensorTypeCode and the localized title, and Load
        /// reads both later.
        /// </summary>
        public UCMT20A(ENUM_SENSOR_TYPECODE sensorTypeCode)
        {
            InitializeComponent();
            CommPortManager.GetInstance().AddCloseableWindow(this);
			this.sensorTypeCode = sensorTypeCode;
			// Takes the localized title from the main resource table; labelSensorType shows it
			// once Load runs.
			switch (sensorTypeCode)
            {
                case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_MT10A:
                    title = Resources.ResourceManager.GetString("INFO_TITLE_MT10A");
                    break;
                case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_MT20A:
                    title = Resources.ResourceManager.GetString("INFO_TITLE_MT20A");
                    break;
                case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_MT21A:
                    title = Resources.ResourceManager.GetString("INFO_TITLE_MT21A");
                    break;
                case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_MT22A:
                    title = Resources.ResourceManager.GetString("INFO_TITLE_MT22A");
                    break;
                case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_MT10B:
                    title = Resources.ResourceManager.GetString("INFO_TITLE_MT10B");
                    break;
                case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_MT20B:
                    title = Resources.ResourceManager.GetString("INFO_TITLE_MT20B");
                    break;          
                case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_MT22B:
                    title = Resources.ResourceManager.GetString("INFO_TITLE_MT22B");
                    break;
            }
        }
        #endregion

        #region component event handlers
        /// <summary>
        /// Stops every other registered controller first, makes sure connection settings exist,
        /// then starts the worker thread and queues the startup reads. If the settings dialog is
        /// cancelled, no service is created and the buttons stay as they were.
        /// </summary>
        private void buttonStartComm_Click(object sender, EventArgs e)
        {
            // not allow start communication if there is a user control running
            CommPortManager.GetInstance().StopAllCommController();
            // With no settings, the dialog decides. OK copies its settings in and refreshes the
            // summary; any other result leaves without creating a service.
            if (deviceCommParams == null)
            {
                FormDeviceCommParams f = new FormDeviceCommParams();
                if (System.Windows.Forms.DialogResult.OK == f.ShowDialog())
                {
                    deviceCommParams = f.deviceCommParams;
                    setCommParams();
                }
                else
                {
                    return;
                }
            }

            // Create CommServiceMTSDI and thread to run it
            commService = new CommSrviceMTSDI(deviceCommParams);
            // The handler is attached before the thread starts, so no reply can be raised without
            // a listener.
            commService.MessageSend += new CommSrviceMTSDI.MessageEventHandler(_subthread_MessageSend);
            Thread t = new Thread(commService.DoWork);
            // LANGUAGE_IDX 0 gives the worker a zh-CN UI culture and any other value gives en-US,
            // so resource lookups made on that thread follow the application language.
            int lang = Settings.Default.LANGUAGE_IDX;
            if (lang == 0)
            {
                t.CurrentUICulture = new System.Globalization.CultureInfo("zh-CN");
            }
            else
            {
                t.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
            }
            t.Name = "CommServiceMTSDI";
            t.Start();

            //synchronously wait for the thread become alive
            while (!t.IsAlive)
            {
            }

            // The six startup reads are only queued here; their answers arrive later through
            // Message.
            RefreshDeviceParams();

            buttonStartComm.Enabled = false;
            buttonStopComm.Enabled = true;
            // Marquee style shows activity while running; Stop and Load switch it back to Blocks.
            progressBar.Style = ProgressBarStyle.Marquee;
        }

        /// <summary>
        /// Queues identification, a measurement, the EC calibration block, the temperature offset,
        /// the temperature unit and the address, in that order. GET_MEASVALUE and GET_0XGEA go
        /// through AddCommonRequest and the rest through AddUserRequest. GetAddress shows a message
        /// instead of queueing when nothing is running.
        /// </summary>
        private void RefreshDeviceParams()
        {
            GetID();
            GetMSV();
            Get0XGEA();

            GetTempCalib();
            GetTempUnit();

            GetAddress();
        }

        private void buttonStopComm_Click(object sender, EventArgs e)
        {
            Stop();
        }

        /// <summary>
        /// Binds the four combo boxes, sets the idle button state, adapts the labels to the model
        /// and builds the text box arrays that the calibration parsers index. Message and the
        /// segment setters rely on those arrays, so they must not run before Load.
        /// </summary>
        private void UCMT20A_Load(object sender, EventArgs e)
        {
            // Each combo box binds a clone of the shared MTSDIDataModel list, showing Name and
            // storing Value. SelectedIndex -1 leaves it empty until a device reply selects an
            // entry; until then SelectedValue is null and the matching set handler sends nothing.
            comboBoxTempSensor.DataSource = MTSDIDataModel.tempSensor.Clone();
            comboBoxTempSensor.DisplayMember = "Name";
            comboBoxTempSensor.ValueMember = "Value";
            comboBoxTempSensor.SelectedIndex = -1;

            comboBoxSensorType.DataSource = MTSDIDataModel.sensorType.Clone();
            comboBoxSensorType.DisplayMember = "Name";
            comboBoxSensorType.ValueMember = "Value";
            comboBoxSensorType.SelectedIndex = -1;


            comboBoxTempUnit.DataSource = MTSDIDataModel.tempUnit.Clone();
            comboBoxTempUnit.DisplayMember = "Name";
            comboBoxTempUnit.ValueMember = "Value";
            comboBoxTempUnit.SelectedIndex = -1;

            comboBoxEpsilonCalibMethod.DataSource = MTSDIDataModel.epCalibMethod.Clone();
            comboBoxEpsilonCalibMethod.DisplayMember = "Name";
            comboBoxEpsilonCalibMethod.ValueMember = "Value";
            comboBoxEpsilonCalibMethod.SelectedIndex = -1;


            //initialize fields for ui
            //start stop communication button
            buttonStartComm.Enabled = true;
            buttonStopComm.Enabled = false;
            progressBar.Style = ProgressBarStyle.Blocks;

            //hide device type since we known where to use this control
            this.buttonGetSensorType.Visible = false;
            this.comboBoxSensorType.Visible = false;
            this.buttonSetSensorType.Visible = false;
            labelSensorType.Text = title;

            // Decides per model which measurement fields start blank or as "---" and which EC unit
            // is shown. The A codes with EC show ds/m or us/cm, the B codes show "---" with no
            // unit, and the two MT22 codes label the epsilon row REF. because their epsilon is
            // computed from counts in Message. Codes without a case keep the designer texts.
            switch (sensorTypeCode)
            {
                case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_MT10A:
                case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_MT20A:
                    textBoxCalibratedCountsVWC.Text = "---";
                    labelCalibRawCountVWC.Text = "";
                    textBoxEpsilon.Text = "";
                    labelEpsilon.Text = "";

                    textBoxEC.Text = "";
                    labelUnitEC.Text = "ds/m";
                    break;

                case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_MT10B:
                case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_MT20B:
                    textBoxCalibratedCountsVWC.Text = "---";
                    labelCalibRawCountVWC.Text = "";
                    textBoxEpsilon.Text = "";
                    labelEpsilon.Text = "";

                    textBoxEC.Text = "---";
                    labelUnitEC.Text = "";
                    break;

                case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_MT21A:
                    textBoxCalibratedCountsVWC.Text = "---";
                    labelCalibRawCountVWC.Text = "";
                    textBoxEpsilon.Text = "";
                    labelEpsilon.Text = "";

                    textBoxEC.Text = "";
                    labelUnitEC.Text = "us/cm";
                    break;

                case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_MT21B:
                    textBoxCalibratedCountsVWC.Text = "---";
                    labelCalibRawCountVWC.Text = "";
                    textBoxEpsilon.Text = "";
                    labelEpsilon.Text = "";

                    textBoxEC.Text = "---";
                    labelUnitEC.Text = "";
                    break;

                case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_MT22A:
                    textBoxCalibratedCountsVWC.Text = "";
                    labelCalibRawCountVWC.Text = "";
                    textBoxEpsilon.Text = "";
                    labelEpsilon.Text = "REF.";

                    textBoxEC.Text = "";
                    labelUnitEC.Text = "us/cm";                    
                    break;

                case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_MT22B:
                    textBoxCalibratedCountsVWC.Text = "";
                    labelCalibRawCountVWC.Text = "";
                    textBoxEpsilon.Text = "";
                    labelEpsilon.Text = "REF.";

                    textBoxEC.Text = "---";
                    labelUnitEC.Text = "";
                    break;
            }



            //module/sensor information
            groupBoxFactoryConfig.Visible = false;
            // The factory group and identification editing are hidden or disabled here, and
            // nothing in this class shows them again.
            textBoxSensorInfo.Enabled = false;
            textBoxSensorVersion.Enabled = false;
            buttonFillModInfo.Visible = false;
            buttonSetModInfo.Visible = false;

            // The index order here is the protocol mapping: arrayEpCalibSeg[i] pairs with Si, and
            // arrayEpCalibSegCoff[n][k] pairs with segment n, coefficient Ck. Reordering these
            // boxes changes which device value each box shows and sends.
            arrayEpCalibSeg = new TextBox[] { textBoxEpsilonCalibSeg0, textBoxEpsilonCalibSeg1, textBoxEpsilonCalibSeg2, textBoxEpsilonCalibSeg3, textBoxEpsilonCalibSeg4 };
            arrayEpCalibSegCoff = new TextBox[][]{
                new TextBox[] {textBoxEpCalibSeg01Coff0, textBoxEpCalibSeg01Coff1, textBoxEpCalibSeg01Coff2, textBoxEpCalibSeg01Coff3 },
                new TextBox[] {textBoxEpCalibSeg12Coff0, textBoxEpCalibSeg12Coff1, textBoxEpCalibSeg12Coff2, textBoxEpCalibSeg12Coff3 },
                new TextBox[] {textBoxEpCalibSeg23Coff0, textBoxEpCalibSeg23Coff1, textBoxEpCalibSeg23Coff2, textBoxEpCalibSeg23Coff3 },
                new TextBox[] {textBoxEpCalibSeg34Coff0, textBoxEpCalibSeg34Coff1, textBoxEpCalibSeg34Coff2, textBoxEpCalibSeg34Coff3 }};
        }
        #endregion

        #region communication subthread event handlers
        /// <summary>
        /// Runs on the worker thread. Invoke blocks the worker until Message has finished on the UI
        /// thread, so replies are handled one at a time and in arrival order.
        /// </summary>
        private void _subthread_MessageSend(object sender, MessageEventArgs e)
        {
            try
            {
                // main thread invoke message to let it safely update ui
                MessageHandler MessageHandlerDelegate = new MessageHandler(this.Message);
                this.Invoke(MessageHandlerDelegate, e);
            }
            catch (Exception ee)
            {
                // do nothing when this UCMT20A window is closed
            }
        }
        #endregion

        #region utility support methods
        /// <summary>
        /// Stamps the message with the local time, shows it in the status box, then opens a modal
        /// box with the same stamped text.
        /// </summary>
        private void SetCurrentStatusAndShowMessage(string message)
        {
            textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
            // MessageBox.Show blocks the UI thread until it is dismissed. Since the worker waits
            // inside Invoke, later replies queue up behind the open box.
            MessageBox.Show(textBoxCurrentStatus.Text);
        }
        private void SetCurrentStatus(string message)
        {
            textBoxCurrentStatus.Text = DateTime.Now + ": " + message;
        }
        #endregion

        #region message from subthread to update ui
        /// <summary>
        /// Updates UI by events received from communication thread. Support method for subthread_MessageSend().
        /// </summary>
        /// <param name="e"></param>
        public void Message(MessageEventArgs e)
        {
            // Every reply counts toward the total. A nonzero errorCode also counts as a failure
            // and turns the status box red; the colour stays until the next reply.
            IncreaseCommCountTotal();

            CommResponse r = e.commRespose;
            // The command stored in the response chooses the parser. Command codes with no case
            // below still update the counters and the colour.
            ENUM_COMMAND_MTSDI command = (ENUM_COMMAND_MTSDI)r.command;
            if (r.errorCode != 0)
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
                // Every case first logs the raw request and response, and parses only when
                // errorCode is zero.
                case ENUM_COMMAND_MTSDI.GET_MEASVALUE:
                    ShowSDI12CommLog("Request：  " + r.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + r.sdi12Response);
                    if (r.errorCode != 0)
                    {
                        string info = Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_FAIL");
                        SetCurrentStatus(info + "\t" + r.errorText);
                    }
                    else
                    {
                        string resp = r.sdi12Response;
                        // Picks signed numbers out of the SDI-12 value string; the leading address
                        // has no sign, so it is skipped. For "0+12.3+0.45+21.6" the matches are
                        // +12.3, +0.45 and +21.6, and Value keeps the sign.
                        Regex reg = new Regex("[+-]([0-9]{1,}\\.{0,}[0-9]{0,})");
                        MatchCollection mc = reg.Matches(resp);
                        int i = 0;
                        switch (sensorTypeCode)
                        {
                            case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_MT10A:
                            case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_MT20A:
                                // Three values in the order epsilon, EC, temperature; any extra
                                // matches are counted and ignored.
                                foreach (Match m in mc)
                                {
                                    if (i == 2)
                                    {
                                        textBoxMSVTemp.Text = m.Value;
                                    }
                                    if (i == 1)
                                    {
                                        textBoxEC.Text = m.Value;
                                    }
                                    if (i == 0)
                                    {
                                        textBoxEpsilon.Text = m.Value;
                                    }
                                    i++;
                                }
                                break;
                            case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_MT10B:
                            case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_MT20B:                                
                            case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_MT21B:
                                // These codes carry no EC: match 0 is epsilon and match 1 is
                                // temperature.
                                foreach (Match m in mc)
                                {
                                    if (i == 1)
                                    {
                                        textBoxMSVTemp.Text = m.Value;
                                    }
                                    if (i == 0)
                                    {
                                        textBoxEpsilon.Text = m.Value;
                                    }
                                    i++;
                                }
                                break;

                            case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_MT21A:
                                // MT21A orders its values epsilon, temperature, EC, which differs
                                // from the MT10A/MT20A order.
                                foreach (Match m in mc)
                                {
                                    if (i == 2)
                                    {
                                        textBoxEC.Text = m.Value;
                                    }
                                    if (i == 1)
                                    {
                                        textBoxMSVTemp.Text = m.Value;
                                    }
                                    if (i == 0)
                                    {
                                        textBoxEpsilon.Text = m.Value;
                                    }
                                    i++;
                                }
                                break;

                            case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_MT22A:
                                // For MT22A the first value is the calibrated VWC count. It is
                                // shown as it is, then parsed and converted to epsilon with two
                                // decimals, so "+3000" shows 31.80. A count that double.Parse
                                // rejects only raises the format warning and leaves epsilon
                                // unchanged.
                                foreach (Match m in mc)
                                {
                                    labelUnitEC.Text = "us/cm";
                                    if (i == 2)
                                    {                                        
                                        textBoxEC.Text = m.Value;
                                    }
                                    if (i == 1)
                                    {
                                        textBoxMSVTemp.Text = m.Value;
                                    }
                                    if (i == 0)
                                    {
                                        try
                                        {
                                            textBoxCalibratedCountsVWC.Text = m.Value;
                                            double rawCouonts = double.Parse(textBoxCalibratedCountsVWC.Text);
                                            double epsilon = caculateEpsilonFromCalibratedRawCountsVWC(rawCouonts);
                                            textBoxEpsilon.Text = string.Format("{0:0.00}", epsilon);
                                        }
                                        catch (Exception excp)
                                        {
                                            MessageBox.Show(ResourcesMTSeries.ResourceManager.GetString("INFO_DATAFORMAT_ERROR"));
                                        }
                                    }
                                    i++;
                                }
                                break;

                            case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_MT22B:
                                // Same count-to-epsilon conversion as MT22A, but only the count
                                // and the temperature are read.
                                foreach (Match m in mc)
                                {
                                    if (i == 1)
                                    {
                                        textBoxMSVTemp.Text = m.Value;
                                    }
                                    if (i == 0)
                                    {
                                        try
                                        {
                                            textBoxCalibratedCountsVWC.Text = m.Value;
                                            double rawCouonts = double.Parse(textBoxCalibratedCountsVWC.Text);
                                            double epsilon = caculateEpsilonFromCalibratedRawCountsVWC(rawCouonts);
                                            textBoxEpsilon.Text = string.Format("{0:0.00}", epsilon);
                                        }
                                        catch (Exception excp)
                                        {
                                            MessageBox.Show(ResourcesMTSeries.ResourceManager.GetString("INFO_DATAFORMAT_ERROR"));
                                        }
                                    }
                                    i++;
                                }
                                break;
                        }


                        // The success status comes from the main resource table, while other
                        // messages in this method come from ResourcesMTSeries or are literal text.
                        SetCurrentStatus(Resources.ResourceManager.GetString("INFO_GET_MEASVALUE_OK") + "\t" + r.errorText);
                    }
                    break;
                case ENUM_COMMAND_MTSDI.GET_ID:
                    ShowSDI12CommLog("Request：  " + r.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + r.sdi12Response);
                    if (r.errorCode != 0)
                    {
                        SetCurrentStatus(ResourcesMTSeries.ResourceManager.GetString("INFO_READ_DEVICEID_FAIL") + "\t" + r.errorText);
                    }
                    else
                    {
                        string resp = r.sdi12Response;
                        // The identification reply is fixed-width. After the one-character address
                        // come 2 characters of SDI-12 version, 8 of vendor, 6 of model and 3 of
                        // sensor version, and the rest is serial text. FillModInfo writes the same
                        // layout, so with version "6.1" the serial part is the 13 characters of
                        // date, counter and suffix.
                        string sdi12ver = resp.Substring(1, 2).Trim();
                        string vendorId = resp.Substring(3, 8).Trim();
                        string deviceType = resp.Substring(11, 6).Trim();
                        string sensorVersion = resp.Substring(17, 3).Trim();
                        string serialnbr = resp.Substring(20).Trim();

                        textBoxDeviceInfo.Text = string.Format("{0}-V{1} (SDI12-V{2}) SN:{3}", deviceType, sensorVersion, sdi12ver, serialnbr);
                        textBoxSensorVersion.Text = sensorVersion;
                        // Everything after the address goes back into the info box, in the same
                        // 32-character layout that SetModInfo checks.
                        textBoxSensorInfo.Text = resp.Substring(1);
                        SetCurrentStatus(ResourcesMTSeries.ResourceManager.GetString("INFO_READ_DEVICEID_OK") + "\t" + r.errorText);

                        // can check types are matched or not                     
                        if (!sensorTypeCode.ToString().Contains(deviceType.Trim()))
                        {
                            // Reached when the enum name, for example SENSOR_TYPECODE_MT20A, does
                            // not contain the trimmed model field. The status line is then
                            // overwritten with the warning to use the matching configuration.
                            SetCurrentStatus(ResourcesMTSeries.ResourceManager.GetString("INFO_USE_PROPER_SENSOR_CONFIG") + "\t" + r.errorText);
                        }
                    }
                    break;

                // A successful unlock queues the full startup read set again, so every displayed
                // value is read anew.
                case ENUM_COMMAND_MTSDI.SET_DEBUGEABLE:
                    ShowSDI12CommLog("Request：  " + r.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + r.sdi12Response);
                    if (r.errorCode != 0)
                    {
                        SetCurrentStatus("设置解锁失败" + "\t" + r.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("设置解锁成功" + "\t" + r.errorText);
                        RefreshDeviceParams();
                    }
                    break;
                // Calibration block for air and water. After dropping the first two characters,
                // the reply is a space-separated list of name=value pairs, such as "Air=1200
                // Water=2800". Known names fill their box and unknown names are ignored.
                case ENUM_COMMAND_MTSDI.GET_0XGMA:
                    ShowSDI12CommLog("Request：  " + r.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + r.sdi12Response);
                    if (r.errorCode != 0)
                    {
                        SetCurrentStatus("读取标定值失败" + "\t" + r.errorText);
                    }
                    else
                    {
                        string resp = r.sdi12Response;
                        // Substring(2) drops the address and the character after it before the
                        // reply is split into pairs.
                        resp = resp.Substring(2);
                        string[] nameValues = resp.Split(' ');
                        for (int i = 0; i < nameValues.Length; i++)
                        {
                            string nameValue = nameValues[i].Trim();
                            string[] nv = nameValue.Split('=');
                            string name = nv[0].Trim();
                            string value = nv[1].Trim();
                            if (name.Equals("Air"))
                            {
                                textBoxCalibAir.Text = value;
                            }
                            if (name.Equals("Water"))
                            {
                                textBoxCalibWater.Text = value;
                            }
                            if (name.Equals("RAd"))
                            {
                                textBoxFactoryRawAD.Text = value;
                            }
                            if (name.Equals("RAdC"))
                            {
                                textBoxRawAD.Text = value;
                            }


                            // Temp and TempNTC go to the two temperature sensor labels in the
                            // factory group.
                            if (name.Equals("Temp"))
                            {
                                labelDS18B20.Text = value;
                            }

                            if (name.Equals("TempNTC"))
                            {
                                labelNTC.Text = value;
                            }
                        }
                        SetCurrentStatus("读取标定值成功" + "\t" + r.errorText);
                    }
                    break;
                // EC calibration block in the same name=value layout. 1ds and 7ds fill the two EC
                // point boxes; RAd and RAdC fill the raw and calibrated count boxes.
                case ENUM_COMMAND_MTSDI.GET_0XGEA:
                    ShowSDI12CommLog("Request：  " + r.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + r.sdi12Response);
                    if (r.errorCode != 0)
                    {
                        SetCurrentStatus("读取标定值失败" + "\t" + r.errorText);
                    }
                    else
                    {
                        string resp = r.sdi12Response;
                        resp = resp.Substring(2);
                        string[] nameValues = resp.Split(' ');
                        for (int i = 0; i < nameValues.Length; i++)
                        {
                            string nameValue = nameValues[i].Trim();
                            string[] nv = nameValue.Split('=');
                            string name = nv[0].Trim();
                            string value = nv[1].Trim();
                            // A point box is skipped while it has keyboard focus, so a later read
                            // does not overwrite a value the user is still typing before pressing
                            // a direct-value set button.
                            if (name.Equals("1ds") && !textBoxECCalib0.Focused)
                            {
                                textBoxECCalib0.Text = value;
                            }
                            if (name.Equals("7ds") && !textBoxECCalib3.Focused)
                            {
                                textBoxECCalib3.Text = value;
                            }
                            if (name.Equals("RAd"))
                            {
                                textBoxECFactoryRawAD.Text = value;
                            }
                            if (name.Equals("RAdC"))
                            {
                                textBoxECFactoryRawADCalibed.Text = value;
                            }

                        }
                        SetCurrentStatus("读取标定值成功" + "\t" + r.errorText);
                    }
                    break;
                // The calibration set commands carry no value. On success they show a modal
                // confirmation as well as the status line; on failure they show only the status
                // line.
                case ENUM_COMMAND_MTSDI.SET_ENGCALIBAIR:
                    ShowSDI12CommLog("Request：  " + r.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + r.sdi12Response);
                    if (r.errorCode != 0)
                    {
                        SetCurrentStatus("设置空气标定失败" + "\t" + r.errorText);
                    }
                    else
                    {
                        MessageBox.Show("设置空气标定成功" + "\t");
                        SetCurrentStatus("设置空气标定成功" + "\t" + r.errorText);
                    }
                    break;
                case ENUM_COMMAND_MTSDI.SET_ENGCALIBWATER:
                    ShowSDI12CommLog("Request：  " + r.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + r.sdi12Response);
                    if (r.errorCode != 0)
                    {
                        SetCurrentStatus("设置纯净水标定失败" + "\t" + r.errorText);
                    }
                    else
                    {
                        MessageBox.Show("设置纯净水标定成功" + "\t");
                        SetCurrentStatus("设置纯净水标定成功" + "\t" + r.errorText);
                    }
                    break;
                case ENUM_COMMAND_MTSDI.SET_ENGCALIBEC0:
                    ShowSDI12CommLog("Request：  " + r.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + r.sdi12Response);
                    if (r.errorCode != 0)
                    {
                        SetCurrentStatus("设置EC0标定失败" + "\t" + r.errorText);
                    }
                    else
                    {
                        MessageBox.Show("设置EC0标定成功" + "\t");
                        SetCurrentStatus("设置EC0标定成功" + "\t" + r.errorText);
                    }
                    break;
                case ENUM_COMMAND_MTSDI.SET_ENGCALIBEC1:
                    ShowSDI12CommLog("Request：  " + r.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + r.sdi12Response);
                    if (r.errorCode != 0)
                    {
                        SetCurrentStatus("设置EC1标定失败" + "\t" + r.errorText);
                    }
                    else
                    {
                        MessageBox.Show("设置EC1标定成功" + "\t");
                        SetCurrentStatus("设置EC1标定成功" + "\t" + r.errorText);
                    }
                    break;
                // The direct-value variants also append the raw response text to the confirmation
                // box.
                case ENUM_COMMAND_MTSDI.SET_ENGCALIBEC0_DIRECTVALUE:
                    ShowSDI12CommLog("Request：  " + r.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + r.sdi12Response);
                    string ecValue = r.sdi12Response;
                    if (r.errorCode != 0)
                    {
                        SetCurrentStatus("设置EC0标定失败" + "\t" + r.errorText);
                    }
                    else
                    {
                        MessageBox.Show("设置EC0标定成功" + "\t" + ecValue);
                        SetCurrentStatus("设置EC0标定成功" + "\t" + r.errorText);
                    }
                    break;
                case ENUM_COMMAND_MTSDI.SET_ENGCALIBEC1_DIRECTVALUE:
                    ShowSDI12CommLog("Request：  " + r.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + r.sdi12Response);
                    string ecValue1 = r.sdi12Response;
                    if (r.errorCode != 0)
                    {
                        SetCurrentStatus("设置EC1标定失败" + "\t" + r.errorText);
                    }
                    else
                    {
                        MessageBox.Show("设置EC1标定成功" + "\t" + ecValue1);
                        SetCurrentStatus("设置EC1标定成功" + "\t" + r.errorText);
                    }
                    break;
                case ENUM_COMMAND_MTSDI.GET_TEMPUNIT:
                    ShowSDI12CommLog("Request：  " + r.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + r.sdi12Response);
                    if (r.errorCode != 0)
                    {
                        SetCurrentStatus(ResourcesMTSeries.ResourceManager.GetString("INFO_GET_TEMPUNIT_FAIL") + "\t" + r.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(ResourcesMTSeries.ResourceManager.GetString("INFO_GET_TEMPUNIT_OK") + "\t" + r.errorText);
                        string temperatureUnit = r.sdi12Response;
                        // The unit letter is taken from position 11 of the reply. Only "C" or "F"
                        // changes the selection; anything else leaves it as it was.
                        string tempValue = temperatureUnit.Substring(11, 1);
                        if ("C".Equals(tempValue))
                        {
                            comboBoxTempUnit.SelectedIndex = MTSDIDataModel.CONST_TEMPUNIT_C;
                        }
                        if ("F".Equals(tempValue))
                        {
                            comboBoxTempUnit.SelectedIndex = MTSDIDataModel.CONST_TEMPUNIT_F;
                        }
                    }
                    break;
                // Set replies for unit, offset and address use SetCurrentStatusAndShowMessage, so
                // both success and failure open a modal box.
                case ENUM_COMMAND_MTSDI.SET_TEMPUNIT:
                    ShowSDI12CommLog("Request：  " + r.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + r.sdi12Response);
                    if (r.errorCode != 0)
                    {
                        SetCurrentStatusAndShowMessage(ResourcesMTSeries.ResourceManager.GetString("INFO_SET_TEMPUNIT_FAIL") + "\t" + r.errorText);
                    }
                    else
                    {
                        SetCurrentStatusAndShowMessage(ResourcesMTSeries.ResourceManager.GetString("INFO_SET_TEMPUNIT_OK") + "\t" + r.errorText);
                    }
                    break;
                case ENUM_COMMAND_MTSDI.GET_TEMPCALIB:
                    ShowSDI12CommLog("Request：  " + r.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + r.sdi12Response);
                    if (r.errorCode != 0)
                    {
                        SetCurrentStatus(ResourcesMTSeries.ResourceManager.GetString("INFO_GET_TEMPOFFSET_FAIL") + "\t" + r.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(ResourcesMTSeries.ResourceManager.GetString("INFO_GET_TEMPOFFSET_OK") + "\t" + r.errorText);
                        string tempCalib = r.sdi12Response;
                        // The offset reply is in name=value form; the first CalibV pair fills the
                        // box and the scan stops there.
                        tempCalib = tempCalib.Substring(2);
                        string[] nameValues = tempCalib.Split(' ');
                        for (int i = 0; i < nameValues.Length; i++)
                        {
                            string nameValue = nameValues[i].Trim();
                            string[] nv = nameValue.Split('=');
                            string name = nv[0].Trim();
                            string value = nv[1].Trim();
                            if (name.Equals("CalibV"))
                            {
                                textBoxTempCalib.Text = value;
                                break;
                            }
                        }
                    }
                    break;
                case ENUM_COMMAND_MTSDI.SET_TEMPCALIB:
                    ShowSDI12CommLog("Request：  " + r.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + r.sdi12Response);
                    if (r.errorCode != 0)
                    {
                        SetCurrentStatusAndShowMessage(ResourcesMTSeries.ResourceManager.GetString("INFO_SET_TEMPOFFSET_FAIL") + "\t" + r.errorText);
                    }
                    else
                    {
                        SetCurrentStatusAndShowMessage(ResourcesMTSeries.ResourceManager.GetString("INFO_SET_TEMPOFFSET_OK") + "\t" + r.errorText);
                    }
                    break;
                case ENUM_COMMAND_MTSDI.GET_ECTEMPCOMPENSATE:
                    ShowSDI12CommLog("Request：  " + r.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + r.sdi12Response);
                    if (r.errorCode != 0)
                    {
                        SetCurrentStatus("读取电导率温度校准失败" + "\t" + r.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取电导率温度校准成功" + "\t" + r.errorText);
                        // Same layout as the offset reply; the first Coff pair is the compensation
                        // coefficient.
                        string tempCalib = r.sdi12Response;
                        tempCalib = tempCalib.Substring(2);
                        string[] nameValues = tempCalib.Split(' ');
                        for (int i = 0; i < nameValues.Length; i++)
                        {
                            string nameValue = nameValues[i].Trim();
                            string[] nv = nameValue.Split('=');
                            string name = nv[0].Trim();
                            string value = nv[1].Trim();
                            if (name.Equals("Coff"))
                            {
                                textBoxECTempCoff.Text = value;
                                break;
                            }
                        }
                    }
                    break;
                case ENUM_COMMAND_MTSDI.SET_ECTEMPCOMPENSATE:
                    ShowSDI12CommLog("Request：  " + r.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + r.sdi12Response);
                    if (r.errorCode != 0)
                    {
                        SetCurrentStatus("设置电导率温度校准失败" + "\t" + r.errorText);
                    }
                    else
                    {
                        MessageBox.Show("设置电导率温度校准成功" + "\t");
                        SetCurrentStatus("设置电导率温度校准成功" + "\t" + r.errorText);
                    }
                    break;
                case ENUM_COMMAND_MTSDI.GET_SENSORTYPE:
                    ShowSDI12CommLog("Request：  " + r.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + r.sdi12Response);
                    if (r.errorCode != 0)
                    {
                        SetCurrentStatus("读取传感器类型失败" + "\t" + r.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取传感器类型成功" + "\t" + r.errorText);
                        string sensorType = r.sdi12Response;
                        // After the first two characters the reply is a single name=value pair.
                        // Codes 0 and 1 select the two types without EC and keep the EC row
                        // hidden. Any other code, such as "2" or "5", selects the EC type and
                        // shows the row.
                        sensorType = sensorType.Substring(2);
                        string[] nv = sensorType.Trim().Split('=');
                        labelEC.Visible = false;
                        labelUnitEC.Visible = false;
                        textBoxEC.Visible = false;
                        if ("0".Equals(nv[1]))
                        {
                            comboBoxSensorType.SelectedIndex = MTSDIDataModel.CONST_SENSORTYPE_MS;

                        }
                        else if ("1".Equals(nv[1]))
                        {
                            comboBoxSensorType.SelectedIndex = MTSDIDataModel.CONST_SENSORTYPE_MS_T;
                        }
                        else
                        {
                            labelEC.Visible = true;
                            labelUnitEC.Visible = true;
                            textBoxEC.Visible = true;
                            comboBoxSensorType.SelectedIndex = MTSDIDataModel.CONST_SENSORTYPE_MS_T_EC;
                        }
                    }
                    break;
                case ENUM_COMMAND_MTSDI.SET_SENSORTYPE:
                    ShowSDI12CommLog("Request：  " + r.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + r.sdi12Response);
                    if (r.errorCode != 0)
                    {
                        SetCurrentStatus("设置传感器类型失败" + "\t" + r.errorText);
                    }
                    else
                    {
                        MessageBox.Show("设置传感器类型成功" + "\t");
                        SetCurrentStatus("设置传感器类型成功" + "\t" + r.errorText);
                    }
                    // The type is read back whatever the outcome, so the combo box shows what the
                    // device holds rather than what was requested.
                    GetSensorType();
                    break;
                case ENUM_COMMAND_MTSDI.GET_TEMPSENSOR:
                    ShowSDI12CommLog("Request：  " + r.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + r.sdi12Response);
                    if (r.errorCode != 0)
                    {
                        SetCurrentStatus("读取温度传感器类型失败" + "\t" + r.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取温度传感器类型成功" + "\t" + r.errorText);
                        string tempSensor = r.sdi12Response;
                        tempSensor = tempSensor.Substring(2);
                        string[] nv = tempSensor.Trim().Split('=');
                        // Codes 0 to 3 select NTC, DS18B20, DS18B20 with NTC backup, and both. Any
                        // other code shows a warning and leaves the selection unchanged.
                        if ("0".Equals(nv[1]))
                        {
                            comboBoxTempSensor.SelectedIndex = MTSDIDataModel.CONST_TEMPSENSOR_NTC;
                        }
                        else if ("1".Equals(nv[1]))
                        {
                            comboBoxTempSensor.SelectedIndex = MTSDIDataModel.CONST_TEMPSENSOR_DS18B20;
                        }
                        else if ("2".Equals(nv[1]))
                        {
                            comboBoxTempSensor.SelectedIndex = MTSDIDataModel.CONST_TEMPSENSOR_DS18B20_NTC_BKUP;
                        }
                        else if ("3".Equals(nv[1]))
                        {
                            comboBoxTempSensor.SelectedIndex = MTSDIDataModel.CONST_TEMPSENSOR_DS18B20_NTC_BOTH;
                        } else
                        {
                            MessageBox.Show("温度传感器类型值异常");
                        }
                    }
                    break;
                case ENUM_COMMAND_MTSDI.SET_TEMPSENSOR:
                    ShowSDI12CommLog("Request：  " + r.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + r.sdi12Response);
                    if (r.errorCode != 0)
                    {
                        SetCurrentStatus("设置温度传感器类型失败" + "\t" + r.errorText);
                    }
                    else
                    {
                        MessageBox.Show("设置温度传感器类型成功" + "\t");
                        SetCurrentStatus("设置温度传感器类型成功" + "\t" + r.errorText);
                    }
                    // Read back after every set attempt, as with the sensor type.
                    GetTempSensor();
                    break;
                case ENUM_COMMAND_MTSDI.GET_EPUDFCALIBMETHOD:
                    ShowSDI12CommLog("Request：  " + r.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + r.sdi12Response);
                    if (r.errorCode != 0)
                    {
                        SetCurrentStatus("读取标定方法失败" + "\t" + r.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取标定方法成功" + "\t" + r.errorText);
                        string epMethod = r.sdi12Response;
                        epMethod = epMethod.Substring(2);
                        string[] nv = epMethod.Trim().Split('=');
                        // Code 0 selects the default method; every other code, not only 1, selects
                        // the user-defined one.
                        if ("0".Equals(nv[1]))
                        {
                            comboBoxEpsilonCalibMethod.SelectedIndex = MTSDIDataModel.CONST_EPSILONCALCMETHOD_DEF;
                        }
                        else
                        {
                            comboBoxEpsilonCalibMethod.SelectedIndex = MTSDIDataModel.CONST_EPSILONCALCMETHOD_UDF;
                        }
                    }
                    break;
                case ENUM_COMMAND_MTSDI.SET_EPUDFCALIBMETHOD:
                    ShowSDI12CommLog("Request：  " + r.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + r.sdi12Response);
                    if (r.errorCode != 0)
                    {
                        SetCurrentStatus("设置标定方法失败" + "\t" + r.errorText);
                    }
                    else
                    {
                        MessageBox.Show("设置标定方法成功" + "\t");
                        SetCurrentStatus("设置标定方法成功" + "\t" + r.errorText);
                    }
                    break;
                case ENUM_COMMAND_MTSDI.GET_EPUDFCALIBDIVRAWAD:
                    ShowSDI12CommLog("Request：  " + r.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + r.sdi12Response);
                    if (r.errorCode != 0)
                    {
                        SetCurrentStatus("读取自定义标定分段点失败" + "\t" + r.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取自定义标定分段点成功" + "\t" + r.errorText);
                        // When Preserve is checked the reply is only logged and counted, so
                        // breakpoint and coefficient values the user typed survive a read.
                        if (!this.checkBoxPreserveCoff.Checked)
                        {
                            string epCalibSeg = r.sdi12Response;
                            epCalibSeg = epCalibSeg.Substring(2);
                            string[] nameValues = epCalibSeg.Split(' ');
                            for (int i = 0; i < nameValues.Length; i++)
                            {
                                string nameValue = nameValues[i].Trim();
                                string[] nv = nameValue.Split('=');
                                string name = nv[0].Trim();
                                string value = nv[1].Trim();
                                // Names S0 to S4 map to arrayEpCalibSeg by index; for example,
                                // "S2=1500" writes 1500 into the third box.
                                if (name.Equals("S0"))
                                {
                                    arrayEpCalibSeg[0].Text = value;
                                }
                                if (name.Equals("S1"))
                                {
                                    arrayEpCalibSeg[1].Text = value;
                                }
                                if (name.Equals("S2"))
                                {
                                    arrayEpCalibSeg[2].Text = value;
                                }
                                if (name.Equals("S3"))
                                {
                                    arrayEpCalibSeg[3].Text = value;
                                }
                                if (name.Equals("S4"))
                                {
                                    arrayEpCalibSeg[4].Text = value;
                                }
                            }
                        }
                    }
                    break;
                case ENUM_COMMAND_MTSDI.SET_EPUDFCALIBDIVRAWAD:
                    ShowSDI12CommLog("Request：  " + r.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + r.sdi12Response);
                    if (r.errorCode != 0)
                    {
                        SetCurrentStatus("设置自定义标定分段点失败" + "\t" + r.errorText);
                    }
                    else
                    {
                        MessageBox.Show("设置自定义标定分段点成功" + "\t");
                        SetCurrentStatus("设置自定义标定分段点成功" + "\t" + r.errorText);
                    }
                    break;
                case ENUM_COMMAND_MTSDI.GET_EPUDFCALIBCOFF:
                    ShowSDI12CommLog("Request：  " + r.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + r.sdi12Response);
                    if (r.errorCode != 0)
                    {
                        SetCurrentStatus("读取自定义标定分段系数失败" + "\t" + r.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("读取自定义标定分系数成功" + "\t" + r.errorText);
						if (!this.checkBoxPreserveCoff.Checked)
						{
							string epCalibSeg = r.sdi12Response;
							// The row comes from the parameter of the request that produced this
							// reply ("0" to "3"), not from the reply text. C0 to C3 then fill that
							// row's columns.
							int segNum = int.Parse(r.sdi12CommandParams);
							epCalibSeg = epCalibSeg.Substring(2);
							string[] nameValues = epCalibSeg.Split(' ');
							for (int i = 0; i < nameValues.Length; i++)
							{
								string nameValue = nameValues[i].Trim();
								string[] nv = nameValue.Split('=');
								string name = nv[0].Trim();
								string value = nv[1].Trim();
								if (name.Equals("C0"))
								{
									arrayEpCalibSegCoff[segNum][0].Text = value;
								}
								if (name.Equals("C1"))
								{
									arrayEpCalibSegCoff[segNum][1].Text = value;
								}
								if (name.Equals("C2"))
								{
									arrayEpCalibSegCoff[segNum][2].Text = value;
								}
								if (name.Equals("C3"))
								{
									arrayEpCalibSegCoff[segNum][3].Text = value;
								}
							}
						}
					}
                    break;
                // Unlike the other set commands, coefficient writes show a modal box only on
                // failure. A segment save sends four of them in a row, so success stays on the
                // status line.
                case ENUM_COMMAND_MTSDI.SET_EPUDFCALIBCOFF:
                    ShowSDI12CommLog("Request：  " + r.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + r.sdi12Response);
                    if (r.errorCode != 0)
                    {
                        MessageBox.Show("设置自定义标定分系数失败" + "\t");
                        SetCurrentStatus("设置自定义标定分系数失败" + "\t" + r.errorText);
                    }
                    else
                    {
                        SetCurrentStatus("设置自定义标定分系数成功" + "\t" + r.errorText);
                    }
                    break;
                case ENUM_COMMAND_MTSDI.SET_ADDRESS:
                    ShowSDI12CommLog("Request：  " + r.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + r.sdi12Response);
                    if (r.errorCode != 0)
                    {
                        SetCurrentStatusAndShowMessage(ResourcesMTSeries.ResourceManager.GetString("INFO_SET_SDI12ADDRESS_FAIL") + "\t" + r.errorText);
                    }
                    else
                    {
                        SetCurrentStatusAndShowMessage(ResourcesMTSeries.ResourceManager.GetString("INFO_SET_SDI12ADDRESS_OK") + "\t" + r.errorText);
                        // On success the reply text becomes the stored address and the summary is
                        // redrawn, so the shown settings follow the new address.
                        deviceCommParams.sdi12Address = r.sdi12Response;
                        setCommParams();
                    }
                    break;
                case ENUM_COMMAND_MTSDI.GET_ADDRESS:
                    ShowSDI12CommLog("Request：  " + r.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + r.sdi12Response);
                    if (r.errorCode != 0)
                    {
                        SetCurrentStatusAndShowMessage(ResourcesMTSeries.ResourceManager.GetString("INFO_GET_SDI12ADDRESS_FAIL") + "\t" + r.errorText);
                    }
                    else
                    {
                        SetCurrentStatus(ResourcesMTSeries.ResourceManager.GetString("INFO_GET_SDI12ADDRESS_OK") + "\t" + r.errorText);
                        // The whole reply is taken as the address.
                        textBoxAddress.Text = r.sdi12Response;
                    }
                    break;
                case ENUM_COMMAND_MTSDI.SET_PRODINFO:
                    ShowSDI12CommLog("Request：  " + r.sdi12Request);
                    ShowSDI12CommLog("Respons：  " + r.sdi12Response);
                    if (r.errorCode != 0)
                    {
                        SetCurrentStatus("设置设备标识失败" + "\t" + r.errorText);
                    }
                    else
                    {
                        MessageBox.Show("设置设备标识成功" + "\t");
                        SetCurrentStatus("设置设备标识成功" + "\t" + r.errorText);
                        // After identification is written, the record is read back with GET_ID,
                        // which refreshes the info boxes.
                        GetID();
                    }
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Builds the one-line connection summary. Address and port are used as stored. For baud
        /// rate, protocol, data bits, parity and stop bits, the matching Constant list is scanned
        /// for the DataItem whose value equals the setting, and its display name is used. The seven
        /// values fill the INFO_DEVICE_COMM_INFO format in the order address, protocol, port, baud,
        /// data bits, parity, stop bits. Requires deviceCommParams to be set.
        /// </summary>
        private void setCommParams()
        {
            string sdi12Address = this.deviceCommParams.sdi12Address;
            string commPort = this.deviceCommParams.commPort;
            DataItem di = null;
            for (int i = 0; i < Constant.commBaudrate.Count; i++)
            {
                di = (DataItem)Constant.commBaudrate[i];
                if (di.value == deviceCommParams.commBaudrate)
                {
                    break;
                }
            }
            string commBaudrateLabel = di.name;
            for (int i = 0; i < Constant.commProtocol.Count; i++)
            {
                di = (DataItem)Constant.commProtocol[i];
                if (di.value == deviceCommParams.commProtocol)
                {
                    break;
                }
            }
            string commProtocolLabel = di.name;
            for (int i = 0; i < Constant.commDatabits.Count; i++)
            {
                di = (DataItem)Constant.commDatabits[i];
                if (di.value == deviceCommParams.commDatabits)
                {
                    break;
                }
            }
            string commDatabitssLabel = di.name;
            for (int i = 0; i < Constant.commParity.Count; i++)
            {
                di = (DataItem)Constant.commParity[i];
                // Parity and stop bits are enums in DeviceCommParams, so they are cast to int to
                // compare with the list values.
                if (di.value == (int)deviceCommParams.commParity)
                {
                    break;
                }
            }
            string commParityLabel = di.name;
            for (int i = 0; i < Constant.commStopbits.Count; i++)
            {
                di = (DataItem)Constant.commStopbits[i];
                if (di.value == (int)deviceCommParams.commStopbits)
                {
                    break;
                }
            }
            string commStopbitsLabel = di.name;

            string commParams = string.Format(Com.DrasaRen.SensorOneSetSDI12.Properties.Resources.ResourceManager.GetString("INFO_DEVICE_COMM_INFO"),
                 sdi12Address,
                commProtocolLabel,
                commPort,
                commBaudrateLabel,
                commDatabitssLabel,
                commParityLabel,
                commStopbitsLabel);
            textBoxCommParams.Text = commParams;

        }

        private void buttonGetDeviceInfo_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetDeviceInfo();
        }

        private void GetDeviceInfo()
        {
            CommRequest r = new CommRequest();
            commService.AddUserRequest(r);

        }

        /// <summary>
        /// The designer wires the device info button to this handler, so that button sends GET_ID.
        /// </summary>
        private void buttonGetModInfo_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetID();
        }

        /// <summary>
        /// GET_ID goes in as a user request with no parameter; its reply fills the device info,
        /// version and info boxes.
        /// </summary>
        private void GetID()
        {
            CommRequest r = new CommRequest();
            r.command = (int)ENUM_COMMAND_MTSDI.GET_ID;
            commService.AddUserRequest(r);
        }

        private void buttonGetUsart_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetUsart();
        }

        private void GetUsart()
        {
            CommRequest r = new CommRequest();
            commService.AddUserRequest(r);
        }

        private void buttonFillModInfo_Click(object sender, EventArgs e)
        {
            FillModInfo();
        }

        /// <summary>
        /// Builds the identification record locally without sending it. The parts are 2 characters
        /// of SDI-12 version, 8 of vendor, a 6-character model padded with a trailing space, the
        /// typed sensor version, a yyMMdd date, the four-digit counter and a fixed "000". With
        /// version "6.1" the lengths add up to 2+8+6+3+6+4+3 = 32, the length SetModInfo requires;
        /// a version of any other length gives a record SetModInfo rejects.
        /// </summary>
        private void FillModInfo()
        {
            //the maximum number of data bytes is 32
            string sdi12ver = "13"; //2 chars for SDI-12 version
            string vendorId = "EXVENDOR";  //8 chars for vendor identification
            string deviceType = "MT10A"; //6 chars for sensor model number   //e.g. MT10A 
            switch (sensorTypeCode)
			{
                case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_MT10A:
                    deviceType = "MT10A "; //6 chars for sensor model number   //e.g. MT10A 
                    break;
				case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_MT20A:
					deviceType = "MT20A "; //6 chars for sensor model number   //e.g. MT10A 
					break;
				case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_MT10B:
					deviceType = "MT10B "; //6 chars for sensor model number   //e.g. MT10A 
					break;
				case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_MT20B:
					deviceType = "MT20B "; //6 chars for sensor model number   //e.g. MT10A 
					break;
                case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_MT21A:
                    deviceType = "MT21A "; //6 chars for sensor model number   //e.g. MT21A 
                    break;
                case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_MT21B:
                    deviceType = "MT21B "; //6 chars for sensor model number   //e.g. MT21B 
                    break;
                case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_MT22A:
                    deviceType = "MT22A "; //6 chars for sensor model number   //e.g. MT22A 
                    break;
                case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_MT22B:
                    deviceType = "MT22B "; //6 chars for sensor model number   //e.g. MT22B 
                    break;
            }
            string sensorVersion = textBoxSensorVersion.Text.Trim();
            // An empty version stops here, before the counter advances.
            if (sensorVersion.Equals(""))
            {
                MessageBox.Show("请输入版本号，如： 6.1");
                return;
            }

            DateTime dt = DateTime.Now;
            string date = dt.ToString("yyMMdd");
            string serialNbr = serial_nbr.ToString("0000");
            string serialEnd = "000";
            string info = sdi12ver + vendorId + deviceType + sensorVersion + date + serialNbr + serialEnd;

            textBoxSensorInfo.Text = info;

            // The counter advances after each fill, so consecutive fills get consecutive serials;
            // after 9998 has been used, it returns to 0.
            if (serial_nbr < 9998)
            {
                serial_nbr++;
            }
            else
            {
                serial_nbr = 0;
            }
        }

        private void buttonSetModInfo_Click(object sender, EventArgs e)
        {
            SetModInfo();
        }

        /// <summary>
        /// Sends the info box text as SET_PRODINFO only if it is exactly 32 characters after
        /// trimming; the reply handler then reads GET_ID again.
        /// </summary>
        private void SetModInfo()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            string strSensorInfo = this.textBoxSensorInfo.Text.Trim();
            try
            {
                if (strSensorInfo.Length != 32)
                {
                    MessageBox.Show("设备标识信息有错误，应为32个字符");
                    return;
                }
            }
            catch (Exception ee)
            {
                MessageBox.Show("设备标识信息有错误");
                return;
            }

            CommRequest r = new CommRequest();
            r.command = (int)ENUM_COMMAND_MTSDI.SET_PRODINFO;
            r.sdi12CommandParams = strSensorInfo;
            commService.AddUserRequest(r);
        }

        private void buttonGetChnlParams_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
            {
                RefreshDeviceParams();
            }
        }

        /// <summary>
        /// Asks the worker to stop through RequestStop and drops the reference at once without
        /// waiting for the thread, so IsRunning is false immediately. The settings are cleared too,
        /// so the next Start opens the settings dialog again.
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
        /// Running means only that a service object exists. It says nothing about whether the
        /// thread is still alive or whether the sensor answers.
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
        /// Returns null when no window has focus.
        /// </summary>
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

        private void GetFactoryRawAD()
        {
            CommRequest r = new CommRequest();
            commService.AddCommonRequest(r);
        }

        private void buttonGetMSV_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetMSV();
        }

        /// <summary>
        /// Measurement reads go through the common request path, as does the EC calibration block
        /// read.
        /// </summary>
        private void GetMSV()
        {
            CommRequest r = new CommRequest();
            r.command = (int)ENUM_COMMAND_MTSDI.GET_MEASVALUE;
            commService.AddCommonRequest(r);
        }

        private void Get0XGMA()
        {
            CommRequest r = new CommRequest();
            r.command = (int)ENUM_COMMAND_MTSDI.GET_0XGMA;
            commService.AddCommonRequest(r);
        }


        private void Get0XGEA()
        {
            CommRequest r = new CommRequest();
            r.command = (int)ENUM_COMMAND_MTSDI.GET_0XGEA;
            commService.AddCommonRequest(r);
        }

        /// <summary>
        /// Builds a request with the same command as Get0XGEA and passes it to RemoveCommonRequest
        /// to withdraw that read from the common queue.
        /// </summary>
        private void Remove0XGEA()
        {
            CommRequest r = new CommRequest();
            r.command = (int)ENUM_COMMAND_MTSDI.GET_0XGEA;
            commService.RemoveCommonRequest(r);
        }

        private void buttonRefreshAllParams_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            RefreshDeviceParams();
        }

        private void buttonUnlock_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            SetDebugEnablePassword();
        }

        /// <summary>
        /// SET_DEBUGEABLE carries no parameter here; on success, Message runs the full refresh
        /// again.
        /// </summary>
        private void SetDebugEnablePassword()
        {
            CommRequest r = new CommRequest();
            r.command = (int)ENUM_COMMAND_MTSDI.SET_DEBUGEABLE;
            commService.AddUserRequest(r);
        }

        private void buttonGetSensorType_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetSensorType();
        }

        private void GetSensorType()
        {
            CommRequest r = new CommRequest();
            r.command = (int)ENUM_COMMAND_MTSDI.GET_SENSORTYPE;
            commService.AddUserRequest(r);
        }

        private void buttonSetSensorType_Click(object sender, EventArgs e)
        {
            SetSensorType();
        }

        /// <summary>
        /// Checks that communication is running first, then sends the type chosen in the combo box
        /// as a digit string.
        /// </summary>
        private void SetSensorType()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest r = new CommRequest();
            r.command = (int)ENUM_COMMAND_MTSDI.SET_SENSORTYPE;
            if (comboBoxSensorType.SelectedValue == null)
            {
                return;
            }
            // SelectedValue is null when nothing is selected, and then nothing is sent.
            // Anything other than the first two types is sent as "2".
            if ((UInt16)(int)comboBoxSensorType.SelectedValue == MTSDIDataModel.CONST_SENSORTYPE_MS)
            {
                r.sdi12CommandParams = "0";
            }
            else if ((UInt16)(int)comboBoxSensorType.SelectedValue == MTSDIDataModel.CONST_SENSORTYPE_MS_T)
            {
                r.sdi12CommandParams = "1";
            }
            else
            {
                r.sdi12CommandParams = "2";
            }
            commService.AddUserRequest(r);
        }


        private void buttonSetAll1_Click(object sender, EventArgs e)
        {
            SetSensorType();
        }

        private void checkBoxLockTableData_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void SetECCalib0_Click(object sender, EventArgs e)
        {
            SetCalibEC0();
        }

        /// <summary>
        /// Triggers the first EC calibration point on the device without attaching a value;
        /// SetCalibEC1 does the same for the second point.
        /// </summary>
        private void SetCalibEC0()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest r = new CommRequest();
            r.command = (int)ENUM_COMMAND_MTSDI.SET_ENGCALIBEC0;
            commService.AddUserRequest(r);
        }

        private void SetECCalib3_Click(object sender, EventArgs e)
        {
            SetCalibEC1();
        }

        private void SetCalibEC1()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest r = new CommRequest();
            r.command = (int)ENUM_COMMAND_MTSDI.SET_ENGCALIBEC1;
            commService.AddUserRequest(r);
        }

        private void SetECCalibDirectValue0_Click(object sender, EventArgs e)
        {
            SetECCalDirectValue0();
        }

        /// <summary>
        /// Sends the text of the first EC point box as an explicit value. It must parse as a 16-bit
        /// integer from 0 to 4095. "2048" or "+2048" is sent exactly as typed. "12.5" and "40000"
        /// fail parsing and show the input error, while "5000" shows the range message.
        /// </summary>
        private void SetECCalDirectValue0()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            string ecValue = "+0.0";
            try
            {
                ecValue = textBoxECCalib0.Text.Trim();
                short s = short.Parse(ecValue);
                if (s > 4095 || s < 0)
                {
                    MessageBox.Show("电导率校准输入应在0~4095之间");
                    return;
                }
            }
            catch (Exception ee)
            {
                MessageBox.Show("电导率温度校准输入错误");
                return;
            }
            CommRequest r = new CommRequest();
            r.command = (int)ENUM_COMMAND_MTSDI.SET_ENGCALIBEC0_DIRECTVALUE;
            r.sdi12CommandParams = ecValue;
            commService.AddUserRequest(r);
        }

        private void SetECCalibDirectValue1_Click(object sender, EventArgs e)
        {
            SetECCalDirectValue1();
        }

        /// <summary>
        /// Same checks for the second point box, sent as SET_ENGCALIBEC1_DIRECTVALUE.
        /// </summary>
        private void SetECCalDirectValue1()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            string ecValue = "+0.0";
            try
            {
                ecValue = textBoxECCalib3.Text.Trim();
                short s = short.Parse(ecValue);
                if (s > 4095 || s < 0)
                {
                    MessageBox.Show("电导率校准输入应在0~4095之间");
                    return;
                }
            }
            catch (Exception ee)
            {
                MessageBox.Show("电导率温度校准输入错误");
                return;
            }
            CommRequest r = new CommRequest();
            r.command = (int)ENUM_COMMAND_MTSDI.SET_ENGCALIBEC1_DIRECTVALUE;
            r.sdi12CommandParams = ecValue;
            commService.AddUserRequest(r);
        }

        private void buttonGetCalibAir_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetCalibAir();
        }

        /// <summary>
        /// Air and water values come back together in one GET_0XGMA reply, so both get buttons send
        /// the same read.
        /// </summary>
        private void GetCalibAir()
        {
            Get0XGMA();
        }

        private void buttonSetCalibAir_Click(object sender, EventArgs e)
        {
            SetCalibAir();
        }

        /// <summary>
        /// Sends SET_ENGCALIBAIR without a value; SetCalibWater does the same for water.
        /// </summary>
        private void SetCalibAir()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest r = new CommRequest();
            r.command = (int)ENUM_COMMAND_MTSDI.SET_ENGCALIBAIR;
            commService.AddUserRequest(r);

        }

        private void buttonGetCalibWater_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetCalibWater();
        }

        private void GetCalibWater()
        {
            Get0XGMA();
        }

        private void buttonSetCalibWater_Click(object sender, EventArgs e)
        {
            SetCalibWater();
        }


        private void SetCalibWater()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest r = new CommRequest();
            r.command = (int)ENUM_COMMAND_MTSDI.SET_ENGCALIBWATER;
            commService.AddUserRequest(r);
        }

        private void buttonGetAQParamType_Click(object sender, EventArgs e)
        {
            GetAQParamType();
        }

        private void GetAQParamType()
        {
            CommRequest r = new CommRequest();
            commService.AddUserRequest(r);
        }

        private void buttonGetSoilType_Click(object sender, EventArgs e)
        {
            GetSoilType();
        }

        private void GetSoilType()
        {
            CommRequest r = new CommRequest();
            commService.AddUserRequest(r);
        }

        private void buttonGetTempCalib_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetTempCalib();
        }

        private void GetTempCalib()
        {
            CommRequest r = new CommRequest();
            r.command = (int)ENUM_COMMAND_MTSDI.GET_TEMPCALIB;
            commService.AddUserRequest(r);
        }

        private void textBoxTempCalib_TextChanged(object sender, EventArgs e)
        {

        }

        private void buttonSetTempCalib_Click(object sender, EventArgs e)
        {
            SetTempCalib();
        }

        /// <summary>
        /// Validates the offset as a float within ±9.99 and sends the trimmed text exactly as
        /// typed, so "1.5" goes out as "1.5" and not "+1.50". Text that cannot be parsed shows the
        /// format message.
        /// </summary>
        private void SetTempCalib()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

			float tempCalib = 0f;
			string strTempCalib = "+0.00";
			try
			{
				strTempCalib = textBoxTempCalib.Text.Trim();
				tempCalib = float.Parse(strTempCalib);
				if (tempCalib > 9.99 || tempCalib < -9.99)
				{
                    MessageBox.Show(ResourcesMTSeries.ResourceManager.GetString("VALIDATE_TEMPOFFSET_RANGE"));
					return;
				}
			}
			catch (Exception ee)
			{
                MessageBox.Show(ResourcesMTSeries.ResourceManager.GetString("VALIDATE_TEMPOFFSET_ERROR"));
				return;
			}

			CommRequest r = new CommRequest();
			r.command = (int)ENUM_COMMAND_MTSDI.SET_TEMPCALIB;
			r.sdi12CommandParams = strTempCalib;
			commService.AddUserRequest(r);
		}

        private void buttonGetTempUnit_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetTempUnit();
        }

        private void GetTempUnit()
        {
            CommRequest r = new CommRequest();
            r.command = (int)ENUM_COMMAND_MTSDI.GET_TEMPUNIT;
            commService.AddUserRequest(r);
        }


        private void buttonSetTempUnit_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            // Any selection other than the Fahrenheit entry sends "C".
            CommRequest r = new CommRequest();
            r.command = (int)ENUM_COMMAND_MTSDI.SET_TEMPUNIT;
            if (comboBoxTempUnit.SelectedValue == null)
            {
                return;
            }
            //set To F
            if ((UInt16)(int)comboBoxTempUnit.SelectedValue == MTSDIDataModel.CONST_TEMPUNIT_F)
            {
                r.sdi12CommandParams = "F";
            }
            else
            {
                r.sdi12CommandParams = "C";
            }

            commService.AddUserRequest(r);
        }

        private void buttonGetEpsilonCalibMethod_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetEpCalibMethod();
        }

        private void GetEpCalibMethod()
        {
            CommRequest r = new CommRequest();
            r.command = (int)ENUM_COMMAND_MTSDI.GET_EPUDFCALIBMETHOD;
            commService.AddUserRequest(r);
        }

        private void buttonSetEpsilonCalibMethod_Click(object sender, EventArgs e)
        {
            SetEpCalibMethod();
        }

        /// <summary>
        /// The default entry sends "0" and any other selection sends "1", matching how the reply is
        /// read back.
        /// </summary>
        private void SetEpCalibMethod()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest r = new CommRequest();
            r.command = (int)ENUM_COMMAND_MTSDI.SET_EPUDFCALIBMETHOD;
            if (comboBoxEpsilonCalibMethod.SelectedValue == null)
            {
                return;
            }
            if ((UInt16)(int)comboBoxEpsilonCalibMethod.SelectedValue == MTSDIDataModel.CONST_EPSILONCALCMETHOD_DEF)
            {
                r.sdi12CommandParams = "0";
            }
            else
            {
                r.sdi12CommandParams = "1";
            }

            commService.AddUserRequest(r);
        }

        private void buttonGetEpsilonCalibSeg_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetEpsilonCalibSeg();
        }

        /// <summary>
        /// Queues one breakpoint read, then four coefficient reads with parameters "0" to "3"; each
        /// coefficient reply fills the row named by its parameter. There is no running check here,
        /// so callers check first.
        /// </summary>
        private void GetEpsilonCalibSeg()
        {
            CommRequest r = new CommRequest();
            r.command = (int)ENUM_COMMAND_MTSDI.GET_EPUDFCALIBDIVRAWAD;
            commService.AddUserRequest(r);

            GetEpsilonCalibSegCoff("0");
            GetEpsilonCalibSegCoff("1");
            GetEpsilonCalibSegCoff("2");
            GetEpsilonCalibSegCoff("3");

        }

        private void GetEpsilonCalibSegCoff(string commandParam)
        {
            CommRequest r = new CommRequest();
            r.command = (int)ENUM_COMMAND_MTSDI.GET_EPUDFCALIBCOFF;
            r.sdi12CommandParams = commandParam;
            commService.AddUserRequest(r);
        }

        /// <summary>
        /// Writes the breakpoints and then the four coefficient rows as five separate requests.
        /// Each one is validated on its own, so a bad row shows its error while the valid ones are
        /// still queued.
        /// </summary>
        private void buttonSetEpsilonCalibSeg_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            SetEpsilonCalibSeg();
            SetEpsilonCalibSegCoff("0");
            SetEpsilonCalibSegCoff("1");
            SetEpsilonCalibSegCoff("2");
            SetEpsilonCalibSegCoff("3");

        }

        /// <summary>
        /// Requires five non-negative integers in strictly increasing order, joined by commas: 100,
        /// 500, 1200, 2000, 3000 becomes "100,500,1200,2000,3000". pre_value starts at -1, so 0 is
        /// accepted as the first point. Equal neighbours, a decrease, or text that cannot be parsed
        /// throws, and the message is shown instead of sending.
        /// </summary>
        private void SetEpsilonCalibSeg()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            try
            {
                CommRequest r = new CommRequest();
                r.command = (int)ENUM_COMMAND_MTSDI.SET_EPUDFCALIBDIVRAWAD;
                string seg_value = "";
                int pre_value = -1;
                for (int i = 0; i < arrayEpCalibSeg.Length; i++)
                {
                    // Int32.Parse also throws on empty or non-numeric boxes, and that message is
                    // shown the same way.
                    Int32 int_value = Int32.Parse(arrayEpCalibSeg[i].Text.Trim());
                    if (int_value < 0)
                    {
                        throw new Exception("分段点数据应大于0");
                    }
                    if (int_value > pre_value)
                    {
                        pre_value = int_value;
                    }
                    else
                    {
                        throw new Exception("分段点数据应按照从小到大顺序排列");
                    }
                    string str_value = int_value.ToString();
                    // The last value gets no trailing comma.
                    if (i == arrayEpCalibSeg.Length - 1) seg_value += str_value;
                    else seg_value += str_value + ",";
                }
                r.sdi12CommandParams = seg_value;
                commService.AddUserRequest(r);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Sends one row as the segment digit followed directly by four coefficients in signed
        /// exponent form. Row 1 holding 1.5, -0.25, 0 and 3 gives
        /// "1+1.5E+00,-2.5E-01,+0.0000000E+00,+3E+00". The format's three sections cover positive,
        /// negative and zero values, and the "#" digits drop trailing zeros.
        /// </summary>
        private void SetEpsilonCalibSegCoff(string commandParam)
        {
            try
            {
                CommRequest r = new CommRequest();
                r.command = (int)ENUM_COMMAND_MTSDI.SET_EPUDFCALIBCOFF;
                string coff_value = "";
                int segNum = int.Parse(commandParam);
                // The segment digit is prepended with no separator before the first coefficient.
                coff_value += commandParam;
                for (int i = 0; i < arrayEpCalibSegCoff[segNum].Length; i++)
                {
                    // Each box is parsed as a float, so a coefficient keeps about seven
                    // significant digits, which the seven "#" after the point can hold.
                    float int_value = float.Parse(arrayEpCalibSegCoff[segNum][i].Text.Trim());
                    string str_value = int_value.ToString("+#.#######E+00;-#.#######E+00;+0.0000000E+00");
                    if (i == arrayEpCalibSegCoff[segNum].Length - 1) coff_value += str_value;
                    else coff_value += str_value + ",";
                }
                r.sdi12CommandParams = coff_value;
                commService.AddUserRequest(r);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }

        }

        /// <summary>
        /// The trimmed address box text is sent as it is; on success, the reply becomes the stored
        /// address.
        /// </summary>
        private void buttonSetAddress_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
            {
                CommRequest r = new CommRequest();
                r.command = (int)ENUM_COMMAND_MTSDI.SET_ADDRESS;
                r.sdi12CommandParams = textBoxAddress.Text.Trim();
                commService.AddUserRequest(r);
            }
        }

        private void buttonGetAddress_Click(object sender, EventArgs e)
        {
            GetAddress();
        }

        /// <summary>
        /// The address box text is also attached as a parameter to the read, and the reply replaces
        /// the box contents.
        /// </summary>
        private void GetAddress()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
            }
            else
            {
                CommRequest r = new CommRequest();
                r.command = (int)ENUM_COMMAND_MTSDI.GET_ADDRESS;
                r.sdi12CommandParams = textBoxAddress.Text.Trim();
                commService.AddUserRequest(r);
            }
        }

        private void buttonGetECTempCompensate_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetECTempCompensate();
        }

        private void GetECTempCompensate()
        {
            CommRequest r = new CommRequest();
            r.command = (int)ENUM_COMMAND_MTSDI.GET_ECTEMPCOMPENSATE;
            commService.AddUserRequest(r);
        }

        private void RemoveECTempCompensate()
        {
            CommRequest r = new CommRequest();
            r.command = (int)ENUM_COMMAND_MTSDI.GET_ECTEMPCOMPENSATE;
            commService.RemoveCommonRequest(r);
        }

        private void buttonSetECTempCompensate_Click(object sender, EventArgs e)
        {
            SetECTempCompensate();
        }

        /// <summary>
        /// The coefficient must parse as a float from 0 to 10 inclusive; the trimmed text is sent
        /// as typed.
        /// </summary>
        private void SetECTempCompensate()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }

            float eCTempCalib = 0f;
            string strECTempCalib = "+0.0";
            try
            {
                strECTempCalib = textBoxECTempCoff.Text.Trim();
                eCTempCalib = float.Parse(strECTempCalib);
                if (eCTempCalib > 10f || eCTempCalib < 0f)
                {
                    MessageBox.Show("电导率温度校准输入应在0~10之间");
                    return;
                }
            }
            catch (Exception ee)
            {
                MessageBox.Show("电导率温度校准输入错误");
                return;
            }

            CommRequest r = new CommRequest();
            r.command = (int)ENUM_COMMAND_MTSDI.SET_ECTEMPCOMPENSATE;
            r.sdi12CommandParams = strECTempCalib;
            commService.AddUserRequest(r);
        }

        private void buttonGetTempSensor_Click(object sender, EventArgs e)
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            GetTempSensor();
        }

        private void GetTempSensor()
        {
            CommRequest r = new CommRequest();
            r.command = (int)ENUM_COMMAND_MTSDI.GET_TEMPSENSOR;
            commService.AddUserRequest(r);
        }

        private void buttonSetTempSensor_Click(object sender, EventArgs e)
        {
            SetTempSensor();
        }

        /// <summary>
        /// Maps the four temperature sensor entries to "0" to "3", the same codes the
        /// GET_TEMPSENSOR reply uses; a value that matches none of them falls back to "2".
        /// </summary>
        private void SetTempSensor()
        {
            if (!IsRunning())
            {
                MessageBox.Show(Resources.ResourceManager.GetString("INFO_COMM_NOT_STARTED"));
                return;
            }
            CommRequest r = new CommRequest();
            r.command = (int)ENUM_COMMAND_MTSDI.SET_TEMPSENSOR;
            if (comboBoxTempSensor.SelectedValue == null)
            {
                return;
            }
            if ((UInt16)(int)comboBoxTempSensor.SelectedValue == MTSDIDataModel.CONST_TEMPSENSOR_NTC)
            {
                r.sdi12CommandParams = "0";
            }
            else if ((UInt16)(int)comboBoxTempSensor.SelectedValue == MTSDIDataModel.CONST_TEMPSENSOR_DS18B20)
            {
                r.sdi12CommandParams = "1";
            }
            else if ((UInt16)(int)comboBoxTempSensor.SelectedValue == MTSDIDataModel.CONST_TEMPSENSOR_DS18B20_NTC_BKUP)
            {
                r.sdi12CommandParams = "2";
            }
            else if ((UInt16)(int)comboBoxTempSensor.SelectedValue == MTSDIDataModel.CONST_TEMPSENSOR_DS18B20_NTC_BOTH)
            {
                r.sdi12CommandParams = "3";
            }
            else
            {
                r.sdi12CommandParams = "2";
            }
            commService.AddUserRequest(r);
        }

        /// <summary>
        /// Signature used to marshal Message onto the UI thread with Control.Invoke.
        /// </summary>
        public delegate void MessageHandler(MessageEventArgs e);
    }
}
