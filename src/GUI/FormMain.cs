/*
 * Shows one sensor screen at a time. Load fills the type list from the enum's names, and each
 * selection turns the index back into a type code and builds the matching screen. It then stops
 * every comm controller, disposes the old screen, and gives the new screen the shared log before
 * adding it to the panel. Closing the window stops the controllers as well.
 */
using System;
using System.Windows.Forms;
using Com.DrasaRen.SensorOneSetSDI12.Common;
using Com.DrasaRen.SensorOneSetSDI12.GUI.ALS20;
using Com.DrasaRen.SensorOneSetSDI12.GUI.DigiTEMP;
using Com.DrasaRen.SensorOneSetSDI12.GUI.DigiTHP;
using Com.DrasaRen.SensorOneSetSDI12.GUI.DigiGasCD;
using Com.DrasaRen.SensorOneSetSDI12.GUI.DigiGasOX;
using Com.DrasaRen.SensorOneSetSDI12.GUI.LWS10;
using Com.DrasaRen.SensorOneSetSDI12.GUI.MT20A;
using Com.DrasaRen.SensorOneSetSDI12.GUI.PYR20;
using Com.DrasaRen.SensorOneSetSDI12.GUI.SlabSense;

namespace Com.DrasaRen.SensorOneSetSDI12.GUI
{
    /// <summary>
    /// Main window: the sensor type chosen at the top opens that type's screen in the panel, and
    /// every screen writes to the one log panel below it.
    /// </summary>
    public partial class FormMain : Form
    {
        public FormMain()
        {
            InitializeComponent();
        }

        private void FormMain_Load(object sender, EventArgs e)
        {
            // The items follow the enum's order, so an item's index is its type code.
            foreach (ENUM_SENSOR_TYPECODE typeCode in Enum.GetValues(typeof(ENUM_SENSOR_TYPECODE)))
            {
                // For example, SENSOR_TYPECODE_PYR20 is listed as PYR20.
                comboBoxSensorType.Items.Add(typeCode.ToString().Replace("SENSOR_TYPECODE_", ""));
            }
        }

        private void comboBoxSensorType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Holds only while the enum's values run 0, 1, 2 and so on without gaps, since
            // GetValues lists them by value; the third item then casts to the member whose value
            // is 2.
            ENUM_SENSOR_TYPECODE typeCode = (ENUM_SENSOR_TYPECODE)comboBoxSensorType.SelectedIndex;
            MyUserControl screen = null;
            switch (typeCode)
            {
                // All eight MT variants share one screen but pass their own code.
                case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_MT10A:
                case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_MT10B:
                case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_MT20A:
                case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_MT20B:
                case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_MT21A:
                case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_MT21B:
                case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_MT22A:
                case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_MT22B:
                    screen = new UCMT20A(typeCode);
                    break;
                case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_DigiTEMP:
                    screen = new UCDigiTEMP(typeCode);
                    break;
                case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_LWS10:
                    screen = new UCLWS10(typeCode);
                    break;
                case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_PYR20:
                    screen = new UCPYR20(typeCode);
                    break;
                case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_ALS20:
                    screen = new UCALS20(typeCode);
                    break;
                case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_DigiGasCD:
                    screen = new UCDigiGasCD(typeCode);
                    break;
                case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_DigiGasOX:
                    screen = new UCDigiGasOX(typeCode);
                    break;
                // Both DigiTH codes share one screen.
                case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_DigiTH:
                case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_DigiTHP_GEN2:
                    screen = new UCDigiTHP(typeCode);
                    break;
                case ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_SlabSense:
                    screen = new UCSlabSense(typeCode);
                    break;
                // Types with no screen leave it null, so the panel ends up empty.
                default:
                    break;
            }

            // The screen being replaced is stopped the way a screen's Start stops the others, then
            // disposed, so its worker's next Invoke fails and the worker ends instead of waiting on it.
            CommPortManager.GetInstance().StopAllCommController();
            while (panelSensor.Controls.Count > 0)
            {
                // Disposing a control also removes it from the panel, so index 0 moves to the next
                // control each time and the loop ends once the panel is empty.
                panelSensor.Controls[0].Dispose();
            }
            if (screen != null)
            {
                // The logger is set before Add, which can raise the screen's Load, so anything
                // logged there reaches the log panel.
                screen.SetLogger(ucCommandLine);
                panelSensor.Controls.Add(screen);
            }
        }

        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stops the controllers the same way a screen change does, so none keeps running after
            // the window goes away.
            CommPortManager.GetInstance().StopAllCommController();
        }
    }
}
