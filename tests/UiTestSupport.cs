using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The screens share CommPortManager, Application.OpenForms and the stand-in ports, so the test
// classes run one after the other.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Com.DrasaRen.SensorOneSetSDI12.Tests
{
    /// <summary>
    /// Pumps the Windows Forms message loop for the tests, and closes the message boxes that the
    /// code under test shows, keeping their texts.
    /// </summary>
    public sealed class UiTestSupport : IDisposable
    {
        public readonly List<string> Messages = new List<string>();
        readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

        public UiTestSupport()
        {
            timer.Interval = 50;
            timer.Tick += delegate { CloseMessageBoxes(); };
            timer.Start();
        }

        void CloseMessageBoxes()
        {
            foreach (Form form in new List<Form>(EnumerateForms()))
            {
                if (form.GetType().Name != "MessageBoxForm")
                    continue;
                FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                Messages.Add((string)text.GetValue(form));
                form.Close();
            }
        }

        static IEnumerable<Form> EnumerateForms()
        {
            foreach (Form form in Application.OpenForms)
                yield return form;
        }

        /// <summary>Pumps messages until the condition holds; false when the time runs out.</summary>
        public static bool PumpUntil(Func<bool> condition, int timeoutMs)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (!condition())
            {
                if (DateTime.Now > end)
                    return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            Control[] found = parent.Controls.Find(name, true);
            Assert.True(found.Length == 1, "control " + name);
            return (T)found[0];
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }
}
