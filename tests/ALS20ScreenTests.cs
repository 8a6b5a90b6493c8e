using Com.DrasaRen.SensorOneSetSDI12.GUI;
using Com.DrasaRen.SensorOneSetSDI12.GUI.ALS20;
using Com.DrasaRen.SensorOneSetSDI12.Properties;
using Xunit;

namespace Com.DrasaRen.SensorOneSetSDI12.Tests
{
    public class ALS20Session : ScreenSession
    {
        public ALS20Session() : base(ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_ALS20, "ALS20", "/dev/ttyUSB11")
        {
            // The screen hides its factory controls on load; the factory jobs show them first.
            Show("groupBoxFactoryConfig");
            Show("buttonFillModInfo");
            Show("buttonSetSensorInfo");
        }
    }

    public class ALS20ScreenTests : IClassFixture<ALS20Session>
    {
        readonly ALS20Session s;

        public ALS20ScreenTests(ALS20Session session)
        {
            s = session;
        }

        [Fact]
        public void StartFillsTheBoxesFromTheSensorAndStopEndsPolling()
        {
            Assert.True(s.WaitFor(() => s.Text("textBoxDeviceInfo").Contains("ALS20") && s.Text("textBoxAddress") == "0"
                && s.Text("textBoxSN") != "" && s.Text("textBoxTOffset") != "" && s.Combo("comboBoxTempUnit").SelectedIndex >= 0
                && s.Text("textBoxMsvAmbientLight") == "+350.5"));
            Assert.Contains("/dev/ttyUSB11", s.Text("textBoxCommParams"));

            s.Click("buttonStopComm");
            System.Threading.Thread.Sleep(2500);
            string log = s.Log;
            System.Threading.Thread.Sleep(1500);
            Assert.Equal(log, s.Log);
            s.Click("buttonStartComm");
            Assert.True(s.WaitFor(() => !s.Get(() => UiSession.Find<System.Windows.Forms.Button>(s.Screen, "buttonStartComm").Enabled)), s.Log);
        }

        [Fact]
        public void RefreshAllReadsTheSettingsAgain()
        {
            s.SetText("textBoxSN", "");
            s.Enter("textBoxTOffset", "", "buttonRefreshAllParams");
            Assert.True(s.WaitFor(() => s.Text("textBoxSN") != "" && s.Text("textBoxTOffset") != ""), s.Log);
        }

        [Fact]
        public void GetDeviceInfoShowsTheIdentification()
        {
            s.Enter("textBoxDeviceInfo", "", "buttonGetDeviceInfo");
            Assert.True(s.WaitFor(() => s.Text("textBoxDeviceInfo").Contains("SN:")), s.Log);
        }

        [Fact]
        public void SerialNumberSetThenGet()
        {
            s.Enter("textBoxSN", "87654321", "buttonSetSN");
            Assert.True(s.Sent("XW_SN_87654321!"), s.Log);
            s.Enter("textBoxSN", "", "buttonGetSN");
            Assert.True(s.WaitFor(() => s.Text("textBoxSN").Trim() == "87654321"), s.Log);
        }

        [Fact]
        public void AddressSetThenGetAndBack()
        {
            s.Enter("textBoxAddress", "3", "buttonSetAddress");
            Assert.True(s.WaitFor(() => s.Text("textBoxCommParams").StartsWith("Address: 3")), s.Log);
            s.Enter("textBoxAddress", "", "buttonGetAddress");
            Assert.True(s.WaitFor(() => s.Text("textBoxAddress") == "3"), s.Log);
            s.Click("buttonGetSN");
            Assert.True(s.Sent("3XR_SN!"), s.Log);
            s.Enter("textBoxAddress", "0", "buttonSetAddress");
            Assert.True(s.WaitFor(() => s.Text("textBoxCommParams").StartsWith("Address: 0")), s.Log);
        }

        [Fact]
        public void TemperatureUnitSetThenGet()
        {
            s.Do(() => s.Combo("comboBoxTempUnit").SelectedValue = ALS20DataModel.CONST_TEMPUNIT_F);
            s.Click("buttonSetTempUnit");
            Assert.True(s.Sent("XW_TUNIT_F!"), s.Log);
            s.Do(() => s.Combo("comboBoxTempUnit").SelectedIndex = -1);
            s.Click("buttonGetTempUnit");
            Assert.True(s.WaitFor(() => s.Combo("comboBoxTempUnit").SelectedIndex == ALS20DataModel.CONST_TEMPUNIT_F), s.Log);
        }

