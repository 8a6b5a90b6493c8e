/*
 * Holds one device's serial settings and SDI-12 address. Stop bits and parity use the
 * System.IO.Ports enums, while the other settings stay plain numbers or strings.
 */
using System;
using System.IO.Ports;

namespace Com.DrasaRen.SensorOneSetSDI12.Common {
    /// <summary>
    /// 设备通讯参数
    /// </summary>
    public class DeviceCommParams {
        public String deviceName;
        public string sdi12Address;
        public int commProtocol;
        public int commTimeout;
        public int commRetryCount;
        public String commPort;
        public int commDatabits;
        public StopBits commStopbits;
        public Parity commParity;
        public Int32 commBaudrate;
    }
}
