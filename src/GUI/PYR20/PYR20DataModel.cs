/*
 * Builds shared option lists for the PYR20 screens. Each list holds DataItem entries that pair a
 * display name with a numeric value. The static constructor runs once, before the type is first
 * used, and reads the language index from application settings to choose the label text for the
 * temperature-unit and ADI lists. The sensor-type and temperature-sensor lists get the same single
 * entry whatever the language. The constants name the values stored in those entries, so code can
 * compare a selected item's value against them.
 */
using System.Collections;
using Com.DrasaRen.SensorOneSetSDI12.Common;
using Com.DrasaRen.SensorOneSetSDI12.Properties;

namespace Com.DrasaRen.SensorOneSetSDI12.GUI.PYR20
{
    public class PYR20DataModel
    {
        public static ArrayList commBaudrate = new ArrayList();
        public static ArrayList commProtocol = new ArrayList();
        public static ArrayList commParity = new ArrayList();
        public static ArrayList commDatabits = new ArrayList();
        public static ArrayList commStopbits = new ArrayList();
        public static ArrayList tempUnit = new ArrayList();
        public static ArrayList sensorType = new ArrayList();
        public static ArrayList tempSensor = new ArrayList();
        public static ArrayList adiEn = new ArrayList();

        /// <summary>
        /// These initializers run before the static constructor body, so the entries built below
        /// receive these values rather than zero defaults.
        /// </summary>
        public static int CONST_SENSORTYPE_PYR20 = 0;
        public static int CONST_TEMPSENSOR_NTC = 0;
        public static int CONST_TEMPUNIT_C = 0;
        public static int CONST_TEMPUNIT_F = 1;
        public static int CONST_ADI_DISABLE = 0;
        public static int CONST_ADI_ENABLE = 1;

        static PYR20DataModel()
        {
            DataItem dataItem;

            // The language index is read only once, so changing LANGUAGE_IDX later leaves the
            // lists in their first language for the rest of the process.
            int language_idx = global::Com.DrasaRen.SensorOneSetSDI12.Properties.Settings.Default.LANGUAGE_IDX;
            switch (language_idx)
            {
                case 0:
                    {
                        // Celsius is added before Fahrenheit, so in tempUnit each list index
                        // equals its value: index 0 holds 0 and index 1 holds 1.
                        dataItem = new DataItem();
                        dataItem.name = "摄氏度(℃)";
                        dataItem.value = CONST_TEMPUNIT_C;
                        tempUnit.Add(dataItem);

                        dataItem = new DataItem();
                        dataItem.name = "华氏度(℉)";
                        dataItem.value = CONST_TEMPUNIT_F;
                        tempUnit.Add(dataItem);

                        // Enable is added first, so in adiEn index 0 holds value 1 and index 1
                        // holds value 0, and a position is not the same as its value.
                        dataItem = new DataItem();
                        dataItem.name = "ADI使能";
                        dataItem.value = CONST_ADI_ENABLE;
                        adiEn.Add(dataItem);

                        dataItem = new DataItem();
                        dataItem.name = "ADI禁止";
                        dataItem.value = CONST_ADI_DISABLE;
                        adiEn.Add(dataItem);
                    }
                    break;
                // Any language index other than 0, including a negative one, takes these labels.
                default:
                    {
                        dataItem = new DataItem();
                        dataItem.name = "℃";
                        dataItem.value = CONST_TEMPUNIT_C;
                        tempUnit.Add(dataItem);

                        dataItem = new DataItem();
                        dataItem.name = "℉";
                        dataItem.value = CONST_TEMPUNIT_F;
                        tempUnit.Add(dataItem);

                        dataItem = new DataItem();
                        dataItem.name = "ADI Enable";
                        dataItem.value = CONST_ADI_ENABLE;
                        adiEn.Add(dataItem);

                        dataItem = new DataItem();
                        dataItem.name = "ADI Disable";
                        dataItem.value = CONST_ADI_DISABLE;
                        adiEn.Add(dataItem);
                    }
                    break;
            }

            dataItem = new DataItem();
            dataItem.name = "环境光照度";
            dataItem.value = CONST_SENSORTYPE_PYR20;
            sensorType.Add(dataItem);

            dataItem = new DataItem();
            dataItem.name = "内置温度传感器";
            dataItem.value = CONST_TEMPSENSOR_NTC;
            tempSensor.Add(dataItem);
        }
    }
}
