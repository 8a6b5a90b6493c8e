namespace Com.DrasaRen.SensorOneSetSDI12.GUI.MT20A
{
    partial class UCMT20A
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCMT20A));
            this.buttonGetEpsilonCalibMethod = new System.Windows.Forms.Button();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.textBoxECFactoryRawADCalibed = new System.Windows.Forms.TextBox();
            this.SetECCalibDirectValue1 = new System.Windows.Forms.Button();
            this.SetECCalibDirectValue0 = new System.Windows.Forms.Button();
            this.buttonGetECTempCompensate = new System.Windows.Forms.Button();
            this.textBoxECTempCoff = new System.Windows.Forms.TextBox();
            this.label59 = new System.Windows.Forms.Label();
            this.buttonSetECTempCompensate = new System.Windows.Forms.Button();
            this.SetECCalib3 = new System.Windows.Forms.Button();
            this.textBoxECCalib0 = new System.Windows.Forms.TextBox();
            this.label62 = new System.Windows.Forms.Label();
            this.textBoxECCalib3 = new System.Windows.Forms.TextBox();
            this.textBoxECFactoryRawAD = new System.Windows.Forms.TextBox();
            this.SetECCalib0 = new System.Windows.Forms.Button();
            this.label64 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxEpsilonCalibSeg1 = new System.Windows.Forms.TextBox();
            this.textBoxEpsilonCalibSeg2 = new System.Windows.Forms.TextBox();
            this.buttonSetEpsilonCalibMethod = new System.Windows.Forms.Button();
            this.textBoxEpsilonCalibSeg0 = new System.Windows.Forms.TextBox();
            this.checkBoxPreserveCoff = new System.Windows.Forms.CheckBox();
            this.comboBoxEpsilonCalibMethod = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.buttonGetEpsilonCalibSeg = new System.Windows.Forms.Button();
            this.buttonSetEpsilonCalibSeg = new System.Windows.Forms.Button();
            this.labelSensorType = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.textBoxRawAD = new System.Windows.Forms.TextBox();
            this.buttonSetCalibWater = new System.Windows.Forms.Button();
            this.textBoxCalibWater = new System.Windows.Forms.TextBox();
            this.buttonGetCalibWater = new System.Windows.Forms.Button();
            this.buttonSetCalibAir = new System.Windows.Forms.Button();
            this.textBoxCalibAir = new System.Windows.Forms.TextBox();
            this.buttonGetCalibAir = new System.Windows.Forms.Button();
            this.label21 = new System.Windows.Forms.Label();
            this.textBoxFactoryRawAD = new System.Windows.Forms.TextBox();
            this.label35 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonUnlock = new System.Windows.Forms.Button();
            this.comboBoxSensorType = new System.Windows.Forms.ComboBox();
            this.buttonSetSensorType = new System.Windows.Forms.Button();
            this.buttonGetSensorType = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.labelCalibRawCountVWC = new System.Windows.Forms.Label();
            this.textBoxCalibratedCountsVWC = new System.Windows.Forms.TextBox();
            this.labelCalibratedCountsVWC = new System.Windows.Forms.Label();
            this.labelUnitEC = new System.Windows.Forms.Label();
            this.labelEC = new System.Windows.Forms.Label();
            this.textBoxSensorVersion = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.buttonGetAddress = new System.Windows.Forms.Button();
            this.buttonSetAddress = new System.Windows.Forms.Button();
            this.textBoxEC = new System.Windows.Forms.TextBox();
            this.textBoxAddress = new System.Windows.Forms.TextBox();
            this.buttonGetDeviceInfo = new System.Windows.Forms.Button();
            this.textBoxDeviceInfo = new System.Windows.Forms.TextBox();
            this.textBoxSensorInfo = new System.Windows.Forms.TextBox();
            this.buttonSetModInfo = new System.Windows.Forms.Button();
            this.label44 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.textBoxEpsilon = new System.Windows.Forms.TextBox();
            this.groupBoxFactoryConfig = new System.Windows.Forms.GroupBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.labelDS18B20 = new System.Windows.Forms.Label();
            this.labelNTC = new System.Windows.Forms.Label();
            this.buttonSetTempSensor = new System.Windows.Forms.Button();
            this.buttonGetTempSensor = new System.Windows.Forms.Button();
            this.comboBoxTempSensor = new System.Windows.Forms.ComboBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.textBoxEpsilonCalibSeg3 = new System.Windows.Forms.TextBox();
            this.textBoxEpsilonCalibSeg4 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxEpCalibSeg01Coff0 = new System.Windows.Forms.TextBox();
            this.textBoxEpCalibSeg01Coff1 = new System.Windows.Forms.TextBox();
            this.textBoxEpCalibSeg34Coff3 = new System.Windows.Forms.TextBox();
            this.textBoxEpCalibSeg01Coff2 = new System.Windows.Forms.TextBox();
            this.textBoxEpCalibSeg01Coff3 = new System.Windows.Forms.TextBox();
            this.textBoxEpCalibSeg34Coff2 = new System.Windows.Forms.TextBox();
            this.textBoxEpCalibSeg12Coff0 = new System.Windows.Forms.TextBox();
            this.textBoxEpCalibSeg12Coff1 = new System.Windows.Forms.TextBox();
            this.textBoxEpCalibSeg34Coff1 = new System.Windows.Forms.TextBox();
            this.textBoxEpCalibSeg12Coff2 = new System.Windows.Forms.TextBox();
            this.textBoxEpCalibSeg34Coff0 = new System.Windows.Forms.TextBox();
            this.textBoxEpCalibSeg12Coff3 = new System.Windows.Forms.TextBox();
            this.textBoxEpCalibSeg23Coff3 = new System.Windows.Forms.TextBox();
            this.textBoxEpCalibSeg23Coff0 = new System.Windows.Forms.TextBox();
            this.textBoxEpCalibSeg23Coff1 = new System.Windows.Forms.TextBox();
            this.textBoxEpCalibSeg23Coff2 = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.buttonFillModInfo = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.labelEpsilon = new System.Windows.Forms.Label();
            this.textBoxMSVTemp = new System.Windows.Forms.TextBox();
            this.buttonRefreshAllParams = new System.Windows.Forms.Button();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.label14 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxCurrentStatus = new System.Windows.Forms.TextBox();
            this.textBoxCommParams = new System.Windows.Forms.TextBox();
            this.buttonStopComm = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.buttonSetTempUnit = new System.Windows.Forms.Button();
            this.buttonGetTempUnit = new System.Windows.Forms.Button();
            this.comboBoxTempUnit = new System.Windows.Forms.ComboBox();
            this.buttonGetTempCalib = new System.Windows.Forms.Button();
            this.textBoxTempCalib = new System.Windows.Forms.TextBox();
            this.buttonSetTempCalib = new System.Windows.Forms.Button();
            this.buttonStartComm = new System.Windows.Forms.Button();
            this.groupBox5.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBoxFactoryConfig.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonGetEpsilonCalibMethod
            // 
            resources.ApplyResources(this.buttonGetEpsilonCalibMethod, "buttonGetEpsilonCalibMethod");
            this.buttonGetEpsilonCalibMethod.Name = "buttonGetEpsilonCalibMethod";
            this.buttonGetEpsilonCalibMethod.UseVisualStyleBackColor = true;
            this.buttonGetEpsilonCalibMethod.Click += new System.EventHandler(this.buttonGetEpsilonCalibMethod_Click);
            // 
            // groupBox5
            // 
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Controls.Add(this.textBoxECFactoryRawADCalibed);
            this.groupBox5.Controls.Add(this.SetECCalibDirectValue1);
            this.groupBox5.Controls.Add(this.SetECCalibDirectValue0);
            this.groupBox5.Controls.Add(this.buttonGetECTempCompensate);
            this.groupBox5.Controls.Add(this.textBoxECTempCoff);
            this.groupBox5.Controls.Add(this.label59);
            this.groupBox5.Controls.Add(this.buttonSetECTempCompensate);
            this.groupBox5.Controls.Add(this.SetECCalib3);
            this.groupBox5.Controls.Add(this.textBoxECCalib0);
            this.groupBox5.Controls.Add(this.label62);
            this.groupBox5.Controls.Add(this.textBoxECCalib3);
            this.groupBox5.Controls.Add(this.textBoxECFactoryRawAD);
            this.groupBox5.Controls.Add(this.SetECCalib0);
            this.groupBox5.Controls.Add(this.label64);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // textBoxECFactoryRawADCalibed
            // 
            resources.ApplyResources(this.textBoxECFactoryRawADCalibed, "textBoxECFactoryRawADCalibed");
            this.textBoxECFactoryRawADCalibed.Name = "textBoxECFactoryRawADCalibed";
            this.textBoxECFactoryRawADCalibed.ReadOnly = true;
            // 
            // SetECCalibDirectValue1
            // 
            resources.ApplyResources(this.SetECCalibDirectValue1, "SetECCalibDirectValue1");
            this.SetECCalibDirectValue1.Name = "SetECCalibDirectValue1";
            this.SetECCalibDirectValue1.UseVisualStyleBackColor = true;
            this.SetECCalibDirectValue1.Click += new System.EventHandler(this.SetECCalibDirectValue1_Click);
            // 
            // SetECCalibDirectValue0
            // 
            resources.ApplyResources(this.SetECCalibDirectValue0, "SetECCalibDirectValue0");
            this.SetECCalibDirectValue0.Name = "SetECCalibDirectValue0";
            this.SetECCalibDirectValue0.UseVisualStyleBackColor = true;
            this.SetECCalibDirectValue0.Click += new System.EventHandler(this.SetECCalibDirectValue0_Click);
            // 
            // buttonGetECTempCompensate
            // 
            resources.ApplyResources(this.buttonGetECTempCompensate, "buttonGetECTempCompensate");
            this.buttonGetECTempCompensate.Name = "buttonGetECTempCompensate";
            this.buttonGetECTempCompensate.UseVisualStyleBackColor = true;
            this.buttonGetECTempCompensate.Click += new System.EventHandler(this.buttonGetECTempCompensate_Click);
            // 
            // textBoxECTempCoff
            // 
            resources.ApplyResources(this.textBoxECTempCoff, "textBoxECTempCoff");
            this.textBoxECTempCoff.Name = "textBoxECTempCoff";
            // 
            // label59
            // 
            resources.ApplyResources(this.label59, "label59");
            this.label59.Name = "label59";
            // 
            // buttonSetECTempCompensate
            // 
            resources.ApplyResources(this.buttonSetECTempCompensate, "buttonSetECTempCompensate");
            this.buttonSetECTempCompensate.Name = "buttonSetECTempCompensate";
            this.buttonSetECTempCompensate.UseVisualStyleBackColor = true;
            this.buttonSetECTempCompensate.Click += new System.EventHandler(this.buttonSetECTempCompensate_Click);
            // 
            // SetECCalib3
            // 
            resources.ApplyResources(this.SetECCalib3, "SetECCalib3");
            this.SetECCalib3.Name = "SetECCalib3";
            this.SetECCalib3.UseVisualStyleBackColor = true;
            this.SetECCalib3.Click += new System.EventHandler(this.SetECCalib3_Click);
            // 
            // textBoxECCalib0
            // 
            resources.ApplyResources(this.textBoxECCalib0, "textBoxECCalib0");
            this.textBoxECCalib0.Name = "textBoxECCalib0";
            // 
            // label62
            // 
            resources.ApplyResources(this.label62, "label62");
            this.label62.Name = "label62";
            // 
            // textBoxECCalib3
            // 
            resources.ApplyResources(this.textBoxECCalib3, "textBoxECCalib3");
            this.textBoxECCalib3.Name = "textBoxECCalib3";
            // 
            // textBoxECFactoryRawAD
            // 
            resources.ApplyResources(this.textBoxECFactoryRawAD, "textBoxECFactoryRawAD");
            this.textBoxECFactoryRawAD.Name = "textBoxECFactoryRawAD";
            this.textBoxECFactoryRawAD.ReadOnly = true;
            // 
            // SetECCalib0
            // 
            resources.ApplyResources(this.SetECCalib0, "SetECCalib0");
            this.SetECCalib0.Name = "SetECCalib0";
            this.SetECCalib0.UseVisualStyleBackColor = true;
            this.SetECCalib0.Click += new System.EventHandler(this.SetECCalib0_Click);
            // 
            // label64
            // 
            resources.ApplyResources(this.label64, "label64");
            this.label64.Name = "label64";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // textBoxEpsilonCalibSeg1
            // 
            resources.ApplyResources(this.textBoxEpsilonCalibSeg1, "textBoxEpsilonCalibSeg1");
            this.textBoxEpsilonCalibSeg1.Name = "textBoxEpsilonCalibSeg1";
            // 
            // textBoxEpsilonCalibSeg2
            // 
            resources.ApplyResources(this.textBoxEpsilonCalibSeg2, "textBoxEpsilonCalibSeg2");
            this.textBoxEpsilonCalibSeg2.Name = "textBoxEpsilonCalibSeg2";
            // 
            // buttonSetEpsilonCalibMethod
            // 
            resources.ApplyResources(this.buttonSetEpsilonCalibMethod, "buttonSetEpsilonCalibMethod");
            this.buttonSetEpsilonCalibMethod.Name = "buttonSetEpsilonCalibMethod";
            this.buttonSetEpsilonCalibMethod.UseVisualStyleBackColor = true;
            this.buttonSetEpsilonCalibMethod.Click += new System.EventHandler(this.buttonSetEpsilonCalibMethod_Click);
            // 
            // textBoxEpsilonCalibSeg0
            // 
            resources.ApplyResources(this.textBoxEpsilonCalibSeg0, "textBoxEpsilonCalibSeg0");
            this.textBoxEpsilonCalibSeg0.Name = "textBoxEpsilonCalibSeg0";
            // 
            // checkBoxPreserveCoff
            // 
            resources.ApplyResources(this.checkBoxPreserveCoff, "checkBoxPreserveCoff");
            this.checkBoxPreserveCoff.Name = "checkBoxPreserveCoff";
            this.checkBoxPreserveCoff.UseVisualStyleBackColor = true;
            // 
            // comboBoxEpsilonCalibMethod
            // 
            resources.ApplyResources(this.comboBoxEpsilonCalibMethod, "comboBoxEpsilonCalibMethod");
            this.comboBoxEpsilonCalibMethod.FormattingEnabled = true;
            this.comboBoxEpsilonCalibMethod.Name = "comboBoxEpsilonCalibMethod";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // buttonGetEpsilonCalibSeg
            // 
            resources.ApplyResources(this.buttonGetEpsilonCalibSeg, "buttonGetEpsilonCalibSeg");
            this.buttonGetEpsilonCalibSeg.Name = "buttonGetEpsilonCalibSeg";
            this.buttonGetEpsilonCalibSeg.UseVisualStyleBackColor = true;
            this.buttonGetEpsilonCalibSeg.Click += new System.EventHandler(this.buttonGetEpsilonCalibSeg_Click);
            // 
            // buttonSetEpsilonCalibSeg
            // 
            resources.ApplyResources(this.buttonSetEpsilonCalibSeg, "buttonSetEpsilonCalibSeg");
            this.buttonSetEpsilonCalibSeg.Name = "buttonSetEpsilonCalibSeg";
            this.buttonSetEpsilonCalibSeg.UseVisualStyleBackColor = true;
            this.buttonSetEpsilonCalibSeg.Click += new System.EventHandler(this.buttonSetEpsilonCalibSeg_Click);
            // 
            // labelSensorType
            // 
            resources.ApplyResources(this.labelSensorType, "labelSensorType");
            this.labelSensorType.ForeColor = System.Drawing.Color.FromArgb(0, 192, 0);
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
            this.groupBox2.Controls.Add(this.textBoxRawAD);
            this.groupBox2.Controls.Add(this.buttonSetCalibWater);
            this.groupBox2.Controls.Add(this.textBoxCalibWater);
            this.groupBox2.Controls.Add(this.buttonGetCalibWater);
            this.groupBox2.Controls.Add(this.buttonSetCalibAir);
            this.groupBox2.Controls.Add(this.textBoxCalibAir);
            this.groupBox2.Controls.Add(this.buttonGetCalibAir);
            this.groupBox2.Controls.Add(this.label21);
            this.groupBox2.Controls.Add(this.textBoxFactoryRawAD);
            this.groupBox2.Controls.Add(this.label35);
            this.groupBox2.Controls.Add(this.label36);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // textBoxRawAD
            // 
            resources.ApplyResources(this.textBoxRawAD, "textBoxRawAD");
            this.textBoxRawAD.Name = "textBoxRawAD";
            this.textBoxRawAD.ReadOnly = true;
            // 
            // buttonSetCalibWater
            // 
            resources.ApplyResources(this.buttonSetCalibWater, "buttonSetCalibWater");
            this.buttonSetCalibWater.Name = "buttonSetCalibWater";
            this.buttonSetCalibWater.UseVisualStyleBackColor = true;
            this.buttonSetCalibWater.Click += new System.EventHandler(this.buttonSetCalibWater_Click);
            // 
            // textBoxCalibWater
            // 
            resources.ApplyResources(this.textBoxCalibWater, "textBoxCalibWater");
            this.textBoxCalibWater.Name = "textBoxCalibWater";
            // 
            // buttonGetCalibWater
            // 
            resources.ApplyResources(this.buttonGetCalibWater, "buttonGetCalibWater");
            this.buttonGetCalibWater.Name = "buttonGetCalibWater";
            this.buttonGetCalibWater.UseVisualStyleBackColor = true;
            this.buttonGetCalibWater.Click += new System.EventHandler(this.buttonGetCalibWater_Click);
            // 
            // buttonSetCalibAir
            // 
            resources.ApplyResources(this.buttonSetCalibAir, "buttonSetCalibAir");
            this.buttonSetCalibAir.Name = "buttonSetCalibAir";
            this.buttonSetCalibAir.UseVisualStyleBackColor = true;
            this.buttonSetCalibAir.Click += new System.EventHandler(this.buttonSetCalibAir_Click);
            // 
            // textBoxCalibAir
            // 
            resources.ApplyResources(this.textBoxCalibAir, "textBoxCalibAir");
            this.textBoxCalibAir.Name = "textBoxCalibAir";
            // 
            // buttonGetCalibAir
            // 
            resources.ApplyResources(this.buttonGetCalibAir, "buttonGetCalibAir");
            this.buttonGetCalibAir.Name = "buttonGetCalibAir";
            this.buttonGetCalibAir.UseVisualStyleBackColor = true;
            this.buttonGetCalibAir.Click += new System.EventHandler(this.buttonGetCalibAir_Click);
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
            // label35
            // 
            resources.ApplyResources(this.label35, "label35");
            this.label35.Name = "label35";
            // 
            // label36
            // 
            resources.ApplyResources(this.label36, "label36");
            this.label36.Name = "label36";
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
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // labelCalibRawCountVWC
            // 
            resources.ApplyResources(this.labelCalibRawCountVWC, "labelCalibRawCountVWC");
            this.labelCalibRawCountVWC.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.labelCalibRawCountVWC.Name = "labelCalibRawCountVWC";
            // 
            // textBoxCalibratedCountsVWC
            // 
            resources.ApplyResources(this.textBoxCalibratedCountsVWC, "textBoxCalibratedCountsVWC");
            this.textBoxCalibratedCountsVWC.Name = "textBoxCalibratedCountsVWC";
            this.textBoxCalibratedCountsVWC.ReadOnly = true;
            // 
            // labelCalibratedCountsVWC
            // 
            resources.ApplyResources(this.labelCalibratedCountsVWC, "labelCalibratedCountsVWC");
            this.labelCalibratedCountsVWC.Name = "labelCalibratedCountsVWC";
            // 
            // labelUnitEC
            // 
            resources.ApplyResources(this.labelUnitEC, "labelUnitEC");
            this.labelUnitEC.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.labelUnitEC.Name = "labelUnitEC";
            // 
            // labelEC
            // 
            resources.ApplyResources(this.labelEC, "labelEC");
            this.labelEC.Name = "labelEC";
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
            // textBoxEC
            // 
            resources.ApplyResources(this.textBoxEC, "textBoxEC");
            this.textBoxEC.Name = "textBoxEC";
            this.textBoxEC.ReadOnly = true;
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
            this.buttonGetDeviceInfo.Click += new System.EventHandler(this.buttonGetModInfo_Click);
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
            // buttonSetModInfo
            // 
            resources.ApplyResources(this.buttonSetModInfo, "buttonSetModInfo");
            this.buttonSetModInfo.Name = "buttonSetModInfo";
            this.buttonSetModInfo.UseVisualStyleBackColor = true;
            this.buttonSetModInfo.Click += new System.EventHandler(this.buttonSetModInfo_Click);
            // 
            // label44
            // 
            resources.ApplyResources(this.label44, "label44");
            this.label44.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.label44.Name = "label44";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // textBoxEpsilon
            // 
            resources.ApplyResources(this.textBoxEpsilon, "textBoxEpsilon");
            this.textBoxEpsilon.Name = "textBoxEpsilon";
            this.textBoxEpsilon.ReadOnly = true;
            // 
            // groupBoxFactoryConfig
            // 
            resources.ApplyResources(this.groupBoxFactoryConfig, "groupBoxFactoryConfig");
            this.groupBoxFactoryConfig.BackColor = System.Drawing.Color.FromArgb(255, 224, 192);
            this.groupBoxFactoryConfig.Controls.Add(this.groupBox7);
            this.groupBoxFactoryConfig.Controls.Add(this.groupBox6);
            this.groupBoxFactoryConfig.Controls.Add(this.groupBox5);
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
            this.groupBox7.Controls.Add(this.label10);
            this.groupBox7.Controls.Add(this.label7);
            this.groupBox7.Controls.Add(this.labelDS18B20);
            this.groupBox7.Controls.Add(this.labelNTC);
            this.groupBox7.Controls.Add(this.buttonSetTempSensor);
            this.groupBox7.Controls.Add(this.buttonGetTempSensor);
            this.groupBox7.Controls.Add(this.comboBoxTempSensor);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.TabStop = false;
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // labelDS18B20
            // 
            resources.ApplyResources(this.labelDS18B20, "labelDS18B20");
            this.labelDS18B20.Name = "labelDS18B20";
            // 
            // labelNTC
            // 
            resources.ApplyResources(this.labelNTC, "labelNTC");
            this.labelNTC.Name = "labelNTC";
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
            // groupBox6
            // 
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.Controls.Add(this.checkBoxPreserveCoff);
            this.groupBox6.Controls.Add(this.buttonGetEpsilonCalibMethod);
            this.groupBox6.Controls.Add(this.buttonSetEpsilonCalibMethod);
            this.groupBox6.Controls.Add(this.comboBoxEpsilonCalibMethod);
            this.groupBox6.Controls.Add(this.label6);
            this.groupBox6.Controls.Add(this.buttonGetEpsilonCalibSeg);
            this.groupBox6.Controls.Add(this.buttonSetEpsilonCalibSeg);
            this.groupBox6.Controls.Add(this.textBoxEpsilonCalibSeg0);
            this.groupBox6.Controls.Add(this.label5);
            this.groupBox6.Controls.Add(this.textBoxEpsilonCalibSeg1);
            this.groupBox6.Controls.Add(this.textBoxEpsilonCalibSeg2);
            this.groupBox6.Controls.Add(this.label4);
            this.groupBox6.Controls.Add(this.textBoxEpsilonCalibSeg3);
            this.groupBox6.Controls.Add(this.textBoxEpsilonCalibSeg4);
            this.groupBox6.Controls.Add(this.label3);
            this.groupBox6.Controls.Add(this.textBoxEpCalibSeg01Coff0);
            this.groupBox6.Controls.Add(this.textBoxEpCalibSeg01Coff1);
            this.groupBox6.Controls.Add(this.textBoxEpCalibSeg34Coff3);
            this.groupBox6.Controls.Add(this.textBoxEpCalibSeg01Coff2);
            this.groupBox6.Controls.Add(this.textBoxEpCalibSeg01Coff3);
            this.groupBox6.Controls.Add(this.textBoxEpCalibSeg34Coff2);
            this.groupBox6.Controls.Add(this.textBoxEpCalibSeg12Coff0);
            this.groupBox6.Controls.Add(this.textBoxEpCalibSeg12Coff1);
            this.groupBox6.Controls.Add(this.textBoxEpCalibSeg34Coff1);
            this.groupBox6.Controls.Add(this.textBoxEpCalibSeg12Coff2);
            this.groupBox6.Controls.Add(this.textBoxEpCalibSeg34Coff0);
            this.groupBox6.Controls.Add(this.textBoxEpCalibSeg12Coff3);
            this.groupBox6.Controls.Add(this.textBoxEpCalibSeg23Coff3);
            this.groupBox6.Controls.Add(this.textBoxEpCalibSeg23Coff0);
            this.groupBox6.Controls.Add(this.textBoxEpCalibSeg23Coff1);
            this.groupBox6.Controls.Add(this.textBoxEpCalibSeg23Coff2);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.TabStop = false;
            // 
            // textBoxEpsilonCalibSeg3
            // 
            resources.ApplyResources(this.textBoxEpsilonCalibSeg3, "textBoxEpsilonCalibSeg3");
            this.textBoxEpsilonCalibSeg3.Name = "textBoxEpsilonCalibSeg3";
            // 
            // textBoxEpsilonCalibSeg4
            // 
            resources.ApplyResources(this.textBoxEpsilonCalibSeg4, "textBoxEpsilonCalibSeg4");
            this.textBoxEpsilonCalibSeg4.Name = "textBoxEpsilonCalibSeg4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // textBoxEpCalibSeg01Coff0
            // 
            resources.ApplyResources(this.textBoxEpCalibSeg01Coff0, "textBoxEpCalibSeg01Coff0");
            this.textBoxEpCalibSeg01Coff0.Name = "textBoxEpCalibSeg01Coff0";
            // 
            // textBoxEpCalibSeg01Coff1
            // 
            resources.ApplyResources(this.textBoxEpCalibSeg01Coff1, "textBoxEpCalibSeg01Coff1");
            this.textBoxEpCalibSeg01Coff1.Name = "textBoxEpCalibSeg01Coff1";
            // 
            // textBoxEpCalibSeg34Coff3
            // 
            resources.ApplyResources(this.textBoxEpCalibSeg34Coff3, "textBoxEpCalibSeg34Coff3");
            this.textBoxEpCalibSeg34Coff3.Name = "textBoxEpCalibSeg34Coff3";
            // 
            // textBoxEpCalibSeg01Coff2
            // 
            resources.ApplyResources(this.textBoxEpCalibSeg01Coff2, "textBoxEpCalibSeg01Coff2");
            this.textBoxEpCalibSeg01Coff2.Name = "textBoxEpCalibSeg01Coff2";
            // 
            // textBoxEpCalibSeg01Coff3
            // 
            resources.ApplyResources(this.textBoxEpCalibSeg01Coff3, "textBoxEpCalibSeg01Coff3");
            this.textBoxEpCalibSeg01Coff3.Name = "textBoxEpCalibSeg01Coff3";
            // 
            // textBoxEpCalibSeg34Coff2
            // 
            resources.ApplyResources(this.textBoxEpCalibSeg34Coff2, "textBoxEpCalibSeg34Coff2");
            this.textBoxEpCalibSeg34Coff2.Name = "textBoxEpCalibSeg34Coff2";
            // 
            // textBoxEpCalibSeg12Coff0
            // 
            resources.ApplyResources(this.textBoxEpCalibSeg12Coff0, "textBoxEpCalibSeg12Coff0");
            this.textBoxEpCalibSeg12Coff0.Name = "textBoxEpCalibSeg12Coff0";
            // 
            // textBoxEpCalibSeg12Coff1
            // 
            resources.ApplyResources(this.textBoxEpCalibSeg12Coff1, "textBoxEpCalibSeg12Coff1");
            this.textBoxEpCalibSeg12Coff1.Name = "textBoxEpCalibSeg12Coff1";
            // 
            // textBoxEpCalibSeg34Coff1
            // 
            resources.ApplyResources(this.textBoxEpCalibSeg34Coff1, "textBoxEpCalibSeg34Coff1");
            this.textBoxEpCalibSeg34Coff1.Name = "textBoxEpCalibSeg34Coff1";
            // 
            // textBoxEpCalibSeg12Coff2
            // 
            resources.ApplyResources(this.textBoxEpCalibSeg12Coff2, "textBoxEpCalibSeg12Coff2");
            this.textBoxEpCalibSeg12Coff2.Name = "textBoxEpCalibSeg12Coff2";
            // 
            // textBoxEpCalibSeg34Coff0
            // 
            resources.ApplyResources(this.textBoxEpCalibSeg34Coff0, "textBoxEpCalibSeg34Coff0");
            this.textBoxEpCalibSeg34Coff0.Name = "textBoxEpCalibSeg34Coff0";
            // 
            // textBoxEpCalibSeg12Coff3
            // 
            resources.ApplyResources(this.textBoxEpCalibSeg12Coff3, "textBoxEpCalibSeg12Coff3");
            this.textBoxEpCalibSeg12Coff3.Name = "textBoxEpCalibSeg12Coff3";
            // 
            // textBoxEpCalibSeg23Coff3
            // 
            resources.ApplyResources(this.textBoxEpCalibSeg23Coff3, "textBoxEpCalibSeg23Coff3");
            this.textBoxEpCalibSeg23Coff3.Name = "textBoxEpCalibSeg23Coff3";
            // 
            // textBoxEpCalibSeg23Coff0
            // 
            resources.ApplyResources(this.textBoxEpCalibSeg23Coff0, "textBoxEpCalibSeg23Coff0");
            this.textBoxEpCalibSeg23Coff0.Name = "textBoxEpCalibSeg23Coff0";
            // 
            // textBoxEpCalibSeg23Coff1
            // 
            resources.ApplyResources(this.textBoxEpCalibSeg23Coff1, "textBoxEpCalibSeg23Coff1");
            this.textBoxEpCalibSeg23Coff1.Name = "textBoxEpCalibSeg23Coff1";
            // 
            // textBoxEpCalibSeg23Coff2
            // 
            resources.ApplyResources(this.textBoxEpCalibSeg23Coff2, "textBoxEpCalibSeg23Coff2");
            this.textBoxEpCalibSeg23Coff2.Name = "textBoxEpCalibSeg23Coff2";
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
            this.groupBox3.Controls.Add(this.labelEpsilon);
            this.groupBox3.Controls.Add(this.labelCalibRawCountVWC);
            this.groupBox3.Controls.Add(this.textBoxCalibratedCountsVWC);
            this.groupBox3.Controls.Add(this.labelCalibratedCountsVWC);
            this.groupBox3.Controls.Add(this.labelUnitEC);
            this.groupBox3.Controls.Add(this.labelEC);
            this.groupBox3.Controls.Add(this.textBoxEC);
            this.groupBox3.Controls.Add(this.label44);
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Controls.Add(this.textBoxEpsilon);
            this.groupBox3.Controls.Add(this.textBoxMSVTemp);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // labelEpsilon
            // 
            resources.ApplyResources(this.labelEpsilon, "labelEpsilon");
            this.labelEpsilon.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.labelEpsilon.Name = "labelEpsilon";
            // 
            // textBoxMSVTemp
            // 
            resources.ApplyResources(this.textBoxMSVTemp, "textBoxMSVTemp");
            this.textBoxMSVTemp.Name = "textBoxMSVTemp";
            this.textBoxMSVTemp.ReadOnly = true;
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
            this.groupBox1.Controls.Add(this.textBoxSensorVersion);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.buttonGetAddress);
            this.groupBox1.Controls.Add(this.buttonSetAddress);
            this.groupBox1.Controls.Add(this.textBoxAddress);
            this.groupBox1.Controls.Add(this.buttonGetDeviceInfo);
            this.groupBox1.Controls.Add(this.textBoxDeviceInfo);
            this.groupBox1.Controls.Add(this.textBoxSensorInfo);
            this.groupBox1.Controls.Add(this.buttonSetModInfo);
            this.groupBox1.Controls.Add(this.buttonFillModInfo);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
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
            this.groupBox4.Controls.Add(this.buttonSetTempUnit);
            this.groupBox4.Controls.Add(this.buttonGetTempUnit);
            this.groupBox4.Controls.Add(this.comboBoxTempUnit);
            this.groupBox4.Controls.Add(this.buttonGetTempCalib);
            this.groupBox4.Controls.Add(this.textBoxTempCalib);
            this.groupBox4.Controls.Add(this.buttonSetTempCalib);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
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
            // comboBoxTempUnit
            // 
            resources.ApplyResources(this.comboBoxTempUnit, "comboBoxTempUnit");
            this.comboBoxTempUnit.FormattingEnabled = true;
            this.comboBoxTempUnit.Name = "comboBoxTempUnit";
            // 
            // buttonGetTempCalib
            // 
            resources.ApplyResources(this.buttonGetTempCalib, "buttonGetTempCalib");
            this.buttonGetTempCalib.Name = "buttonGetTempCalib";
            this.buttonGetTempCalib.UseVisualStyleBackColor = true;
            this.buttonGetTempCalib.Click += new System.EventHandler(this.buttonGetTempCalib_Click);
            // 
            // textBoxTempCalib
            // 
            resources.ApplyResources(this.textBoxTempCalib, "textBoxTempCalib");
            this.textBoxTempCalib.Name = "textBoxTempCalib";
            // 
            // buttonSetTempCalib
            // 
            resources.ApplyResources(this.buttonSetTempCalib, "buttonSetTempCalib");
            this.buttonSetTempCalib.Name = "buttonSetTempCalib";
            this.buttonSetTempCalib.UseVisualStyleBackColor = true;
            this.buttonSetTempCalib.Click += new System.EventHandler(this.buttonSetTempCalib_Click);
            // 
            // buttonStartComm
            // 
            resources.ApplyResources(this.buttonStartComm, "buttonStartComm");
            this.buttonStartComm.Name = "buttonStartComm";
            this.buttonStartComm.UseVisualStyleBackColor = true;
            this.buttonStartComm.Click += new System.EventHandler(this.buttonStartComm_Click);
            // 
            // UCMT20A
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
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.buttonStartComm);
            this.Name = "UCMT20A";
            this.Load += new System.EventHandler(this.UCMT20A_Load);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBoxFactoryConfig.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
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

        private System.Windows.Forms.Button buttonGetEpsilonCalibMethod;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.TextBox textBoxECFactoryRawADCalibed;
        private System.Windows.Forms.Button SetECCalibDirectValue1;
        private System.Windows.Forms.Button SetECCalibDirectValue0;
        private System.Windows.Forms.Button buttonGetECTempCompensate;
        private System.Windows.Forms.TextBox textBoxECTempCoff;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.Button buttonSetECTempCompensate;
        private System.Windows.Forms.Button SetECCalib3;
        private System.Windows.Forms.TextBox textBoxECCalib0;
        private System.Windows.Forms.Label label62;
        private System.Windows.Forms.TextBox textBoxECCalib3;
        private System.Windows.Forms.TextBox textBoxECFactoryRawAD;
        private System.Windows.Forms.Button SetECCalib0;
        private System.Windows.Forms.Label label64;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textBoxEpsilonCalibSeg1;
        private System.Windows.Forms.TextBox textBoxEpsilonCalibSeg2;
        private System.Windows.Forms.Button buttonSetEpsilonCalibMethod;
        private System.Windows.Forms.TextBox textBoxEpsilonCalibSeg0;
        private System.Windows.Forms.CheckBox checkBoxPreserveCoff;
        private System.Windows.Forms.ComboBox comboBoxEpsilonCalibMethod;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button buttonGetEpsilonCalibSeg;
        private System.Windows.Forms.Button buttonSetEpsilonCalibSeg;
        private System.Windows.Forms.Label labelSensorType;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox textBoxRawAD;
        private System.Windows.Forms.Button buttonSetCalibWater;
        private System.Windows.Forms.TextBox textBoxCalibWater;
        private System.Windows.Forms.Button buttonGetCalibWater;
        private System.Windows.Forms.Button buttonSetCalibAir;
        private System.Windows.Forms.TextBox textBoxCalibAir;
        private System.Windows.Forms.Button buttonGetCalibAir;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox textBoxFactoryRawAD;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button buttonUnlock;
        private System.Windows.Forms.ComboBox comboBoxSensorType;
        private System.Windows.Forms.Button buttonSetSensorType;
        private System.Windows.Forms.Button buttonGetSensorType;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label labelCalibRawCountVWC;
        private System.Windows.Forms.TextBox textBoxCalibratedCountsVWC;
        private System.Windows.Forms.Label labelCalibratedCountsVWC;
        private System.Windows.Forms.Label labelUnitEC;
        private System.Windows.Forms.Label labelEC;
        private System.Windows.Forms.TextBox textBoxSensorVersion;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Button buttonGetAddress;
        private System.Windows.Forms.Button buttonSetAddress;
        private System.Windows.Forms.TextBox textBoxEC;
        private System.Windows.Forms.TextBox textBoxAddress;
        private System.Windows.Forms.Button buttonGetDeviceInfo;
        private System.Windows.Forms.TextBox textBoxDeviceInfo;
        private System.Windows.Forms.TextBox textBoxSensorInfo;
        private System.Windows.Forms.Button buttonSetModInfo;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox textBoxEpsilon;
        private System.Windows.Forms.GroupBox groupBoxFactoryConfig;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label labelDS18B20;
        private System.Windows.Forms.Label labelNTC;
        private System.Windows.Forms.Button buttonSetTempSensor;
        private System.Windows.Forms.Button buttonGetTempSensor;
        private System.Windows.Forms.ComboBox comboBoxTempSensor;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.TextBox textBoxEpsilonCalibSeg3;
        private System.Windows.Forms.TextBox textBoxEpsilonCalibSeg4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBoxEpCalibSeg01Coff0;
        private System.Windows.Forms.TextBox textBoxEpCalibSeg01Coff1;
        private System.Windows.Forms.TextBox textBoxEpCalibSeg34Coff3;
        private System.Windows.Forms.TextBox textBoxEpCalibSeg01Coff2;
        private System.Windows.Forms.TextBox textBoxEpCalibSeg01Coff3;
        private System.Windows.Forms.TextBox textBoxEpCalibSeg34Coff2;
        private System.Windows.Forms.TextBox textBoxEpCalibSeg12Coff0;
        private System.Windows.Forms.TextBox textBoxEpCalibSeg12Coff1;
        private System.Windows.Forms.TextBox textBoxEpCalibSeg34Coff1;
        private System.Windows.Forms.TextBox textBoxEpCalibSeg12Coff2;
        private System.Windows.Forms.TextBox textBoxEpCalibSeg34Coff0;
        private System.Windows.Forms.TextBox textBoxEpCalibSeg12Coff3;
        private System.Windows.Forms.TextBox textBoxEpCalibSeg23Coff3;
        private System.Windows.Forms.TextBox textBoxEpCalibSeg23Coff0;
        private System.Windows.Forms.TextBox textBoxEpCalibSeg23Coff1;
        private System.Windows.Forms.TextBox textBoxEpCalibSeg23Coff2;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button buttonFillModInfo;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label labelEpsilon;
        private System.Windows.Forms.TextBox textBoxMSVTemp;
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
        private System.Windows.Forms.Button buttonGetTempCalib;
        private System.Windows.Forms.TextBox textBoxTempCalib;
        private System.Windows.Forms.Button buttonSetTempCalib;
        private System.Windows.Forms.Button buttonStartComm;
    }
}
