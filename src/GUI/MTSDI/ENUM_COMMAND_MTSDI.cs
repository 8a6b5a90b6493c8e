/*
 * Command codes for MTSDI. Members take implicit values in declaration order, except that
 * GET_TEMPSENSOR is set explicitly.
 */
namespace Com.DrasaRen.SensorOneSetSDI12.GUI.MTSDI {
    public enum ENUM_COMMAND_MTSDI {
        /// <summary>
        /// GET_ID is 0 and the implicit numbering runs to SET_DEBUGEABLE at 25.
        /// </summary>
        GET_ID,
        GET_MEASVALUE,
        GET_0XGMA,
        SET_ENGCALIBAIR,
        SET_ENGCALIBWATER,
        GET_TEMPUNIT,
        SET_TEMPUNIT,
        GET_TEMPCALIB,
        SET_TEMPCALIB,
        GET_SENSORTYPE,
        SET_SENSORTYPE,
        GET_EPUDFCALIBMETHOD,
        SET_EPUDFCALIBMETHOD,
        GET_EPUDFCALIBDIVRAWAD,
        SET_EPUDFCALIBDIVRAWAD,
        GET_EPUDFCALIBCOFF,
        SET_EPUDFCALIBCOFF,
        GET_ADDRESS,
        SET_ADDRESS,
        SET_PRODINFO,
        SET_ENGCALIBEC0,
        SET_ENGCALIBEC1,
        SET_ECTEMPCOMPENSATE,
        GET_ECTEMPCOMPENSATE,
        GET_0XGEA,
        SET_DEBUGEABLE,
        /// <summary>
        /// The explicit 32 leaves 26 to 31 unused, and the members after it continue from 33, so
        /// SET_ECVWCCOMPCOFF is 41.
        /// </summary>
        GET_TEMPSENSOR=32,
        SET_TEMPSENSOR,
        SET_ENGCALIBEC0_DIRECTVALUE,
        SET_ENGCALIBEC1_DIRECTVALUE,
        GET_ECVWCCOMPEN,
        SET_ECVWCCOMPEN,
        GET_ECVWCCOMPDIVEC,
        SET_ECVWCCOMPDIVEC,
        GET_ECVWCCOMPCOFF,
        SET_ECVWCCOMPCOFF,
    }
}
