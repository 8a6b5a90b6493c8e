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
            values["SENSORINFO"] = "13" + "STANDIN " + model.PadRight(6).Substring(0, 6) + "100" + values["SN"];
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
            }
            rawPrefix = model == "ALS20" ? "L" : model == "PYR20" ? "P" : "M";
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
            if (cmd.Length == 2 && cmd[0] == 'A')
            {
                address = cmd[1];
                return address.ToString();
            }
            if (cmd == "XSPwDdBg")
                return a + "OK";
            if (cmd == "R9" || cmd == "R0" || cmd == "R6")
                return a + Measure();
            if (cmd == "XR_MSV")
                return a + Msv();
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
            Match w = Regex.Match(cmd, @"^XW_([A-Z0-9]+)_(.+)$");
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
        /// Signed values in SDI-12 data form, in the order that the model's screen reads them; the
        /// temperature and the offset values follow what was set.
        /// </summary>
        string Measure()
        {
            double t = Temperature();
            switch (model)
            {
                case "LWS10":
                    return "+1234" + Signed(t) + "+1230" + "+45.2";
                case "DigiTEMP":
                    return Signed(t);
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

        /// <summary>XR_MSV: DigiTEMP's two temperature sensors, or the calibration points and raw readings.</summary>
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
                    Console.Out.Write(reply + "\r\n");
                    Console.Out.Flush();
                }
            }
        }
    }
}
