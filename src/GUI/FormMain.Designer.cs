namespace Com.DrasaRen.SensorOneSetSDI12.GUI
{
    partial class FormMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelSensorType = new System.Windows.Forms.Label();
            this.comboBoxSensorType = new System.Windows.Forms.ComboBox();
            this.panelSensor = new System.Windows.Forms.Panel();
            this.ucCommandLine = new Com.DrasaRen.SensorOneSetSDI12.GUI.UCCommandLine();
            this.SuspendLayout();
            // 
            // labelSensorType
            // 
            this.labelSensorType.Location = new System.Drawing.Point(12, 15);
            this.labelSensorType.Name = "labelSensorType";
            this.labelSensorType.Size = new System.Drawing.Size(90, 20);
            this.labelSensorType.TabIndex = 0;
            this.labelSensorType.Text = "Sensor type";
            // 
            // comboBoxSensorType
            // 
            this.comboBoxSensorType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSensorType.FormattingEnabled = true;
            this.comboBoxSensorType.Location = new System.Drawing.Point(108, 12);
            this.comboBoxSensorType.Name = "comboBoxSensorType";
            this.comboBoxSensorType.Size = new System.Drawing.Size(160, 21);
            this.comboBoxSensorType.TabIndex = 1;
            this.comboBoxSensorType.SelectedIndexChanged += new System.EventHandler(this.comboBoxSensorType_SelectedIndexChanged);
            // 
            // panelSensor
            // 
            this.panelSensor.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelSensor.AutoScroll = true;
            this.panelSensor.Location = new System.Drawing.Point(12, 42);
            this.panelSensor.Name = "panelSensor";
            this.panelSensor.Size = new System.Drawing.Size(1016, 690);
            this.panelSensor.TabIndex = 2;
            // 
            // ucCommandLine
            // 
            this.ucCommandLine.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ucCommandLine.Location = new System.Drawing.Point(12, 738);
            this.ucCommandLine.Name = "ucCommandLine";
            this.ucCommandLine.Size = new System.Drawing.Size(1016, 180);
            this.ucCommandLine.TabIndex = 3;
            // 
            // FormMain
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1040, 930);
            this.Controls.Add(this.labelSensorType);
            this.Controls.Add(this.comboBoxSensorType);
            this.Controls.Add(this.panelSensor);
            this.Controls.Add(this.ucCommandLine);
            this.Name = "FormMain";
            this.Text = "SDI-12 Sensor Setup";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label labelSensorType;
        private System.Windows.Forms.ComboBox comboBoxSensorType;
        private System.Windows.Forms.Panel panelSensor;
        private Com.DrasaRen.SensorOneSetSDI12.GUI.UCCommandLine ucCommandLine;
    }
}
