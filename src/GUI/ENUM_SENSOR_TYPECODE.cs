/*
 * Sensor type codes with implicit values in declaration order, so reordering members changes the
 * code of every member after the change.
 */
namespace Com.DrasaRen.SensorOneSetSDI12.GUI {
    public enum ENUM_SENSOR_TYPECODE {
        /// <summary>
        /// SENSOR_TYPECODE_MT10A is 0 and SENSOR_TYPECODE_DigiGasOX is 16.
        /// </summary>
        SENSOR_TYPECODE_MT10A,
        SENSOR_TYPECODE_MT10B,
        SENSOR_TYPECODE_MT20A,
        SENSOR_TYPECODE_MT20B,
        SENSOR_TYPECODE_MT21A,
        SENSOR_TYPECODE_MT21B,
        SENSOR_TYPECODE_MT22A,
        SENSOR_TYPECODE_MT22B,
        SENSOR_TYPECODE_SlabSense,
        SENSOR_TYPECODE_DigiTEMP,
        SENSOR_TYPECODE_DigiTH,
        SENSOR_TYPECODE_DigiTHP_GEN2,
        SENSOR_TYPECODE_LWS10,
        SENSOR_TYPECODE_PYR20,
        SENSOR_TYPECODE_ALS20,
        SENSOR_TYPECODE_DigiGasCD,
        SENSOR_TYPECODE_DigiGasOX,
    }
}
