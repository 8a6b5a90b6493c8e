/*
 * Drives the DigiGasCD screen through one ScreenSession that xUnit builds once and shares across
 * every test in the class, on top of the inherited AdiSensorScreenTests. It checks set-then-get of
 * the humidity and CO2 offsets and the warm-up time, and that out-of-range entries are refused
 * with their own messages. It also checks the autocalibration selector, and that a forced
 * calibration moves the calibrated reading while a reset brings it back.
 */
using Com.DrasaRen.SensorOneSetSDI12.GUI;
using Com.DrasaRen.SensorOneSetSDI12.GUI.DigiGasCD;
using Com.DrasaRen.SensorOneSetSDI12.Properties;
using Xunit;

namespace Com.DrasaRen.SensorOneSetSDI12.Tests
{
    public class DigiGasCDSession : ScreenSession
    {
        public DigiGasCDSession() : base(ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_DigiGasCD, "DigiGasCD", "/dev/ttyUSB15")
        {
            ShowFactoryControls("groupBoxFactoryConfig", "buttonFillModInfo", "buttonSetSensorInfo");
        }
    }

    public class DigiGasCDScreenTests : AdiSensorScreenTests, IClassFixture<DigiGasCDSession>
    {
        public DigiGasCDScreenTests(DigiGasCDSession session) : base(session)
        {
        }

        protected override string MeasurementBox { get { return "textBoxMsvCO2"; } }
        /// <summary>
        /// Matches only the exact text +415.0; the forced-calibration test below relies on the
        /// calibrated box returning to this same value after each reset.
        /// </summary>
        protected override string MeasurementPattern { get { return @"^\+415\.0$"; } }

        [Fact]
        public void HumidityOffsetSetThenGet()
        {
            SetThenGet("textBoxHumiOffset", "2.5", "buttonSetHumiOffset", "buttonGetHumiOffset", "HUMIOFFSET");
        }

        [Fact]
        public void CO2OffsetSetThenGet()
        {
            SetThenGet("textBoxCO2Offset", "-20", "buttonSetCO2Offset", "buttonGetCO2Offset", "CO2OFFSET");
        }

        [Fact]
        public void WarmUpTimeSetThenGet()
        {
            SetThenGet("textBoxWUT", "120", "buttonSetWUT", "buttonGetWUT", "WUT");
        }

        [Fact]
        public void OutOfRangeOffsetsTimesAndReferencesShowTheirMessages()
        {
            // Each call pairs an out-of-range entry with its command keyword and the message
            // expected for it, for example 5000 for the CO2 offset against
            // VALIDATE_CO2OFFSET_RANGE1.
            Refused("textBoxHumiOffset", "20", "buttonSetHumiOffset", "HUMIOFFSET", ResourcesMTSeries.VALIDATE_HUMIOFFSET_RANGE1);
            Refused("textBoxCO2Offset", "5000", "buttonSetCO2Offset", "CO2OFFSET", ResourcesMTSeries.VALIDATE_CO2OFFSET_RANGE1);
            Refused("textBoxWUT", "5", "buttonSetWUT", "WUT", ResourcesMTSeries.VALIDATE_WUT_RANGE1);
            Refused("textBoxForceCalib", "6000", "buttonSetForceCalib", "FORCECALIB", ResourcesMTSeries.VALIDATE_FORCECALIB_RANGE1);
        }

        [Fact]
        public void AutocalibrationSetThenGet()
        {
            s.Do(() => s.Combo("comboBoxAutoCalib").SelectedValue = DigiGasCDDataModel.CONST_AUTOCALIB_DISABLE);
            s.Click("buttonSetAutoCalib");
            Assert.True(s.Sent("XW_AUTOCALIB_0!"), s.Log);
            // Clearing the selection first means the check below can pass only if the get fills
            // the combo box again.
            s.Do(() => s.Combo("comboBoxAutoCalib").SelectedIndex = -1);
            s.Click("buttonGetAutoCalib");
            // SelectedValue is null while nothing is selected; the ?? -1 keeps the unboxing cast
            // to int from throwing during the wait.
            Assert.True(s.WaitFor(() => (int)s.Get(() => s.Combo("comboBoxAutoCalib").SelectedValue ?? -1) == DigiGasCDDataModel.CONST_AUTOCALIB_DISABLE), s.Log);
        }

        [Fact]
        public void ForceCalibrationTakesTheReferenceAndResetDropsIt()
        {
            s.Enter("textBoxForceCalib", "500", "buttonSetForceCalib");
            Assert.True(s.WaitFor(() => s.Text("textBoxMsvCO2Calibed") == "+500.0"), s.Log);
            // The reset sits between the two forces so each one is measured from the +415.0
            // baseline rather than from the previous reference.
            s.Click("buttonSetResetCalib");
            Assert.True(s.WaitFor(() => s.Text("textBoxMsvCO2Calibed") == "+415.0"), s.Log);
            s.Enter("textBoxForceCalib", "450", "buttonSetForceCalibEx");
            Assert.True(s.WaitFor(() => s.Text("textBoxMsvCO2Calibed") == "+450.0"), s.Log);
            s.Click("buttonSetResetCalibEx");
            Assert.True(s.WaitFor(() => s.Text("textBoxMsvCO2Calibed") == "+415.0"), s.Log);
        }
    }
}
