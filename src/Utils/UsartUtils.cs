using System;
using System.IO.Ports;

namespace Com.DrasaRen.SensorOneSetSDI12.Utils
{
    public class UsartUtils
    {
        public static String[] GetAvaiablePorts()
        {
            String[] allPorts = SerialPort.GetPortNames();
            return allPorts;
        }

        /// <summary>
        /// Tests whether port is in use
        /// </summary>
        /// <param name="port">string of port number to test whether it is available</param>
        /// <returns>Boolean value which is true when port is open i.e. in use</returns>
        public static Boolean IsPortInUse(String port)
        {
            Boolean inUse = false;
            SerialPort s = new SerialPort(port);
            try
            {
                // Opening is the probe; any exception here, not only access denial, is reported as
                // in use.
                s.Open();
                // Close at once so the check itself does not keep the port.
                s.Close();
                inUse = false;
            }
            catch (Exception)
            {
                inUse = true;
            }
            return inUse;
        }
    }
}
