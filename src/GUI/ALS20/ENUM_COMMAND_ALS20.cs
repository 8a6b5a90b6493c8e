/*
 * Command codes for ALS20. Members take implicit values from 0 in declaration order, so inserting
 * or reordering a member shifts every later code.
 */
namespace Com.DrasaRen.SensorOneSetSDI12.GUI.ALS20 {
    public enum ENUM_COMMAND_ALS20 {
        /// <summary>
        /// GET_ID is 0 and SET_ADIEN is 22.
        /// </summary>
        GET_ID,
        GET_CALIB_AND_MSV,
        GET_R9,
        SET_CALIB_LAD0,
        SET_CALIB_LAD1,
        SET_CALIB_LVL0,
        SET_CALIB_LVL1,
        GET_TEMPUNIT,
        SET_TEMPUNIT,
        GET_TEMPOFFSET,
        SET_TEMPOFFSET,
        GET_TEMPSENSOR,
        SET_TEMPSENSOR,
        GET_SENSORTYPE,
        SET_SENSORTYPE,
        GET_ADDRESS,
        SET_ADDRESS,
        SET_SENSORINFO,
        SET_DEBUGEABLE,
        GET_SN,
        SET_SN,
        GET_ADIEN,
        SET_ADIEN,
    }
}
