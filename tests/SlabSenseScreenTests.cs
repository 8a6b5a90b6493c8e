using Com.DrasaRen.SensorOneSetSDI12.GUI;
using Com.DrasaRen.SensorOneSetSDI12.Properties;
using Xunit;

namespace Com.DrasaRen.SensorOneSetSDI12.Tests
{
    public class SlabSenseSession : ScreenSession
    {
        public SlabSenseSession() : base(ENUM_SENSOR_TYPECODE.SENSOR_TYPECODE_SlabSense, "SlabSense", "/dev/ttyUSB22")
        {
        }
    }

    public class SlabSenseScreenTests : ScreenJobTests, IClassFixture<SlabSenseSession>
    {
        public SlabSenseScreenTests(SlabSenseSession session) : base(session)
        {
        }

        /// <summary>
        /// Hands the measurement box, the pattern its text must match exactly (+1.52) and the start
        /// boxes to the tests inherited from ScreenJobTests.
        /// </summary>
        protected override string MeasurementBox { get { return "textBoxMsvEC"; } }
        protected override string MeasurementPattern { get { return @"^\+1\.52$"; } }
        protected override string[] StartBoxes { get { return new[] { "textBoxSensorInfo", "textBoxSN", "textBoxCalibMoisture0", "textBoxCalibEC1", "textBoxMsvEpsilon" }; } }

        /// <summary>
        /// Sets a choice list to a value, sends it, and reads it back into the emptied list.
        /// </summary>
        void ChoiceSetThenGet(string combo, int value, string setButton, string getButton, string sent)
        {
            s.Do(() => s.Combo(combo).SelectedValue = value);
            s.Click(setButton);
            Assert.True(s.Sent(sent), s.Log);
            // Clearing the selection first means a matching value after Get can only come from the
            // reply. A null SelectedValue becomes -1 so the cast to int does not fail.
            s.Do(() => s.Combo(combo).SelectedIndex = -1);
            s.Click(getButton);
            Assert.True(s.WaitFor(() => (int)s.Get(() => s.Combo(combo).SelectedValue ?? -1) == value), s.Log);
        }

        /// <summary>
        /// Types the divisions and four coefficient rows of one user calibration, sends them with Set,
        /// and reads them back into the emptied boxes with Get.
        /// </summary>
        void TableSetThenGet(string name, string divisions, string sentDivisions, string sentLastRow)
        {
            s.Do(() =>
            {
                UiSession.Find<System.Windows.Forms.TextBox>(s.Screen, "textBox" + name + "Div").Text = divisions;
                for (int r = 0; r < 4; r++)
                    UiSession.Find<System.Windows.Forms.TextBox>(s.Screen, "textBox" + name + "Coff" + r).Text = r + "," + r + ".5," + (r + 1) + "," + (r + 1) + ".5";
            });
            s.Click("buttonSet" + name);
            Assert.True(s.Sent(sentDivisions), s.Log);
            Assert.True(s.Sent(sentLastRow), s.Log);
            // Only the divisions and the last row are cleared and checked after Get; rows 0 to 2
            // keep their typed text.
            s.SetText("textBox" + name + "Div", "");
            s.SetText("textBox" + name + "Coff3", "");
            s.Click("buttonGet" + name);
            Assert.True(s.WaitFor(() => s.Text("textBox" + name + "Div") == divisions
                && s.Text("textBox" + name + "Coff3") == "+3E+00,+3.5E+00,+4E+00,+4.5E+00"), s.Log);
        }

        [Fact]
        public void MoistureAndECCalibrationPointsSetThenGetAll()
        {
            // Each entry pairs a box suffix with the command code after the colon. Point i gets
            // the value 200+i, so EC1 is sent as 0XW_CE1_203!.
            string[] points = { "Moisture0:CM0", "Moisture1:CM1", "EC0:CE0", "EC1:CE1" };
            for (int i = 0; i < points.Length; i++)
            {
                string[] p = points[i].Split(':');
                s.Enter("textBoxCalib" + p[0], (200 + i).ToString(), "buttonSetCalib" + p[0]);
                Assert.True(s.Sent("0XW_" + p[1] + "_" + (200 + i) + "!"), s.Log);
            }
            foreach (string point in points)
                s.SetText("textBoxCalib" + point.Split(':')[0], "");
            // One Get button reads all four points back.
            s.Click("buttonGetCalib");
            Assert.True(s.WaitFor(() => s.Text("textBoxCalibMoisture0") == "200" && s.Text("textBoxCalibMoisture1") == "201"
                && s.Text("textBoxCalibEC0") == "202" && s.Text("textBoxCalibEC1") == "203"), s.Log);
        }

