/*
 * Stop bit choices whose values 1 and 2 equal the bit count and match System.IO.Ports.StopBits.
 */
namespace Com.DrasaRen.SensorOneSetSDI12.Common {
    /// <summary>
    /// 串口停止位
    /// </summary>
    public enum UsartStopBits {
        SER_STOPBITS_1 = 1,
        SER_STOPBITS_2 = 2
    }
}
