/*
 * Protocol choices, with SDI-12 as the only member and value 0.
 */
namespace Com.DrasaRen.SensorOneSetSDI12.Common {
    /// <summary>
    /// 串口协议
    /// </summary>
    public enum UsartProtocol {
        SER_PROTOCOL_SDI12 = 0x00
    }
}
