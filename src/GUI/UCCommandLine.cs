/*
 * Shows a running text log in a rich text box, with a toolbar to save the log to a file, clear it,
 * switch auto-scroll on or off, and show a total and a failed communication counter. Other code
 * pushes text through AppendText and raises the counters through IncreaseCommCountTotal and
 * IncreaseCommCountFail. The toolbar click handlers act on the same text box and counter fields.
 * The autoScrollEnabled flag is shared by AppendText and the scroll toggle. Each counter label is
 * rebuilt from a resource format string every time its count changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace Com.DrasaRen.SensorOneSetSDI12.GUI
{
    public class UCCommandLine : UserControl
    {
        private System.Windows.Forms.RichTextBox richTextBoxCmdLine;
        private System.Windows.Forms.ToolStrip toolStripLog;
        private System.Windows.Forms.ToolStripButton toolStripButtonLogSave;
        private System.Windows.Forms.ToolStripButton toolStripButtonLogClear;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripLabel toolStripLabelCommCounterTotal;
        private System.Windows.Forms.ToolStripLabel toolStripLabelCommCounterFail;
        private System.Windows.Forms.ToolStripButton toolStripButtonAutoScroll;
        private System.Windows.Forms.ToolStripButton toolStripButtonCommCountClear;

        /// <summary>
        /// Only the public increment methods raise these counts, and both the load handler and the
        /// counter clear button set them back to zero.
        /// </summary>
        int commCountTotal = 0;
        int commCountFail = 0;

        string strFileLocation = "";
        /// <summary>
        /// Used only while saving, and set back to null after closing so that each save opens a new
        /// writer.
        /// </summary>
        System.IO.StreamWriter myFileWriter = null;
        /// <summary>
        /// The toggle button's Checked state is the opposite of this flag: Checked means scrolling
        /// is paused.
        /// </summary>
        bool autoScrollEnabled = true;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public UCCommandLine()
        {
            InitializeComponent();
        }

        private void UCCommandLine_Load(object sender, EventArgs e)
        {
            // initialize auto scroll status as true
            if (autoScrollEnabled) {
                // While auto-scroll is on, the button shows the text for turning it off and stays
                // unchecked, matching the toggle handler's enabled branch.
                toolStripButtonAutoScroll.Text = Properties.Resources.ResourceManager.GetString("LOG_SCROLL_DISABLE");
                toolStripButtonAutoScroll.Checked = false;
                richTextBoxCmdLine.ScrollToCaret();
            }

            commCountTotal = 0;
            // The count is passed as the format argument of the resource string, so the label text
            // comes entirely from the resources.
            toolStripLabelCommCounterTotal.Text = string.Format(Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_TOTAL_COUNT"), commCountTotal);
            commCountFail = 0;
            toolStripLabelCommCounterFail.Text = string.Format(Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_ERROR_COUNT"), commCountFail);
        }

        public void AppendText(string text)
        {
            string strLog = text;
            // No line break is added, so callers must include their own; with auto-scroll off the
            // view stays where the user left it.
            this.richTextBoxCmdLine.AppendText(strLog);
            if (autoScrollEnabled)
            {
                richTextBoxCmdLine.ScrollToCaret();
            }
        }

        private void ToolStripButtonSaveFile_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "Log files (*.log)|*.log|Text files (*.txt)|*.txt|All files (*.*)|*.*";
            // Cancelling the dialog returns before strFileLocation or the writer are touched.
            if (saveFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            strFileLocation = saveFileDialog.FileName;
            try
            {
                // This StreamWriter constructor overwrites an existing file and writes the whole
                // current log text at once.
                myFileWriter = new System.IO.StreamWriter(strFileLocation);
                myFileWriter.Write(richTextBoxCmdLine.Text);
            }
            catch (Exception)
            {
                // Any failure, whether opening or writing, ends in this one message about the file
                // path.
                MessageBox.Show(Properties.ResourcesMTSeries.VALIDATE_FILEPATH_ERROR);
            }
            finally
            {
                // Closes the writer whether or not the write succeeded; if the constructor threw,
                // the field is still null and nothing is closed.
                if (myFileWriter != null)
                {
                    myFileWriter.Close();
                    myFileWriter = null;
                }
            }
        }

        private void ToolStripButtonAutoScroll_Click(object sender, EventArgs e)
        {
            // Each click flips the flag; switching it back on also jumps to the caret so the
            // newest text is visible at once.
            autoScrollEnabled = !autoScrollEnabled;
            if (autoScrollEnabled)
            {
                toolStripButtonAutoScroll.Text = Properties.Resources.ResourceManager.GetString("LOG_SCROLL_DISABLE");
                toolStripButtonAutoScroll.Checked = false;
                richTextBoxCmdLine.ScrollToCaret();
            }
            else
            {
                toolStripButtonAutoScroll.Text = Properties.Resources.ResourceManager.GetString("LOG_SCROLL_ENABLE");
                toolStripButtonAutoScroll.Checked = true;
            }
        }

        private void ToolStripButtonLogClear_Click(object sender, EventArgs e)
        {
            // Only the text is cleared; the counters keep their values until their own clear
            // button is used.
            this.richTextBoxCmdLine.Clear();
        }

        public void IncreaseCommCountTotal()
        {
            // For example, after a load and three calls, the label is formatted with 3.
            commCountTotal++;
            toolStripLabelCommCounterTotal.Text = string.Format(Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_TOTAL_COUNT"), commCountTotal);
        }

        public void IncreaseCommCountFail()
        {
            commCountFail++;
            toolStripLabelCommCounterFail.Text = string.Format(Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_ERROR_COUNT"), commCountFail);
        }

        private void ToolStripButtonCommCountClear_Click(object sender, EventArgs e)
        {
            // Both counters are reset together, matching the load handler.
            commCountTotal = 0;
            toolStripLabelCommCounterTotal.Text = string.Format(Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_TOTAL_COUNT"), commCountTotal);
            commCountFail = 0;
            toolStripLabelCommCounterFail.Text = string.Format(Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_ERROR_COUNT"), commCountFail);
        }

        private void RichTextBoxCmdLine_Resize(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Resize include the toolstrip height.
        /// </summary>
        private void UCCommandLine_Resize(object sender, EventArgs e)
        {           
            // For example, a 400 by 300 control with a 25-pixel toolbar gives a text box of 390 by
            // 245.
            int width = this.Width - 10;
            int height = this.Height - 30;  

            // Remove the height of toolstrip
            height -= toolStripLog.Height;

            // Clamped so that a control smaller than the margins does not give the text box a
            // negative size.
            if (width < 0)
            {
                width = 0;
            }
            if (height < 0)
            {
                height = 0;
            }

            richTextBoxCmdLine.Width = width;
            richTextBoxCmdLine.Height = height;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the child controls are released by the
            // base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCCommandLine));
            this.richTextBoxCmdLine = new System.Windows.Forms.RichTextBox();
            this.toolStripLog = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonLogSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonLogClear = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonAutoScroll = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonCommCountClear = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabelCommCounterTotal = new System.Windows.Forms.ToolStripLabel();
            this.toolStripLabelCommCounterFail = new System.Windows.Forms.ToolStripLabel();
            this.toolStripLog.SuspendLayout();
            this.SuspendLayout();
            // 
            // richTextBoxCmdLine
            // 
            resources.ApplyResources(this.richTextBoxCmdLine, "richTextBoxCmdLine");
            this.richTextBoxCmdLine.BackColor = System.Drawing.SystemColors.Window;
            this.richTextBoxCmdLine.Name = "richTextBoxCmdLine";
            this.richTextBoxCmdLine.Resize += new System.EventHandler(this.RichTextBoxCmdLine_Resize);
            // 
            // toolStripLog
            // 
            resources.ApplyResources(this.toolStripLog, "toolStripLog");
            this.toolStripLog.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonLogSave,
            this.toolStripButtonLogClear,
            this.toolStripButtonAutoScroll,
            this.toolStripSeparator1,
            this.toolStripButtonCommCountClear,
            this.toolStripLabelCommCounterTotal,
            this.toolStripLabelCommCounterFail});
            this.toolStripLog.Name = "toolStripLog";
            // 
            // toolStripButtonLogSave
            // 
            resources.ApplyResources(this.toolStripButtonLogSave, "toolStripButtonLogSave");
            this.toolStripButtonLogSave.Name = "toolStripButtonLogSave";
            this.toolStripButtonLogSave.Click += new System.EventHandler(this.ToolStripButtonSaveFile_Click);
            // 
            // toolStripButtonLogClear
            // 
            resources.ApplyResources(this.toolStripButtonLogClear, "toolStripButtonLogClear");
            this.toolStripButtonLogClear.Name = "toolStripButtonLogClear";
            this.toolStripButtonLogClear.Click += new System.EventHandler(this.ToolStripButtonLogClear_Click);
            // 
            // toolStripButtonAutoScroll
            // 
            resources.ApplyResources(this.toolStripButtonAutoScroll, "toolStripButtonAutoScroll");
            this.toolStripButtonAutoScroll.Name = "toolStripButtonAutoScroll";
            this.toolStripButtonAutoScroll.Click += new System.EventHandler(this.ToolStripButtonAutoScroll_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // toolStripButtonCommCountClear
            // 
            resources.ApplyResources(this.toolStripButtonCommCountClear, "toolStripButtonCommCountClear");
            this.toolStripButtonCommCountClear.Name = "toolStripButtonCommCountClear";
            this.toolStripButtonCommCountClear.Click += new System.EventHandler(this.ToolStripButtonCommCountClear_Click);
            // 
            // toolStripLabelCommCounterTotal
            // 
            this.toolStripLabelCommCounterTotal.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripLabelCommCounterTotal.Name = "toolStripLabelCommCounterTotal";
            resources.ApplyResources(this.toolStripLabelCommCounterTotal, "toolStripLabelCommCounterTotal");
            // 
            // toolStripLabelCommCounterFail
            // 
            this.toolStripLabelCommCounterFail.Name = "toolStripLabelCommCounterFail";
            resources.ApplyResources(this.toolStripLabelCommCounterFail, "toolStripLabelCommCounterFail");
            // 
            // UCCommandLine
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.toolStripLog);
            this.Controls.Add(this.richTextBoxCmdLine);
            this.Name = "UCCommandLine";
            this.Load += new System.EventHandler(this.UCCommandLine_Load);
            this.Resize += new System.EventHandler(this.UCCommandLine_Resize);
            this.toolStripLog.ResumeLayout(false);
            this.toolStripLog.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion        
    }
}
