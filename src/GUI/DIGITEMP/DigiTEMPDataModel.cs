/*
 * Builds once per process a set of option lists, each holding DataItem entries that pair a display
 * label with a numeric code for serial settings, temperature unit, sensor type and temperature
 * sensor. The static constructor fills every list from the code fields declared above it. It picks
 * Chinese or English labels for parity, data bits, stop bits and temperature unit from the saved
 * language index. The lists are public and static, so every reader shares the same instances.
 */
using System.Collections;
using Com.DrasaRen.SensorOneSetSDI12.Properties;
using Com.DrasaRen.SensorOneSetSDI12.Common;

namespace Com.DrasaRen.SensorOneSetSDI12.GUI.DIGITEMP
{
    public class DigiTEMPDataModel
    {

        /// <summary>
        /// Each list holds DataItem entries whose position matches the code stored in them, except
        /// commDatabits; for example commBaudrate[3] is the "9600bps" item with value 3. Only the
        /// static constructor fills these lists.
        /// </summary>
        public static ArrayList commBaudrate = new ArrayList();
        public static ArrayList commProtocol = new ArrayList();
        public static ArrayList commParity = new ArrayList();
        public static ArrayList commDatabits = new ArrayList();
        public static ArrayList commStopbits = new ArrayList();

        public static ArrayList tempUnit = new ArrayList();
        public static ArrayList sensorType = new ArrayList();
        public static ArrayList tempSensor = new ArrayList();

        /// <summary>
        /// Codes start at 0 in every category and repeat across categories (0 is 1200bps,
        /// Modbus-RTU, no parity, 7 data bits and 1 stop bit), so a code only has meaning together
        /// with the list it came from. These initializers run before the static constructor body,
        /// so the values are set when it reads them.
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

        /// <summary>
        /// Only the 8-bit code is put into commDatabits, so that list has one item at index 0 whose
        /// value is 1.
        /// </summary>
        public static readonly ushort SERCOMM_DATABITS_7 = 0;
        public static readonly ushort SERCOMM_DATABITS_8 = 1;
        
        public static readonly ushort SERCOMM_STOPBITS_1 = 0;
        public static readonly ushort SERCOMM_STOPBITS_2 = 1;

        /// <summary>
        /// Unlike the serial codes, these are writable ints set inside the static constructor.
        /// Reassigning one later does not change list entries already built, since each entry keeps
        /// its own copy of the number.
        /// </summary>
        public static int CONST_SENSORTYPE_TEMP;

        public static int CONST_TEMPSENSOR_NTC;
        public static int CONST_TEMPSENSOR_SHT40;
        public static int CONST_TEMPSENSOR_SHT40_NTC_BKUP;

        public static int CONST_TEMPUNIT_C;
        public static int CONST_TEMPUNIT_F;
        public static int CONST_TEMPUNIT_K;

