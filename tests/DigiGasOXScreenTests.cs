/*
 * Drives the DigiGasOX screen through one ScreenSession that xUnit shares across the class, on top
 * of the inherited AdiSensorScreenTests. It checks the title label, set-then-get of the O2 and
 * barometric offsets and the warm-up time, refusal of out-of-range values, and how an
 * identification of another model is handled.
 */
using Com.DrasaRen.SensorOneSetSDI12.GUI;
using Com.DrasaRen.SensorOneSetSDI12.Properties;
using Xunit;

namespace Com.DrasaRen.SensorOneSetSDI12.Tests
{
    public class DigiGasOXSession : ScreenSession
    {
        public DigiGasOXSession() : base(ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_DigiGasOX, "DigiGasOX", "/dev/ttyUSB16")
        {
            ShowFactoryControls("groupBoxFactoryConfig", "buttonFillModInfo", "buttonSetSensorInfo");
        }
    }

    public class DigiGasOXScreenTests : AdiSensorScreenTests, IClassFixture<DigiGasOXSession>
    {
        public DigiGasOXScreenTests(DigiGasOXSession session) : base(session)
        {
        }

        protected override string MeasurementBox { get { return "textBoxMsvO2"; } }
        protected override string MeasurementPattern { get { return @"^\+209\.5$"; } }

        [Fact]
        public void TheScreenShowsItsOwnTitle()
        {
            Assert.Equal(Resources.INFO_TITLE_DIGIGAS_OX, s.Text("labelSensorType"));
        }

        [Fact]
        public void O2OffsetSetThenGet()
        {
            SetThenGet("textBoxO2Offset", "1.5", "buttonSetO2Offset", "buttonGetO2Offset", "O2OFFSET");
        }

        [Fact]
        public void BarometricPressureOffsetSetThenGet()
        {
            SetThenGet("textBoxBaroOffset", "-2.5", "buttonSetBaroOffset", "buttonGetBaroOffset", "BAROOFFSET");
        }

        [Fact]
        public void WarmUpTimeSetThenGet()
        {
            SetThenGet("textBoxWUT", "30", "buttonSetWUT", "buttonGetWUT", "WUT");
        }

        [Fact]
        public void OutOfRangeOffsetsAndTimesShowTheirMessages()
        {
            Refused("textBoxO2Offset", "20", "buttonSetO2Offset", "O2OFFSET", ResourcesMTSeries.VALIDATE_O2OFFSET_RANGE);
            Refused("textBoxBaroOffset", "20", "buttonSetBaroOffset", "BAROOFFSET", ResourcesMTSeries.VALIDATE_BAROOFFSET_RANGE);
            // The warm-up refusal expects VALIDATE_WUT_RANGE2, not the RANGE1 message the
            // DigiGasCD screen uses; here 1 is refused while 30 is accepted.
            Refused("textBoxWUT", "1", "buttonSetWUT", "WUT", ResourcesMTSeries.VALIDATE_WUT_RANGE2);
        }

        [Fact]
        public void AnIdentificationOfAnotherModelIsReported()
        {
            string other = "13STANDIN MT21A 1002026000100000";
            // The identification goes out unchanged, framed by the XW_SENSORINFO_ prefix and the !
            // terminator, and the screen must then show INFO_USE_PROPER_SENSOR_CONFIG in its
            // status.
            s.Enter("textBoxSensorInfo", other, "buttonSetSensorInfo");
            Assert.True(s.Sent("XW_SENSORINFO_" + other + "!"), s.Log);
            Assert.True(s.StatusShown(ResourcesMTSeries.INFO_USE_PROPER_SENSOR_CONFIG), s.Log);
        }
    }
}