        [Fact]
        public void TemperatureOffsetSetThenGet()
        {
            s.Enter("textBoxTOffset", "1.5", "buttonSetTOffset");
            Assert.True(s.Sent("XW_TOFFSET_1.5!"), s.Log);
            s.Enter("textBoxTOffset", "", "buttonGetTOffset");
            Assert.True(s.WaitFor(() => s.Text("textBoxTOffset") == "1.5"), s.Log);
        }

        [Fact]
        public void TemperatureOffsetOutOfRangeIsRefusedAndNotSent()
        {
            s.Enter("textBoxTOffset", "20", "buttonSetTOffset");
            Assert.True(s.MessageShown(ResourcesMTSeries.VALIDATE_TEMPOFFSET_RANGE1));
            System.Threading.Thread.Sleep(1500);
            Assert.DoesNotContain("XW_TOFFSET_20", s.Log);
        }

        [Fact]
        public void TemperatureSensorAndSensorTypeSetThenGet()
        {
            s.Do(() => s.Combo("comboBoxTempSensor").SelectedIndex = 0);
            s.Click("buttonSetTempSensor");
            Assert.True(s.Sent("XW_TSENSOR_0!"), s.Log);
            s.Do(() => s.Combo("comboBoxTempSensor").SelectedIndex = -1);
            s.Click("buttonGetTempSensor");
            Assert.True(s.WaitFor(() => s.Combo("comboBoxTempSensor").SelectedIndex == 0), s.Log);

            s.Do(() => s.Combo("comboBoxSensorType").SelectedIndex = 0);
            s.Click("buttonSetSensorType");
            Assert.True(s.Sent("XW_SENSORTYPE_0!"), s.Log);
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
            s.Click("buttonSetSensorInfo");
            Assert.True(s.Sent("XW_SENSORINFO_" + info + "!"), s.Log);
            s.SetText("textBoxSensorInfo", "");
            Assert.True(s.WaitFor(() => s.Text("textBoxSensorInfo") == info), s.Log);
        }

        [Fact]
        public void ADIEnableSetThenGet()
        {
            s.Do(() => s.Combo("comboBoxADI").SelectedValue = ALS20DataModel.CONST_ADI_ENABLE);
            s.Click("buttonSetADIEN");
            Assert.True(s.Sent("XW_ADIEN_1!"), s.Log);
            s.Do(() => s.Combo("comboBoxADI").SelectedIndex = -1);
            s.Click("buttonGetADIEN");
            Assert.True(s.WaitFor(() => (int)s.Get(() => s.Combo("comboBoxADI").SelectedValue ?? -1) == ALS20DataModel.CONST_ADI_ENABLE), s.Log);
        }

        [Fact]
        public void UnlockIsAcceptedAndRefreshes()
        {
            s.Click("buttonUnlock");
            Assert.True(s.Sent("0XSPwDdBg!"), s.Log);
            Assert.True(s.WaitFor(() => s.Text("textBoxCurrentStatus").Contains("设置解锁成功")), s.Log);
        }

        [Fact]
        public void CalibrationPointsSetFromTheReadingOrAValueThenGet()
        {
            s.Click("buttonSetCalibLAD0");
            Assert.True(s.Sent("XW_CALIBLAD0_-1!"), s.Log);
            s.Enter("textBoxCalibLAD1", "2500", "buttonSetCalibLAD1DirectValue");
            Assert.True(s.Sent("XW_CALIBLAD1_2500!"), s.Log);
            s.Enter("textBoxCalibLVL0", "10", "buttonSetCalibLVL0DirectValue");
            Assert.True(s.Sent("XW_CALIBLVL0_10!"), s.Log);
            s.Click("buttonSetCalibLVL1");
            Assert.True(s.Sent("XW_CALIBLVL1_-1!"), s.Log);
            foreach (string box in new[] { "textBoxCalibLAD0", "textBoxCalibLAD1", "textBoxCalibLVL0", "textBoxCalibLVL1" })
                s.SetText(box, "");
            s.Click("buttonGetCalibLAD0");
            Assert.True(s.WaitFor(() => s.Text("textBoxCalibLAD0") == "1230" && s.Text("textBoxCalibLAD1") == "2500"
                && s.Text("textBoxCalibLVL0") == "10" && s.Text("textBoxCalibLVL1") == "1230" && s.Text("textBoxRawAD") == "1230"));
        }
    }
}
