/*
 * Checks program setup that needs no sensor. Every resource key that the source reads must have a
 * text in one of the two resource classes. The port dialog must refuse an empty SDI-12 address and
 * build its parameters from the chosen entries. The source folder is found by climbing up from the
 * test's base directory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Reflection;
using System.Resources;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Com.DrasaRen.SensorOneSetSDI12.Common;
using Com.DrasaRen.SensorOneSetSDI12.GUI;
using Com.DrasaRen.SensorOneSetSDI12.Properties;
using Xunit;

namespace Com.DrasaRen.SensorOneSetSDI12.Tests
{
    public class ProgramSetupTests
    {
        /// <summary>
        /// Climbs one parent at a time until a folder holds src/Properties; if no ancestor has it,
        /// the climb reaches the root and fails with an exception instead of returning.
        /// </summary>
        static string SourceDir()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "src", "Properties")))
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            return Path.Combine(dir, "src");
        }

        [Fact]
        public void EveryResourceKeyTheCodeReadsHasAText()
        {
            var managers = new Dictionary<string, ResourceManager> {
                { "Resources", Resources.ResourceManager },
                { "ResourcesMTSeries", ResourcesMTSeries.ResourceManager } };
            var missing = new List<string>();
            // Keys read through the strongly typed properties and through GetString("...").
            Regex use = new Regex(@"\b(ResourcesMTSeries|Resources)\.(?:ResourceManager\.GetString\(""(\w+)""|(?!ResourceManager\b)(\w+))");
            foreach (string file in Directory.GetFiles(SourceDir(), "*.cs", SearchOption.AllDirectories))
            {
                if (file.EndsWith(".Designer.cs") && Path.GetFileName(file).StartsWith("Resources"))
                    continue;
                foreach (Match m in use.Matches(File.ReadAllText(file)))
                {
                    // Only one of groups 2 and 3 matches, depending on which of the two forms was
                    // used.
                    string key = m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Value;
                    // ResourceManager.GetString returns null for a key absent from the resources,
                    // so a null here marks a missing text.
                    if (managers[m.Groups[1].Value].GetString(key) == null)
                        missing.Add(m.Groups[1].Value + "." + key + " in " + Path.GetFileName(file));
                }
            }
            // Also reads every static string property of both classes; any that returns null has
            // no text behind it.
            foreach (Type t in new[] { typeof(Resources), typeof(ResourcesMTSeries) })
                foreach (PropertyInfo p in t.GetProperties(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public))
                    if (p.PropertyType == typeof(string) && p.GetValue(null) == null)
                        missing.Add(t.Name + "." + p.Name);
            Assert.Empty(missing);
        }

        [Fact]
        public void PortDialogFillsParamsFromTheChosenEntriesAndRefusesAnEmptyAddress()
        {
            using (UiSession ui = new UiSession())
            {
                // Created and shown on the UI thread so the form belongs to that thread, and every
                // later access goes through ui.Do or ui.Get.
                FormDeviceCommParams form = ui.Get(() => { FormDeviceCommParams f = new FormDeviceCommParams(); f.Show(); return f; });
                ui.Do(() =>
                {
                    UiSession.Find<TextBox>(form, "textBoxSdi12Address").Text = "";
                    UiSession.Find<Button>(form, "buttonOK").PerformClick();
                });
                // With an empty address, OK shows a message, leaves deviceCommParams null and
                // keeps the form visible.
                Assert.True(ui.MessageShown(Resources.INFO_SDI12ADDRESS_EMPTY));
                Assert.Null(form.deviceCommParams);
                Assert.True(ui.Get(() => form.Visible));

                ui.Do(() =>
                {
                    // Index 4 of the timeout list and index 2 of the retry list are expected to
                    // give 500 and 3 below; the baud rate, data bits, parity and stop bits keep
                    // the dialog's starting choices.
                    UiSession.Find<ComboBox>(form, "comboBoxTimeout").SelectedIndex = 4;
                    UiSession.Find<ComboBox>(form, "comboBoxRetryCount").SelectedIndex = 2;
                    UiSession.Find<TextBox>(form, "textBoxSdi12Address").Text = "7";
                    UiSession.Find<Button>(form, "buttonOK").PerformClick();
                });
                Assert.Equal(DialogResult.OK, form.DialogResult);
                DeviceCommParams p = form.deviceCommParams;
                Assert.Equal("7", p.sdi12Address);
                Assert.Equal(500, p.commTimeout);
                Assert.Equal(3, p.commRetryCount);
                Assert.Equal(9600, p.commBaudrate);
                Assert.Equal(8, p.commDatabits);
                Assert.Equal(Parity.None, p.commParity);
                Assert.Equal(StopBits.One, p.commStopbits);
                // Closed on the UI thread before the session is disposed.
                ui.Do(() => form.Close());
            }
        }
    }
}
