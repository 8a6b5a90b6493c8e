/*
 * Builds the option lists that the device settings screens bind to: baud rate, protocol, parity,
 * data bits, stop bits, temperature unit, sensor type and ADI switch. Each entry is a DataItem
 * pairing a display label with the numeric code that goes with it. The static constructor fills
 * every list once, choosing Chinese or English labels from the language setting read at that
 * moment. Callers only read the shared static lists and constants; nothing here talks to the
 * device.
 */
using Com.DrasaRen.SensorOneSetSDI12.Common;
using System.Collections;
using Com.DrasaRen.SensorOneSetSDI12.Properties;

namespace Com.DrasaRen.SensorOneSetSDI12.GUI.DIGITHP
{
    public class DigiTHPDataModel
    {
        /// <summary>
        /// Shared, mutable static lists filled once by the static constructor; anything added or
        /// removed here is seen by every screen using this class for the rest of the process.
        /// </summary>
        public static ArrayList commBaudrate = new ArrayList();
        public static ArrayList commProtocol = new ArrayList();
        public static ArrayList commParity = new ArrayList();
        public static ArrayList commDatabits = new ArrayList();
        public static ArrayList commStopbits = new ArrayList();
        public static ArrayList tempUnit = new ArrayList();
        public static ArrayList sensorType = new ArrayList();
        public static ArrayList adiEn = new ArrayList();

        /// <summary>
        /// Numeric setting codes, not physical values, so code 3 stands for 9600 bps and code 4 for
        /// 19200 bps. For baud rate, protocol and parity, each code equals its list index.
        /// </summary>
        public static readonly ushort SERCOMM_BAUDRATE_1200 = 0;
        public static readonly ushort SERCOMM_BAUDRATE_2400 = 1;
        public static readonly ushort SERCOMM_BAUDRATE_4800 = 2;
        public static readonly ushort SERCOMM_BAUDRATE_9600 = 3;
        public static readonly ushort SERCOMM_BAUDRATE_19200 = 4;
        public static readonly ushort SERCOMM_BAUDRATE_38400 = 5;
        public static readonly ushort SERCOMM_PROTOCOL_MODRTU = 0;
        public static readonly ushort SERCOMM_PROTOCOL_MODASC = 1;
        public static readonly ushort SERCOMM_PARITY_NONE = 0;
        public static readonly ushort SERCOMM_PARITY_EVEN = 1;
        public static readonly ushort SERCOMM_PARITY_ODD = 2;
        public static readonly ushort SERCOMM_DATABITS_7 = 0;
        public static readonly ushort SERCOMM_DATABITS_8 = 1;
        public static readonly ushort SERCOMM_STOPBITS_1 = 0;
        public static readonly ushort SERCOMM_STOPBITS_2 = 1;

        /// <summary>
        /// Codes for sensor type, ADI switch and temperature unit, stored as int where the serial
        /// codes above are ushort.
        /// </summary>
        public static int CONST_SENSORTYPE_TH = 0;
        public static int CONST_SENSORTYPE_THP = 1;

        public static int CONST_ADI_DISABLE = 0;
        public static int CONST_ADI_ENABLE = 1;

        public static int CONST_TEMPUNIT_C = 0;
        public static int CONST_TEMPUNIT_F = 1;

