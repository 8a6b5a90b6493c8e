using Com.DrasaRen.SensorOneSetSDI12.GUI;
using Xunit;

namespace Com.DrasaRen.SensorOneSetSDI12.Tests
{
    public class DigiTEMPSession : ScreenSession
    {
        public DigiTEMPSession() : base(ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_DigiTEMP, "DigiTEMP", "/dev/ttyUSB14")
        {
            // The DigiTEMP's sensor info Set is buttonSetModInfo, so that is the button shown
            // here, and SetSensorInfoButton is overridden below to match.
            ShowFactoryControls("groupBoxFactoryConfig", "buttonFillModInfo", "buttonSetModInfo");
        }
    }

    public class DigiTEMPScreenTests : SerialSensorScreenTests, IClassFixture<DigiTEMPSession>
    {
        public DigiTEMPScreenTests(DigiTEMPSession session) : base(session)
        {
        }

        protected override string MeasurementBox { get { return "textBoxMSVTemp"; } }
        /// <summary>
        /// Matches a sign, digits, a point and one decimal, e.g. +21.5; text without a sign or with
        /// two decimals fails.
        /// </summary>
        protected override string MeasurementPattern { get { return @"^[+-]\d+\.\d$"; } }
        protected override string OffsetBox { get { return "textBoxTempCalib"; } }
        protected override string GetOffsetButton { get { return "buttonGetTempCalib"; } }
        protected override string SetOffsetButton { get { return "buttonSetTempCalib"; } }
        protected override string SetSensorInfoButton { get { return "buttonSetModInfo"; } }

        [Fact]
        public void BothTemperatureSensorsShowInTheFactoryLabels()
        {
            // Both labels must first differ from "-" so double.Parse only sees other text; then
            // the SHT40 value must exceed the NTC value by more than 0.05.
            Assert.True(s.WaitFor(() => s.Text("labelSHT40") != "-" && s.Text("labelNTC") != "-"
                && double.Parse(s.Text("labelSHT40")) - double.Parse(s.Text("labelNTC")) > 0.05), s.Log);
        }
    }
}
