/*
 * Parity choices whose values 0, 1 and 2 match System.IO.Ports.Parity None, Odd and Even.
 */
namespace Com.DrasaRen.SensorOneSetSDI12.Common {
    /// <summary>
    /// 串口校验
    /// </summary>
    public enum UsartParity {
        SER_PARITY_NONE = 0,
        SER_PARITY_EVEN = 2,
        SER_PARITY_ODD = 1
    }
}