        /// <summary>
        /// Runs once, before the first use of any member of this class, so labels follow the
        /// language in effect then; changing the setting later leaves the lists as they are.
        /// </summary>
        static DigiTHPDataModel()
        {
            DataItem dt = new DataItem();
            dt.name = "1200bps";
            dt.value = (ushort)DigiTHPDataModel.SERCOMM_BAUDRATE_1200;
            commBaudrate.Add(dt);
            dt = new DataItem();
            dt.name = "2400bps";
            dt.value = (ushort)DigiTHPDataModel.SERCOMM_BAUDRATE_2400;
            commBaudrate.Add(dt);
            dt = new DataItem();
            dt.name = "4800bps";
            dt.value = (ushort)DigiTHPDataModel.SERCOMM_BAUDRATE_4800;
            commBaudrate.Add(dt);
            dt = new DataItem();
            dt.name = "9600bps";
            dt.value = (ushort)DigiTHPDataModel.SERCOMM_BAUDRATE_9600;
            commBaudrate.Add(dt);
            dt = new DataItem();
            dt.name = "19200bps";
            dt.value = (ushort)DigiTHPDataModel.SERCOMM_BAUDRATE_19200;
            commBaudrate.Add(dt);
            dt = new DataItem();
            dt.name = "38400bps";
            dt.value = (ushort)DigiTHPDataModel.SERCOMM_BAUDRATE_38400;
            commBaudrate.Add(dt);

            dt = new DataItem();
            dt.name = "Modbus-RTU";
            dt.value = (ushort)DigiTHPDataModel.SERCOMM_PROTOCOL_MODRTU;
            commProtocol.Add(dt);
            dt = new DataItem();
            dt.name = "Modbus-ASCII";
            dt.value = (ushort)DigiTHPDataModel.SERCOMM_PROTOCOL_MODASC;
            commProtocol.Add(dt);

            // A value of 0 selects Chinese labels and any other value selects English; only labels
            // differ, and both branches add the same codes in the same order.
            int lanIdx = Settings.Default.LANGUAGE_IDX;

            if (0 == lanIdx)
            {
                dt = new DataItem();
                dt.name = "无校验";
                dt.value = (ushort)DigiTHPDataModel.SERCOMM_PARITY_NONE;
                commParity.Add(dt);
                dt = new DataItem();
                dt.name = "偶校验";
                dt.value = (ushort)DigiTHPDataModel.SERCOMM_PARITY_EVEN;
                commParity.Add(dt);
                dt = new DataItem();
                dt.name = "奇校验";
                dt.value = (ushort)DigiTHPDataModel.SERCOMM_PARITY_ODD;
                commParity.Add(dt);
            }
            else
            {
                dt = new DataItem();
                dt.name = "NONE";
                dt.value = (ushort)DigiTHPDataModel.SERCOMM_PARITY_NONE;
                commParity.Add(dt);
                dt = new DataItem();
                dt.name = "EVEN";
                dt.value = (ushort)DigiTHPDataModel.SERCOMM_PARITY_EVEN;
                commParity.Add(dt);
                dt = new DataItem();
                dt.name = "ODD";
                dt.value = (ushort)DigiTHPDataModel.SERCOMM_PARITY_ODD;
                commParity.Add(dt);
            }

            // Data bits get a single entry, so index 0 holds code 1 (8 bits). Stop bits keep index
            // equal to code: index 0 is code 0 (1 bit).
            if (0 == lanIdx)
            {
                dt = new DataItem();
                dt.name = "8位";
                dt.value = (ushort)DigiTHPDataModel.SERCOMM_DATABITS_8;
                commDatabits.Add(dt);
                dt = new DataItem();
                dt.name = "1位";
                dt.value = (ushort)DigiTHPDataModel.SERCOMM_STOPBITS_1;
                commStopbits.Add(dt);
                dt = new DataItem();
                dt.name = "2位";
                dt.value = (ushort)DigiTHPDataModel.SERCOMM_STOPBITS_2;
                commStopbits.Add(dt);

                dt = new DataItem();
                dt.name = "摄氏度(℃)";
                dt.value = CONST_TEMPUNIT_C;
                tempUnit.Add(dt);
                dt = new DataItem();
                dt.name = "华氏度(℉)";
                dt.value = CONST_TEMPUNIT_F;
                tempUnit.Add(dt);

                // Enable is added before Disable, so index 0 holds code 1 and index 1 holds code
                // 0; map a selection through the item's value, not its position.
                dt = new DataItem();
                dt.name = "ADI使能";
                dt.value = CONST_ADI_ENABLE;
                adiEn.Add(dt);
                dt = new DataItem();
                dt.name = "ADI禁止";
                dt.value = CONST_ADI_DISABLE;
                adiEn.Add(dt);
            }
            else
            {
                dt = new DataItem();
                dt.name = "8 Bit";
                dt.value = (ushort)DigiTHPDataModel.SERCOMM_DATABITS_8;
                commDatabits.Add(dt);
                dt = new DataItem();
                dt.name = "1 Bit";
                dt.value = (ushort)DigiTHPDataModel.SERCOMM_STOPBITS_1;
                commStopbits.Add(dt);
                dt = new DataItem();
                dt.name = "2 Bit";
                dt.value = (ushort)DigiTHPDataModel.SERCOMM_STOPBITS_2;
                commStopbits.Add(dt);

                dt = new DataItem();
                dt.name = "℃";
                dt.value = CONST_TEMPUNIT_C;
                tempUnit.Add(dt);
                dt = new DataItem();
                dt.name = "℉";
                dt.value = CONST_TEMPUNIT_F;
                tempUnit.Add(dt);

                dt = new DataItem();
                dt.name = "ADI Enable";
                dt.value = CONST_ADI_ENABLE;
                adiEn.Add(dt);
                dt = new DataItem();
                dt.name = "ADI Disable";
                dt.value = CONST_ADI_DISABLE;
                adiEn.Add(dt);
            }

            // Sensor type entries sit outside the language branches, so they carry the same
            // Chinese labels whatever the language setting.
            dt = new DataItem();
            dt.name = "温湿度";
            dt.value = CONST_SENSORTYPE_TH;
            sensorType.Add(dt);
            dt = new DataItem();
            dt.name = "温湿度气压";
            dt.value = CONST_SENSORTYPE_THP;
            sensorType.Add(dt);
        }
    }
}
