// Stand-in for an SDI-12 sensor (a device, not rebuilt): it reads SDI-12 commands on standard
// input, one a line, and writes each reply, ended by CR LF, to standard output. stubs/sensor.sh
// puts it on a pseudo-terminal. It keeps the address and the written settings of one model, so a
// set is what the matching get returns; an unknown or malformed command gets no reply.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace SensorStandIn
{
    public class Sensor
    {
        char address = '0';
        readonly string model;
        readonly Dictionary<string, string> values = new Dictionary<string, string>();
        // Written calibration key -> the name that XR_MSV reports it under.
        readonly Dictionary<string, string> calibNames = new Dictionary<string, string>();
        readonly string rawPrefix;
        const string RawADc = "1230";

        public Sensor(string model)
        {
            this.model = model;
            values["TUNIT"] = "C";
            values["TOFFSET"] = "0.0";
            values["SENSORTYPE"] = "0";
            values["TSENSOR"] = "0";
            values["ADIEN"] = "0";
            values["SN"] = "20260001";
            // The identification after the address: SDI-12 version, vendor, model, model version, serial.
            // The DigiTEMP and DigiGas models carry the short ids that the program's Fill writes.
            string id = model == "DigiTEMP" ? "DGTEMP" : model == "DigiGasCD" ? "DGGCD" : model == "DigiGasOX" ? "DGGOX" : model;
            values["SENSORINFO"] = "13" + "STANDIN " + id.PadRight(6).Substring(0, 6) + "100" + values["SN"];
            switch (model)
            {
                case "ALS20": Calib("L", "CALIBLAD0", "CalibAd0", "CALIBLAD1", "CalibAd1", "CALIBLVL0", "CalibValue0", "CALIBLVL1", "CalibValue1"); break;
                case "PYR20": Calib("P", "CALIBPAD0", "CalibAd0", "CALIBPAD1", "CalibAd1", "CALIBPVL0", "CalibValue0", "CALIBPVL1", "CalibValue1"); break;
                case "LWS10": Calib("M", "CALIBM0", "Calib0", "CALIBM1", "Calib1"); break;
                case "DigiGasCD":
                    values["CO2OFFSET"] = "0";
                    values["HUMIOFFSET"] = "0.0";
                    values["WUT"] = "60";
                    values["AUTOCALIB"] = "1";
                    break;
                case "DigiGasOX":
                    values["O2OFFSET"] = "0.0";
                    values["BAROOFFSET"] = "0.0";
                    values["WUT"] = "60";
                    break;
                case "SlabSense":
                    Calib("", "CM0", "CM0", "CM1", "CM1", "CE0", "CE0", "CE1", "CE1");
                    values["EPOFFSET"] = "0.0";
                    values["SUBSTRATETYPE"] = "0";
                    values["EVCEN"] = "0";
                    values["UDFC_D"] = "2,10,20,40,80";
                    for (int n = 0; n < 4; n++)
                        values["UDFC_" + n] = "+1E+00,+0E+00,+0E+00,+0E+00";
                    break;
            }
            rawPrefix = model == "ALS20" ? "L" : model == "PYR20" ? "P" : "M";
            // The MT series and SlabSense keep their settings under the short X command names.
            foreach (string key in new[] { "ST", "TS", "MC", "Coff", "Air", "Water", "1ds", "7ds" })
                values[key] = "0";
            values["ST"] = "2";
            values["Coff"] = "2.0";
            // Divisions and coefficient rows of the epsilon calibration and (EV) the EC/VWC compensation.
            foreach (string table in new[] { "", "EV" })
            {
                values[table + "S"] = "100,200,300,400,500";
                for (int n = 0; n < 4; n++)
                    values[table + "C" + n] = "+1.0000000E+00,+0.0000000E+00,+0.0000000E+00,+0.0000000E+00";
            }
        }

        void Calib(string prefix, params string[] pairs)
        {
            for (int i = 0; i < pairs.Length; i += 2)
            {
                calibNames[pairs[i]] = prefix + pairs[i + 1];
                values[pairs[i]] = (i / 2 % 2 == 0) ? "100" : "3000";
            }
        }

        /// <summary>Returns the reply to one command line, or null when the sensor stays silent.</summary>
        public string Answer(string line)
        {
            line = line.Trim();
            if (line == "?!")
                return address.ToString();
            if (line.Length < 2 || line[0] != address || !line.EndsWith("!"))
                return null;
            string a = address.ToString();
            string cmd = line.Substring(1, line.Length - 2);

            if (cmd == "I")
                return a + values["SENSORINFO"];
            // Any character is taken as the new address here, whereas SDI-12 allows only 0-9, A-Z
            // and a-z.
            if (cmd.Length == 2 && cmd[0] == 'A')
            {
                address = cmd[1];
                return address.ToString();
            }
            if (cmd == "XSPwDdBg")
                return a + "OK";
            // Only R0, R6 and R9 get a reply, and all three give the same full value set. In
            // SDI-12 each of aR0! to aR9! returns its own data, and aM! with aD0! starts and reads
            // a measurement; neither aM! nor aD0! gets a reply in this stub.
            if (cmd == "R9" || cmd == "R0" || cmd == "R6")
                return a + Measure();
            if (cmd == "XR_MSV" || cmd == "XR_ALLCALIB")
                return a + Msv();
            string x = AnswerX(cmd);
            if (x != null)
                return a + x;
            if (cmd.StartsWith("XR_"))
            {
                string key = cmd.Substring(3);
                string v;
                return values.TryGetValue(key, out v) ? a + key + "=" + v : null;
            }
            // Forced calibration makes the calibrated CO2 read the reference; a reset clears it.
            Match f = Regex.Match(cmd, @"^XW_(FORCECALIB|FORCECALIBEX)_(.+)$");
            if (f.Success && model == "DigiGasCD")
            {
                values["CO2OFFSET"] = (Number(f.Groups[2].Value, 415) - 415).ToString(CultureInfo.InvariantCulture);
                return a + f.Groups[1].Value + "=" + f.Groups[2].Value;
            }
            if ((cmd == "XW_RESETCALIB" || cmd == "XW_RESETCALIBEX") && model == "DigiGasCD")
            {
                values["CO2OFFSET"] = "0";
                return a + cmd.Substring(3) + "=OK";
            }
            Match w = Regex.Match(cmd, @"^XW_([A-Z0-9]+(?:_[D0-3])?)_(.+)$");
            if (w.Success && values.ContainsKey(w.Groups[1].Value))
            {
                // A calibration point written as -1 takes the current raw reading.
                bool capture = calibNames.ContainsKey(w.Groups[1].Value) && w.Groups[2].Value == "-1";
                values[w.Groups[1].Value] = capture ? RawADc : w.Groups[2].Value;
                return a + w.Groups[1].Value + "=" + values[w.Groups[1].Value];
            }
            return null;
        }

        /// <summary>
        /// The short X commands of the MT series (and SlabSense): XG.. reads, XS.. writes, XC..
        /// calibrates at the current reading (or at the value given), XSPI writes the identification.
        /// </summary>
        string AnswerX(string cmd)
        {
            Match m;
            if (cmd == "XGMA")
                return " Air=" + values["Air"] + " Water=" + values["Water"] + " RAd=1234 RAdC=" + RawADc
                    + " Temp=" + Temperature().ToString("0.0", CultureInfo.InvariantCulture)
                    + " TempNTC=" + (Temperature() - 0.1).ToString("0.0", CultureInfo.InvariantCulture);
            if (cmd == "XGEA")
                return " 1ds=" + values["1ds"] + " 7ds=" + values["7ds"] + " RAd=1234 RAdC=" + RawADc;
            if (cmd == "XCM0" || cmd == "XCM1")
                return (values[cmd == "XCM0" ? "Air" : "Water"] = RawADc);
            if ((m = Regex.Match(cmd, @"^XCE([01])([+-]\d+)?$")).Success)
                return (values[m.Groups[1].Value == "0" ? "1ds" : "7ds"] = m.Groups[2].Success ? int.Parse(m.Groups[2].Value).ToString() : RawADc);
            if (cmd == "XGTU")
                return "TempUnit: " + values["TUNIT"];
            if (cmd == "XGTC")
                return " CalibV=" + values["TOFFSET"];
            if (cmd == "XGEC")
                return " Coff=" + values["Coff"];
            if (cmd == "XGST" || cmd == "XGTS" || cmd == "XGMC" || cmd == "XGEVCEN")
                return cmd.Substring(2) + "=" + values[cmd.Substring(2)];
            if (cmd == "XGCD" || cmd == "XGEVCD")
            {
                string[] div = values[cmd.Substring(2, cmd.Length - 4) + "S"].Split(',');
                return " S0=" + div[0] + " S1=" + div[1] + " S2=" + div[2] + " S3=" + div[3] + " S4=" + div[4];
            }
            if ((m = Regex.Match(cmd, @"^XG(EV)?C([0-3])$")).Success)
            {
                string[] c = values[m.Groups[1].Value + "C" + m.Groups[2].Value].Split(',');
                return " C0=" + c[0] + " C1=" + c[1] + " C2=" + c[2] + " C3=" + c[3];
            }
            if ((m = Regex.Match(cmd, @"^XS(EV)?CD ([^,]+(,[^,]+){4})$")).Success)
                return "S" + m.Groups[1].Value + "CD=" + (values[m.Groups[1].Value + "S"] = m.Groups[2].Value);
            if ((m = Regex.Match(cmd, @"^XS(EV)?C([0-3])([^,]+(,[^,]+){3})$")).Success)
                return "S" + m.Groups[1].Value + "C" + m.Groups[2].Value + "=" + (values[m.Groups[1].Value + "C" + m.Groups[2].Value] = m.Groups[3].Value);
            if ((m = Regex.Match(cmd, @"^XS(TU|TC|EC|ST|TS|MC|EVCEN)(.+)$")).Success)
            {
                string key = m.Groups[1].Value == "TU" ? "TUNIT" : m.Groups[1].Value == "TC" ? "TOFFSET" : m.Groups[1].Value == "EC" ? "Coff" : m.Groups[1].Value;
                return key + "=" + (values[key] = m.Groups[2].Value);
            }
            if (cmd.StartsWith("XSPI") && cmd.Length > 4)
                return "PI=" + (values["SENSORINFO"] = cmd.Substring(4));
            return null;
        }

        /// <summary>
        /// Signed values in SDI-12 data form, in the order that the model's screen reads them; the
        /// temperature and the offset values follow what was set.
        /// </summary>
        string Measure()
        {
            // The values are fixed numbers that change only with the written offsets and
            // temperature unit, unlike a real sensor, whose readings come from measurement.
            double t = Temperature();
            switch (model)
            {
                case "LWS10":
                    return "+1234" + Signed(t) + "+1230" + "+45.2";
                case "DigiTEMP":
                    return Signed(t);
                case "DigiTH":
                    return Signed(t) + "+45.0";
                case "DigiTHP":
                    return Signed(t) + "+45.0" + "+1013.2";
                case "SlabSense":
                    return Signed(25.3 + Number("EPOFFSET")) + Signed(t) + "+1.52";
                case "MT10A":
                case "MT20A":
                    return "+25.31" + "+0.152" + Signed(t);
                case "MT10B":
                case "MT20B":
                case "MT21B":
                    return "+25.31" + Signed(t);
                case "MT21A":
                    return "+25.31" + Signed(t) + "+152.0";
                case "MT22A":
                    return "+1000" + Signed(t) + "+152.0";
                case "MT22B":
                    return "+1000" + Signed(t);
                case "DigiGasCD":
                    return "+415.0" + Signed(415 + Number("CO2OFFSET")) + "+21.5" + Signed(t)
                        + "+45.0" + Signed(45 + Number("HUMIOFFSET")) + "+9.3" + "+9.3";
                case "DigiGasOX":
                    return "+209.5" + Signed(209.5 + Number("O2OFFSET")) + "+21.5" + Signed(t)
                        + "+1013.2" + Signed(1013.2 + Number("BAROOFFSET")) + "+20.9" + "+20.9";
                default:
                    return "+0.668" + "+350.5" + Signed(t);
            }
        }

        double Temperature()
        {
            double t = 21.5 + Number("TOFFSET");
            return values["TUNIT"] == "F" ? t * 9 / 5 + 32 : t;
        }

        double Number(string key)
        {
            string v;
            values.TryGetValue(key, out v);
            return Number(v, 0);
        }

        static double Number(string text, double otherwise)
        {
            double d;
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : otherwise;
        }

        static string Signed(double v)
        {
            return (v < 0 ? "-" : "+") + Math.Abs(v).ToString("0.0", CultureInfo.InvariantCulture);
        }

        /// <summary>XR_MSV and XR_ALLCALIB: DigiTEMP's two temperature sensors, or the calibration points and raw readings.</summary>
        string Msv()
        {
            if (model == "DigiTEMP")
                return "Temp=" + Temperature().ToString("0.0", CultureInfo.InvariantCulture)
                    + " TempNTC=" + (Temperature() - 0.1).ToString("0.0", CultureInfo.InvariantCulture);
            List<string> fields = new List<string>();
            foreach (KeyValuePair<string, string> c in calibNames)
                fields.Add(c.Value + "=" + values[c.Key]);
            fields.Add(rawPrefix + "RawAD=1234");
            fields.Add(rawPrefix + "RawADc=" + RawADc);
            return " " + string.Join(" ", fields);
        }
    }

    public static class Program
    {
        public static void Main(string[] args)
        {
            Sensor sensor = new Sensor(args.Length > 0 ? args[0] : "ALS20");
            string line;
            while ((line = Console.In.ReadLine()) != null)
            {
                string reply = sensor.Answer(line);
                if (reply != null)
                {
                    // A reply is written as soon as the line is read, with none of the SDI-12
                    // break, marking or response-time rules at 1200 baud.
                    Console.Out.Write(reply + "\r\n");
                    Console.Out.Flush();
                }
            }
        }
    }
}
