/*
 * Builds static lists of DataItem name/value pairs that describe the selectable sensor settings.
 * The static constructor fills the unit, ADI, sensor-type and temperature-sensor lists once, on
 * first use of the class. Labels come from the language chosen in Settings.Default.LANGUAGE_IDX at
 * that moment, so a later language change does not rebuild them.
 */
using System.Collections;
using Com.DrasaRen.SensorOneSetSDI12.Common;
using Com.DrasaRen.SensorOneSetSDI12.Properties;

namespace Com.DrasaRen.SensorOneSetSDI12.GUI.ALS20
{
    public class ALS20DataModel
    {
        // Common communication parameters
        public static ArrayList commBaudrate = new ArrayList();
        public static ArrayList commProtocol = new ArrayList();
        public static ArrayList commParity = new ArrayList();
        public static ArrayList commDatabits = new ArrayList();
        public static ArrayList commStopbits = new ArrayList();
        
        // Sensor Setting
        public static ArrayList tempUnit = new ArrayList();
        /// <summary>
        /// Unlike tempUnit and adiEn, sensorType and tempSensor get the same single entry whatever
        /// the language.
        /// </summary>
        public static ArrayList sensorType = new ArrayList();
        public static ArrayList tempSensor = new ArrayList();
        public static ArrayList adiEn = new ArrayList();

        // constant
        public static int CONST_SENSORTYPE_ALS20 = 0;

        /// <summary>
        /// These are mutable static ints rather than const; each item takes a copy of the value
        /// when it is built, so changing one afterwards leaves the lists unchanged.
        /// </summary>
        public static int CONST_TEMPSENSOR_NTC = 0;

        public static int CONST_TEMPUNIT_C = 0;
        public static int CONST_TEMPUNIT_F = 1;

        public static int CONST_ADI_DISABLE = 0;
        public static int CONST_ADI_ENABLE  = 1;

        static ALS20DataModel()
        {
            // Read once here, so the lists keep the labels of the language active when the class
            // was first used.
            int language_idx = Settings.Default.LANGUAGE_IDX;

            DataItem item;

            // Every index other than Chinese falls through to the English labels.
            if (language_idx==(int)Constant.LANGUAGE.Chinese)
            {
                item = new DataItem();
                item.name = "摄氏度(℃)";
                item.value = CONST_TEMPUNIT_C;
                tempUnit.Add(item);

                item = new DataItem();
                item.name = "华氏度(℉)";
                item.value = CONST_TEMPUNIT_F;
                tempUnit.Add(item);

                // Enable is added before Disable, so in adiEn index 0 holds value 1 and index 1
                // holds value 0; map by value, not position.
                item = new DataItem();
                item.name = "ADI使能";
                item.value = CONST_ADI_ENABLE;
                adiEn.Add(item);
                item = new DataItem();
                item.name = "ADI禁止";
                item.value = CONST_ADI_DISABLE;
                adiEn.Add(item);
            }
            else
            {
                item = new DataItem();
                item.name = "℃";
                item.value = CONST_TEMPUNIT_C;
                tempUnit.Add(item);

                item = new DataItem();
                item.name = "℉";
                item.value = CONST_TEMPUNIT_F;
                tempUnit.Add(item);

                item = new DataItem();
                item.name = "ADI Enable";
                item.value = CONST_ADI_ENABLE;
                adiEn.Add(item);
                item = new DataItem();
                item.name = "ADI Disable";
                item.value = CONST_ADI_DISABLE;
                adiEn.Add(item);
            }


            // Added after the language branch, so these labels are not localized.
            item = new DataItem();
            item.name = "环境光照度";
            item.value = CONST_SENSORTYPE_ALS20;
            sensorType.Add(item);

            item = new DataItem();
            item.name = "内置温度传感器";
            item.value = CONST_TEMPSENSOR_NTC;
            tempSensor.Add(item);
        }
    }
}
