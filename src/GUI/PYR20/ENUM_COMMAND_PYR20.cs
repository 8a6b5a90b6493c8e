/*
 * Command codes for PYR20, numbered implicitly in declaration order, so inserting a member shifts
 * later codes.
 */
namespace Com.DrasaRen.SensorOneSetSDI12.GUI.PYR20 {
    public enum ENUM_COMMAND_PYR20 {
        /// <summary>
        /// GET_ID is 0 and SET_ADIEN is 22.
        /// </summary>
        GET_ID,
        GET_CALIB_AND_MSV,
        GET_R9,
        SET_CALIB_PAD0,
        SET_CALIB_PAD1,
        SET_CALIB_PVL0,
        SET_CALIB_PVL1,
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
