namespace Com.DrasaRen.SensorOneSetSDI12.GUI
{
    partial class FormDeviceCommParams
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
            this.labelCommPort = new System.Windows.Forms.Label();
            this.comboBoxCommPort = new System.Windows.Forms.ComboBox();
            this.labelBaudrate = new System.Windows.Forms.Label();
            this.comboBoxBaudrate = new System.Windows.Forms.ComboBox();
            this.labelProtocol = new System.Windows.Forms.Label();
            this.comboBoxProtocol = new System.Windows.Forms.ComboBox();
            this.labelDatabits = new System.Windows.Forms.Label();
            this.comboBoxDatabits = new System.Windows.Forms.ComboBox();
            this.labelParity = new System.Windows.Forms.Label();
            this.comboBoxParity = new System.Windows.Forms.ComboBox();
            this.labelStopbits = new System.Windows.Forms.Label();
            this.comboBoxStopbits = new System.Windows.Forms.ComboBox();
            this.labelTimeout = new System.Windows.Forms.Label();
            this.comboBoxTimeout = new System.Windows.Forms.ComboBox();
            this.labelRetryCount = new System.Windows.Forms.Label();
            this.comboBoxRetryCount = new System.Windows.Forms.ComboBox();
            this.labelSdi12Address = new System.Windows.Forms.Label();
            this.textBoxSdi12Address = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelCommPort
            // 
            this.labelCommPort.Location = new System.Drawing.Point(12, 18);
            this.labelCommPort.Name = "labelCommPort";
            this.labelCommPort.Size = new System.Drawing.Size(110, 20);
            this.labelCommPort.TabIndex = 0;
            this.labelCommPort.Text = "Port";
            // 
            // comboBoxCommPort
            // 
            this.comboBoxCommPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCommPort.FormattingEnabled = true;
            this.comboBoxCommPort.Location = new System.Drawing.Point(130, 15);
            this.comboBoxCommPort.Name = "comboBoxCommPort";
            this.comboBoxCommPort.Size = new System.Drawing.Size(160, 21);
            this.comboBoxCommPort.TabIndex = 1;
            // 
            // labelBaudrate
            // 
            this.labelBaudrate.Location = new System.Drawing.Point(12, 48);
            this.labelBaudrate.Name = "labelBaudrate";
            this.labelBaudrate.Size = new System.Drawing.Size(110, 20);
            this.labelBaudrate.TabIndex = 2;
            this.labelBaudrate.Text = "Baud rate";
            // 
            // comboBoxBaudrate
            // 
            this.comboBoxBaudrate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBaudrate.FormattingEnabled = true;
            this.comboBoxBaudrate.Location = new System.Drawing.Point(130, 45);
            this.comboBoxBaudrate.Name = "comboBoxBaudrate";
            this.comboBoxBaudrate.Size = new System.Drawing.Size(160, 21);
            this.comboBoxBaudrate.TabIndex = 3;
            // 
            // labelProtocol
            // 
            this.labelProtocol.Location = new System.Drawing.Point(12, 78);
            this.labelProtocol.Name = "labelProtocol";
            this.labelProtocol.Size = new System.Drawing.Size(110, 20);
            this.labelProtocol.TabIndex = 4;
            this.labelProtocol.Text = "Protocol";
            // 
            // comboBoxProtocol
            // 
            this.comboBoxProtocol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxProtocol.FormattingEnabled = true;
            this.comboBoxProtocol.Location = new System.Drawing.Point(130, 75);
            this.comboBoxProtocol.Name = "comboBoxProtocol";
            this.comboBoxProtocol.Size = new System.Drawing.Size(160, 21);
            this.comboBoxProtocol.TabIndex = 5;
            // 
            // labelDatabits
            // 
            this.labelDatabits.Location = new System.Drawing.Point(12, 108);
            this.labelDatabits.Name = "labelDatabits";
            this.labelDatabits.Size = new System.Drawing.Size(110, 20);
            this.labelDatabits.TabIndex = 6;
            this.labelDatabits.Text = "Data bits";
            // 
            // comboBoxDatabits
            // 
            this.comboBoxDatabits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDatabits.FormattingEnabled = true;
            this.comboBoxDatabits.Location = new System.Drawing.Point(130, 105);
            this.comboBoxDatabits.Name = "comboBoxDatabits";
            this.comboBoxDatabits.Size = new System.Drawing.Size(160, 21);
            this.comboBoxDatabits.TabIndex = 7;
            // 
            // labelParity
            // 
            this.labelParity.Location = new System.Drawing.Point(12, 138);
            this.labelParity.Name = "labelParity";
            this.labelParity.Size = new System.Drawing.Size(110, 20);
            this.labelParity.TabIndex = 8;
            this.labelParity.Text = "Parity";
            // 
            // comboBoxParity
            // 
            this.comboBoxParity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxParity.FormattingEnabled = true;
            this.comboBoxParity.Location = new System.Drawing.Point(130, 135);
            this.comboBoxParity.Name = "comboBoxParity";
            this.comboBoxParity.Size = new System.Drawing.Size(160, 21);
            this.comboBoxParity.TabIndex = 9;
            // 
            // labelStopbits
            // 
            this.labelStopbits.Location = new System.Drawing.Point(12, 168);
            this.labelStopbits.Name = "labelStopbits";
            this.labelStopbits.Size = new System.Drawing.Size(110, 20);
            this.labelStopbits.TabIndex = 10;
            this.labelStopbits.Text = "Stop bits";
            // 
            // comboBoxStopbits
            // 
            this.comboBoxStopbits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxStopbits.FormattingEnabled = true;
            this.comboBoxStopbits.Location = new System.Drawing.Point(130, 165);
            this.comboBoxStopbits.Name = "comboBoxStopbits";
            this.comboBoxStopbits.Size = new System.Drawing.Size(160, 21);
            this.comboBoxStopbits.TabIndex = 11;
            // 
            // labelTimeout
            // 
            this.labelTimeout.Location = new System.Drawing.Point(12, 198);
            this.labelTimeout.Name = "labelTimeout";
            this.labelTimeout.Size = new System.Drawing.Size(110, 20);
            this.labelTimeout.TabIndex = 12;
            this.labelTimeout.Text = "Timeout";
            // 
            // comboBoxTimeout
            // 
            this.comboBoxTimeout.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTimeout.FormattingEnabled = true;
            this.comboBoxTimeout.Location = new System.Drawing.Point(130, 195);
            this.comboBoxTimeout.Name = "comboBoxTimeout";
            this.comboBoxTimeout.Size = new System.Drawing.Size(160, 21);
            this.comboBoxTimeout.TabIndex = 13;
            // 
            // labelRetryCount
            // 
            this.labelRetryCount.Location = new System.Drawing.Point(12, 228);
            this.labelRetryCount.Name = "labelRetryCount";
            this.labelRetryCount.Size = new System.Drawing.Size(110, 20);
            this.labelRetryCount.TabIndex = 14;
            this.labelRetryCount.Text = "Retry count";
            // 
            // comboBoxRetryCount
            // 
            this.comboBoxRetryCount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRetryCount.FormattingEnabled = true;
            this.comboBoxRetryCount.Location = new System.Drawing.Point(130, 225);
            this.comboBoxRetryCount.Name = "comboBoxRetryCount";
            this.comboBoxRetryCount.Size = new System.Drawing.Size(160, 21);
            this.comboBoxRetryCount.TabIndex = 15;
            // 
            // labelSdi12Address
            // 
            this.labelSdi12Address.Location = new System.Drawing.Point(12, 258);
            this.labelSdi12Address.Name = "labelSdi12Address";
            this.labelSdi12Address.Size = new System.Drawing.Size(110, 20);
            this.labelSdi12Address.TabIndex = 16;
            this.labelSdi12Address.Text = "SDI-12 address";
            // 
            // textBoxSdi12Address
            // 
            this.textBoxSdi12Address.MaxLength = 1;
            this.textBoxSdi12Address.Location = new System.Drawing.Point(130, 255);
            this.textBoxSdi12Address.Name = "textBoxSdi12Address";
            this.textBoxSdi12Address.Size = new System.Drawing.Size(160, 21);
            this.textBoxSdi12Address.TabIndex = 17;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(130, 295);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 25);
            this.buttonOK.TabIndex = 18;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(215, 295);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 25);
            this.buttonCancel.TabIndex = 19;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // FormDeviceCommParams
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(310, 335);
            this.Controls.Add(this.labelCommPort);
            this.Controls.Add(this.comboBoxCommPort);
            this.Controls.Add(this.labelBaudrate);
            this.Controls.Add(this.comboBoxBaudrate);
            this.Controls.Add(this.labelProtocol);
            this.Controls.Add(this.comboBoxProtocol);
            this.Controls.Add(this.labelDatabits);
            this.Controls.Add(this.comboBoxDatabits);
            this.Controls.Add(this.labelParity);
            this.Controls.Add(this.comboBoxParity);
            this.Controls.Add(this.labelStopbits);
            this.Controls.Add(this.comboBoxStopbits);
            this.Controls.Add(this.labelTimeout);
            this.Controls.Add(this.comboBoxTimeout);
            this.Controls.Add(this.labelRetryCount);
            this.Controls.Add(this.comboBoxRetryCount);
            this.Controls.Add(this.labelSdi12Address);
            this.Controls.Add(this.textBoxSdi12Address);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDeviceCommParams";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Communication parameters";
            this.Load += new System.EventHandler(this.FormDeviceCommParams_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelCommPort;
        private System.Windows.Forms.ComboBox comboBoxCommPort;
        private System.Windows.Forms.Label labelBaudrate;
        private System.Windows.Forms.ComboBox comboBoxBaudrate;
        private System.Windows.Forms.Label labelProtocol;
        private System.Windows.Forms.ComboBox comboBoxProtocol;
        private System.Windows.Forms.Label labelDatabits;
        private System.Windows.Forms.ComboBox comboBoxDatabits;
        private System.Windows.Forms.Label labelParity;
        private System.Windows.Forms.ComboBox comboBoxParity;
        private System.Windows.Forms.Label labelStopbits;
        private System.Windows.Forms.ComboBox comboBoxStopbits;
        private System.Windows.Forms.Label labelTimeout;
        private System.Windows.Forms.ComboBox comboBoxTimeout;
        private System.Windows.Forms.Label labelRetryCount;
        private System.Windows.Forms.ComboBox comboBoxRetryCount;
        private System.Windows.Forms.Label labelSdi12Address;
        private System.Windows.Forms.TextBox textBoxSdi12Address;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
