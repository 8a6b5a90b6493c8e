/*
 * Data bit choices, where each value is the bit count, 7 or 8.
 */
namespace Com.DrasaRen.SensorOneSetSDI12.Common {
    /// <summary>
    /// 串口数据位
    /// </summary>
    public enum UsartDataBits {
        SER_DATABITS_7 = 7,
        SER_DATABITS_8 = 8
    }
}
