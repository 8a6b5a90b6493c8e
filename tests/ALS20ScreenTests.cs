/*
 * Plugs the ALS20 screen into the inherited AdiSensorScreenTests through one session that xUnit
 * creates once and shares across every test in the class, and adds a round trip of four light
 * calibration points.
 */
using Com.DrasaRen.SensorOneSetSDI12.GUI;
using Xunit;

namespace Com.DrasaRen.SensorOneSetSDI12.Tests
{
    public class ALS20Session : ScreenSession
    {
        public ALS20Session() : base(ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_ALS20, "ALS20", "/dev/ttyUSB11")
        {
            ShowFactoryControls("groupBoxFactoryConfig", "buttonFillModInfo", "buttonSetSensorInfo");
        }
    }

    public class ALS20ScreenTests : AdiSensorScreenTests, IClassFixture<ALS20Session>
    {
        public ALS20ScreenTests(ALS20Session session) : base(session)
        {
        }

        protected override string MeasurementBox { get { return "textBoxMsvAmbientLight"; } }
        /// <summary>
        /// Anchored at both ends, so the box must read exactly +350.5 rather than merely contain
        /// it.
        /// </summary>
        protected override string MeasurementPattern { get { return @"^\+350\.5$"; } }

        [Fact]
        public void LightCalibrationPointsSetThenGet()
        {
            CalibrationPointsRoundTrip("LAD0:CALIBLAD0", "LAD1:CALIBLAD1", "LVL0:CALIBLVL0", "LVL1:CALIBLVL1");
        }
    }
}
