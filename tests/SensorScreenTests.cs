using System.Threading;
using System.Windows.Forms;
using Com.DrasaRen.SensorOneSetSDI12.Properties;
using Xunit;

namespace Com.DrasaRen.SensorOneSetSDI12.Tests
{
    /// <summary>
    /// The jobs that every sensor screen has (start and stop, address, temperature unit, unlock),
    /// each run through one screen's own code against its stand-in, and the steps of the others.
    /// </summary>
    public abstract class ScreenJobTests
    {
        // Every data model numbers Fahrenheit and "ADI enabled" as 1.
        protected const int TempUnitF = 1;
        protected const int AdiEnable = 1;
        protected readonly ScreenSession s;

        protected ScreenJobTests(ScreenSession session)
        {
            s = session;
        }

        /// <summary>Types a value, sends it with Set (key = the command's name), then reads it back with Get.</summary>
        protected void SetThenGet(string box, string value, string setButton, string getButton, string key)
        {
            s.Enter(box, value, setButton);
            Assert.True(s.Sent(SetCommand(key, value)), s.Log);
            s.Enter(box, "", getButton);
            Assert.True(s.WaitFor(() => s.Text(box) == value), s.Log);
        }

        protected void SerialNumberRoundTrip()
        {
            s.Enter("textBoxSN", "87654321", "buttonSetSN");
            Assert.True(s.Sent(SetCommand("SN", "87654321")), s.Log);
            s.Enter("textBoxSN", "", "buttonGetSN");
            Assert.True(s.WaitFor(() => s.Text("textBoxSN").Trim() == "87654321"), s.Log);
        }

        /// <summary>Clicks a Set with nothing chosen in its list, as the list is after load: nothing is sent.</summary>
        protected void SetWithNothingChosen(string combo, string setButton)
        {
            s.Do(() => s.Combo(combo).SelectedIndex = -1);
            s.Click(setButton);
        }

        protected void AdiRoundTrip()
        {
            SetWithNothingChosen("comboBoxADI", "buttonSetADIEN");
            s.Do(() => s.Combo("comboBoxADI").SelectedValue = AdiEnable);
            s.Click("buttonSetADIEN");
            Assert.True(s.Sent(SetCommand("ADIEN", "1")), s.Log);
            s.Do(() => s.Combo("comboBoxADI").SelectedIndex = -1);
            s.Click("buttonGetADIEN");
            Assert.True(s.WaitFor(() => (int)s.Get(() => s.Combo("comboBoxADI").SelectedValue ?? -1) == AdiEnable), s.Log);
        }

        /// <summary>A value out of range shows its message and sends nothing.</summary>
        protected void Refused(string box, string value, string setButton, string key, string message)
        {
            s.Enter(box, value, setButton);
            Assert.True(s.MessageShown(message), message);
            Thread.Sleep(1500);
            Assert.DoesNotContain(SetCommand(key, value), s.Log);
        }

        /// <summary>
        /// Sets calibration points ("LAD0:CALIBLAD0" = control suffix and command key) in turn from
        /// the current reading (-1, the stand-in then keeps its raw reading 1230) and from a typed
        /// value, then reads them all back with the first point's Get.
        /// </summary>
        protected void CalibrationPointsRoundTrip(params string[] points)
        {
            string[] expected = new string[points.Length];
            for (int i = 0; i < points.Length; i++)
            {
                string[] p = points[i].Split(':');
                if (i % 2 == 0)
                {
                    s.Click("buttonSetCalib" + p[0]);
                    Assert.True(s.Sent("XW_" + p[1] + "_-1!"), s.Log);
                    expected[i] = "1230";
                }
                else
                {
                    expected[i] = (100 + i).ToString();
                    s.Enter("textBoxCalib" + p[0], expected[i], "buttonSetCalib" + p[0] + "DirectValue");
                    Assert.True(s.Sent("XW_" + p[1] + "_" + expected[i] + "!"), s.Log);
                }
            }
            foreach (string point in points)
                s.SetText("textBoxCalib" + point.Split(':')[0], "");
            s.Click("buttonGetCalib" + points[0].Split(':')[0]);
            Assert.True(s.WaitFor(() => s.Text("textBoxRawAD") == "1230"
                && System.Array.TrueForAll(points, p => s.Text("textBoxCalib" + p.Split(':')[0]) == expected[System.Array.IndexOf(points, p)])), s.Log);
        }

