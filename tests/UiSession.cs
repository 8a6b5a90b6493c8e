using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Com.DrasaRen.SensorOneSetSDI12.Common;
using Com.DrasaRen.SensorOneSetSDI12.GUI;
using Xunit;

// The screens share CommPortManager and the stand-in ports, so the test classes run one after the
// other.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Com.DrasaRen.SensorOneSetSDI12.Tests
{
    /// <summary>
    /// Runs the program's main window on its own UI thread, as Program.Main does, and lets a test
    /// act on it through Invoke. A timer on that thread closes each message box, keeping its text,
    /// and answers the port dialog with Params when they are set.
    /// </summary>
    public class UiSession : IDisposable
    {
        public readonly List<string> Messages = new List<string>();
        public DeviceCommParams Params;
        public FormMain Main;
        public readonly Thread UiThread;

        public UiSession()
        {
            ManualResetEvent ready = new ManualResetEvent(false);
            UiThread = new Thread(() =>
            {
                Main = new FormMain();
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
                timer.Interval = 50;
                timer.Tick += delegate { AnswerOpenForms(); };
                timer.Start();
                Main.Shown += delegate { ready.Set(); };
                Application.Run(Main);
                timer.Dispose();
            });
            UiThread.SetApartmentState(ApartmentState.STA);
            UiThread.Start();
            Assert.True(ready.WaitOne(30000), "main window shown");
        }

        void AnswerOpenForms()
        {
            List<Form> forms = new List<Form>();
            foreach (Form form in Application.OpenForms)
                forms.Add(form);
            foreach (Form form in forms)
            {
                if (form.GetType().Name == "MessageBoxForm")
                {
                    FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    lock (Messages)
                        Messages.Add((string)text.GetValue(form));
                    form.Close();
                }
                else if (form is FormDeviceCommParams && Params != null && form.Visible)
                {
                    ((FormDeviceCommParams)form).deviceCommParams = Params;
                    form.DialogResult = DialogResult.OK;
                }
            }
        }

        public void Do(Action action)
        {
            Main.Invoke(action);
        }

        public T Get<T>(Func<T> func)
        {
            return (T)Main.Invoke(func);
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            Control[] found = parent.Controls.Find(name, true);
            Assert.True(found.Length == 1, "control " + name);
            return (T)found[0];
        }

        /// <summary>The main window's sensor type list (a screen may hold a list of the same name).</summary>
        public ComboBox Choose
        {
            get { return (ComboBox)Main.Controls["comboBoxSensorType"]; }
        }

        public T Control<T>(string name) where T : Control
        {
            return Get(() => Find<T>(Main, name));
        }

        /// <summary>Polls the condition on the UI thread until it holds; false when time runs out.</summary>
        public bool WaitFor(Func<bool> condition, int timeoutMs = 30000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (!Get(condition))
            {
                if (DateTime.Now > end)
                    return false;
                Thread.Sleep(100);
            }
            return true;
        }

        /// <summary>Waits until a message box with the text has been shown.</summary>
        public bool MessageShown(string text)
        {
            return WaitFor(() => { lock (Messages) return Messages.Exists(m => m.Contains(text)); });
        }

        public string Log
        {
            get { return Get(() => Find<RichTextBox>(Main, "richTextBoxCmdLine").Text); }
        }

        public virtual void Dispose()
        {
            Do(() => Main.Close());
            UiThread.Join(10000);
        }
    }
}
