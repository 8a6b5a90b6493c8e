namespace Com.DrasaRen.SensorOneSetSDI12.GUI.DigiTHP
{
    partial class UCDigiTHP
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCDigiTHP));
            this.labelSensorType = new System.Windows.Forms.Label();
            this.buttonStartComm = new System.Windows.Forms.Button();
            this.buttonStopComm = new System.Windows.Forms.Button();
            this.label14 = new System.Windows.Forms.Label();
            this.textBoxCommParams = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxCurrentStatus = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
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
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.comboBoxTempUnit = new System.Windows.Forms.ComboBox();
            this.buttonGetTempUnit = new System.Windows.Forms.Button();
            this.buttonSetTempUnit = new System.Windows.Forms.Button();
            this.comboBoxSensorType = new System.Windows.Forms.ComboBox();
            this.buttonGetSensorType = new System.Windows.Forms.Button();
            this.buttonSetSensorType = new System.Windows.Forms.Button();
            this.comboBoxADI = new System.Windows.Forms.ComboBox();
            this.buttonGetADIEN = new System.Windows.Forms.Button();
            this.buttonSetADIEN = new System.Windows.Forms.Button();
            this.buttonUnlock = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.textBoxMsvTemperature = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxMsvHumidity = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxMsvPressure = new System.Windows.Forms.TextBox();
            this.groupBox1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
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
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.textBoxSensorInfo);
            this.groupBox1.Controls.Add(this.buttonSetSensorInfo);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.textBoxAddress);
            this.groupBox1.Controls.Add(this.buttonGetAddress);
            this.groupBox1.Controls.Add(this.buttonSetAddress);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.textBoxSN);
            this.groupBox1.Controls.Add(this.buttonGetSN);
            this.groupBox1.Controls.Add(this.buttonSetSN);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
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
            this.buttonGetSN.Click += new System.EventHandler(this.ButtonGetSN_Click);
            // 
            // buttonSetSN
            // 
            resources.ApplyResources(this.buttonSetSN, "buttonSetSN");
            this.buttonSetSN.Name = "buttonSetSN";
            this.buttonSetSN.UseVisualStyleBackColor = true;
            this.buttonSetSN.Click += new System.EventHandler(this.ButtonSetSN_Click);
            // 
            // groupBox4
            // 
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Controls.Add(this.comboBoxTempUnit);
            this.groupBox4.Controls.Add(this.buttonGetTempUnit);
            this.groupBox4.Controls.Add(this.buttonSetTempUnit);
            this.groupBox4.Controls.Add(this.comboBoxSensorType);
            this.groupBox4.Controls.Add(this.buttonGetSensorType);
            this.groupBox4.Controls.Add(this.buttonSetSensorType);
            this.groupBox4.Controls.Add(this.comboBoxADI);
            this.groupBox4.Controls.Add(this.buttonGetADIEN);
            this.groupBox4.Controls.Add(this.buttonSetADIEN);
            this.groupBox4.Controls.Add(this.buttonUnlock);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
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
            this.buttonGetADIEN.Click += new System.EventHandler(this.ButtonGetADIEN_Click);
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
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.textBoxMsvTemperature);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.textBoxMsvHumidity);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.textBoxMsvPressure);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // textBoxMsvTemperature
            // 
            resources.ApplyResources(this.textBoxMsvTemperature, "textBoxMsvTemperature");
            this.textBoxMsvTemperature.Name = "textBoxMsvTemperature";
            this.textBoxMsvTemperature.ReadOnly = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // textBoxMsvHumidity
            // 
            resources.ApplyResources(this.textBoxMsvHumidity, "textBoxMsvHumidity");
            this.textBoxMsvHumidity.Name = "textBoxMsvHumidity";
            this.textBoxMsvHumidity.ReadOnly = true;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // textBoxMsvPressure
            // 
            resources.ApplyResources(this.textBoxMsvPressure, "textBoxMsvPressure");
            this.textBoxMsvPressure.Name = "textBoxMsvPressure";
            this.textBoxMsvPressure.ReadOnly = true;
            // 
            // UCDigiTHP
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
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Name = "UCDigiTHP";
            this.Load += new System.EventHandler(this.UCDigiTHP_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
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
        private System.Windows.Forms.GroupBox groupBox1;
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
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.ComboBox comboBoxTempUnit;
        private System.Windows.Forms.Button buttonGetTempUnit;
        private System.Windows.Forms.Button buttonSetTempUnit;
        private System.Windows.Forms.ComboBox comboBoxSensorType;
        private System.Windows.Forms.Button buttonGetSensorType;
        private System.Windows.Forms.Button buttonSetSensorType;
        private System.Windows.Forms.ComboBox comboBoxADI;
        private System.Windows.Forms.Button buttonGetADIEN;
        private System.Windows.Forms.Button buttonSetADIEN;
        private System.Windows.Forms.Button buttonUnlock;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox textBoxMsvTemperature;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBoxMsvHumidity;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBoxMsvPressure;
    }
}
