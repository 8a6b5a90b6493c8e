/*
 * Command codes for LWS10, numbered implicitly in declaration order, so inserting a member shifts
 * later codes.
 */
namespace Com.DrasaRen.SensorOneSetSDI12.GUI.LWS10 {
    public enum ENUM_COMMAND_LWS10 {
        /// <summary>
        /// GET_ID is 0 and SET_ADIEN is 20.
        /// </summary>
        GET_ID,
        GET_CALIB_AND_MSV,
        GET_R9,
        SET_CALIB_MOISTURE0,
        SET_CALIB_MOISTURE1,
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
