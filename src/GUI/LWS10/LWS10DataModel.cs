/*
 * Holds shared option lists of name/value DataItem pairs for LWS10 settings, built once by the
 * static constructor. The temperature-unit and ADI lists take their labels from the LANGUAGE_IDX
 * setting, while the sensor-type and temperature-sensor lists get one fixed entry each.
 */
using System.Collections;

namespace Com.DrasaRen.SensorOneSetSDI12.GUI.LWS10
{
    public class LWS10DataModel
    {
        /// <summary>
        /// COMM
        /// </summary>

        public static ArrayList commBaudrate = new ArrayList();
        public static ArrayList commProtocol = new ArrayList();
        public static ArrayList commParity = new ArrayList();
        public static ArrayList commDatabits = new ArrayList();
        public static ArrayList commStopbits = new ArrayList();

        /// <summary>
        /// CORE
        /// </summary>
        public static ArrayList tempUnit = new ArrayList();
        public static ArrayList sensorType = new ArrayList();
        public static ArrayList tempSensor = new ArrayList();
        public static ArrayList adiEn = new ArrayList();

        /// <summary>
        /// These codes become each DataItem's value. Static field initializers run before the
        /// static constructor body, so they are already set when the lists are built. Items get a
        /// copy, so a later change here does not touch built entries.
        /// </summary>
        public static int CONST_SENSORTYPE_LWS10 = 0;
        public static int CONST_TEMPSENSOR_NTC = 0;
        public static int CONST_TEMPUNIT_C = 0;
        public static int CONST_TEMPUNIT_F = 1;
        public static int CONST_ADI_DISABLE = 0;
        public static int CONST_ADI_ENABLE = 1;
        

        // static
        static LWS10DataModel()
        {
            Com.DrasaRen.SensorOneSetSDI12.Common.DataItem item;

            // Read only once, when the type is first used, so a language change takes effect in
            // these lists only after a restart.
            int langIdx = Com.DrasaRen.SensorOneSetSDI12.Properties.Settings.Default.LANGUAGE_IDX;

            // Only index 0 picks the first label set; any other value, including a negative one,
            // falls to the else branch.
            if (langIdx == 0)
            {
                // A fresh DataItem each time is needed because the ArrayList stores references;
                // reusing one object would leave every entry equal to the last one set.
                item = new Com.DrasaRen.SensorOneSetSDI12.Common.DataItem();
                item.name = "\u6444\u6c0f\u5ea6(\u2103)";
                item.value = CONST_TEMPUNIT_C;
                tempUnit.Add(item);

                item = new Com.DrasaRen.SensorOneSetSDI12.Common.DataItem();
                item.name = "\u534e\u6c0f\u5ea6(\u2109)";
                item.value = CONST_TEMPUNIT_F;
                tempUnit.Add(item);

                // Enable (1) is added before Disable (0), so a list position is not the code:
                // index 0 holds value 1. Match items by value, not by index.
                item = new Com.DrasaRen.SensorOneSetSDI12.Common.DataItem();
                item.name = "ADI\u4f7f\u80fd";
                item.value = CONST_ADI_ENABLE;
                adiEn.Add(item);

                item = new Com.DrasaRen.SensorOneSetSDI12.Common.DataItem();
                item.name = "ADI\u7981\u6b62";
                item.value = CONST_ADI_DISABLE;
                adiEn.Add(item);
            }
            else
            {
                item = new Com.DrasaRen.SensorOneSetSDI12.Common.DataItem();
                item.name = "℃";
                item.value = CONST_TEMPUNIT_C;
                tempUnit.Add(item);

                item = new Com.DrasaRen.SensorOneSetSDI12.Common.DataItem();
                item.name = "℉";
                item.value = CONST_TEMPUNIT_F;
                tempUnit.Add(item);

                item = new Com.DrasaRen.SensorOneSetSDI12.Common.DataItem();
                item.name = "ADI Enable";
                item.value = CONST_ADI_ENABLE;
                adiEn.Add(item);

                item = new Com.DrasaRen.SensorOneSetSDI12.Common.DataItem();
                item.name = "ADI Disable";
                item.value = CONST_ADI_DISABLE;
                adiEn.Add(item);
            }


            // Added the same way for every language, each with code 0.
            item = new Com.DrasaRen.SensorOneSetSDI12.Common.DataItem();
            item.name = "叶面湿度与温度";
            item.value = CONST_SENSORTYPE_LWS10;
            sensorType.Add(item);

            item = new Com.DrasaRen.SensorOneSetSDI12.Common.DataItem();
            item.name = "内置温度传感器";
            item.value = CONST_TEMPSENSOR_NTC;
            tempSensor.Add(item);
        }


    }
}
