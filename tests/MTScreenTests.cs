using System.Globalization;
using Com.DrasaRen.SensorOneSetSDI12.GUI;
using Com.DrasaRen.SensorOneSetSDI12.Properties;
using Xunit;

namespace Com.DrasaRen.SensorOneSetSDI12.Tests
{
    /// <summary>UCMT20A, which serves every MT type, started against the stand-in of one type.</summary>
    public class MTSession : ScreenSession
    {
        public MTSession(ENUM_SENSOR_TYPECODE type, string port) : base(type, type.ToString().Replace("SENSOR_TYPECODE_", ""), port)
        {
            ShowFactoryControls("groupBoxFactoryConfig", "buttonFillModInfo", "buttonSetModInfo",
                "comboBoxSensorType", "buttonGetSensorType", "buttonSetSensorType");
        }
    }

    public class MT21ASession : MTSession
    {
        public MT21ASession() : base(ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_MT21A, "/dev/ttyUSB17")
        {
        }
    }

    public class MTScreenTests : SensorScreenTests, IClassFixture<MT21ASession>
    {
        public MTScreenTests(MT21ASession session) : base(session)
        {
        }

        protected override string MeasurementBox { get { return "textBoxEC"; } }
        protected override string MeasurementPattern { get { return @"^\+152\.0$"; } }
        protected override string OffsetBox { get { return "textBoxTempCalib"; } }
        protected override string GetOffsetButton { get { return "buttonGetTempCalib"; } }
        protected override string SetOffsetButton { get { return "buttonSetTempCalib"; } }
        protected override string SetSensorInfoButton { get { return "buttonSetModInfo"; } }
        protected override string OffsetRangeMessage { get { return ResourcesMTSeries.VALIDATE_TEMPOFFSET_RANGE; } }

        /// <summary>The MT worker sends its settings as short X commands.</summary>
        protected override string SetCommand(string key, string value)
        {
            switch (key)
            {
                case "TUNIT": return "XSTU" + value + "!";
                case "TOFFSET": return "XSTC" + value + "!";
                case "TSENSOR": return "XSTS" + value + "!";
                case "SENSORTYPE": return "XSST" + value + "!";
                case "SENSORINFO": return "XSPI" + value + "!";
                default: return "XSEC" + value + "!";
            }
        }

        [Fact]
        public void AirAndWaterCalibrationSetFromTheReadingThenGet()
        {
            s.Click("buttonSetCalibAir");
            Assert.True(s.Sent("0XCM0!"), s.Log);
            s.Click("buttonSetCalibWater");
            Assert.True(s.Sent("0XCM1!"), s.Log);
            s.SetText("textBoxCalibAir", "");
            s.SetText("textBoxCalibWater", "");
            s.Click("buttonGetCalibAir");
            s.Click("buttonGetCalibWater");
            Assert.True(s.WaitFor(() => s.Text("textBoxCalibAir") == "1230" && s.Text("textBoxCalibWater") == "1230"), s.Log);
        }

        [Fact]
        public void ECCalibrationPointsSetFromTheReadingAndFromAValueThenRead()
        {
            // The polled calibration read fills the boxes from Start on.
            Assert.True(s.WaitFor(() => s.Text("textBoxECFactoryRawAD") == "1234" && s.Text("textBoxECFactoryRawADCalibed") == "1230"), s.Log);
            s.Click("SetECCalib0");
            Assert.True(s.Sent("0XCE0!"), s.Log);
            Assert.True(s.MessageShown("设置EC0标定成功"));
            s.Enter("textBoxECCalib3", "250", "SetECCalibDirectValue1");
            Assert.True(s.Sent("0XCE1+0250!"), s.Log);
            Assert.True(s.MessageShown("设置EC1标定成功"));
            // This direct value replaces the 1230 that XCE0 stored from the reading a few lines
            // above, so the read-back must give 100 and not 1230.
            s.Enter("textBoxECCalib0", "100", "SetECCalibDirectValue0");
            Assert.True(s.Sent("0XCE0+0100!"), s.Log);
            // Both boxes are cleared here and no get button is clicked, so only the polled read
            // can refill them, with 1ds=100 and 7ds=250.
            s.SetText("textBoxECCalib0", "");
            s.SetText("textBoxECCalib3", "");
            Assert.True(s.WaitFor(() => s.Text("textBoxECCalib0") == "100" && s.Text("textBoxECCalib3") == "250"), s.Log);
        }

        [Fact]
        public void ECTemperatureCompensationSetThenGet()
        {
            SetThenGet("textBoxECTempCoff", "2.5", "buttonSetECTempCompensate", "buttonGetECTempCompensate", "ECTEMP");
        }

