/*
 * Builds the option lists that pair display labels with setting values for a DigiGasCD sensor
 * page, holding them in static ArrayList fields shared by every user of the class. The static
 * constructor fills the lists once and picks the label text by the saved language index, so the
 * first access to any member fixes the labels for the rest of the process. The temperature unit,
 * ADI and auto-calibration lists switch language, while the sensor type and temperature sensor
 * lists get one fixed entry each.
 */
using System.Collections;

using Com.DrasaRen.SensorOneSetSDI12.Common;
using Com.DrasaRen.SensorOneSetSDI12.Properties;

namespace Com.DrasaRen.SensorOneSetSDI12.GUI.DigiGasCD
{
    public class DigiGasCDDataModel
    {
        static public ArrayList commBaudrate = new ArrayList();
        static public ArrayList commProtocol = new ArrayList();
        static public ArrayList commParity = new ArrayList();
        static public ArrayList commDatabits = new ArrayList();
        static public ArrayList commStopbits = new ArrayList();

        /// <summary>
        /// Each entry is a DataItem whose name is the shown label and whose value is one of the
        /// integer codes below; entries keep the order in which they are added.
        /// </summary>
        static public ArrayList tempUnit = new ArrayList();
        static public ArrayList sensorType = new ArrayList();
        static public ArrayList tempSensor = new ArrayList();
        static public ArrayList adiEn = new ArrayList();
        static public ArrayList autoCalib = new ArrayList();

        /// <summary>
        /// These codes are stored in DataItem.value; the sensor type and the temperature sensor
        /// each have a single code, 0.
        /// </summary>
        static public int CONST_SENSORTYPE_DigiGasCD = 0;
        static public int CONST_TEMPSENSOR_NTC = 0;

        static public int CONST_TEMPUNIT_C = 0;
        static public int CONST_TEMPUNIT_F = 1;

        static public int CONST_ADI_DISABLE = 0;
        static public int CONST_ADI_ENABLE = 1;

        static public int CONST_AUTOCALIB_DISABLE = 0;
        static public int CONST_AUTOCALIB_ENABLE = 1;

        static DigiGasCDDataModel() 
        {
            DataItem item;

            // Index 0 selects one label set; any other index, including an out-of-range one, falls
            // to the default English labels.
            switch (Settings.Default.LANGUAGE_IDX)
            {
                case 0:
                    item = new DataItem();
                    item.name = "摄氏度(℃)";
                    item.value = CONST_TEMPUNIT_C;
                    tempUnit.Add(item);

                    item = new DataItem();
                    item.name = "华氏度(℉)";
                    item.value = CONST_TEMPUNIT_F;
                    tempUnit.Add(item);

                    item = new DataItem();
                    item.name = "ADI使能";
                    item.value = CONST_ADI_ENABLE;
                    adiEn.Add(item);

                    item = new DataItem();
                    item.name = "ADI禁止";
                    item.value = CONST_ADI_DISABLE;
                    adiEn.Add(item);

                    // Here enable comes before disable, while the default branch lists disable
                    // first, so a list position does not map to the same code in both languages;
                    // look items up by value.
                    item = new DataItem();
                    item.name = "自动校准使能";
                    item.value = CONST_AUTOCALIB_ENABLE;
                    autoCalib.Add(item);

                    item = new DataItem();
                    item.name = "自动校准禁止";
                    item.value = CONST_AUTOCALIB_DISABLE;
                    autoCalib.Add(item);

                    break;

                default:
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

                    item = new DataItem();
                    item.name = "AutoCalib Disabled";
                    item.value = CONST_AUTOCALIB_DISABLE;
                    autoCalib.Add(item);

                    item = new DataItem();
                    item.name = "AutoCalib Enabled";
                    item.value = CONST_AUTOCALIB_ENABLE;
                    autoCalib.Add(item);

                    break;

            }

            // These entries are added after the switch, so they appear whatever the language index
            // is.
            item = new DataItem();
            item.name = "二氧化碳+温湿度";
            item.value = CONST_SENSORTYPE_DigiGasCD;
            sensorType.Add(item);

            item = new DataItem();
            item.name = "内置温度传感器";
            item.value = CONST_TEMPSENSOR_NTC;
            tempSensor.Add(item);

        }
    }
}
