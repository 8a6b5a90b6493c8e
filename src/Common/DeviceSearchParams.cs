/*
 * Describes a search: an address range from modbusAddressFrom to modbusAddressTo, one timeout and
 * retry count, and lists of candidate ports and line settings, each starting empty. The lists are
 * non-generic, so element types are not checked.
 */
using System.Collections.Generic;
using System.IO.Ports;
using System.Collections;

namespace Com.DrasaRen.SensorOneSetSDI12.Common {
    /// <summary>
    /// 设备搜索参数
    /// </summary>
    public class DeviceSearchParams {
        public int modbusAddressFrom;
        public int modbusAddressTo;
        public int commTimeout;
        public int commRetryCount;
        public IList commPort = new ArrayList();
        public IList commProtocol = new ArrayList();
        public IList commDatabits = new ArrayList();
        public IList commStopbits = new ArrayList();
        public IList commParity = new ArrayList();
        public IList commBaudrate = new ArrayList();
    }
}
