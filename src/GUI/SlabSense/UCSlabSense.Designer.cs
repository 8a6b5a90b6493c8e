namespace Com.DrasaRen.SensorOneSetSDI12.GUI.SlabSense
{
    partial class UCSlabSense
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCSlabSense));
            this.labelSensorType = new System.Windows.Forms.Label();
            this.buttonStartComm = new System.Windows.Forms.Button();
            this.buttonStopComm = new System.Windows.Forms.Button();
            this.label14 = new System.Windows.Forms.Label();
            this.textBoxCommParams = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxCurrentStatus = new System.Windows.Forms.TextBox();
            this.groupBoxDevice = new System.Windows.Forms.GroupBox();
            this.label13 = new System.Windows.Forms.Label();
            this.textBoxSensorInfo = new System.Windows.Forms.TextBox();
            this.buttonSetSensorInfo = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.textBoxAddress = new System.Windows.Forms.TextBox();
            this.buttonGetAddress = new System.Windows.Forms.Button();
            this.buttonSetAddress = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxSN = new System.Windows.Forms.TextBox();
            this.buttonGetSN = new System.Windows.Forms.Button();
            this.buttonSetSN = new System.Windows.Forms.Button();
            this.labelADI = new System.Windows.Forms.Label();
            this.comboBoxADI = new System.Windows.Forms.ComboBox();
            this.buttonGetADIEN = new System.Windows.Forms.Button();
            this.buttonSetADIEN = new System.Windows.Forms.Button();
            this.buttonUnlock = new System.Windows.Forms.Button();
            this.groupBoxSettings = new System.Windows.Forms.GroupBox();
            this.labelTempUnit = new System.Windows.Forms.Label();
            this.comboBoxTempUnit = new System.Windows.Forms.ComboBox();
            this.buttonGetTempUnit = new System.Windows.Forms.Button();
            this.buttonSetTempUnit = new System.Windows.Forms.Button();
            this.labelTOffset = new System.Windows.Forms.Label();
            this.textBoxTOffset = new System.Windows.Forms.TextBox();
            this.buttonGetTOffset = new System.Windows.Forms.Button();
            this.buttonSetTOffset = new System.Windows.Forms.Button();
            this.labelEpsilonOffset = new System.Windows.Forms.Label();
            this.textBoxEpsilonOffset = new System.Windows.Forms.TextBox();
            this.buttonGetEpsilonOffset = new System.Windows.Forms.Button();
            this.buttonSetEpsilonOffset = new System.Windows.Forms.Button();
            this.labelSubstrateType = new System.Windows.Forms.Label();
            this.textBoxSubstrateType = new System.Windows.Forms.TextBox();
            this.buttonGetSubstrateType = new System.Windows.Forms.Button();
            this.buttonSetSubstrateType = new System.Windows.Forms.Button();
            this.labelType = new System.Windows.Forms.Label();
            this.comboBoxSensorType = new System.Windows.Forms.ComboBox();
            this.buttonGetSensorType = new System.Windows.Forms.Button();
            this.buttonSetSensorType = new System.Windows.Forms.Button();
            this.groupBoxMeasurement = new System.Windows.Forms.GroupBox();
            this.labelMsvEpsilon = new System.Windows.Forms.Label();
            this.textBoxMsvEpsilon = new System.Windows.Forms.TextBox();
            this.labelMsvTemperature = new System.Windows.Forms.Label();
            this.textBoxMsvTemperature = new System.Windows.Forms.TextBox();
            this.labelMsvEC = new System.Windows.Forms.Label();
            this.textBoxMsvEC = new System.Windows.Forms.TextBox();
            this.groupBoxCalib = new System.Windows.Forms.GroupBox();
            this.buttonGetCalib = new System.Windows.Forms.Button();
            this.labelCalibMoisture0 = new System.Windows.Forms.Label();
            this.textBoxCalibMoisture0 = new System.Windows.Forms.TextBox();
            this.buttonSetCalibMoisture0 = new System.Windows.Forms.Button();
            this.labelCalibMoisture1 = new System.Windows.Forms.Label();
            this.textBoxCalibMoisture1 = new System.Windows.Forms.TextBox();
            this.buttonSetCalibMoisture1 = new System.Windows.Forms.Button();
            this.labelCalibEC0 = new System.Windows.Forms.Label();
            this.textBoxCalibEC0 = new System.Windows.Forms.TextBox();
            this.buttonSetCalibEC0 = new System.Windows.Forms.Button();
            this.labelCalibEC1 = new System.Windows.Forms.Label();
            this.textBoxCalibEC1 = new System.Windows.Forms.TextBox();
            this.buttonSetCalibEC1 = new System.Windows.Forms.Button();
            this.groupBoxEpsilonCalib = new System.Windows.Forms.GroupBox();
            this.labelEpsilonCalibMethod = new System.Windows.Forms.Label();
            this.comboBoxEpsilonCalibMethod = new System.Windows.Forms.ComboBox();
            this.buttonGetEpsilonCalibMethod = new System.Windows.Forms.Button();
            this.buttonSetEpsilonCalibMethod = new System.Windows.Forms.Button();
            this.labelEpsilonCalibDiv = new System.Windows.Forms.Label();
            this.textBoxEpsilonCalibDiv = new System.Windows.Forms.TextBox();
            this.labelEpsilonCalibCoff = new System.Windows.Forms.Label();
            this.textBoxEpsilonCalibCoff0 = new System.Windows.Forms.TextBox();
            this.textBoxEpsilonCalibCoff1 = new System.Windows.Forms.TextBox();
            this.textBoxEpsilonCalibCoff2 = new System.Windows.Forms.TextBox();
            this.textBoxEpsilonCalibCoff3 = new System.Windows.Forms.TextBox();
            this.buttonGetEpsilonCalib = new System.Windows.Forms.Button();
            this.buttonSetEpsilonCalib = new System.Windows.Forms.Button();
            this.groupBoxECVWCComp = new System.Windows.Forms.GroupBox();
            this.checkBoxECVWCCompEn = new System.Windows.Forms.CheckBox();
            this.buttonGetECVWCCompEn = new System.Windows.Forms.Button();
            this.buttonSetECVWCCompEn = new System.Windows.Forms.Button();
            this.labelECVWCCompDiv = new System.Windows.Forms.Label();
            this.textBoxECVWCCompDiv = new System.Windows.Forms.TextBox();
            this.labelECVWCCompCoff = new System.Windows.Forms.Label();
            this.textBoxECVWCCompCoff0 = new System.Windows.Forms.TextBox();
            this.textBoxECVWCCompCoff1 = new System.Windows.Forms.TextBox();
            this.textBoxECVWCCompCoff2 = new System.Windows.Forms.TextBox();
            this.textBoxECVWCCompCoff3 = new System.Windows.Forms.TextBox();
            this.buttonGetECVWCComp = new System.Windows.Forms.Button();
            this.buttonSetECVWCComp = new System.Windows.Forms.Button();
            this.groupBoxVWCCalib = new System.Windows.Forms.GroupBox();
            this.labelVWCCalibDiv = new System.Windows.Forms.Label();
            this.textBoxVWCCalibDiv = new System.Windows.Forms.TextBox();
            this.labelVWCCalibCoff = new System.Windows.Forms.Label();
            this.textBoxVWCCalibCoff0 = new System.Windows.Forms.TextBox();
            this.textBoxVWCCalibCoff1 = new System.Windows.Forms.TextBox();
            this.textBoxVWCCalibCoff2 = new System.Windows.Forms.TextBox();
            this.textBoxVWCCalibCoff3 = new System.Windows.Forms.TextBox();
            this.buttonGetVWCCalib = new System.Windows.Forms.Button();
            this.buttonSetVWCCalib = new System.Windows.Forms.Button();
            this.groupBoxDevice.SuspendLayout();
            this.groupBoxSettings.SuspendLayout();
            this.groupBoxMeasurement.SuspendLayout();
            this.groupBoxCalib.SuspendLayout();
            this.groupBoxEpsilonCalib.SuspendLayout();
            this.groupBoxECVWCComp.SuspendLayout();
            this.groupBoxVWCCalib.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelSensorType
            // 
            resources.ApplyResources(this.labelSensorType, "labelSensorType");
            this.labelSensorType.Name = "labelSensorType";
            this.labelSensorType.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            // 
            // buttonStartComm
            // 
            resources.ApplyResources(this.buttonStartComm, "buttonStartComm");
            this.buttonStartComm.Name = "buttonStartComm";
            this.buttonStartComm.UseVisualStyleBackColor = true;
            this.buttonStartComm.Click += new System.EventHandler(this.buttonStartComm_Click);
            // 
            // buttonStopComm
            // 
            resources.ApplyResources(this.buttonStopComm, "buttonStopComm");
            this.buttonStopComm.Name = "buttonStopComm";
            this.buttonStopComm.UseVisualStyleBackColor = true;
            this.buttonStopComm.Click += new System.EventHandler(this.buttonStopComm_Click);
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // textBoxCommParams
            // 
            resources.ApplyResources(this.textBoxCommParams, "textBoxCommParams");
            this.textBoxCommParams.Name = "textBoxCommParams";
            this.textBoxCommParams.ReadOnly = true;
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
            // groupBoxDevice
            // 
            resources.ApplyResources(this.groupBoxDevice, "groupBoxDevice");
            this.groupBoxDevice.Controls.Add(this.label13);
            this.groupBoxDevice.Controls.Add(this.textBoxSensorInfo);
            this.groupBoxDevice.Controls.Add(this.buttonSetSensorInfo);
            this.groupBoxDevice.Controls.Add(this.label11);
            this.groupBoxDevice.Controls.Add(this.textBoxAddress);
            this.groupBoxDevice.Controls.Add(this.buttonGetAddress);
            this.groupBoxDevice.Controls.Add(this.buttonSetAddress);
            this.groupBoxDevice.Controls.Add(this.label2);
            this.groupBoxDevice.Controls.Add(this.textBoxSN);
            this.groupBoxDevice.Controls.Add(this.buttonGetSN);
            this.groupBoxDevice.Controls.Add(this.buttonSetSN);
            this.groupBoxDevice.Controls.Add(this.labelADI);
            this.groupBoxDevice.Controls.Add(this.comboBoxADI);
            this.groupBoxDevice.Controls.Add(this.buttonGetADIEN);
            this.groupBoxDevice.Controls.Add(this.buttonSetADIEN);
            this.groupBoxDevice.Controls.Add(this.buttonUnlock);
            this.groupBoxDevice.Name = "groupBoxDevice";
            this.groupBoxDevice.TabStop = false;
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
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
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // textBoxAddress
            // 
            resources.ApplyResources(this.textBoxAddress, "textBoxAddress");
            this.textBoxAddress.Name = "textBoxAddress";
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
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // textBoxSN
            // 
            resources.ApplyResources(this.textBoxSN, "textBoxSN");
            this.textBoxSN.Name = "textBoxSN";
            // 
            // buttonGetSN
            // 
            resources.ApplyResources(this.buttonGetSN, "buttonGetSN");
            this.buttonGetSN.Name = "buttonGetSN";
            this.buttonGetSN.UseVisualStyleBackColor = true;
            this.buttonGetSN.Click += new System.EventHandler(this.buttonGetSN_Click);
            // 
            // buttonSetSN
            // 
            resources.ApplyResources(this.buttonSetSN, "buttonSetSN");
            this.buttonSetSN.Name = "buttonSetSN";
            this.buttonSetSN.UseVisualStyleBackColor = true;
            this.buttonSetSN.Click += new System.EventHandler(this.buttonSetSN_Click);
            // 
            // labelADI
            // 
            resources.ApplyResources(this.labelADI, "labelADI");
            this.labelADI.Name = "labelADI";
            // 
            // comboBoxADI
            // 
            resources.ApplyResources(this.comboBoxADI, "comboBoxADI");
            this.comboBoxADI.Name = "comboBoxADI";
            this.comboBoxADI.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxADI.FormattingEnabled = true;
            // 
            // buttonGetADIEN
            // 
            resources.ApplyResources(this.buttonGetADIEN, "buttonGetADIEN");
            this.buttonGetADIEN.Name = "buttonGetADIEN";
            this.buttonGetADIEN.UseVisualStyleBackColor = true;
            this.buttonGetADIEN.Click += new System.EventHandler(this.buttonGetADIEN_Click);
            // 
            // buttonSetADIEN
            // 
            resources.ApplyResources(this.buttonSetADIEN, "buttonSetADIEN");
            this.buttonSetADIEN.Name = "buttonSetADIEN";
            this.buttonSetADIEN.UseVisualStyleBackColor = true;
            this.buttonSetADIEN.Click += new System.EventHandler(this.buttonSetADIEN_Click);
            // 
            // buttonUnlock
            // 
            resources.ApplyResources(this.buttonUnlock, "buttonUnlock");
            this.buttonUnlock.Name = "buttonUnlock";
            this.buttonUnlock.UseVisualStyleBackColor = true;
            this.buttonUnlock.Click += new System.EventHandler(this.buttonUnlock_Click);
            // 
            // groupBoxSettings
            // 
            resources.ApplyResources(this.groupBoxSettings, "groupBoxSettings");
            this.groupBoxSettings.Controls.Add(this.labelTempUnit);
            this.groupBoxSettings.Controls.Add(this.comboBoxTempUnit);
            this.groupBoxSettings.Controls.Add(this.buttonGetTempUnit);
            this.groupBoxSettings.Controls.Add(this.buttonSetTempUnit);
            this.groupBoxSettings.Controls.Add(this.labelTOffset);
            this.groupBoxSettings.Controls.Add(this.textBoxTOffset);
            this.groupBoxSettings.Controls.Add(this.buttonGetTOffset);
            this.groupBoxSettings.Controls.Add(this.buttonSetTOffset);
            this.groupBoxSettings.Controls.Add(this.labelEpsilonOffset);
            this.groupBoxSettings.Controls.Add(this.textBoxEpsilonOffset);
            this.groupBoxSettings.Controls.Add(this.buttonGetEpsilonOffset);
            this.groupBoxSettings.Controls.Add(this.buttonSetEpsilonOffset);
            this.groupBoxSettings.Controls.Add(this.labelSubstrateType);
            this.groupBoxSettings.Controls.Add(this.textBoxSubstrateType);
            this.groupBoxSettings.Controls.Add(this.buttonGetSubstrateType);
            this.groupBoxSettings.Controls.Add(this.buttonSetSubstrateType);
            this.groupBoxSettings.Controls.Add(this.labelType);
            this.groupBoxSettings.Controls.Add(this.comboBoxSensorType);
            this.groupBoxSettings.Controls.Add(this.buttonGetSensorType);
            this.groupBoxSettings.Controls.Add(this.buttonSetSensorType);
            this.groupBoxSettings.Name = "groupBoxSettings";
            this.groupBoxSettings.TabStop = false;
            // 
            // labelTempUnit
            // 
            resources.ApplyResources(this.labelTempUnit, "labelTempUnit");
            this.labelTempUnit.Name = "labelTempUnit";
            // 
            // comboBoxTempUnit
            // 
            resources.ApplyResources(this.comboBoxTempUnit, "comboBoxTempUnit");
            this.comboBoxTempUnit.Name = "comboBoxTempUnit";
            this.comboBoxTempUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTempUnit.FormattingEnabled = true;
            // 
            // buttonGetTempUnit
            // 
            resources.ApplyResources(this.buttonGetTempUnit, "buttonGetTempUnit");
            this.buttonGetTempUnit.Name = "buttonGetTempUnit";
            this.buttonGetTempUnit.UseVisualStyleBackColor = true;
            this.buttonGetTempUnit.Click += new System.EventHandler(this.buttonGetTempUnit_Click);
            // 
            // buttonSetTempUnit
            // 
            resources.ApplyResources(this.buttonSetTempUnit, "buttonSetTempUnit");
            this.buttonSetTempUnit.Name = "buttonSetTempUnit";
            this.buttonSetTempUnit.UseVisualStyleBackColor = true;
            this.buttonSetTempUnit.Click += new System.EventHandler(this.buttonSetTempUnit_Click);
            // 
            // labelTOffset
            // 
            resources.ApplyResources(this.labelTOffset, "labelTOffset");
            this.labelTOffset.Name = "labelTOffset";
            // 
            // textBoxTOffset
            // 
            resources.ApplyResources(this.textBoxTOffset, "textBoxTOffset");
            this.textBoxTOffset.Name = "textBoxTOffset";
            // 
            // buttonGetTOffset
            // 
            resources.ApplyResources(this.buttonGetTOffset, "buttonGetTOffset");
            this.buttonGetTOffset.Name = "buttonGetTOffset";
            this.buttonGetTOffset.UseVisualStyleBackColor = true;
            this.buttonGetTOffset.Click += new System.EventHandler(this.buttonGetTOffset_Click);
            // 
            // buttonSetTOffset
            // 
            resources.ApplyResources(this.buttonSetTOffset, "buttonSetTOffset");
            this.buttonSetTOffset.Name = "buttonSetTOffset";
            this.buttonSetTOffset.UseVisualStyleBackColor = true;
            this.buttonSetTOffset.Click += new System.EventHandler(this.buttonSetTOffset_Click);
            // 
            // labelEpsilonOffset
            // 
            resources.ApplyResources(this.labelEpsilonOffset, "labelEpsilonOffset");
            this.labelEpsilonOffset.Name = "labelEpsilonOffset";
            // 
            // textBoxEpsilonOffset
            // 
            resources.ApplyResources(this.textBoxEpsilonOffset, "textBoxEpsilonOffset");
            this.textBoxEpsilonOffset.Name = "textBoxEpsilonOffset";
            // 
            // buttonGetEpsilonOffset
            // 
            resources.ApplyResources(this.buttonGetEpsilonOffset, "buttonGetEpsilonOffset");
            this.buttonGetEpsilonOffset.Name = "buttonGetEpsilonOffset";
            this.buttonGetEpsilonOffset.UseVisualStyleBackColor = true;
            this.buttonGetEpsilonOffset.Click += new System.EventHandler(this.buttonGetEpsilonOffset_Click);
            // 
            // buttonSetEpsilonOffset
            // 
            resources.ApplyResources(this.buttonSetEpsilonOffset, "buttonSetEpsilonOffset");
            this.buttonSetEpsilonOffset.Name = "buttonSetEpsilonOffset";
            this.buttonSetEpsilonOffset.UseVisualStyleBackColor = true;
            this.buttonSetEpsilonOffset.Click += new System.EventHandler(this.buttonSetEpsilonOffset_Click);
            // 
            // labelSubstrateType
            // 
            resources.ApplyResources(this.labelSubstrateType, "labelSubstrateType");
            this.labelSubstrateType.Name = "labelSubstrateType";
            // 
            // textBoxSubstrateType
            // 
            resources.ApplyResources(this.textBoxSubstrateType, "textBoxSubstrateType");
            this.textBoxSubstrateType.Name = "textBoxSubstrateType";
            // 
            // buttonGetSubstrateType
            // 
            resources.ApplyResources(this.buttonGetSubstrateType, "buttonGetSubstrateType");
            this.buttonGetSubstrateType.Name = "buttonGetSubstrateType";
            this.buttonGetSubstrateType.UseVisualStyleBackColor = true;
            this.buttonGetSubstrateType.Click += new System.EventHandler(this.buttonGetSubstrateType_Click);
            // 
            // buttonSetSubstrateType
            // 
            resources.ApplyResources(this.buttonSetSubstrateType, "buttonSetSubstrateType");
            this.buttonSetSubstrateType.Name = "buttonSetSubstrateType";
            this.buttonSetSubstrateType.UseVisualStyleBackColor = true;
            this.buttonSetSubstrateType.Click += new System.EventHandler(this.buttonSetSubstrateType_Click);
            // 
            // labelType
            // 
            resources.ApplyResources(this.labelType, "labelType");
            this.labelType.Name = "labelType";
            // 
            // comboBoxSensorType
            // 
            resources.ApplyResources(this.comboBoxSensorType, "comboBoxSensorType");
            this.comboBoxSensorType.Name = "comboBoxSensorType";
            this.comboBoxSensorType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSensorType.FormattingEnabled = true;
            // 
            // buttonGetSensorType
            // 
            resources.ApplyResources(this.buttonGetSensorType, "buttonGetSensorType");
            this.buttonGetSensorType.Name = "buttonGetSensorType";
            this.buttonGetSensorType.UseVisualStyleBackColor = true;
            this.buttonGetSensorType.Click += new System.EventHandler(this.buttonGetSensorType_Click);
            // 
            // buttonSetSensorType
            // 
            resources.ApplyResources(this.buttonSetSensorType, "buttonSetSensorType");
            this.buttonSetSensorType.Name = "buttonSetSensorType";
            this.buttonSetSensorType.UseVisualStyleBackColor = true;
            this.buttonSetSensorType.Click += new System.EventHandler(this.buttonSetSensorType_Click);
            // 
            // groupBoxMeasurement
            // 
            resources.ApplyResources(this.groupBoxMeasurement, "groupBoxMeasurement");
            this.groupBoxMeasurement.Controls.Add(this.labelMsvEpsilon);
            this.groupBoxMeasurement.Controls.Add(this.textBoxMsvEpsilon);
            this.groupBoxMeasurement.Controls.Add(this.labelMsvTemperature);
            this.groupBoxMeasurement.Controls.Add(this.textBoxMsvTemperature);
            this.groupBoxMeasurement.Controls.Add(this.labelMsvEC);
            this.groupBoxMeasurement.Controls.Add(this.textBoxMsvEC);
            this.groupBoxMeasurement.Name = "groupBoxMeasurement";
            this.groupBoxMeasurement.TabStop = false;
            // 
            // labelMsvEpsilon
            // 
            resources.ApplyResources(this.labelMsvEpsilon, "labelMsvEpsilon");
            this.labelMsvEpsilon.Name = "labelMsvEpsilon";
            // 
            // textBoxMsvEpsilon
            // 
            resources.ApplyResources(this.textBoxMsvEpsilon, "textBoxMsvEpsilon");
            this.textBoxMsvEpsilon.Name = "textBoxMsvEpsilon";
            this.textBoxMsvEpsilon.ReadOnly = true;
            // 
            // labelMsvTemperature
            // 
            resources.ApplyResources(this.labelMsvTemperature, "labelMsvTemperature");
            this.labelMsvTemperature.Name = "labelMsvTemperature";
            // 
            // textBoxMsvTemperature
            // 
            resources.ApplyResources(this.textBoxMsvTemperature, "textBoxMsvTemperature");
            this.textBoxMsvTemperature.Name = "textBoxMsvTemperature";
            this.textBoxMsvTemperature.ReadOnly = true;
            // 
            // labelMsvEC
            // 
            resources.ApplyResources(this.labelMsvEC, "labelMsvEC");
            this.labelMsvEC.Name = "labelMsvEC";
            // 
            // textBoxMsvEC
            // 
            resources.ApplyResources(this.textBoxMsvEC, "textBoxMsvEC");
            this.textBoxMsvEC.Name = "textBoxMsvEC";
            this.textBoxMsvEC.ReadOnly = true;
            // 
            // groupBoxCalib
            // 
            resources.ApplyResources(this.groupBoxCalib, "groupBoxCalib");
            this.groupBoxCalib.Controls.Add(this.buttonGetCalib);
            this.groupBoxCalib.Controls.Add(this.labelCalibMoisture0);
            this.groupBoxCalib.Controls.Add(this.textBoxCalibMoisture0);
            this.groupBoxCalib.Controls.Add(this.buttonSetCalibMoisture0);
            this.groupBoxCalib.Controls.Add(this.labelCalibMoisture1);
            this.groupBoxCalib.Controls.Add(this.textBoxCalibMoisture1);
            this.groupBoxCalib.Controls.Add(this.buttonSetCalibMoisture1);
            this.groupBoxCalib.Controls.Add(this.labelCalibEC0);
            this.groupBoxCalib.Controls.Add(this.textBoxCalibEC0);
            this.groupBoxCalib.Controls.Add(this.buttonSetCalibEC0);
            this.groupBoxCalib.Controls.Add(this.labelCalibEC1);
            this.groupBoxCalib.Controls.Add(this.textBoxCalibEC1);
            this.groupBoxCalib.Controls.Add(this.buttonSetCalibEC1);
            this.groupBoxCalib.Name = "groupBoxCalib";
            this.groupBoxCalib.TabStop = false;
            // 
            // buttonGetCalib
            // 
            resources.ApplyResources(this.buttonGetCalib, "buttonGetCalib");
            this.buttonGetCalib.Name = "buttonGetCalib";
            this.buttonGetCalib.UseVisualStyleBackColor = true;
            this.buttonGetCalib.Click += new System.EventHandler(this.buttonGetCalib_Click);
            // 
            // labelCalibMoisture0
            // 
            resources.ApplyResources(this.labelCalibMoisture0, "labelCalibMoisture0");
            this.labelCalibMoisture0.Name = "labelCalibMoisture0";
            // 
            // textBoxCalibMoisture0
            // 
            resources.ApplyResources(this.textBoxCalibMoisture0, "textBoxCalibMoisture0");
            this.textBoxCalibMoisture0.Name = "textBoxCalibMoisture0";
            // 
            // buttonSetCalibMoisture0
            // 
            resources.ApplyResources(this.buttonSetCalibMoisture0, "buttonSetCalibMoisture0");
            this.buttonSetCalibMoisture0.Name = "buttonSetCalibMoisture0";
            this.buttonSetCalibMoisture0.UseVisualStyleBackColor = true;
            this.buttonSetCalibMoisture0.Click += new System.EventHandler(this.buttonSetCalibMoisture0_Click);
            // 
            // labelCalibMoisture1
            // 
            resources.ApplyResources(this.labelCalibMoisture1, "labelCalibMoisture1");
            this.labelCalibMoisture1.Name = "labelCalibMoisture1";
            // 
            // textBoxCalibMoisture1
            // 
            resources.ApplyResources(this.textBoxCalibMoisture1, "textBoxCalibMoisture1");
            this.textBoxCalibMoisture1.Name = "textBoxCalibMoisture1";
            // 
            // buttonSetCalibMoisture1
            // 
            resources.ApplyResources(this.buttonSetCalibMoisture1, "buttonSetCalibMoisture1");
            this.buttonSetCalibMoisture1.Name = "buttonSetCalibMoisture1";
            this.buttonSetCalibMoisture1.UseVisualStyleBackColor = true;
            this.buttonSetCalibMoisture1.Click += new System.EventHandler(this.buttonSetCalibMoisture1_Click);
            // 
            // labelCalibEC0
            // 
            resources.ApplyResources(this.labelCalibEC0, "labelCalibEC0");
            this.labelCalibEC0.Name = "labelCalibEC0";
            // 
            // textBoxCalibEC0
            // 
            resources.ApplyResources(this.textBoxCalibEC0, "textBoxCalibEC0");
            this.textBoxCalibEC0.Name = "textBoxCalibEC0";
            // 
            // buttonSetCalibEC0
            // 
            resources.ApplyResources(this.buttonSetCalibEC0, "buttonSetCalibEC0");
            this.buttonSetCalibEC0.Name = "buttonSetCalibEC0";
            this.buttonSetCalibEC0.UseVisualStyleBackColor = true;
            this.buttonSetCalibEC0.Click += new System.EventHandler(this.buttonSetCalibEC0_Click);
            // 
            // labelCalibEC1
            // 
            resources.ApplyResources(this.labelCalibEC1, "labelCalibEC1");
            this.labelCalibEC1.Name = "labelCalibEC1";
            // 
            // textBoxCalibEC1
            // 
            resources.ApplyResources(this.textBoxCalibEC1, "textBoxCalibEC1");
            this.textBoxCalibEC1.Name = "textBoxCalibEC1";
            // 
            // buttonSetCalibEC1
            // 
            resources.ApplyResources(this.buttonSetCalibEC1, "buttonSetCalibEC1");
            this.buttonSetCalibEC1.Name = "buttonSetCalibEC1";
            this.buttonSetCalibEC1.UseVisualStyleBackColor = true;
            this.buttonSetCalibEC1.Click += new System.EventHandler(this.buttonSetCalibEC1_Click);
            // 
            // groupBoxEpsilonCalib
            // 
            resources.ApplyResources(this.groupBoxEpsilonCalib, "groupBoxEpsilonCalib");
            this.groupBoxEpsilonCalib.Controls.Add(this.labelEpsilonCalibMethod);
            this.groupBoxEpsilonCalib.Controls.Add(this.comboBoxEpsilonCalibMethod);
            this.groupBoxEpsilonCalib.Controls.Add(this.buttonGetEpsilonCalibMethod);
            this.groupBoxEpsilonCalib.Controls.Add(this.buttonSetEpsilonCalibMethod);
            this.groupBoxEpsilonCalib.Controls.Add(this.labelEpsilonCalibDiv);
            this.groupBoxEpsilonCalib.Controls.Add(this.textBoxEpsilonCalibDiv);
            this.groupBoxEpsilonCalib.Controls.Add(this.labelEpsilonCalibCoff);
            this.groupBoxEpsilonCalib.Controls.Add(this.textBoxEpsilonCalibCoff0);
            this.groupBoxEpsilonCalib.Controls.Add(this.textBoxEpsilonCalibCoff1);
            this.groupBoxEpsilonCalib.Controls.Add(this.textBoxEpsilonCalibCoff2);
            this.groupBoxEpsilonCalib.Controls.Add(this.textBoxEpsilonCalibCoff3);
            this.groupBoxEpsilonCalib.Controls.Add(this.buttonGetEpsilonCalib);
            this.groupBoxEpsilonCalib.Controls.Add(this.buttonSetEpsilonCalib);
            this.groupBoxEpsilonCalib.Name = "groupBoxEpsilonCalib";
            this.groupBoxEpsilonCalib.TabStop = false;
            // 
            // labelEpsilonCalibMethod
            // 
            resources.ApplyResources(this.labelEpsilonCalibMethod, "labelEpsilonCalibMethod");
            this.labelEpsilonCalibMethod.Name = "labelEpsilonCalibMethod";
            // 
            // comboBoxEpsilonCalibMethod
            // 
            resources.ApplyResources(this.comboBoxEpsilonCalibMethod, "comboBoxEpsilonCalibMethod");
            this.comboBoxEpsilonCalibMethod.Name = "comboBoxEpsilonCalibMethod";
            this.comboBoxEpsilonCalibMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEpsilonCalibMethod.FormattingEnabled = true;
            // 
            // buttonGetEpsilonCalibMethod
            // 
            resources.ApplyResources(this.buttonGetEpsilonCalibMethod, "buttonGetEpsilonCalibMethod");
            this.buttonGetEpsilonCalibMethod.Name = "buttonGetEpsilonCalibMethod";
            this.buttonGetEpsilonCalibMethod.UseVisualStyleBackColor = true;
            this.buttonGetEpsilonCalibMethod.Click += new System.EventHandler(this.buttonGetEpsilonCalibMethod_Click);
            // 
            // buttonSetEpsilonCalibMethod
            // 
            resources.ApplyResources(this.buttonSetEpsilonCalibMethod, "buttonSetEpsilonCalibMethod");
            this.buttonSetEpsilonCalibMethod.Name = "buttonSetEpsilonCalibMethod";
            this.buttonSetEpsilonCalibMethod.UseVisualStyleBackColor = true;
            this.buttonSetEpsilonCalibMethod.Click += new System.EventHandler(this.buttonSetEpsilonCalibMethod_Click);
            // 
            // labelEpsilonCalibDiv
            // 
            resources.ApplyResources(this.labelEpsilonCalibDiv, "labelEpsilonCalibDiv");
            this.labelEpsilonCalibDiv.Name = "labelEpsilonCalibDiv";
            // 
            // textBoxEpsilonCalibDiv
            // 
            resources.ApplyResources(this.textBoxEpsilonCalibDiv, "textBoxEpsilonCalibDiv");
            this.textBoxEpsilonCalibDiv.Name = "textBoxEpsilonCalibDiv";
            // 
            // labelEpsilonCalibCoff
            // 
            resources.ApplyResources(this.labelEpsilonCalibCoff, "labelEpsilonCalibCoff");
            this.labelEpsilonCalibCoff.Name = "labelEpsilonCalibCoff";
            // 
            // textBoxEpsilonCalibCoff0
            // 
            resources.ApplyResources(this.textBoxEpsilonCalibCoff0, "textBoxEpsilonCalibCoff0");
            this.textBoxEpsilonCalibCoff0.Name = "textBoxEpsilonCalibCoff0";
            // 
            // textBoxEpsilonCalibCoff1
            // 
            resources.ApplyResources(this.textBoxEpsilonCalibCoff1, "textBoxEpsilonCalibCoff1");
            this.textBoxEpsilonCalibCoff1.Name = "textBoxEpsilonCalibCoff1";
            // 
            // textBoxEpsilonCalibCoff2
            // 
            resources.ApplyResources(this.textBoxEpsilonCalibCoff2, "textBoxEpsilonCalibCoff2");
            this.textBoxEpsilonCalibCoff2.Name = "textBoxEpsilonCalibCoff2";
            // 
            // textBoxEpsilonCalibCoff3
            // 
            resources.ApplyResources(this.textBoxEpsilonCalibCoff3, "textBoxEpsilonCalibCoff3");
            this.textBoxEpsilonCalibCoff3.Name = "textBoxEpsilonCalibCoff3";
            // 
            // buttonGetEpsilonCalib
            // 
            resources.ApplyResources(this.buttonGetEpsilonCalib, "buttonGetEpsilonCalib");
            this.buttonGetEpsilonCalib.Name = "buttonGetEpsilonCalib";
            this.buttonGetEpsilonCalib.UseVisualStyleBackColor = true;
            this.buttonGetEpsilonCalib.Click += new System.EventHandler(this.buttonGetEpsilonCalib_Click);
            // 
            // buttonSetEpsilonCalib
            // 
            resources.ApplyResources(this.buttonSetEpsilonCalib, "buttonSetEpsilonCalib");
            this.buttonSetEpsilonCalib.Name = "buttonSetEpsilonCalib";
            this.buttonSetEpsilonCalib.UseVisualStyleBackColor = true;
            this.buttonSetEpsilonCalib.Click += new System.EventHandler(this.buttonSetEpsilonCalib_Click);
            // 
            // groupBoxECVWCComp
            // 
            resources.ApplyResources(this.groupBoxECVWCComp, "groupBoxECVWCComp");
            this.groupBoxECVWCComp.Controls.Add(this.checkBoxECVWCCompEn);
            this.groupBoxECVWCComp.Controls.Add(this.buttonGetECVWCCompEn);
            this.groupBoxECVWCComp.Controls.Add(this.buttonSetECVWCCompEn);
            this.groupBoxECVWCComp.Controls.Add(this.labelECVWCCompDiv);
            this.groupBoxECVWCComp.Controls.Add(this.textBoxECVWCCompDiv);
            this.groupBoxECVWCComp.Controls.Add(this.labelECVWCCompCoff);
            this.groupBoxECVWCComp.Controls.Add(this.textBoxECVWCCompCoff0);
            this.groupBoxECVWCComp.Controls.Add(this.textBoxECVWCCompCoff1);
            this.groupBoxECVWCComp.Controls.Add(this.textBoxECVWCCompCoff2);
            this.groupBoxECVWCComp.Controls.Add(this.textBoxECVWCCompCoff3);
            this.groupBoxECVWCComp.Controls.Add(this.buttonGetECVWCComp);
            this.groupBoxECVWCComp.Controls.Add(this.buttonSetECVWCComp);
            this.groupBoxECVWCComp.Name = "groupBoxECVWCComp";
            this.groupBoxECVWCComp.TabStop = false;
            // 
            // checkBoxECVWCCompEn
            // 
            resources.ApplyResources(this.checkBoxECVWCCompEn, "checkBoxECVWCCompEn");
            this.checkBoxECVWCCompEn.Name = "checkBoxECVWCCompEn";
            this.checkBoxECVWCCompEn.UseVisualStyleBackColor = true;
            // 
            // buttonGetECVWCCompEn
            // 
            resources.ApplyResources(this.buttonGetECVWCCompEn, "buttonGetECVWCCompEn");
            this.buttonGetECVWCCompEn.Name = "buttonGetECVWCCompEn";
            this.buttonGetECVWCCompEn.UseVisualStyleBackColor = true;
            this.buttonGetECVWCCompEn.Click += new System.EventHandler(this.buttonGetECVWCCompEn_Click);
            // 
            // buttonSetECVWCCompEn
            // 
            resources.ApplyResources(this.buttonSetECVWCCompEn, "buttonSetECVWCCompEn");
            this.buttonSetECVWCCompEn.Name = "buttonSetECVWCCompEn";
            this.buttonSetECVWCCompEn.UseVisualStyleBackColor = true;
            this.buttonSetECVWCCompEn.Click += new System.EventHandler(this.buttonSetECVWCCompEn_Click);
            // 
            // labelECVWCCompDiv
            // 
            resources.ApplyResources(this.labelECVWCCompDiv, "labelECVWCCompDiv");
            this.labelECVWCCompDiv.Name = "labelECVWCCompDiv";
            // 
            // textBoxECVWCCompDiv
            // 
            resources.ApplyResources(this.textBoxECVWCCompDiv, "textBoxECVWCCompDiv");
            this.textBoxECVWCCompDiv.Name = "textBoxECVWCCompDiv";
            // 
            // labelECVWCCompCoff
            // 
            resources.ApplyResources(this.labelECVWCCompCoff, "labelECVWCCompCoff");
            this.labelECVWCCompCoff.Name = "labelECVWCCompCoff";
            // 
            // textBoxECVWCCompCoff0
            // 
            resources.ApplyResources(this.textBoxECVWCCompCoff0, "textBoxECVWCCompCoff0");
            this.textBoxECVWCCompCoff0.Name = "textBoxECVWCCompCoff0";
            // 
            // textBoxECVWCCompCoff1
            // 
            resources.ApplyResources(this.textBoxECVWCCompCoff1, "textBoxECVWCCompCoff1");
            this.textBoxECVWCCompCoff1.Name = "textBoxECVWCCompCoff1";
            // 
            // textBoxECVWCCompCoff2
            // 
            resources.ApplyResources(this.textBoxECVWCCompCoff2, "textBoxECVWCCompCoff2");
            this.textBoxECVWCCompCoff2.Name = "textBoxECVWCCompCoff2";
            // 
            // textBoxECVWCCompCoff3
            // 
            resources.ApplyResources(this.textBoxECVWCCompCoff3, "textBoxECVWCCompCoff3");
            this.textBoxECVWCCompCoff3.Name = "textBoxECVWCCompCoff3";
            // 
            // buttonGetECVWCComp
            // 
            resources.ApplyResources(this.buttonGetECVWCComp, "buttonGetECVWCComp");
            this.buttonGetECVWCComp.Name = "buttonGetECVWCComp";
            this.buttonGetECVWCComp.UseVisualStyleBackColor = true;
            this.buttonGetECVWCComp.Click += new System.EventHandler(this.buttonGetECVWCComp_Click);
            // 
            // buttonSetECVWCComp
            // 
            resources.ApplyResources(this.buttonSetECVWCComp, "buttonSetECVWCComp");
            this.buttonSetECVWCComp.Name = "buttonSetECVWCComp";
            this.buttonSetECVWCComp.UseVisualStyleBackColor = true;
            this.buttonSetECVWCComp.Click += new System.EventHandler(this.buttonSetECVWCComp_Click);
            // 
            // groupBoxVWCCalib
            // 
            resources.ApplyResources(this.groupBoxVWCCalib, "groupBoxVWCCalib");
            this.groupBoxVWCCalib.Controls.Add(this.labelVWCCalibDiv);
            this.groupBoxVWCCalib.Controls.Add(this.textBoxVWCCalibDiv);
            this.groupBoxVWCCalib.Controls.Add(this.labelVWCCalibCoff);
            this.groupBoxVWCCalib.Controls.Add(this.textBoxVWCCalibCoff0);
            this.groupBoxVWCCalib.Controls.Add(this.textBoxVWCCalibCoff1);
            this.groupBoxVWCCalib.Controls.Add(this.textBoxVWCCalibCoff2);
            this.groupBoxVWCCalib.Controls.Add(this.textBoxVWCCalibCoff3);
            this.groupBoxVWCCalib.Controls.Add(this.buttonGetVWCCalib);
            this.groupBoxVWCCalib.Controls.Add(this.buttonSetVWCCalib);
            this.groupBoxVWCCalib.Name = "groupBoxVWCCalib";
            this.groupBoxVWCCalib.TabStop = false;
            // 
            // labelVWCCalibDiv
            // 
            resources.ApplyResources(this.labelVWCCalibDiv, "labelVWCCalibDiv");
            this.labelVWCCalibDiv.Name = "labelVWCCalibDiv";
            // 
            // textBoxVWCCalibDiv
            // 
            resources.ApplyResources(this.textBoxVWCCalibDiv, "textBoxVWCCalibDiv");
            this.textBoxVWCCalibDiv.Name = "textBoxVWCCalibDiv";
            // 
            // labelVWCCalibCoff
            // 
            resources.ApplyResources(this.labelVWCCalibCoff, "labelVWCCalibCoff");
            this.labelVWCCalibCoff.Name = "labelVWCCalibCoff";
            // 
            // textBoxVWCCalibCoff0
            // 
            resources.ApplyResources(this.textBoxVWCCalibCoff0, "textBoxVWCCalibCoff0");
            this.textBoxVWCCalibCoff0.Name = "textBoxVWCCalibCoff0";
            // 
            // textBoxVWCCalibCoff1
            // 
            resources.ApplyResources(this.textBoxVWCCalibCoff1, "textBoxVWCCalibCoff1");
            this.textBoxVWCCalibCoff1.Name = "textBoxVWCCalibCoff1";
            // 
            // textBoxVWCCalibCoff2
            // 
            resources.ApplyResources(this.textBoxVWCCalibCoff2, "textBoxVWCCalibCoff2");
            this.textBoxVWCCalibCoff2.Name = "textBoxVWCCalibCoff2";
            // 
            // textBoxVWCCalibCoff3
            // 
            resources.ApplyResources(this.textBoxVWCCalibCoff3, "textBoxVWCCalibCoff3");
            this.textBoxVWCCalibCoff3.Name = "textBoxVWCCalibCoff3";
            // 
            // buttonGetVWCCalib
            // 
            resources.ApplyResources(this.buttonGetVWCCalib, "buttonGetVWCCalib");
            this.buttonGetVWCCalib.Name = "buttonGetVWCCalib";
            this.buttonGetVWCCalib.UseVisualStyleBackColor = true;
            this.buttonGetVWCCalib.Click += new System.EventHandler(this.buttonGetVWCCalib_Click);
            // 
            // buttonSetVWCCalib
            // 
            resources.ApplyResources(this.buttonSetVWCCalib, "buttonSetVWCCalib");
            this.buttonSetVWCCalib.Name = "buttonSetVWCCalib";
            this.buttonSetVWCCalib.UseVisualStyleBackColor = true;
            this.buttonSetVWCCalib.Click += new System.EventHandler(this.buttonSetVWCCalib_Click);
            // 
            // UCSlabSense
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelSensorType);
            this.Controls.Add(this.buttonStartComm);
            this.Controls.Add(this.buttonStopComm);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.textBoxCommParams);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxCurrentStatus);
            this.Controls.Add(this.groupBoxDevice);
            this.Controls.Add(this.groupBoxSettings);
            this.Controls.Add(this.groupBoxMeasurement);
            this.Controls.Add(this.groupBoxCalib);
            this.Controls.Add(this.groupBoxEpsilonCalib);
            this.Controls.Add(this.groupBoxECVWCComp);
            this.Controls.Add(this.groupBoxVWCCalib);
            this.Name = "UCSlabSense";
            this.Load += new System.EventHandler(this.UCSlabSense_Load);
            this.groupBoxDevice.ResumeLayout(false);
            this.groupBoxDevice.PerformLayout();
            this.groupBoxSettings.ResumeLayout(false);
            this.groupBoxSettings.PerformLayout();
            this.groupBoxMeasurement.ResumeLayout(false);
            this.groupBoxMeasurement.PerformLayout();
            this.groupBoxCalib.ResumeLayout(false);
            this.groupBoxCalib.PerformLayout();
            this.groupBoxEpsilonCalib.ResumeLayout(false);
            this.groupBoxEpsilonCalib.PerformLayout();
            this.groupBoxECVWCComp.ResumeLayout(false);
            this.groupBoxECVWCComp.PerformLayout();
            this.groupBoxVWCCalib.ResumeLayout(false);
            this.groupBoxVWCCalib.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelSensorType;
        private System.Windows.Forms.Button buttonStartComm;
        private System.Windows.Forms.Button buttonStopComm;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox textBoxCommParams;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxCurrentStatus;
        private System.Windows.Forms.GroupBox groupBoxDevice;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox textBoxSensorInfo;
        private System.Windows.Forms.Button buttonSetSensorInfo;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox textBoxAddress;
        private System.Windows.Forms.Button buttonGetAddress;
        private System.Windows.Forms.Button buttonSetAddress;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxSN;
        private System.Windows.Forms.Button buttonGetSN;
        private System.Windows.Forms.Button buttonSetSN;
        private System.Windows.Forms.Label labelADI;
        private System.Windows.Forms.ComboBox comboBoxADI;
        private System.Windows.Forms.Button buttonGetADIEN;
        private System.Windows.Forms.Button buttonSetADIEN;
        private System.Windows.Forms.Button buttonUnlock;
        private System.Windows.Forms.GroupBox groupBoxSettings;
        private System.Windows.Forms.Label labelTempUnit;
        private System.Windows.Forms.ComboBox comboBoxTempUnit;
        private System.Windows.Forms.Button buttonGetTempUnit;
        private System.Windows.Forms.Button buttonSetTempUnit;
        private System.Windows.Forms.Label labelTOffset;
        private System.Windows.Forms.TextBox textBoxTOffset;
        private System.Windows.Forms.Button buttonGetTOffset;
        private System.Windows.Forms.Button buttonSetTOffset;
        private System.Windows.Forms.Label labelEpsilonOffset;
        private System.Windows.Forms.TextBox textBoxEpsilonOffset;
        private System.Windows.Forms.Button buttonGetEpsilonOffset;
        private System.Windows.Forms.Button buttonSetEpsilonOffset;
        private System.Windows.Forms.Label labelSubstrateType;
        private System.Windows.Forms.TextBox textBoxSubstrateType;
        private System.Windows.Forms.Button buttonGetSubstrateType;
        private System.Windows.Forms.Button buttonSetSubstrateType;
        private System.Windows.Forms.Label labelType;
        private System.Windows.Forms.ComboBox comboBoxSensorType;
        private System.Windows.Forms.Button buttonGetSensorType;
        private System.Windows.Forms.Button buttonSetSensorType;
        private System.Windows.Forms.GroupBox groupBoxMeasurement;
        private System.Windows.Forms.Label labelMsvEpsilon;
        private System.Windows.Forms.TextBox textBoxMsvEpsilon;
        private System.Windows.Forms.Label labelMsvTemperature;
        private System.Windows.Forms.TextBox textBoxMsvTemperature;
        private System.Windows.Forms.Label labelMsvEC;
        private System.Windows.Forms.TextBox textBoxMsvEC;
        private System.Windows.Forms.GroupBox groupBoxCalib;
        private System.Windows.Forms.Button buttonGetCalib;
        private System.Windows.Forms.Label labelCalibMoisture0;
        private System.Windows.Forms.TextBox textBoxCalibMoisture0;
        private System.Windows.Forms.Button buttonSetCalibMoisture0;
        private System.Windows.Forms.Label labelCalibMoisture1;
        private System.Windows.Forms.TextBox textBoxCalibMoisture1;
        private System.Windows.Forms.Button buttonSetCalibMoisture1;
        private System.Windows.Forms.Label labelCalibEC0;
        private System.Windows.Forms.TextBox textBoxCalibEC0;
        private System.Windows.Forms.Button buttonSetCalibEC0;
        private System.Windows.Forms.Label labelCalibEC1;
        private System.Windows.Forms.TextBox textBoxCalibEC1;
        private System.Windows.Forms.Button buttonSetCalibEC1;
        private System.Windows.Forms.GroupBox groupBoxEpsilonCalib;
        private System.Windows.Forms.Label labelEpsilonCalibMethod;
        private System.Windows.Forms.ComboBox comboBoxEpsilonCalibMethod;
        private System.Windows.Forms.Button buttonGetEpsilonCalibMethod;
        private System.Windows.Forms.Button buttonSetEpsilonCalibMethod;
        private System.Windows.Forms.Label labelEpsilonCalibDiv;
        private System.Windows.Forms.TextBox textBoxEpsilonCalibDiv;
        private System.Windows.Forms.Label labelEpsilonCalibCoff;
        private System.Windows.Forms.TextBox textBoxEpsilonCalibCoff0;
        private System.Windows.Forms.TextBox textBoxEpsilonCalibCoff1;
        private System.Windows.Forms.TextBox textBoxEpsilonCalibCoff2;
        private System.Windows.Forms.TextBox textBoxEpsilonCalibCoff3;
        private System.Windows.Forms.Button buttonGetEpsilonCalib;
        private System.Windows.Forms.Button buttonSetEpsilonCalib;
        private System.Windows.Forms.GroupBox groupBoxECVWCComp;
        private System.Windows.Forms.CheckBox checkBoxECVWCCompEn;
        private System.Windows.Forms.Button buttonGetECVWCCompEn;
        private System.Windows.Forms.Button buttonSetECVWCCompEn;
        private System.Windows.Forms.Label labelECVWCCompDiv;
        private System.Windows.Forms.TextBox textBoxECVWCCompDiv;
        private System.Windows.Forms.Label labelECVWCCompCoff;
        private System.Windows.Forms.TextBox textBoxECVWCCompCoff0;
        private System.Windows.Forms.TextBox textBoxECVWCCompCoff1;
        private System.Windows.Forms.TextBox textBoxECVWCCompCoff2;
        private System.Windows.Forms.TextBox textBoxECVWCCompCoff3;
        private System.Windows.Forms.Button buttonGetECVWCComp;
        private System.Windows.Forms.Button buttonSetECVWCComp;
        private System.Windows.Forms.GroupBox groupBoxVWCCalib;
        private System.Windows.Forms.Label labelVWCCalibDiv;
        private System.Windows.Forms.TextBox textBoxVWCCalibDiv;
        private System.Windows.Forms.Label labelVWCCalibCoff;
        private System.Windows.Forms.TextBox textBoxVWCCalibCoff0;
        private System.Windows.Forms.TextBox textBoxVWCCalibCoff1;
        private System.Windows.Forms.TextBox textBoxVWCCalibCoff2;
        private System.Windows.Forms.TextBox textBoxVWCCalibCoff3;
        private System.Windows.Forms.Button buttonGetVWCCalib;
        private System.Windows.Forms.Button buttonSetVWCCalib;
    }
}
