/*
 * Plain data holder for one reply: error code and text, the echoed command and addresses, the
 * SDI-12 request, response, timeout and parameters, and a DataUnion list that starts empty.
 */
using System.Collections.Generic;

namespace Com.DrasaRen.SensorOneSetSDI12.Common {
    public class CommResponse {
        public int errorCode;
        public string errorText;
        public int command;
        public int slaveAddr;
        public IList<DataUnion> data = new List<DataUnion>();
        public string sdi12Address;
        public string sdi12Request;
        public string sdi12Response;
        public int sdi12Timeout;
        public string sdi12CommandParams;
    }
}
