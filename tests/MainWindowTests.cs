/*
 * Drives the main window through a UiSession. Choosing a sensor type puts that type's screen in
 * panelSensor, and replacing a running screen must stop its worker, close its port and still let
 * the window close. Read buttons clicked before Start must warn, and the log toolbar must clear
 * the log and zero both counters. Whether this process still holds a port is found on Linux by
 * following the links under /proc/self/fd with libc's readlink.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Com.DrasaRen.SensorOneSetSDI12.Common;
using Com.DrasaRen.SensorOneSetSDI12.GUI;
using Com.DrasaRen.SensorOneSetSDI12.GUI.ALS20;
using Com.DrasaRen.SensorOneSetSDI12.GUI.DigiTHP;
using Com.DrasaRen.SensorOneSetSDI12.GUI.SlabSense;
using Xunit;

namespace Com.DrasaRen.SensorOneSetSDI12.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void ChoosingATypeShowsItsScreenWiredToTheLogPanel()
        {
            using (UiSession ui = new UiSession())
            {
                // The combo's index equals the enum value, so casting the type code picks that
                // type's entry.
                ui.Do(() => ui.Choose.SelectedIndex = (int)ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_ALS20);
                MyUserControl screen = ui.Get(() => (MyUserControl)UiSession.Find<Panel>(ui.Main, "panelSensor").Controls[0]);
                Assert.IsType<UCALS20>(screen);
                // Text written through the screen and then found in the main log shows the screen
                // is wired to the log panel.
                ui.Do(() => screen.ShowSDI12CommLog("Request：  0I!"));
                Assert.Contains("Request：  0I!", ui.Log);

                ui.Do(() => ui.Choose.SelectedIndex = (int)ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_DigiTH);
                // DigiTH has no screen of its own and gets UCDigiTHP.
                Assert.IsType<UCDigiTHP>(ui.Get(() => UiSession.Find<Panel>(ui.Main, "panelSensor").Controls[0]));

                ui.Do(() => ui.Choose.SelectedIndex = (int)ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_SlabSense);
                Assert.IsType<UCSlabSense>(ui.Get(() => UiSession.Find<Panel>(ui.Main, "panelSensor").Controls[0]));
            }
        }

        [Fact]
        public void ChoosingAnotherTypeEndsTheRunningWorkerAndTheWindowStillCloses()
        {
            ALS20Session s = new ALS20Session();
            using (s)
            {
                // Waiting for a measurement first means the worker has already talked over the
                // port before it is looked up.
                Assert.True(s.WaitFor(() => UiSession.Find<Control>(s.Screen, "textBoxMsvAmbientLight").Text != ""), "measurement shown");
                // The worker holds the stand-in's pseudo-terminal open until its loop ends.
                string pts = ReadLink("/dev/ttyUSB11");
                // /dev/ttyUSB11 links to a pseudo-terminal; its target is compared with this
                // process's open descriptors.
                Assert.True(PortOpen(pts), "the worker opened the port");
                s.Do(() => s.Choose.SelectedIndex = (int)ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_PYR20);
                // Polls every 200 ms for up to 10 seconds rather than checking once.
                DateTime end = DateTime.Now.AddSeconds(10);
                while (PortOpen(pts) && DateTime.Now < end)
                    Thread.Sleep(200);
                Assert.False(PortOpen(pts), "the replaced screen's worker closed its port");
            }
            // Checked after the using block, once Dispose has run; a UI thread still alive would
            // mean the window did not close.
            Assert.False(s.UiThread.IsAlive, "the main window's UI thread ended");
        }

        [Fact]
        public void ReadsClickedBeforeStartShowTheNotStartedMessage()
        {
            // types and buttons are parallel arrays: each index pairs a type with a read button on
            // its screen, e.g. index 1 is DigiTEMP with buttonGetSensorType.
            ENUM_SENSOR_TYPECODE[] types = { ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_ALS20, ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_DigiTEMP,
                ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_DigiGasCD, ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_DigiGasOX,
                ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_LWS10, ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_MT21A, ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_PYR20 };
            string[] buttons = { "buttonGetTempSensor", "buttonGetSensorType", "buttonGetADIEN", "buttonGetADIEN",
                "buttonGetTempSensor", "buttonGetTempCalib", "buttonGetADIEN" };
            using (UiSession ui = new UiSession())
            {
                for (int i = 0; i < types.Length; i++)
                {
                    // Cleared under the same lock its other users take, so each type's check sees
                    // only the message its own click caused.
                    lock (ui.Messages)
                        ui.Messages.Clear();
                    ui.Do(() =>
                    {
                        // Choosing, finding and clicking run in one UI call, so the click lands on
                        // the screen just placed in the panel.
                        ui.Choose.SelectedIndex = (int)types[i];
                        Control screen = UiSession.Find<Panel>(ui.Main, "panelSensor").Controls[0];
                        // The screens hide this group, so it is shown before the click;
                        // PerformClick does nothing on a control that cannot be selected.
                        UiSession.Find<Control>(screen, "groupBoxFactoryConfig").Visible = true;
                        UiSession.Find<Button>(screen, buttons[i]).PerformClick();
                    });
                    Assert.True(ui.MessageShown(Properties.Resources.INFO_COMM_NOT_STARTED), types[i].ToString());
                }
            }
        }

        [DllImport("libc", EntryPoint = "readlink")]
        static extern int readlink(string path, byte[] buffer, int size);

        /// <summary>
        /// Returns the link target as ASCII, or an empty string when readlink fails, e.g. for a
        /// path that is not a link; a target longer than 256 bytes is cut to the buffer.
        /// </summary>
        static string ReadLink(string path)
        {
            byte[] buffer = new byte[256];
            int length = readlink(path, buffer, buffer.Length);
            return length < 0 ? "" : System.Text.Encoding.ASCII.GetString(buffer, 0, length);
        }

        static bool PortOpen(string pts)
        {
            // Each open descriptor of this process is a link in /proc/self/fd, and any one
            // pointing at pts means the port is held here.
            foreach (string fd in Directory.GetFiles("/proc/self/fd"))
                if (ReadLink(fd) == pts)
                    return true;
            return false;
        }

        [Fact]
        public void ClearEmptiesTheLogAndResetZeroesBothCounters()
        {
            using (UiSession ui = new UiSession())
            {
                UCCommandLine log = ui.Control<UCCommandLine>("ucCommandLine");
                ui.Do(() =>
                {
                    // One log line and one count in each counter give the clear and reset buttons
                    // below something to undo.
                    log.AppendText("0I!\n");
                    log.IncreaseCommCountTotal();
                    log.IncreaseCommCountFail();
                });
                ToolStrip strip = ui.Control<ToolStrip>("toolStripLog");
                // After one increase the fail counter reads 1, which confirms the starting state
                // before clearing.
                Assert.Equal("Errors in last run 1", ui.Get(() => strip.Items["toolStripLabelCommCounterFail"].Text));
                ui.Do(() => strip.Items["toolStripButtonLogClear"].PerformClick());
                Assert.Equal("", ui.Log);
                // Clearing the log leaves the counters alone; this separate button zeroes both of
                // them.
                ui.Do(() => strip.Items["toolStripButtonCommCountClear"].PerformClick());
                Assert.Equal("Commands in last run 0", ui.Get(() => strip.Items["toolStripLabelCommCounterTotal"].Text));
                Assert.Equal("Errors in last run 0", ui.Get(() => strip.Items["toolStripLabelCommCounterFail"].Text));
            }
        }
    }
}
