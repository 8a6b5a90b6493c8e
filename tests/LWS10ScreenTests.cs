using Com.DrasaRen.SensorOneSetSDI12.GUI;
using Xunit;

namespace Com.DrasaRen.SensorOneSetSDI12.Tests
{
    public class LWS10Session : ScreenSession
    {
        public LWS10Session() : base(ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_LWS10, "LWS10", "/dev/ttyUSB13")
        {
            // buttonSetSensorInfo is also the base default of SetSensorInfoButton, so no override
            // is needed in the test class.
            ShowFactoryControls("groupBoxFactoryConfig", "buttonFillModInfo", "buttonSetSensorInfo");
        }
    }

    public class LWS10ScreenTests : AdiSensorScreenTests, IClassFixture<LWS10Session>
    {
        public LWS10ScreenTests(LWS10Session session) : base(session)
        {
        }

        protected override string MeasurementBox { get { return "textBoxMsvMoisture"; } }
        protected override string MeasurementPattern { get { return @"^\+45\.2$"; } }

        [Fact]
        public void MoistureCalibrationPointsSetThenGet()
        {
            // M0 is set from the current reading and M1 from the typed value 101; each pair holds
            // the control suffix and the command key.
            CalibrationPointsRoundTrip("M0:CALIBM0", "M1:CALIBM1");
        }
    }
}
