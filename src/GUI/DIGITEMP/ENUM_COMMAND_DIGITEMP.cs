/*
 * Command codes for DIGITEMP, numbered implicitly in declaration order.
 */
namespace Com.DrasaRen.SensorOneSetSDI12.GUI.DIGITEMP {
    public enum ENUM_COMMAND_DIGITEMP {
        /// <summary>
        /// GET_MSV is 0 and SET_TEMPSENSOR is 16.
        /// </summary>
        GET_MSV,
        GET_R0,
        GET_ADDRESS,
        SET_ADDRESS,
        GET_TEMPUNIT,
        SET_TEMPUNIT,
        GET_TEMPCALIB,
        SET_TEMPCALIB,
        GET_SN,
        SET_SN,
        SET_DEBUGEABLE,
        SET_SENSORINFO,
        GET_SENSORINFO,
        GET_SENSORTYPE,
        SET_SENSORTYPE,
        GET_TEMPSENSOR,
        SET_TEMPSENSOR,
    }
}
