namespace Com.DrasaRen.SensorOneSetSDI12.GUI.PYR20
{
    partial class UCPYR20
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCPYR20));
            this.labelSensorType = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.buttonSetCalibLVL1DirectValue = new System.Windows.Forms.Button();
            this.buttonSetCalibLVL0DirectValue = new System.Windows.Forms.Button();
            this.buttonSetCalibLVL1 = new System.Windows.Forms.Button();
            this.textBoxCalibLVL1 = new System.Windows.Forms.TextBox();
            this.buttonGetCalibLVL1 = new System.Windows.Forms.Button();
            this.buttonSetCalibLVL0 = new System.Windows.Forms.Button();
            this.textBoxCalibLVL0 = new System.Windows.Forms.TextBox();
            this.buttonGetCalibLVL0 = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonSetCalibLAD1DirectValue = new System.Windows.Forms.Button();
            this.buttonSetCalibLAD0DirectValue = new System.Windows.Forms.Button();
            this.label23 = new System.Windows.Forms.Label();
            this.textBoxRawAD = new System.Windows.Forms.TextBox();
            this.buttonSetCalibLAD1 = new System.Windows.Forms.Button();
            this.textBoxCalibLAD1 = new System.Windows.Forms.TextBox();
            this.buttonGetCalibLAD1 = new System.Windows.Forms.Button();
            this.buttonSetCalibLAD0 = new System.Windows.Forms.Button();
            this.textBoxCalibLAD0 = new System.Windows.Forms.TextBox();
            this.buttonGetCalibLAD0 = new System.Windows.Forms.Button();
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
            this.labelUnitPyranometer = new System.Windows.Forms.Label();
            this.groupBoxFactoryConfig = new System.Windows.Forms.GroupBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.buttonSetTempSensor = new System.Windows.Forms.Button();
            this.buttonGetTempSensor = new System.Windows.Forms.Button();
            this.comboBoxTempSensor = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.buttonFillModInfo = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.textBoxMsvAmbientLight = new System.Windows.Forms.TextBox();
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
            this.groupBox2.Controls.Add(this.buttonSetCalibLVL1DirectValue);
            this.groupBox2.Controls.Add(this.buttonSetCalibLVL0DirectValue);
            this.groupBox2.Controls.Add(this.buttonSetCalibLVL1);
            this.groupBox2.Controls.Add(this.textBoxCalibLVL1);
            this.groupBox2.Controls.Add(this.buttonGetCalibLVL1);
            this.groupBox2.Controls.Add(this.buttonSetCalibLVL0);
            this.groupBox2.Controls.Add(this.textBoxCalibLVL0);
            this.groupBox2.Controls.Add(this.buttonGetCalibLVL0);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.buttonSetCalibLAD1DirectValue);
            this.groupBox2.Controls.Add(this.buttonSetCalibLAD0DirectValue);
            this.groupBox2.Controls.Add(this.label23);
            this.groupBox2.Controls.Add(this.textBoxRawAD);
            this.groupBox2.Controls.Add(this.buttonSetCalibLAD1);
            this.groupBox2.Controls.Add(this.textBoxCalibLAD1);
            this.groupBox2.Controls.Add(this.buttonGetCalibLAD1);
            this.groupBox2.Controls.Add(this.buttonSetCalibLAD0);
            this.groupBox2.Controls.Add(this.textBoxCalibLAD0);
            this.groupBox2.Controls.Add(this.buttonGetCalibLAD0);
            this.groupBox2.Controls.Add(this.label21);
            this.groupBox2.Controls.Add(this.textBoxFactoryRawAD);
            this.groupBox2.Controls.Add(this.label2);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // buttonSetCalibLVL1DirectValue
            // 
            resources.ApplyResources(this.buttonSetCalibLVL1DirectValue, "buttonSetCalibLVL1DirectValue");
            this.buttonSetCalibLVL1DirectValue.Name = "buttonSetCalibLVL1DirectValue";
            this.buttonSetCalibLVL1DirectValue.UseVisualStyleBackColor = true;
            this.buttonSetCalibLVL1DirectValue.Click += new System.EventHandler(this.ButtonSetCalibLVL1DirectValue_Click);
            // 
            // buttonSetCalibLVL0DirectValue
            // 
            resources.ApplyResources(this.buttonSetCalibLVL0DirectValue, "buttonSetCalibLVL0DirectValue");
            this.buttonSetCalibLVL0DirectValue.Name = "buttonSetCalibLVL0DirectValue";
            this.buttonSetCalibLVL0DirectValue.UseVisualStyleBackColor = true;
            this.buttonSetCalibLVL0DirectValue.Click += new System.EventHandler(this.ButtonSetCalibLVL0DirectValue_Click);
            // 
            // buttonSetCalibLVL1
            // 
            resources.ApplyResources(this.buttonSetCalibLVL1, "buttonSetCalibLVL1");
            this.buttonSetCalibLVL1.Name = "buttonSetCalibLVL1";
            this.buttonSetCalibLVL1.UseVisualStyleBackColor = true;
            this.buttonSetCalibLVL1.Click += new System.EventHandler(this.ButtonSetCalibLVL1_Click);
            // 
            // textBoxCalibLVL1
            // 
            resources.ApplyResources(this.textBoxCalibLVL1, "textBoxCalibLVL1");
            this.textBoxCalibLVL1.Name = "textBoxCalibLVL1";
            // 
            // buttonGetCalibLVL1
            // 
            resources.ApplyResources(this.buttonGetCalibLVL1, "buttonGetCalibLVL1");
            this.buttonGetCalibLVL1.Name = "buttonGetCalibLVL1";
            this.buttonGetCalibLVL1.UseVisualStyleBackColor = true;
            this.buttonGetCalibLVL1.Click += new System.EventHandler(this.ButtonGetCalibLVL1_Click);
            // 
            // buttonSetCalibLVL0
            // 
            resources.ApplyResources(this.buttonSetCalibLVL0, "buttonSetCalibLVL0");
            this.buttonSetCalibLVL0.Name = "buttonSetCalibLVL0";
            this.buttonSetCalibLVL0.UseVisualStyleBackColor = true;
            this.buttonSetCalibLVL0.Click += new System.EventHandler(this.ButtonSetCalibLVL0_Click);
            // 
            // textBoxCalibLVL0
            // 
            resources.ApplyResources(this.textBoxCalibLVL0, "textBoxCalibLVL0");
            this.textBoxCalibLVL0.Name = "textBoxCalibLVL0";
            // 
            // buttonGetCalibLVL0
            // 
            resources.ApplyResources(this.buttonGetCalibLVL0, "buttonGetCalibLVL0");
            this.buttonGetCalibLVL0.Name = "buttonGetCalibLVL0";
            this.buttonGetCalibLVL0.UseVisualStyleBackColor = true;
            this.buttonGetCalibLVL0.Click += new System.EventHandler(this.ButtonGetCalibLVL0_Click);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // buttonSetCalibLAD1DirectValue
            // 
            resources.ApplyResources(this.buttonSetCalibLAD1DirectValue, "buttonSetCalibLAD1DirectValue");
            this.buttonSetCalibLAD1DirectValue.Name = "buttonSetCalibLAD1DirectValue";
            this.buttonSetCalibLAD1DirectValue.UseVisualStyleBackColor = true;
            this.buttonSetCalibLAD1DirectValue.Click += new System.EventHandler(this.SetCalibLAD1DirectValue_Click);
            // 
            // buttonSetCalibLAD0DirectValue
            // 
            resources.ApplyResources(this.buttonSetCalibLAD0DirectValue, "buttonSetCalibLAD0DirectValue");
            this.buttonSetCalibLAD0DirectValue.Name = "buttonSetCalibLAD0DirectValue";
            this.buttonSetCalibLAD0DirectValue.UseVisualStyleBackColor = true;
            this.buttonSetCalibLAD0DirectValue.Click += new System.EventHandler(this.SetCalibLAD0DirectValue_Click);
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
            // buttonSetCalibLAD1
            // 
            resources.ApplyResources(this.buttonSetCalibLAD1, "buttonSetCalibLAD1");
            this.buttonSetCalibLAD1.Name = "buttonSetCalibLAD1";
            this.buttonSetCalibLAD1.UseVisualStyleBackColor = true;
            this.buttonSetCalibLAD1.Click += new System.EventHandler(this.buttonSetCalibLAD1_Click);
            // 
            // textBoxCalibLAD1
            // 
            resources.ApplyResources(this.textBoxCalibLAD1, "textBoxCalibLAD1");
            this.textBoxCalibLAD1.Name = "textBoxCalibLAD1";
            // 
            // buttonGetCalibLAD1
            // 
            resources.ApplyResources(this.buttonGetCalibLAD1, "buttonGetCalibLAD1");
            this.buttonGetCalibLAD1.Name = "buttonGetCalibLAD1";
            this.buttonGetCalibLAD1.UseVisualStyleBackColor = true;
            this.buttonGetCalibLAD1.Click += new System.EventHandler(this.buttonGetCalibLAD1_Click);
            // 
            // buttonSetCalibLAD0
            // 
            resources.ApplyResources(this.buttonSetCalibLAD0, "buttonSetCalibLAD0");
            this.buttonSetCalibLAD0.Name = "buttonSetCalibLAD0";
            this.buttonSetCalibLAD0.UseVisualStyleBackColor = true;
            this.buttonSetCalibLAD0.Click += new System.EventHandler(this.buttonSetCalibLAD0_Click);
            // 
            // textBoxCalibLAD0
            // 
            resources.ApplyResources(this.textBoxCalibLAD0, "textBoxCalibLAD0");
            this.textBoxCalibLAD0.Name = "textBoxCalibLAD0";
            // 
            // buttonGetCalibLAD0
            // 
            resources.ApplyResources(this.buttonGetCalibLAD0, "buttonGetCalibLAD0");
            this.buttonGetCalibLAD0.Name = "buttonGetCalibLAD0";
            this.buttonGetCalibLAD0.UseVisualStyleBackColor = true;
            this.buttonGetCalibLAD0.Click += new System.EventHandler(this.buttonGetCalibLAD0_Click);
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
            this.comboBoxSensorType.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxSensorType, "comboBoxSensorType");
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
            // labelUnitPyranometer
            // 
            resources.ApplyResources(this.labelUnitPyranometer, "labelUnitPyranometer");
            this.labelUnitPyranometer.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.labelUnitPyranometer.Name = "labelUnitPyranometer";
            // 
            // groupBoxFactoryConfig
            // 
            this.groupBoxFactoryConfig.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.groupBoxFactoryConfig.Controls.Add(this.groupBox7);
            this.groupBoxFactoryConfig.Controls.Add(this.groupBox2);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonUnlock);
            this.groupBoxFactoryConfig.Controls.Add(this.comboBoxSensorType);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetSensorType);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonGetSensorType);
            resources.ApplyResources(this.groupBoxFactoryConfig, "groupBoxFactoryConfig");
            this.groupBoxFactoryConfig.Name = "groupBoxFactoryConfig";
            this.groupBoxFactoryConfig.TabStop = false;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.buttonSetTempSensor);
            this.groupBox7.Controls.Add(this.buttonGetTempSensor);
            this.groupBox7.Controls.Add(this.comboBoxTempSensor);
            resources.ApplyResources(this.groupBox7, "groupBox7");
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
            this.comboBoxTempSensor.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxTempSensor, "comboBoxTempSensor");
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
            this.groupBox3.Controls.Add(this.labelUnitPyranometer);
            this.groupBox3.Controls.Add(this.textBoxMsvAmbientLight);
            this.groupBox3.Controls.Add(this.label9);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // textBoxMsvAmbientLight
            // 
            resources.ApplyResources(this.textBoxMsvAmbientLight, "textBoxMsvAmbientLight");
            this.textBoxMsvAmbientLight.Name = "textBoxMsvAmbientLight";
            this.textBoxMsvAmbientLight.ReadOnly = true;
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
            resources.ApplyResources(this.groupBox1, "groupBox1");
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
            this.groupBox4.Controls.Add(this.buttonGetTOffset);
            this.groupBox4.Controls.Add(this.textBoxTOffset);
            this.groupBox4.Controls.Add(this.buttonSetTOffset);
            this.groupBox4.Controls.Add(this.comboBoxADI);
            this.groupBox4.Controls.Add(this.buttonSetTempUnit);
            this.groupBox4.Controls.Add(this.buttonGetTempUnit);
            this.groupBox4.Controls.Add(this.buttonGetADIEN);
            this.groupBox4.Controls.Add(this.buttonSetADIEN);
            this.groupBox4.Controls.Add(this.comboBoxTempUnit);
            resources.ApplyResources(this.groupBox4, "groupBox4");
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
            this.comboBoxADI.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxADI, "comboBoxADI");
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
            this.comboBoxTempUnit.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxTempUnit, "comboBoxTempUnit");
            this.comboBoxTempUnit.Name = "comboBoxTempUnit";
            // 
            // buttonStartComm
            // 
            resources.ApplyResources(this.buttonStartComm, "buttonStartComm");
            this.buttonStartComm.Name = "buttonStartComm";
            this.buttonStartComm.UseVisualStyleBackColor = true;
            this.buttonStartComm.Click += new System.EventHandler(this.buttonStartComm_Click);
            // 
            // UCPYR20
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
            this.Name = "UCPYR20";
            this.Load += new System.EventHandler(this.UCPYR20_Load);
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

        private System.Windows.Forms.Label labelSensorType;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox textBoxRawAD;
        private System.Windows.Forms.Button buttonSetCalibLAD1;
        private System.Windows.Forms.TextBox textBoxCalibLAD1;
        private System.Windows.Forms.Button buttonGetCalibLAD1;
        private System.Windows.Forms.Button buttonSetCalibLAD0;
        private System.Windows.Forms.TextBox textBoxCalibLAD0;
        private System.Windows.Forms.Button buttonGetCalibLAD0;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox textBoxFactoryRawAD;
        private System.Windows.Forms.Label label2;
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
        private System.Windows.Forms.Label labelUnitPyranometer;
        private System.Windows.Forms.GroupBox groupBoxFactoryConfig;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.Button buttonSetTempSensor;
        private System.Windows.Forms.Button buttonGetTempSensor;
        private System.Windows.Forms.ComboBox comboBoxTempSensor;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button buttonFillModInfo;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox textBoxMsvAmbientLight;
        private System.Windows.Forms.Button buttonRefreshAllParams;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxCurrentStatus;
        private System.Windows.Forms.TextBox textBoxCommParams;
        private System.Windows.Forms.Button buttonStopComm;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button buttonSetTempUnit;
        private System.Windows.Forms.Button buttonGetTempUnit;
        private System.Windows.Forms.ComboBox comboBoxTempUnit;
        private System.Windows.Forms.Button buttonStartComm;
        private System.Windows.Forms.Button buttonGetSN;
        private System.Windows.Forms.Button buttonSetSN;
        private System.Windows.Forms.TextBox textBoxSN;
        private System.Windows.Forms.ComboBox comboBoxADI;
        private System.Windows.Forms.Button buttonGetADIEN;
        private System.Windows.Forms.Button buttonSetADIEN;
        private System.Windows.Forms.Button buttonGetTOffset;
        private System.Windows.Forms.TextBox textBoxTOffset;
        private System.Windows.Forms.Button buttonSetTOffset;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Button buttonSetCalibLAD1DirectValue;
        private System.Windows.Forms.Button buttonSetCalibLAD0DirectValue;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button buttonSetCalibLVL1DirectValue;
        private System.Windows.Forms.Button buttonSetCalibLVL0DirectValue;
        private System.Windows.Forms.Button buttonSetCalibLVL1;
        private System.Windows.Forms.TextBox textBoxCalibLVL1;
        private System.Windows.Forms.Button buttonGetCalibLVL1;
        private System.Windows.Forms.Button buttonSetCalibLVL0;
        private System.Windows.Forms.TextBox textBoxCalibLVL0;
        private System.Windows.Forms.Button buttonGetCalibLVL0;
    }
}