        /// <summary>
        /// Runs once, before the first use of any static member of this class, and fills the lists
        /// in a fixed order: baud rates, protocols, parity, data bits, stop bits, temperature
        /// units, sensor type, temperature sensors.
        /// </summary>
        static DigiTEMPDataModel()
        {
            
            // These assignments must stay above the DataItem code that reads them; moved below,
            // entries such as the SHT40 item would store the default 0 instead of 1.
            CONST_SENSORTYPE_TEMP = 0;
            CONST_TEMPSENSOR_NTC = 0;
            CONST_TEMPSENSOR_SHT40 = 1;
            CONST_TEMPSENSOR_SHT40_NTC_BKUP = 2;

            CONST_TEMPUNIT_C = 0;
            CONST_TEMPUNIT_F = 1;
            CONST_TEMPUNIT_K = 2;
            
            // One variable is reused, but each entry gets a new DataItem, so no two list entries
            // share an instance.
            DataItem tempItem;

            tempItem = new DataItem();
            tempItem.name = "1200bps";
            tempItem.value = SERCOMM_BAUDRATE_1200;
            commBaudrate.Add(tempItem);

            tempItem = new DataItem();
            tempItem.name = "2400bps";
            tempItem.value = SERCOMM_BAUDRATE_2400;
            commBaudrate.Add(tempItem);

            tempItem = new DataItem();
            tempItem.name = "4800bps";
            tempItem.value = SERCOMM_BAUDRATE_4800;
            commBaudrate.Add(tempItem);

            tempItem = new DataItem();
            tempItem.name = "9600bps";
            tempItem.value = SERCOMM_BAUDRATE_9600;
            commBaudrate.Add(tempItem);

            tempItem = new DataItem();
            tempItem.name = "19200bps";
            tempItem.value = SERCOMM_BAUDRATE_19200;
            commBaudrate.Add(tempItem);

            tempItem = new DataItem();
            tempItem.name = "38400bps";
            tempItem.value = SERCOMM_BAUDRATE_38400;
            commBaudrate.Add(tempItem);

            tempItem = new DataItem();
            tempItem.name = "Modbus-RTU";
            tempItem.value = SERCOMM_PROTOCOL_MODRTU;
            commProtocol.Add(tempItem);

            tempItem = new DataItem();
            tempItem.name = "Modbus-ASCII";
            tempItem.value = SERCOMM_PROTOCOL_MODASC;
            commProtocol.Add(tempItem);

            // The language index is read only here, so the labels keep the language saved when the
            // class was first used; a later change to the setting does not rebuild the lists.
            // Index 0 selects the Chinese labels and any other value the English ones.
            int languageIdx = Settings.Default.LANGUAGE_IDX;
            if(0==languageIdx)
            { 
                tempItem = new DataItem();
                tempItem.name = "无校验";
                tempItem.value = SERCOMM_PARITY_NONE;
                commParity.Add(tempItem);

                tempItem = new DataItem();
                tempItem.name = "偶校验";
                tempItem.value = SERCOMM_PARITY_EVEN;
                commParity.Add(tempItem);

                tempItem = new DataItem();
                tempItem.name = "奇校验";
                tempItem.value = SERCOMM_PARITY_ODD;
                commParity.Add(tempItem);
            }
            else
            {
                tempItem = new DataItem();
                tempItem.name = "NONE";
                tempItem.value = SERCOMM_PARITY_NONE;
                commParity.Add(tempItem);

                tempItem = new DataItem();
                tempItem.name = "EVEN";
                tempItem.value = SERCOMM_PARITY_EVEN;
                commParity.Add(tempItem);

                tempItem = new DataItem();
                tempItem.name = "ODD";
                tempItem.value = SERCOMM_PARITY_ODD;
                commParity.Add(tempItem);	
            }

            // Both branches add the same codes in the same order, so a selected list index maps to
            // the same code whichever language is active.
            if (0 == languageIdx)
            {
                tempItem = new DataItem();
                tempItem.name = "8位";
                tempItem.value = SERCOMM_DATABITS_8;
                commDatabits.Add(tempItem);

                tempItem = new DataItem();
                tempItem.name = "1位";
                tempItem.value = SERCOMM_STOPBITS_1;
                commStopbits.Add(tempItem);

                tempItem = new DataItem();
                tempItem.name = "2位";
                tempItem.value = SERCOMM_STOPBITS_2;
                commStopbits.Add(tempItem);


                tempItem = new DataItem();
                tempItem.name = "摄氏度(℃)";
                tempItem.value = CONST_TEMPUNIT_C;
                tempUnit.Add(tempItem);

                tempItem = new DataItem();
                tempItem.name = "华氏度(℉)";
                tempItem.value = CONST_TEMPUNIT_F;
                tempUnit.Add(tempItem);

                tempItem = new DataItem();
                tempItem.name = "开氏度(K)";
                tempItem.value = CONST_TEMPUNIT_K;
                tempUnit.Add(tempItem);
            }
            else
            {
                tempItem = new DataItem();
                tempItem.name = "8 Bit";
                tempItem.value = SERCOMM_DATABITS_8;
                commDatabits.Add(tempItem);

                tempItem = new DataItem();
                tempItem.name = "1 Bit";
                tempItem.value = SERCOMM_STOPBITS_1;
                commStopbits.Add(tempItem);

                tempItem = new DataItem();
                tempItem.name = "2 Bit";
                tempItem.value = SERCOMM_STOPBITS_2;
                commStopbits.Add(tempItem);

                tempItem = new DataItem();
                tempItem.name = "℃";
                tempItem.value = CONST_TEMPUNIT_C;
                tempUnit.Add(tempItem);

                tempItem = new DataItem();
                tempItem.name = "℉";
                tempItem.value = CONST_TEMPUNIT_F;
                tempUnit.Add(tempItem);

                tempItem = new DataItem();
                tempItem.name = "K";
                tempItem.value = CONST_TEMPUNIT_K;
                tempUnit.Add(tempItem);
            }

            // The sensor type and temperature sensor entries sit outside the language check, so
            // they have the same labels for every language index. The sensor list order gives
            // indices 0, 1 and 2 for NTC, SHT40 and the backup mode.
            tempItem = new DataItem();
            tempItem.name = "坚固型温度传感器";
            tempItem.value = CONST_SENSORTYPE_TEMP;
            sensorType.Add(tempItem);

            tempItem = new DataItem();
            tempItem.name = "NTC温度";
            tempItem.value = CONST_TEMPSENSOR_NTC;
            tempSensor.Add(tempItem);

            tempItem = new DataItem();
            tempItem.name = "SHT40温度";
            tempItem.value = CONST_TEMPSENSOR_SHT40;
            tempSensor.Add(tempItem);

            tempItem = new DataItem();
            tempItem.name = "[默认]SHT40/NTC备份";
            tempItem.value = CONST_TEMPSENSOR_SHT40_NTC_BKUP;
            tempSensor.Add(tempItem);       
        }

    }

}
