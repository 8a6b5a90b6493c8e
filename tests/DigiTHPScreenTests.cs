using Com.DrasaRen.SensorOneSetSDI12.GUI;
using Com.DrasaRen.SensorOneSetSDI12.GUI.DIGITHP;
using Com.DrasaRen.SensorOneSetSDI12.Properties;
using Xunit;

namespace Com.DrasaRen.SensorOneSetSDI12.Tests
{
    public class DigiTHPSession : ScreenSession
    {
        public DigiTHPSession() : base(ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_DigiTHP_GEN2, "DigiTHP", "/dev/ttyUSB21")
        {
        }
    }

    /// <summary>
    /// Not a class fixture: the DigiTH test creates and disposes it itself.
    /// </summary>
    public class DigiTHSession : ScreenSession
    {
        public DigiTHSession() : base(ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_DigiTH, "DigiTH", "/dev/ttyUSB23")
        {
        }
    }

    /// <summary>A DigiTH measures temperature and humidity only.</summary>
    public class DigiTHScreenTests
    {
        [Fact]
        public void DigiTHShowsTemperatureAndHumidityWithNoPressure()
        {
            using (DigiTHSession s = new DigiTHSession())
            {
                Assert.True(s.WaitFor(() => s.Text("textBoxMsvTemperature") == "+21.5" && s.Text("textBoxMsvHumidity") == "+45.0"), s.Log);
                // The pressure box must stay empty because a DigiTH reports no pressure.
                Assert.Equal("", s.Text("textBoxMsvPressure"));
            }
        }
    }

    /// <summary>
    /// Derives from ScreenJobTests directly, so the device info, offset and temperature sensor jobs
    /// of SensorScreenTests are not run here; the boxes that start must fill are listed in
    /// StartBoxes instead.
    /// </summary>
    public class DigiTHPScreenTests : ScreenJobTests, IClassFixture<DigiTHPSession>
    {
        public DigiTHPScreenTests(DigiTHPSession session) : base(session)
        {
        }

        protected override string MeasurementBox { get { return "textBoxMsvPressure"; } }
        /// <summary>
        /// Only the exact text +1013.2 matches.
        /// </summary>
        protected override string MeasurementPattern { get { return @"^\+1013\.2$"; } }
        protected override string[] StartBoxes { get { return new[] { "textBoxSensorInfo", "textBoxSN", "textBoxMsvTemperature", "textBoxMsvHumidity" }; } }

        [Fact]
        public void StartAlsoReadsADI()
        {
            Assert.True(s.WaitFor(() => s.Combo("comboBoxADI").SelectedIndex >= 0), s.Log);
        }

        [Fact]
        public void SerialNumberSetThenGet()
        {
            SerialNumberRoundTrip();
        }

        [Fact]
        public void ADIEnableSetThenGet()
        {
            AdiRoundTrip();
        }

        [Fact]
        public void SensorTypeSetThenGet()
        {
            // Chosen by the data model's constant rather than by index, and the request sent for
            // it must carry "1".
            s.Do(() => s.Combo("comboBoxSensorType").SelectedValue = DigiTHPDataModel.CONST_SENSORTYPE_THP);
            s.Click("buttonSetSensorType");
            Assert.True(s.Sent(SetCommand("SENSORTYPE", "1")), s.Log);
            // Clearing the choice first shows that the value checked next came from Get.
            s.Do(() => s.Combo("comboBoxSensorType").SelectedIndex = -1);
            s.Click("buttonGetSensorType");
            // SelectedValue is null while nothing is chosen, so ?? -1 keeps the cast to int from
            // throwing before Get's reply arrives.
            Assert.True(s.WaitFor(() => (int)s.Get(() => s.Combo("comboBoxSensorType").SelectedValue ?? -1) == DigiTHPDataModel.CONST_SENSORTYPE_THP), s.Log);
        }

        [Fact]
        public void SensorInfoSetIsReadBackAndAWrongLengthIsRefused()
        {
            // This info is 32 characters long; the second Set below uses only 13STANDIN, which has
            // the wrong length.
            string info = "13STANDIN DigiTH2002026000200000";
            s.Enter("textBoxSensorInfo", info, "buttonSetSensorInfo");
            Assert.True(s.Sent(SetCommand("SENSORINFO", info)), s.Log);
            // No Get is clicked, so the wait below passes only once the screen fills the box again
            // by itself.
            s.SetText("textBoxSensorInfo", "");
            Assert.True(s.WaitFor(() => s.Text("textBoxSensorInfo") == info), s.Log);

            s.Enter("textBoxSensorInfo", "13STANDIN", "buttonSetSensorInfo");
            Assert.True(s.MessageShown(ResourcesMTSeries.INFO_DATAFORMAT_ERROR));
            // Gives a wrongly sent request time to reach the log before checking that it is
            // absent.
            System.Threading.Thread.Sleep(1500);
            Assert.DoesNotContain(SetCommand("SENSORINFO", "13STANDIN"), s.Log);
        }
    }
}
