/*
 * Plain data holder for one request: command code, bus and SDI-12 addresses, channel, timeout,
 * parameter and request strings, and a DataUnion list that starts empty.
 */
using System.Collections.Generic;

namespace Com.DrasaRen.SensorOneSetSDI12.Common {
    public class CommRequest {
        public int command;
        public byte slaveAddr;
        public int channel;
        public string sdi12Address;
        public int sdi12Timeout;
        public IList<DataUnion> data = new List<DataUnion>();
        public string sdi12CommandParams;
        public string sdi12RequestString;
    }
}