        /// <summary>The measured value box that start fills, and the pattern of the stand-in's value there.</summary>
        protected abstract string MeasurementBox { get; }
        protected abstract string MeasurementPattern { get; }
        protected virtual string OffsetBox { get { return "textBoxTOffset"; } }
        protected virtual string GetOffsetButton { get { return "buttonGetTOffset"; } }
        protected virtual string SetOffsetButton { get { return "buttonSetTOffset"; } }
        protected virtual string SetSensorInfoButton { get { return "buttonSetSensorInfo"; } }
        protected virtual string OffsetRangeMessage { get { return ResourcesMTSeries.VALIDATE_TEMPOFFSET_RANGE1; } }

        /// <summary>Boxes besides the address that start fills.</summary>
        protected abstract string[] StartBoxes { get; }

        /// <summary>The command text that a Set sends for a setting (key) and value.</summary>
        protected virtual string SetCommand(string key, string value)
        {
            return "XW_" + key + "_" + value + "!";
        }

        [Fact]
        public void StartFillsTheBoxesFromTheSensorAndStopEndsPolling()
        {
            Assert.True(s.WaitFor(() => s.Text("textBoxAddress") == "0" && s.Combo("comboBoxTempUnit").SelectedIndex >= 0
                && System.Array.TrueForAll(StartBoxes, box => s.Text(box) != "")
                && System.Text.RegularExpressions.Regex.IsMatch(s.Text(MeasurementBox), MeasurementPattern)));
            Assert.Contains(s.Params.commPort, s.Text("textBoxCommParams"));

            s.Click("buttonStopComm");
            Thread.Sleep(2500);
            string log = s.Log;
            Thread.Sleep(1500);
            Assert.Equal(log, s.Log);
            s.Click("buttonStartComm");
            Assert.True(s.WaitFor(() => !s.Get(() => UiSession.Find<Button>(s.Screen, "buttonStartComm").Enabled)), s.Log);
        }

        [Fact]
        public void AddressSetThenGetAndBack()
        {
            s.Enter("textBoxAddress", "3", "buttonSetAddress");
            Assert.True(s.WaitFor(() => s.Text("textBoxCommParams").StartsWith("Address: 3")), s.Log);
            s.Enter("textBoxAddress", "", "buttonGetAddress");
            Assert.True(s.WaitFor(() => s.Text("textBoxAddress") == "3"), s.Log);
            s.Click("buttonGetTempUnit");
            Assert.True(s.Sent("Request：  3X"), s.Log);
            s.Enter("textBoxAddress", "0", "buttonSetAddress");
            Assert.True(s.WaitFor(() => s.Text("textBoxCommParams").StartsWith("Address: 0")), s.Log);
        }

        [Fact]
        public void TemperatureUnitSetThenGet()
        {
            SetWithNothingChosen("comboBoxTempUnit", "buttonSetTempUnit");
            s.Do(() => s.Combo("comboBoxTempUnit").SelectedValue = TempUnitF);
            s.Click("buttonSetTempUnit");
            Assert.True(s.Sent(SetCommand("TUNIT", "F")), s.Log);
            s.Do(() => s.Combo("comboBoxTempUnit").SelectedIndex = -1);
            s.Click("buttonGetTempUnit");
            Assert.True(s.WaitFor(() => s.Combo("comboBoxTempUnit").SelectedIndex == TempUnitF), s.Log);
        }

        [Fact]
        public void UnlockIsAccepted()
        {
            s.Click("buttonUnlock");
            Assert.True(s.Sent("0XSPwDdBg!"), s.Log);
            Assert.True(s.WaitFor(() => s.Text("textBoxCurrentStatus").Contains("设置解锁成功")), s.Log);
        }
    }

    /// <summary>
    /// The jobs of the screens that also read their device info, temperature offset, temperature
    /// sensor and sensor type, and fill in their sensor info.
    /// </summary>
    public abstract class SensorScreenTests : ScreenJobTests
    {
        protected SensorScreenTests(ScreenSession session) : base(session)
        {
        }

