using Com.DrasaRen.SensorOneSetSDI12.GUI;
using Xunit;

namespace Com.DrasaRen.SensorOneSetSDI12.Tests
{
    public class PYR20Session : ScreenSession
    {
        public PYR20Session() : base(ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_PYR20, "PYR20", "/dev/ttyUSB12")
        {
            ShowFactoryControls("groupBoxFactoryConfig", "buttonFillModInfo", "buttonSetSensorInfo");
        }
    }

    public class PYR20ScreenTests : AdiSensorScreenTests, IClassFixture<PYR20Session>
    {
        public PYR20ScreenTests(PYR20Session session) : base(session)
        {
        }

        protected override string MeasurementBox { get { return "textBoxMsvAmbientLight"; } }
        protected override string MeasurementPattern { get { return @"^\+350\.5$"; } }

        [Fact]
        public void RadiationCalibrationPointsSetThenGet()
        {
            // The points alternate: LAD0 and LVL0 are set from the current reading, and LAD1 and
            // LVL1 from the typed values 101 and 103; all four are read back with LAD0's Get.
            CalibrationPointsRoundTrip("LAD0:CALIBPAD0", "LAD1:CALIBPAD1", "LVL0:CALIBPVL0", "LVL1:CALIBPVL1");
        }
    }
}