        [Fact]
        public void EpsilonCalibrationMethodSetThenGet()
        {
            s.Do(() => s.Combo("comboBoxEpsilonCalibMethod").SelectedIndex = 1);
            s.Click("buttonSetEpsilonCalibMethod");
            Assert.True(s.Sent("0XSMC1!"), s.Log);
            s.Do(() => s.Combo("comboBoxEpsilonCalibMethod").SelectedIndex = -1);
            s.Click("buttonGetEpsilonCalibMethod");
            Assert.True(s.WaitFor(() => s.Combo("comboBoxEpsilonCalibMethod").SelectedIndex == 1), s.Log);
        }

        [Fact]
        public void EpsilonSegmentsAndCoefficientsSetThenGet()
        {
            string[] segments = { "10", "20", "30", "40", "50" };
            // Each row name stands for coefficient row 0 to 3. Each value is the row index plus
            // half the column index, so row 3 ("34") gets 3, 3.5, 4 and 4.5, the values in the
            // XSC3 command checked below.
            string[] rows = { "01", "12", "23", "34" };
            s.Do(() =>
            {
                for (int i = 0; i < 5; i++)
                    UiSession.Find<System.Windows.Forms.TextBox>(s.Screen, "textBoxEpsilonCalibSeg" + i).Text = segments[i];
                for (int r = 0; r < 4; r++)
                    for (int c = 0; c < 4; c++)
                        UiSession.Find<System.Windows.Forms.TextBox>(s.Screen, "textBoxEpCalibSeg" + rows[r] + "Coff" + c).Text = (r + c * 0.5).ToString(CultureInfo.CurrentCulture);
            });
            s.Click("buttonSetEpsilonCalibSeg");
            Assert.True(s.Sent("0XSCD 10,20,30,40,50!"), s.Log);
            // Four coefficients with no separator after the last one.
            Assert.True(s.Sent("0XSC3+3E+00,+3.5E+00,+4E+00,+4.5E+00!"), s.Log);
            s.Do(() =>
            {
                for (int i = 0; i < 5; i++)
                    UiSession.Find<System.Windows.Forms.TextBox>(s.Screen, "textBoxEpsilonCalibSeg" + i).Text = "";
                UiSession.Find<System.Windows.Forms.TextBox>(s.Screen, "textBoxEpCalibSeg34Coff3").Text = "";
            });
            s.Click("buttonGetEpsilonCalibSeg");
            Assert.True(s.WaitFor(() => s.Text("textBoxEpsilonCalibSeg4") == "50" && s.Text("textBoxEpCalibSeg34Coff3") == "+4.5E+00"), s.Log);
        }
    }

    /// <summary>The parts of UCMT20A that depend on the sensor type.</summary>
    public class MTTypeTests
    {
        [Fact]
        public void MT10AShowsEpsilonAndECButNoCounts()
        {
            // Each session here is created for one test and disposed by the using block, separate
            // from the shared MT21A fixture.
            using (MTSession s = new MTSession(ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_MT10A, "/dev/ttyUSB18"))
            {
                Assert.True(s.WaitFor(() => s.Text("textBoxEpsilon") == "+25.31" && s.Text("textBoxEC") == "+0.152"), s.Log);
                Assert.Equal("---", s.Text("textBoxCalibratedCountsVWC"));
                Assert.Equal("ds/m", s.Text("labelUnitEC"));
            }
        }

        [Fact]
        public void MT21BShowsEpsilonAndTemperatureButNoEC()
        {
            using (MTSession s = new MTSession(ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_MT21B, "/dev/ttyUSB20"))
            {
                Assert.True(s.WaitFor(() => s.Text("textBoxEpsilon") == "+25.31" && s.Text("textBoxMSVTemp") == "+21.5"), s.Log);
                Assert.Equal("---", s.Text("textBoxEC"));
            }
        }

        [Fact]
        public void MT22BWorksEpsilonOutFromTheCountsAndHasNoEC()
        {
            using (MTSession s = new MTSession(ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_MT22B, "/dev/ttyUSB19"))
            {
                // For MT22B the first value is the +1000 count, and the screen works out epsilon
                // from it. The wait also requires a non-empty epsilon box so that the parse below
                // does not run on an empty string.
                Assert.True(s.WaitFor(() => s.Text("textBoxCalibratedCountsVWC") == "+1000" && s.Text("textBoxEpsilon") != ""), s.Log);
                // Both values are rounded to two decimal places before they are compared.
                Assert.Equal(72.98, double.Parse(s.Text("textBoxEpsilon")), 2);
                Assert.Equal("---", s.Text("textBoxEC"));
                Assert.Equal("REF.", s.Text("labelEpsilon"));
            }
        }
    }
}
