/*
 * Command codes for DigiGasOX, with implicit values that follow declaration order, so moving a
 * member renumbers the ones after it.
 */
namespace Com.DrasaRen.SensorOneSetSDI12.GUI.DigiGasOX {
    public enum ENUM_COMMAND_DigiGasOX {
        /// <summary>
        /// GET_ID is 0 and SET_ADIEN is 23.
        /// </summary>
        GET_ID,
        GET_R9,
        GET_TEMPUNIT,
        SET_TEMPUNIT,
        GET_TEMPOFFSET,
        SET_TEMPOFFSET,
        GET_O2OFFSET,
        SET_O2OFFSET,
        GET_BAROOFFSET,
        SET_BAROOFFSET,
        GET_WUT,
        SET_WUT,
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