        [Fact]
        public void ACalibrationPointThatIsNoWholeNumberIsRefused()
        {
            // 12.5 fails the whole-number rule for calibration points.
            Refused("textBoxCalibEC0", "12.5", "buttonSetCalibEC0", "CE0", ResourcesMTSeries.INFO_DATAFORMAT_ERROR);
        }

        [Fact]
        public void TemperatureOffsetSetThenGet()
        {
            SetThenGet("textBoxTOffset", "1.5", "buttonSetTOffset", "buttonGetTOffset", "TOFFSET");
        }

        [Fact]
        public void EpsilonOffsetSetThenGetAndOutOfRangeIsRefused()
        {
            SetThenGet("textBoxEpsilonOffset", "0.5", "buttonSetEpsilonOffset", "buttonGetEpsilonOffset", "EPOFFSET");
            // 0.5 is accepted, while 1.5 falls outside the allowed epsilon offset range.
            Refused("textBoxEpsilonOffset", "1.5", "buttonSetEpsilonOffset", "EPOFFSET", ResourcesMTSeries.VALIDATE_EPSILONOFFSET_RANGE);
        }

        [Fact]
        public void SubstrateTypeSetThenGet()
        {
            SetThenGet("textBoxSubstrateType", "2", "buttonSetSubstrateType", "buttonGetSubstrateType", "SUBSTRATETYPE");
        }

        [Fact]
        public void SensorTypeSetThenGet()
        {
            ChoiceSetThenGet("comboBoxSensorType", 1, "buttonSetSensorType", "buttonGetSensorType", "0XSST1!");
        }

        [Fact]
        public void EpsilonCalibrationMethodDivisionsAndCoefficientsSetThenGet()
        {
            ChoiceSetThenGet("comboBoxEpsilonCalibMethod", 1, "buttonSetEpsilonCalibMethod", "buttonGetEpsilonCalibMethod", "0XSMC1!");
            TableSetThenGet("EpsilonCalib", "10,20,30,40,50", "0XSCD 10,20,30,40,50!", "0XSC3+3E+00,+3.5E+00,+4E+00,+4.5E+00!");
        }

        [Fact]
        public void DivisionsOutOfOrderAreRefusedAndNothingIsSent()
        {
            // The divisions must ascend; 20 followed by 10 breaks that order.
            Refused("textBoxVWCCalibDiv", "2,20,10,40,80", "buttonSetVWCCalib", "UDFC_D", ResourcesMTSeries.INFO_DATAFORMAT_ERROR);
        }

        [Fact]
        public void ECVWCCompensationEnableDivisionsAndCoefficientsSetThenGet()
        {
            s.Do(() => UiSession.Find<System.Windows.Forms.CheckBox>(s.Screen, "checkBoxECVWCCompEn").Checked = true);
            s.Click("buttonSetECVWCCompEn");
            Assert.True(s.Sent("0XSEVCEN1!"), s.Log);
            // Unchecking the box before Get means only the reply can check it again.
            s.Do(() => UiSession.Find<System.Windows.Forms.CheckBox>(s.Screen, "checkBoxECVWCCompEn").Checked = false);
            s.Click("buttonGetECVWCCompEn");
            Assert.True(s.WaitFor(() => s.Get(() => UiSession.Find<System.Windows.Forms.CheckBox>(s.Screen, "checkBoxECVWCCompEn").Checked)), s.Log);
            TableSetThenGet("ECVWCComp", "0.5,1,2,4,8", "0XSEVCD 0.5,1,2,4,8!", "0XSEVC3+3E+00,+3.5E+00,+4E+00,+4.5E+00!");
        }

        [Fact]
        public void VWCCalibrationDivisionsAndCoefficientsSetThenGet()
        {
            // Unlike the epsilon and EC compensation tables, this table is sent with the 0XW_UDFC_
            // command form, with underscores where the others use a space.
            TableSetThenGet("VWCCalib", "1,5,15,30,60", "0XW_UDFC_D_1,5,15,30,60!", "0XW_UDFC_3_+3E+00,+3.5E+00,+4E+00,+4.5E+00!");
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
        public void ProductInfoSetIsReadBack()
        {
            string info = "13STANDIN SlabSe2002026000300000";
            s.Enter("textBoxSensorInfo", info, "buttonSetSensorInfo");
            Assert.True(s.Sent(SetCommand("SENSORINFO", info)), s.Log);
            s.SetText("textBoxSensorInfo", "");
            // No Get button is clicked here, so the wait passes only if the box is refilled
            // without one.
            Assert.True(s.WaitFor(() => s.Text("textBoxSensorInfo") == info), s.Log);
        }
    }
}
