/*
 * Command codes for DIGITHP, numbered implicitly in declaration order.
 */
namespace Com.DrasaRen.SensorOneSetSDI12.GUI.DIGITHP {
    public enum ENUM_COMMAND_DIGITHP {
        /// <summary>
        /// GET_R6 is 0 and SET_ADIEN is 13.
        /// </summary>
        GET_R6,
        GET_ADDRESS,
        SET_ADDRESS,
        GET_TEMPUNIT,
        SET_TEMPUNIT,
        GET_SN,
        SET_SN,
        SET_DEBUGEABLE,
        SET_SENSORINFO,
        GET_SENSORINFO,
        GET_SENSORTYPE,
        SET_SENSORTYPE,
        GET_ADIEN,
        SET_ADIEN,
    }
}