        protected override string[] StartBoxes { get { return new[] { "textBoxDeviceInfo", OffsetBox }; } }

        [Fact]
        public void RefreshAllReadsTheSettingsAgain()
        {
            s.SetText("textBoxAddress", "");
            s.Enter(OffsetBox, "", "buttonRefreshAllParams");
            Assert.True(s.WaitFor(() => s.Text("textBoxAddress") != "" && s.Text(OffsetBox) != ""), s.Log);
        }

        [Fact]
        public void GetDeviceInfoShowsTheIdentification()
        {
            s.Enter("textBoxDeviceInfo", "", "buttonGetDeviceInfo");
            Assert.True(s.WaitFor(() => s.Text("textBoxDeviceInfo") != ""), s.Log);
        }

        [Fact]
        public void TemperatureOffsetSetThenGet()
        {
            SetThenGet(OffsetBox, "1.5", SetOffsetButton, GetOffsetButton, "TOFFSET");
        }

        [Fact]
        public void TemperatureOffsetOutOfRangeIsRefusedAndNotSent()
        {
            Refused(OffsetBox, "20", SetOffsetButton, "TOFFSET", OffsetRangeMessage);
        }

        [Fact]
        public void TemperatureSensorAndSensorTypeSetThenGet()
        {
            SetWithNothingChosen("comboBoxTempSensor", "buttonSetTempSensor");
            SetWithNothingChosen("comboBoxSensorType", "buttonSetSensorType");
            s.Do(() => s.Combo("comboBoxTempSensor").SelectedIndex = 0);
            s.Click("buttonSetTempSensor");
            Assert.True(s.Sent(SetCommand("TSENSOR", "0")), s.Log);
            s.Do(() => s.Combo("comboBoxTempSensor").SelectedIndex = -1);
            s.Click("buttonGetTempSensor");
            Assert.True(s.WaitFor(() => s.Combo("comboBoxTempSensor").SelectedIndex == 0), s.Log);

            s.Do(() => s.Combo("comboBoxSensorType").SelectedIndex = 0);
            s.Click("buttonSetSensorType");
            Assert.True(s.Sent(SetCommand("SENSORTYPE", "0")), s.Log);
            s.Do(() => s.Combo("comboBoxSensorType").SelectedIndex = -1);
            s.Click("buttonGetSensorType");
            Assert.True(s.WaitFor(() => s.Combo("comboBoxSensorType").SelectedIndex == 0), s.Log);
        }

        [Fact]
        public void SensorInfoFilledFromTheIdentificationIsSetAndReadBack()
        {
            Assert.True(s.WaitFor(() => s.Text("textBoxSensorVersion") != ""), s.Log);
            s.Click("buttonFillModInfo");
            string info = s.Text("textBoxSensorInfo");
            Assert.Equal(32, info.Length);
            s.ForgetStatus();
            s.Click(SetSensorInfoButton);
            Assert.True(s.Sent(SetCommand("SENSORINFO", info)), s.Log);
            s.SetText("textBoxSensorInfo", "");
            Assert.True(s.WaitFor(() => s.Text("textBoxSensorInfo") == info), s.Log);
            // The model that Fill wrote is this screen's own, so no other sensor is reported.
            Assert.True(s.StatusShown(ResourcesMTSeries.INFO_READ_DEVICEID_OK), s.Log);
            Assert.False(s.StatusShown(ResourcesMTSeries.INFO_USE_PROPER_SENSOR_CONFIG, 0), s.Log);
        }

    }

    /// <summary>The shared jobs of the screens that also keep a serial number.</summary>
    public abstract class SerialSensorScreenTests : SensorScreenTests
    {
        protected SerialSensorScreenTests(ScreenSession session) : base(session)
        {
        }

        [Fact]
        public void SerialNumberSetThenGet()
        {
            SerialNumberRoundTrip();
        }
    }

    /// <summary>The shared jobs of the screens that also set ADI.</summary>
    public abstract class AdiSensorScreenTests : SerialSensorScreenTests
    {
        protected AdiSensorScreenTests(ScreenSession session) : base(session)
        {
        }

        [Fact]
        public void ADIEnableSetThenGet()
        {
            AdiRoundTrip();
        }
    }
}

