/*
 * Command codes for DigiGasCD. Values are implicit and follow declaration order, so adding or
 * moving a member changes the codes after it.
 */
namespace Com.DrasaRen.SensorOneSetSDI12.GUI.DigiGasCD {
    public enum ENUM_COMMAND_DigiGasCD {
        /// <summary>
        /// GET_ID is 0 and SET_ADIEN is 29.
        /// </summary>
        GET_ID,
        GET_R9,
        GET_TEMPUNIT,
        SET_TEMPUNIT,
        GET_TEMPOFFSET,
        SET_TEMPOFFSET,
        GET_HUMIOFFSET,
        SET_HUMIOFFSET,
        GET_CO2OFFSET,
        SET_CO2OFFSET,
        GET_WUT,
        SET_WUT,
        GET_AUTOCALIB,
        SET_AUTOCALIB,
        SET_FORCECALIB,
        SET_FORCECALIBEX,
        SET_RESETCALIB,
        SET_RESETCALIBEX,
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
