/*
 * Builds option lists of DataItem entries, each pairing a display name with a numeric value. The
 * static constructor runs once, before the first use of Constant, and reads
 * Settings.Default.LANGUAGE_IDX to choose Chinese or English labels. Both branches store the same
 * values, so only the names differ. Baud rate, protocol, parity, data bits and stop bits get one
 * entry each, while timeouts, retry counts and serial ports get several.
 */
using System;
using System.Collections;
using Com.DrasaRen.SensorOneSetSDI12.Utils;
using Com.DrasaRen.SensorOneSetSDI12.Properties;

namespace Com.DrasaRen.SensorOneSetSDI12.Common {
    /// <summary>
    /// 常量类
    /// </summary>
    public class Constant {
        /// <summary>
        /// These lists are public, static and mutable, so any change made through them is seen by
        /// every user of Constant.
        /// </summary>
        public static ArrayList commTimeouts = new ArrayList();
        public static ArrayList commRetryCounts = new ArrayList();
        public static ArrayList commBaudrate = new ArrayList();
        public static ArrayList commProtocol = new ArrayList();
        public static ArrayList commParity = new ArrayList();
        public static ArrayList commDatabits = new ArrayList();
        public static ArrayList commStopbits = new ArrayList();
        public static ArrayList commPorts = new ArrayList();

        /// <summary>
        /// Set by the static constructor, which runs before any access, so readers always see the
        /// text for the chosen language.
        /// </summary>
        public static string CONST_DEVICE_MEC10;
        public static string CONST_DEVICE_UNKLNOWN;

        /// <summary>
        /// The value matches Settings.Default.LANGUAGE_IDX, where 0 selects the Chinese labels.
        /// </summary>
        public enum LANGUAGE {
            Chinese = 0
        }

        /// <summary>
        /// The language is read only here, so changing LANGUAGE_IDX later does not relabel these
        /// lists until the application restarts.
        /// </summary>
        static Constant() {
            DataItem dataItem;
            int idx = Settings.Default.LANGUAGE_IDX;

            // Any index other than 0 takes the English branch, not only 1.
            if (idx == 0) {
                dataItem = new DataItem();
                dataItem.name = "9600bps";
                dataItem.value = 9600;
                Constant.commBaudrate.Add(dataItem);

                dataItem = new DataItem();
                dataItem.name = "SDI12";
                // Value 0 matches UsartProtocol.SER_PROTOCOL_SDI12, and the parity value 0 below
                // matches System.IO.Ports.Parity.None.
                dataItem.value = 0;
                Constant.commProtocol.Add(dataItem);

                dataItem = new DataItem();
                dataItem.name = "无校验";
                dataItem.value = 0;
                Constant.commParity.Add(dataItem);

                dataItem = new DataItem();
                dataItem.name = "8位";
                dataItem.value = 8;
                Constant.commDatabits.Add(dataItem);

                dataItem = new DataItem();
                dataItem.name = "1位";
                dataItem.value = 1;
                Constant.commStopbits.Add(dataItem);

                // Ten entries from 100 to 1000 ms: i = 0 gives 100, and i = 9 gives (9 + 1) * 100
                // = 1000.
                for (int i = 0; i < 10; i++) {
                    int kInterval = (i + 1) * 100;
                    dataItem = new DataItem();
                    dataItem.name = String.Format("{0}毫秒", kInterval);
                    dataItem.value = kInterval;
                    Constant.commTimeouts.Add(dataItem);
                }

                // Three entries with values 1, 2 and 3.
                for (int i = 0; i < 3; i++) {
                    int kInterval = i + 1;
                    dataItem = new DataItem();
                    dataItem.name = String.Format("{0}次", kInterval);
                    dataItem.value = kInterval;
                    Constant.commRetryCounts.Add(dataItem);
                }

                dataItem = null;
                // The port list is read only once, at type initialization, so ports attached
                // afterwards do not appear.
                string[] s = UsartUtils.GetAvaiablePorts();
                for (int i = 0; i < s.Length; i++) {
                    dataItem = new DataItem();
                    dataItem.name = s[i];
                    // The value is the position in the returned array, not a number taken from the
                    // name: with ports COM3 and COM7 the values are 0 and 1.
                    dataItem.value = i;
                    Constant.commPorts.Add(dataItem);
                }
                CONST_DEVICE_MEC10 = "MEC10";
                CONST_DEVICE_UNKLNOWN = "未知设备";
            }else {
                // This branch stores the same values as the Chinese branch with English labels, so
                // a change to one branch must be repeated in the other.
                dataItem = new DataItem();
                dataItem.name = "9600bps";
                dataItem.value = 9600;
                Constant.commBaudrate.Add(dataItem);

                dataItem = new DataItem();
                dataItem.name = "SDI12";
                dataItem.value = 0;
                Constant.commProtocol.Add(dataItem);

                dataItem = new DataItem();
                dataItem.name = "None";
                dataItem.value = 0;
                Constant.commParity.Add(dataItem);

                dataItem = new DataItem();
                dataItem.name = "8 Bit";
                dataItem.value = 8;
                Constant.commDatabits.Add(dataItem);

                dataItem = new DataItem();
                dataItem.name = "1 Bit";
                dataItem.value = 1;
                Constant.commStopbits.Add(dataItem);

                for (int i = 0; i < 10; i++) {
                    int kInterval = (i + 1) * 100;
                    dataItem = new DataItem();
                    dataItem.name = String.Format("{0} ms", kInterval);
                    dataItem.value = kInterval;
                    Constant.commTimeouts.Add(dataItem);
                }

                for (int i = 0; i < 3; i++) {
                    int kInterval = i + 1;
                    dataItem = new DataItem();
                    dataItem.name = String.Format("{0} Times", kInterval);
                    dataItem.value = kInterval;
                    Constant.commRetryCounts.Add(dataItem);
                }

                dataItem = null;
                string[] s = UsartUtils.GetAvaiablePorts();
                for (int i = 0; i < s.Length; i++) {
                    dataItem = new DataItem();
                    dataItem.name = s[i];
                    dataItem.value = i;
                    Constant.commPorts.Add(dataItem);
                }
                CONST_DEVICE_MEC10 = "MEC10";
                CONST_DEVICE_UNKLNOWN = "Unknown Device";
            }
        }
    }
}
