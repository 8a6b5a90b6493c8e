/*
 * Base control that forwards SDI-12 log lines and communication counters to an attached
 * UCCommandLine. SetLogger must be called before any logging or counting method, because each one
 * goes through GetLogger.
 */
using System.Windows.Forms;

namespace Com.DrasaRen.SensorOneSetSDI12.Common {
    public class MyUserControl : UserControl {
        private GUI.UCCommandLine commandLine;
        public void SetLogger(GUI.UCCommandLine commandLine) {
            this.commandLine = commandLine;
        }

        public GUI.UCCommandLine GetLogger() {
            return this.commandLine;
        }

        public void ShowSDI12CommLog(string text) {
            string kOut = "";
            // Any text containing "quest", such as "Request", gets a dashed separator line first,
            // so each exchange starts a new block in the log.
            if (text.Contains("quest")) {
                kOut = "---------------------------------------------------------------\n";
                this.GetLogger().AppendText(kOut);
            }
            // Each line is stamped with DateTime.Now in the current culture's default format.
            kOut = System.DateTime.Now + "  " + text + "\n";
            this.GetLogger().AppendText(kOut);
        }

        public void IncreaseCommCountTotal() {
            this.GetLogger().IncreaseCommCountTotal();
        }

        public void IncreaseCommCountFail() {
            this.GetLogger().IncreaseCommCountFail();
        }
    }
}
