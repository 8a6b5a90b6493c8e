namespace Com.DrasaRen.SensorOneSetSDI12.GUI.DigiTEMP
{
    partial class UCDigiTEMP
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCDigiTEMP));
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
            this.buttonSetModInfo = new System.Windows.Forms.Button();
            this.labelUnitTemp = new System.Windows.Forms.Label();
            this.groupBoxFactoryConfig = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.labelSHT40 = new System.Windows.Forms.Label();
            this.labelNTC = new System.Windows.Forms.Label();
            this.buttonSetTempSensor = new System.Windows.Forms.Button();
            this.buttonGetTempSensor = new System.Windows.Forms.Button();
            this.comboBoxTempSensor = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.buttonFillModInfo = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.textBoxMSVTemp = new System.Windows.Forms.TextBox();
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
            this.buttonSetTempUnit = new System.Windows.Forms.Button();
            this.buttonGetTempUnit = new System.Windows.Forms.Button();
            this.comboBoxTempUnit = new System.Windows.Forms.ComboBox();
            this.buttonGetTempCalib = new System.Windows.Forms.Button();
            this.textBoxTempCalib = new System.Windows.Forms.TextBox();
            this.buttonSetTempCalib = new System.Windows.Forms.Button();
            this.buttonStartComm = new System.Windows.Forms.Button();
            this.groupBoxFactoryConfig.SuspendLayout();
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
            // labelUnitTemp
            // 
            resources.ApplyResources(this.labelUnitTemp, "labelUnitTemp");
            this.labelUnitTemp.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.labelUnitTemp.Name = "labelUnitTemp";
            // 
            // groupBoxFactoryConfig
            // 
            this.groupBoxFactoryConfig.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.groupBoxFactoryConfig.Controls.Add(this.label10);
            this.groupBoxFactoryConfig.Controls.Add(this.label7);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonUnlock);
            this.groupBoxFactoryConfig.Controls.Add(this.labelSHT40);
            this.groupBoxFactoryConfig.Controls.Add(this.comboBoxSensorType);
            this.groupBoxFactoryConfig.Controls.Add(this.labelNTC);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetSensorType);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonSetTempSensor);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonGetSensorType);
            this.groupBoxFactoryConfig.Controls.Add(this.buttonGetTempSensor);
            this.groupBoxFactoryConfig.Controls.Add(this.comboBoxTempSensor);
            resources.ApplyResources(this.groupBoxFactoryConfig, "groupBoxFactoryConfig");
            this.groupBoxFactoryConfig.Name = "groupBoxFactoryConfig";
            this.groupBoxFactoryConfig.TabStop = false;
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
            // labelSHT40
            // 
            resources.ApplyResources(this.labelSHT40, "labelSHT40");
            this.labelSHT40.Name = "labelSHT40";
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
            this.groupBox3.Controls.Add(this.labelUnitTemp);
            this.groupBox3.Controls.Add(this.textBoxMSVTemp);
            this.groupBox3.Controls.Add(this.label9);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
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
            this.groupBox1.Controls.Add(this.buttonSetModInfo);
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
            this.groupBox4.Controls.Add(this.buttonSetTempUnit);
            this.groupBox4.Controls.Add(this.buttonGetTempUnit);
            this.groupBox4.Controls.Add(this.comboBoxTempUnit);
            this.groupBox4.Controls.Add(this.buttonGetTempCalib);
            this.groupBox4.Controls.Add(this.textBoxTempCalib);
            this.groupBox4.Controls.Add(this.buttonSetTempCalib);
            resources.ApplyResources(this.groupBox4, "groupBox4");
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
            this.comboBoxTempUnit.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxTempUnit, "comboBoxTempUnit");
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
            // UCDigiTEMP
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
            this.Name = "UCDigiTEMP";
            this.Load += new System.EventHandler(this.UCDigiTEMP_Load);
            this.groupBoxFactoryConfig.ResumeLayout(false);
            this.groupBoxFactoryConfig.PerformLayout();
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

        private System.Windows.Forms.Label labelSensorType;
        private System.Windows.Forms.Label label8;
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
        private System.Windows.Forms.Button buttonSetModInfo;
        private System.Windows.Forms.Label labelUnitTemp;
        private System.Windows.Forms.GroupBox groupBoxFactoryConfig;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label labelSHT40;
        private System.Windows.Forms.Label labelNTC;
        private System.Windows.Forms.Button buttonSetTempSensor;
        private System.Windows.Forms.Button buttonGetTempSensor;
        private System.Windows.Forms.ComboBox comboBoxTempSensor;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button buttonFillModInfo;
        private System.Windows.Forms.GroupBox groupBox3;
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
        private System.Windows.Forms.Button buttonGetSN;
        private System.Windows.Forms.Button buttonSetSN;
        private System.Windows.Forms.TextBox textBoxSN;
    }
}
