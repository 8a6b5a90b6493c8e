using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;
using Com.DrasaRen.SensorOneSetSDI12.Common;
using Com.DrasaRen.SensorOneSetSDI12.GUI;

namespace Com.DrasaRen.SensorOneSetSDI12.Tests
{
    /// <summary>
    /// The main window with one sensor type chosen, its screen started against that model's
    /// stand-in through Start and the port dialog, as a user does it.
    /// </summary>
    public abstract class ScreenSession : UiSession
    {
        readonly StandIn standIn;
        public readonly MyUserControl Screen;
        /// <summary>Every text the status box has shown, since polled replies overwrite it at once.</summary>
        readonly System.Collections.Generic.List<string> statusHistory = new System.Collections.Generic.List<string>();

        protected ScreenSession(ENUM_SENSOR_TYPECODE type, string model, string port)
        {
            standIn = new StandIn(model, port);
            Params = new DeviceCommParams();
            Params.commPort = port;
            Params.sdi12Address = "0";
            Params.commBaudrate = 9600;
            Params.commDatabits = 8;
            Params.commParity = Parity.None;
            Params.commStopbits = StopBits.One;
            Params.commTimeout = 300;
            Params.commRetryCount = 3;
            Do(() => Choose.SelectedIndex = (int)type);
            Screen = Get(() => (MyUserControl)Find<Panel>(Main, "panelSensor").Controls[0]);
            Do(() =>
            {
                Control status = Find<Control>(Screen, "textBoxCurrentStatus");
                status.TextChanged += delegate { lock (statusHistory) statusHistory.Add(status.Text); };
            });
            Click("buttonStartComm");
        }

        public void Click(string name)
        {
            Act(() => Find<Button>(Screen, name).PerformClick());
        }

        /// <summary>
        /// Runs a user action on the UI thread once no message box is open: while one is, the
        /// screen is disabled and a click does nothing.
        /// </summary>
        void Act(System.Action action)
        {
            for (int i = 0; i < 300; i++)
            {
                if (Get(() =>
                {
                    foreach (Form form in Application.OpenForms)
                        if (form.GetType().Name == "MessageBoxForm")
                            return false;
                    action();
                    return true;
                }))
                    return;
                Thread.Sleep(100);
            }
            Xunit.Assert.True(false, "a message box stayed open");
        }

        public string Text(string name)
        {
            return Get(() => Find<Control>(Screen, name).Text);
        }

        public void SetText(string name, string value)
        {
            Do(() => Find<Control>(Screen, name).Text = value);
        }

        /// <summary>Types a value and clicks a button in one step, as a user does with the box focused
        /// (the screens leave a focused box alone when a polled reply comes in).</summary>
        public void Enter(string box, string value, string button)
        {
            Act(() =>
            {
                Find<Control>(Screen, box).Text = value;
                Find<Button>(Screen, button).PerformClick();
            });
        }

        /// <summary>The screens hide their factory controls on load; the factory jobs show them first.</summary>
        public void ShowFactoryControls(params string[] names)
        {
            foreach (string name in names)
                Do(() => Find<Control>(Screen, name).Visible = true);
        }

        public ComboBox Combo(string name)
        {
            return Get(() => Find<ComboBox>(Screen, name));
        }

        public bool StatusShown(string text, int timeoutMs = 30000)
        {
            return WaitFor(() => { lock (statusHistory) return statusHistory.Exists(t => t.Contains(text)); }, timeoutMs);
        }

        /// <summary>Forgets the statuses shown so far, so a later check sees only what follows.</summary>
        public void ForgetStatus()
        {
            lock (statusHistory)
                statusHistory.Clear();
        }

        /// <summary>Waits until the log shows the text, e.g. a request that a button sent.</summary>
        public bool Sent(string text)
        {
            return WaitFor(() => Find<RichTextBox>(Main, "richTextBoxCmdLine").Text.Contains(text));
        }

        public override void Dispose()
        {
            Do(() => ((ICommController)Screen).Stop());
            // The worker finishes the request in progress before it closes the port.
            Thread.Sleep(2500);
            base.Dispose();
            standIn.Dispose();
        }
    }
}
