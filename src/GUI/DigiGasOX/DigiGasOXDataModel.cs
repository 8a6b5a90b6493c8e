/*
 * Builds static option lists that pair a display label with a numeric setting code, each entry a
 * DataItem held in an ArrayList. The static constructor fills them once, before any member is
 * first used, and picks Chinese or English labels from the saved language index. The language is
 * read only at that moment, so changing the setting later does not relabel the lists until the
 * process restarts.
 */
using System.Collections;
using System.Windows.Forms;

using Com.DrasaRen.SensorOneSetSDI12.Common;

namespace Com.DrasaRen.SensorOneSetSDI12.GUI.DigiGasOX
{
    public class DigiGasOXDataModel
    {
        // modbus type
        static public ArrayList commBaudrate = new ArrayList();
        static public ArrayList commProtocol = new ArrayList();
        static public ArrayList commParity = new ArrayList();
        static public ArrayList commDatabits = new ArrayList();
        static public ArrayList commStopbits = new ArrayList();

        // box type
        static public ArrayList tempUnit = new ArrayList();
        static public ArrayList sensorType = new ArrayList();
        static public ArrayList tempSensor = new ArrayList();
        static public ArrayList adiEn = new ArrayList();
        static public ArrayList autoCalib = new ArrayList();

        /// <summary>
        /// Codes stored in DataItem.value, and sensor type and temperature sensor each have the
        /// single code 0.
        /// </summary>
        static public int CONST_SENSORTYPE_DigiGasOX = 0;
        static public int CONST_TEMPSENSOR_NTC = 0;

        /// <summary>
        /// Each setting's codes are 0 and 1, so a stored code is matched against an item's value
        /// field, not against its list position.
        /// </summary>
        static public int CONST_TEMPUNIT_C = 0;
        static public int CONST_TEMPUNIT_F = 1;
        static public int CONST_ADI_DISABLE = 0;
        static public int CONST_ADI_ENABLE = 1;
        static public int CONST_AUTOCALIB_DISABLE = 0;
        static public int CONST_AUTOCALIB_ENABLE = 1;

        /// <summary>
        /// Runs once per process, so items are added only once and the lists never hold duplicates
        /// from a second pass.
        /// </summary>
        static DigiGasOXDataModel()
        {
            DataItem obj;

            // Index 0 selects the Chinese labels.
            switch (Properties.Settings.Default.LANGUAGE_IDX)
            {
                case 0:
                    #region temperature unit
                    obj = new DataItem();
                    obj.name = "摄氏度(℃)";
                    obj.value = CONST_TEMPUNIT_C;
                    tempUnit.Add(obj);
                    obj = new DataItem();
                    obj.name = "华氏度(℉)";
                    obj.value = CONST_TEMPUNIT_F;
                    tempUnit.Add(obj);
                    #endregion

                    #region ADI flag
                    obj = new DataItem();
                    obj.name = "ADI使能";
                    obj.value = CONST_ADI_ENABLE;
                    adiEn.Add(obj);
                    obj = new DataItem();
                    obj.name = "ADI禁止";
                    obj.value = CONST_ADI_DISABLE;
                    adiEn.Add(obj);
                    #endregion

                    #region auto calibration flag
                    // Enable is added before disable here, so position 0 of autoCalib holds code
                    // 1, while the English branch puts code 0 there, and only the value field
                    // identifies the setting in both.
                    obj = new DataItem();
                    obj.name = "自动校准使能";
                    obj.value = CONST_AUTOCALIB_ENABLE;
                    autoCalib.Add(obj);
                    obj = new DataItem();
                    obj.name = "自动校准禁止";
                    obj.value = CONST_AUTOCALIB_DISABLE;
                    autoCalib.Add(obj);
                    #endregion
                    break;
                // Any index other than 0, such as 2, falls through to the English labels of case
                // 1.
                default:
                case 1:
                    #region temperature unit
                    obj = new DataItem();
                    obj.name = "℃";
                    obj.value = CONST_TEMPUNIT_C;
                    tempUnit.Add(obj);
                    obj = new DataItem();
                    obj.name = "℉";
                    obj.value = CONST_TEMPUNIT_F;
                    tempUnit.Add(obj);
                    #endregion

                    #region ADI flag
                    obj = new DataItem();
                    obj.name = "ADI Enable";
                    obj.value = CONST_ADI_ENABLE;
                    adiEn.Add(obj);
                    obj = new DataItem();
                    obj.name = "ADI Disable";
                    obj.value = CONST_ADI_DISABLE;
                    adiEn.Add(obj);
                    #endregion

                    #region auto calibration flag
                    // Disabled comes first here, so position 0 holds code 0, the reverse of the
                    // Chinese branch.
                    obj = new DataItem();
                    obj.name = "AutoCalib Disabled";
                    obj.value = CONST_AUTOCALIB_DISABLE;
                    autoCalib.Add(obj);
                    obj = new DataItem();
                    obj.name = "AutoCalib Enabled";
                    obj.value = CONST_AUTOCALIB_ENABLE;
                    autoCalib.Add(obj);
                    #endregion
                    break;
            }

            #region sensor type
            // Added after the switch, so these single-item lists carry the same labels under every
            // language index.
            obj = new DataItem();
            obj.name = "二氧化碳+温湿度";
            obj.value = CONST_SENSORTYPE_DigiGasOX;
            sensorType.Add(obj);
            #endregion

            #region temperature sensor type
            obj = new DataItem();
            obj.name = "内置温度传感器";
            obj.value = CONST_TEMPSENSOR_NTC;
            tempSensor.Add(obj);
            #endregion
        }
    }
}
