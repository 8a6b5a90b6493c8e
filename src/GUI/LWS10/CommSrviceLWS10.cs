/*
 * Runs a background loop that talks to an SDI-12 sensor over a serial port and reports each
 * exchange to listeners through the MessageSend event. Callers queue work in two shared lists.
 * AddUserRequest adds one-shot requests, taken oldest first. AddCommonRequest and
 * RemoveCommonRequest manage standing entries that are revisited in rotation whenever no user
 * request is waiting. DoWork opens the port from the DeviceCommParams given to the constructor,
 * then loops until RequestStop sets its volatile flag: pick a request, build the command text with
 * the sensor address, write it, pause, read one CR LF line, retry on timeout or wrong address, and
 * raise MessageSend with a CommResponse. Both lists are locked through their SyncRoot objects,
 * because the adding threads and the worker thread touch them concurrently.
 */
using Com.DrasaRen.SensorOneSetSDI12.Common;
using Com.DrasaRen.SensorOneSetSDI12.Properties;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;
using MessageEventArgs = Com.DrasaRen.SensorOneSetSDI12.GUI.ALS20.MessageEventArgs;

namespace Com.DrasaRen.SensorOneSetSDI12.GUI.LWS10
{
    /// <summary>
    /// CommSrvice allow for make commuinication by SDI-12 and send info back to UI(thread-safe)
    /// </summary>
    public class CommSrviceLWS10
    {
        /// <summary>
        /// Only stores the parameters and opens nothing. The port settings, retry count and SDI-12
        /// address are read from this object once, when DoWork starts, so changes to its fields
        /// later do not reach a loop that is already running.
        /// </summary>
        public CommSrviceLWS10(DeviceCommParams deviceCommParams)
        {
            this.deviceCommParams = deviceCommParams;
        }
       
        #region Comm by SDI-12

        /// <summary>
        /// Handlers receive this service as sender and a MessageEventArgs that wraps one
        /// CommResponse for each request that reached a command case in DoWork.
        /// </summary>
        public delegate void MessageEventHandler(object sender, MessageEventArgs e);
        
        // Event allow to send a respond message to UI
        public event MessageEventHandler MessageSend;


        public Thread sendthread;
        /// <summary>
        /// Set by RequestStop from the caller's thread and read by the DoWork loop on each pass;
        /// volatile makes the write visible to the worker without a lock. It is never cleared, so a
        /// later DoWork call on the same instance opens the port, fails its first loop check at
        /// once and closes the port again.
        /// </summary>
        private volatile bool _shouldStop;

        /// <summary>
        /// Given by the constructor. DoWork reads the port name, baud rate, framing, read timeout,
        /// retry count and SDI-12 address from it.
        /// </summary>
        private DeviceCommParams deviceCommParams = null;

        /// <summary>
        /// These are the requests that the user sends
        /// The priority of this kind of request is higher than that of general requests requestList 
        /// </summary>
        List<CommRequest> listUserRequest = new List<CommRequest>();

        /// <summary>
        /// These are general query requests
        /// The priority of a fixed request is lower than that of a user request requestList 
        /// 存放固定需要总读取的参数
        /// </summary>
        List<CommRequest> listCommonRequest = new List<CommRequest>();

        /// <summary>
        /// Add Command request
        /// </summary>
        /// <param name="commRequest"></param>
		public void AddUserRequest(CommRequest commRequest)
        {
            // Locks the same SyncRoot object that DoWork locks when it takes the head, so an add
            // cannot interleave with the worker's read-and-remove. Duplicates are allowed here:
            // the same command added twice is sent twice, in order of arrival.
            lock (((ICollection)listUserRequest).SyncRoot)
            {
                listUserRequest.Add(commRequest);
            }
        }

        /// <summary>
        /// Add Command request
        /// </summary>
        /// <param name="commRequest"></param>
        public void AddCommonRequest(CommRequest commRequest)
        {
            lock (((ICollection)listCommonRequest).SyncRoot)
            {
                // Entries count as duplicates by command value alone. If an entry with the same
                // command already exists, the new request is dropped and the first one stays, with
                // its own timeout and parameters. Example: the list holds GET_SN with sdi12Timeout
                // 0; adding GET_SN with sdi12Timeout 2000 leaves the list unchanged.
                IList currentCommons = listCommonRequest.Where(p => p.command == commRequest.command).ToList();
                if (currentCommons == null || currentCommons.Count == 0)
                {
                    // Appended at the end, so DoWork's rotation visits it after the entries
                    // already present.
                    listCommonRequest.Add(commRequest);
                }
            }
        }

        /// <summary>
        /// Removes the first entry whose command matches, compared by command value rather than by
        /// object reference. AddCommonRequest keeps commands unique, so that is the only such
        /// entry. Nothing happens if no entry matches. Removal shifts the later entries down one
        /// slot, so the entry DoWork's rotation index points at next can change. If the index is
        /// left past the end, DoWork resets it to 0.
        /// </summary>
        public void RemoveCommonRequest(CommRequest commRequest)
        {
            lock (((ICollection)listCommonRequest).SyncRoot)
            {
                CommRequest removeItem = null;
                CommRequest item = null;
                // Linear scan. The break stops at the first match, so at most one entry is removed
                // per call.
                for (int i = 0; i < listCommonRequest.Count; i++)
                {
                    item = listCommonRequest[i];
                    if (item.command == commRequest.command)
                    {
                        removeItem = item;
                        break;
                    }
                }

                if (removeItem != null)
                {
                    listCommonRequest.Remove(removeItem);
                }

            }

        }


        /// <summary>
        /// Raises MessageSend synchronously on the calling thread. For responses that is the thread
        /// running DoWork, so handlers run there and hold up the loop until they return. With no
        /// subscribers the response is simply dropped.
        /// </summary>
        public void OnMessageSend(Object sender, MessageEventArgs e)
        {
            if (MessageSend != null)
                MessageSend(sender, e);
        }

        /// <summary>
        /// Owns the serial port for its whole run: it opens the port, services requests until
        /// RequestStop, then closes it. Each pass handles at most one request. In the worst case a
        /// pass costs about retry count × (pause + read wait). Exceptions from constructing or
        /// opening the port, and from the parameter parsing in the calibration cases, are not
        /// caught here and leave DoWork.
        /// </summary>
        public void DoWork()
        {
            SerialPort sp = null;
            // The port name and framing come straight from deviceCommParams. An unknown name or a
            // port already in use makes Open throw before the loop starts.
            sp = new SerialPort(deviceCommParams.commPort);
            sp.BaudRate = deviceCommParams.commBaudrate;
            sp.DataBits = deviceCommParams.commDatabits;
            sp.Parity = deviceCommParams.commParity;
            sp.StopBits = deviceCommParams.commStopbits;
            // ReadTimeout, in milliseconds, bounds each ReadLine. It is also the default pause
            // before reading in GET_R9 when a request carries no timeout of its own.
            sp.ReadTimeout = deviceCommParams.commTimeout;

            ///this is important because otherwise ReadLine() dosent work properly
            sp.NewLine = "\r\n";
            ///Open Port from the once selected in the combobox
            sp.Open();

            // Trouble with UART communication
            int retryTimes = deviceCommParams.commRetryCount;
            // Position of the next common request in the rotation. It persists across passes, so
            // each common entry gets its turn even while the list changes.
            int index = 0;

            // sdi-12 address
            string sensorAddress = deviceCommParams.sdi12Address;

            // The loop checks the stop flag only between requests. A stop that arrives during a
            // retry sequence waits for that sequence and its MessageSend to finish. Example: 3
            // retries, a 1000 ms pause and a 1000 ms ReadTimeout can delay the exit by about 6 s.
            while (!_shouldStop)
            {

                CommRequest request = null;

                // User requests take priority. Under the lock the head is read and removed, so
                // each user request is sent exactly once. While any remain, common requests are
                // not polled.
                lock (((ICollection)listUserRequest).SyncRoot)
                {
                    if (listUserRequest.Count > 0)
                    {
                        request = listUserRequest[0];
                        // RemoveAt(0) shifts the rest down, which gives first-in, first-out order.
                        listUserRequest.RemoveAt(0);
                    }
                }

                if (request == null)
                {
                    // A common request is chosen only when no user request was waiting. Common
                    // entries are not removed when used, so they repeat for as long as they stay
                    // in the list.
                    lock (((ICollection)listCommonRequest).SyncRoot)
                    {
                        if (listCommonRequest.Count > 0)
                        {
                            // This check covers a list that has shrunk since the last pass, for
                            // example after RemoveCommonRequest, where the saved index would
                            // otherwise be out of range.
                            if (index >= listCommonRequest.Count) index = 0;
                            request = listCommonRequest[index++];
                            // Wrapping right after the increment keeps index on a valid slot for
                            // the next pass. Example with three entries: passes pick 0, 1 and 2;
                            // index then reaches 3 and is reset, and the next pass picks 0 again.
                            if (index >= listCommonRequest.Count) index = 0;
                        }
                    }
                }


                // Nothing is queued: wait briefly and look again.
                if (request == null)
                {
                    // The 100 ms pause avoids a busy loop. It also bounds how long a newly added
                    // request waits before the loop picks it up.
                    Thread.Sleep(100);
                    continue;
                }

                // A fresh response is built for each request. errorCode starts at -1, so it reads
                // as failed until a case records success.
                CommResponse commResponse = new CommResponse();

                commResponse.command = request.command;
                commResponse.errorCode = -1;

                string cmd = "";
                string respond = "";
                // Drops any bytes left in the receive buffer, such as a late reply to an earlier
                // request, so the first ReadLine belongs to this command. It runs once per
                // request, not before each retry.
                sp.DiscardInBuffer();

                // request.command is cast to the enum. Values without a case fall through to
                // default, which causes no serial traffic and raises no MessageSend.
                switch ((ENUM_COMMAND_LWS10)request.command)
                {
                    /*
                     * Enhanced Measurement of Temperature and Volumetric Water Content
                     */
                    case ENUM_COMMAND_LWS10.GET_R9:
                        // Example: with address "0" this builds "0R9!". WriteLine then appends the
                        // CR LF set in NewLine.
                        cmd = string.Format("{0}R9!", sensorAddress);

                        // The pause before reading is the port's ReadTimeout, unless the request
                        // carries a non-zero sdi12Timeout. Example: with ReadTimeout 1000 and
                        // sdi12Timeout 3000 the pause is 3000 ms, after which ReadLine may still
                        // wait up to 1000 ms more.
                        int timeout_SDI12 = sp.ReadTimeout;
                        if (request.sdi12Timeout != 0)
                        {
                            timeout_SDI12 = request.sdi12Timeout;
                        }

                        bool isErr = true;

                        commResponse.sdi12Request = cmd;
                        string errMsg = "";
                        // Each attempt writes the command, waits, then reads one line. A timeout
                        // or I/O error lands in the catch, and the loop tries again. A line that
                        // does not start with the sensor address is also retried, without
                        // recording an error. With retryTimes 0 or less, no attempt is made and
                        // the request is reported as failed with an empty reason.
                        for (int i = 0; i < retryTimes; i++)
                        {
                            try
                            {
                                sp.WriteLine(cmd);
                                Thread.Sleep(timeout_SDI12);
                                respond = sp.ReadLine();
                                if (respond.Length > 0)
                                {
                                    // The line is accepted only if its first character equals the
                                    // first character of the address. Example: with address "0",
                                    // the reply "0+23.4+0.251" is accepted, while a line starting
                                    // with "1" is discarded and the command is sent again.
                                    if (respond[0] == sensorAddress[0])
                                    {
                                        commResponse.sdi12Response = respond;
                                        isErr = false;
                                        break;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // Only the message of the last exception is kept. It is appended
                                // to the failure text if no attempt succeeds.
                                errMsg = ex.Message;
                            }
                        }

                        if (!isErr)
                        {
                            // Success gives code 0 and the localized OK text. The raw reply is
                            // already in sdi12Response and is passed on without parsing.
                            commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            commResponse.errorCode = 0;
                        }
                        else
                        {
                            // The failure text is the localized INFO_COMM_FAIL string followed
                            // directly by the last exception message, with no separator between
                            // them. sdi12Response stays unset.
                            commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + errMsg;
                            commResponse.errorCode = -1;
                        }
                        // One MessageSend per request, for success and for failure alike, raised
                        // on this worker thread.
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;
                    case ENUM_COMMAND_LWS10.GET_ID:
                        // Follows the same exchange as GET_R9, except that the wait before reading
                        // is a constant 1000 ms whatever sdi12Timeout holds. Example: address "0"
                        // sends "0I!".
                        cmd = string.Format("{0}I!", sensorAddress);

                        timeout_SDI12 = sp.ReadTimeout;
                        if (request.sdi12Timeout != 0)
                        {
                            timeout_SDI12 = request.sdi12Timeout;
                        }

                        isErr = true;

                        commResponse.sdi12Request = cmd;
                        errMsg = "";
                        for (int i = 0; i < retryTimes; i++)
                        {
                            try
                            {
                                sp.WriteLine(cmd);
                                Thread.Sleep(1000);
                                respond = sp.ReadLine();
                                if (respond.Length > 0)
                                {
                                    if (respond[0] == sensorAddress[0])
                                    {
                                        commResponse.sdi12Response = respond;
                                        isErr = false;
                                        break;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                errMsg = ex.Message;
                            }
                        }

                        if (!isErr)
                        {
                            commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            commResponse.errorCode = 0;
                        }
                        else
                        {
                            commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + errMsg;
                            commResponse.errorCode = -1;
                        }
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;
                    /*
                     * Calibration and Maintenance Command
                     */
                    case ENUM_COMMAND_LWS10.GET_CALIB_AND_MSV:
                        // Example: address "0" sends "0XR_MSV!". The pause is a fixed 1000 ms, and
                        // the reply is passed on unparsed in sdi12Response.
                        cmd = string.Format("{0}XR_MSV!", sensorAddress);

                        timeout_SDI12 = sp.ReadTimeout;
                        if (request.sdi12Timeout != 0)
                        {
                            timeout_SDI12 = request.sdi12Timeout;
                        }

                        isErr = true;

                        commResponse.sdi12Request = cmd;
                        errMsg = "";
                        for (int i = 0; i < retryTimes; i++)
                        {
                            try
                            {
                                sp.WriteLine(cmd);
                                Thread.Sleep(1000);
                                respond = sp.ReadLine();
                                if (respond.Length > 0)
                                {
                                    if (respond[0] == sensorAddress[0])
                                    {
                                        commResponse.sdi12Response = respond;
                                        isErr = false;
                                        break;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                errMsg = ex.Message;
                            }
                        }

                        if (!isErr)
                        {
                            commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            commResponse.errorCode = 0;
                        }
                        else
                        {
                            commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + errMsg;
                            commResponse.errorCode = -1;
                        }
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;
                    //Calibration in sand for Moisture 0 and Moisture 1.
                    //To calibrate follow the procedure below for each channel implemented. 
                    //If sensor is connected with only dielectric permittivity output, all commands won't be available. 
                    //If any of the commands below return an error of ERR = 5 and no data then that indicates that calibration is locked. 
                    //To unlock do the unlock procedure then do the calibration. 
                    case ENUM_COMMAND_LWS10.SET_CALIB_MOISTURE0:
                        // aXW_CALIBM0_e! sets raw permittivity to e for moisture channel 0 (valid values 0 to 49900)
                        string var = request.sdi12CommandParams.Trim();
                        // The parameter is trimmed, parsed as a 16-bit signed integer and printed
                        // back, which strips leading zeros and a plus sign: " 0500 " becomes
                        // "500". Text that is not a number, or lies outside -32768 to 32767,
                        // throws here. This happens outside the retry try block, so the exception
                        // leaves DoWork.
                        var = (Int16.Parse(var)).ToString();

                        // Example: address "0" with parameter "500" sends "0XW_CALIBM0_500!". The
                        // pause before reading is 500 ms.
                        cmd = string.Format("{0}XW_CALIBM0_{1}!", sensorAddress, var);

                        timeout_SDI12 = sp.ReadTimeout;
                        if (request.sdi12Timeout != 0)
                        {
                            timeout_SDI12 = request.sdi12Timeout;
                        }

                        isErr = true;

                        commResponse.sdi12Request = cmd;
                        errMsg = "";
                        for (int i = 0; i < retryTimes; i++)
                        {
                            try
                            {
                                sp.WriteLine(cmd);
                                Thread.Sleep(500);
                                respond = sp.ReadLine();
                                if (respond.Length > 0)
                                {
                                    if (respond[0] == sensorAddress[0])
                                    {
                                        commResponse.sdi12Response = respond;
                                        isErr = false;
                                        break;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                errMsg = ex.Message;
                            }
                        }

                        if (!isErr)
                        {
                            commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            commResponse.errorCode = 0;
                        }
                        else
                        {
                            commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + errMsg;
                            commResponse.errorCode = -1;
                        }

                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;

                    case ENUM_COMMAND_LWS10.SET_CALIB_MOISTURE1:
                        // aXW_CALIBM1_e! sets raw permittivity to e for moisture channel 1 (valid values 0 to 49900)
                        var = request.sdi12CommandParams.Trim();
                        // Same trim, parse and reprint step as for channel 0, with the same
                        // exception on bad text.
                        var = (Int16.Parse(var)).ToString();

                        // Only the channel digit differs from the channel 0 case. Address "0" with
                        // value 500 sends "0XW_CALIBM1_500!".
                        cmd = string.Format("{0}XW_CALIBM1_{1}!", sensorAddress, var);

                        timeout_SDI12 = sp.ReadTimeout;
                        if (request.sdi12Timeout != 0)
                        {
                            timeout_SDI12 = request.sdi12Timeout;
                        }

                        isErr = true;

                        commResponse.sdi12Request = cmd;
                        errMsg = "";
                        for (int i = 0; i < retryTimes; i++)
                        {
                            try
                            {
                                sp.WriteLine(cmd);
                                Thread.Sleep(500);
                                respond = sp.ReadLine();
                                if (respond.Length > 0)
                                {
                                    if (respond[0] == sensorAddress[0])
                                    {
                                        commResponse.sdi12Response = respond;
                                        isErr = false;
                                        break;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                errMsg = ex.Message;
                            }
                        }

                        if (!isErr)
                        {
                            commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            commResponse.errorCode = 0;
                        }
                        else
                        {
                            commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + errMsg;
                            commResponse.errorCode = -1;
                        }

                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;
                    /*
                     * Sensor Parameter Configuration and Calibration
                     */
                    //1=Fahrenheit, 2=Celsius 3=Kelvin
                    case ENUM_COMMAND_LWS10.GET_TEMPUNIT:
                        // aXR_TUNIT! gets the current Temperature Unit parameter (default value is 2=Celsius)
                        cmd = string.Format("{0}XR_TUNIT!", sensorAddress);

                        // Read commands like this take no parameter, and sdi12CommandParams is not
                        // used. The unit number arrives inside the raw reply line and is not
                        // parsed here.
                        timeout_SDI12 = sp.ReadTimeout;
                        if (request.sdi12Timeout != 0)
                        {
                            timeout_SDI12 = request.sdi12Timeout;
                        }

                        isErr = true;

                        commResponse.sdi12Request = cmd;
                        errMsg = "";
                        for (int i = 0; i < retryTimes; i++)
                        {
                            try
                            {
                                sp.WriteLine(cmd);
                                Thread.Sleep(500);
                                respond = sp.ReadLine();
                                if (respond.Length > 0)
                                {
                                    if (respond[0] == sensorAddress[0])
                                    {
                                        commResponse.sdi12Response = respond;
                                        isErr = false;
                                        break;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                errMsg = ex.Message;
                            }
                        }

                        if (!isErr)
                        {
                            commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            commResponse.errorCode = 0;
                        }
                        else
                        {
                            commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + errMsg;
                            commResponse.errorCode = -1;
                        }

                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;
                    //1=Fahrenheit, 2=Celsius 3=Kelvin
                    case ENUM_COMMAND_LWS10.SET_TEMPUNIT:
                        // aXW_TUNIT_f! sets Temperature Unit to f (valid options are 1 = Fahrenheit, 2 = Celsius, 3 = Kelvin).
                        string tunit = request.sdi12CommandParams.Trim();
                        // The unit value is only trimmed and inserted; no range check happens
                        // here. Example: "2" with address "0" gives "0XW_TUNIT_2!".
                        cmd = string.Format("{0}XW_TUNIT_{1}!", sensorAddress, tunit);

                        timeout_SDI12 = sp.ReadTimeout;
                        if (request.sdi12Timeout != 0)
                        {
                            timeout_SDI12 = request.sdi12Timeout;
                        }

                        isErr = true;

                        commResponse.sdi12Request = cmd;
                        errMsg = "";
                        for (int i = 0; i < retryTimes; i++)
                        {
                            try
                            {
                                sp.WriteLine(cmd);
                                Thread.Sleep(500);
                                respond = sp.ReadLine();
                                if (respond.Length > 0)
                                {
                                    if (respond[0] == sensorAddress[0])
                                    {
                                        commResponse.sdi12Response = respond;
                                        isErr = false;
                                        break;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                errMsg = ex.Message;
                            }
                        }

                        if (!isErr)
                        {
                            commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            commResponse.errorCode = 0;
                        }
                        else
                        {
                            commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + errMsg;
                            commResponse.errorCode = -1;
                        }

                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;
                    case ENUM_COMMAND_LWS10.GET_TEMPOFFSET:
                        // aXR_TOFFSET! gets the current raw temperature sensor offset (default value is 0)
                        cmd = string.Format("{0}XR_TOFFSET!", sensorAddress);

                        // Common read pattern with a 500 ms pause. Success only means that a line
                        // starting with the address came back, whatever the rest of it says.
                        timeout_SDI12 = sp.ReadTimeout;
                        if (request.sdi12Timeout != 0)
                        {
                            timeout_SDI12 = request.sdi12Timeout;
                        }

                        isErr = true;

                        commResponse.sdi12Request = cmd;
                        errMsg = "";
                        for (int i = 0; i < retryTimes; i++)
                        {
                            try
                            {
                                sp.WriteLine(cmd);
                                Thread.Sleep(500);
                                respond = sp.ReadLine();
                                if (respond.Length > 0)
                                {
                                    if (respond[0] == sensorAddress[0])
                                    {
                                        commResponse.sdi12Response = respond;
                                        isErr = false;
                                        break;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                errMsg = ex.Message;
                            }
                        }

                        if (!isErr)
                        {
                            commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            commResponse.errorCode = 0;
                        }
                        else
                        {
                            commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + errMsg;
                            commResponse.errorCode = -1;
                        }

                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;
                    case ENUM_COMMAND_LWS10.SET_TEMPOFFSET:
                        // aXW_TOFFSET_x! sets the raw temperature sensor offset to x (valid options: x is a two’s complement value; range [-999, +999])
                        string toff = request.sdi12CommandParams.Trim();
                        // The offset text is trimmed and inserted as given, sign included, with no
                        // numeric check here. Example: "-15" with address "0" gives
                        // "0XW_TOFFSET_-15!".
                        cmd = string.Format("{0}XW_TOFFSET_{1}!", sensorAddress, toff);

                        timeout_SDI12 = sp.ReadTimeout;
                        if (request.sdi12Timeout != 0)
                        {
                            timeout_SDI12 = request.sdi12Timeout;
                        }

                        isErr = true;

                        commResponse.sdi12Request = cmd;
                        errMsg = "";
                        for (int i = 0; i < retryTimes; i++)
                        {
                            try
                            {
                                sp.WriteLine(cmd);
                                Thread.Sleep(500);
                                respond = sp.ReadLine();
                                if (respond.Length > 0)
                                {
                                    if (respond[0] == sensorAddress[0])
                                    {
                                        commResponse.sdi12Response = respond;
                                        isErr = false;
                                        break;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                errMsg = ex.Message;
                            }
                        }

                        if (!isErr)
                        {
                            commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            commResponse.errorCode = 0;
                        }
                        else
                        {
                            commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + errMsg;
                            commResponse.errorCode = -1;
                        }

                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;
                    //1=Moisture and Soil temperature 2=Moisture and water, liquid or air temperature 3=Moisture and Atmospheric temperature 
                    //default sensor type is 1
                    case ENUM_COMMAND_LWS10.GET_SENSORTYPE:
                        // aXR_SENSORTYPE! gets the current Sensor Type parameter (valid values: 1=Moisture and Soil temperature 2=Moisture and water, liquid or air temperature 3=Moisture and Atmospheric temperature default sensor type is 1)
                        cmd = string.Format("{0}XR_SENSORTYPE!", sensorAddress);

                        timeout_SDI12 = sp.ReadTimeout;
                        if (request.sdi12Timeout != 0)
                        {
                            timeout_SDI12 = request.sdi12Timeout;
                        }

                        isErr = true;

                        commResponse.sdi12Request = cmd;
                        errMsg = "";
                        for (int i = 0; i < retryTimes; i++)
                        {
                            try
                            {
                                sp.WriteLine(cmd);
                                Thread.Sleep(500);
                                respond = sp.ReadLine();
                                if (respond.Length > 0)
                                {
                                    // Any line that starts with the address counts as success. If
                                    // the sensor answers with an error code after its address, the
                                    // request is still reported with errorCode 0.
                                    if (respond[0] == sensorAddress[0])
                                    {
                                        commResponse.sdi12Response = respond;
                                        isErr = false;
                                        break;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                errMsg = ex.Message;
                            }
                        }

                        if (!isErr)
                        {
                            commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            commResponse.errorCode = 0;
                        }
                        else
                        {
                            commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + errMsg;
                            commResponse.errorCode = -1;
                        }

                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;
                    //1=Moisture and Soil temperature 2=Moisture and water, liquid or air temperature 3=Moisture and Atmospheric temperature 
                    case ENUM_COMMAND_LWS10.SET_SENSORTYPE:
                        // aXW_SENSORTYPE _x! sets the Sensor Type parameter to x (valid options are 1=Moisture and Soil temperature 2=Moisture and water, liquid or air temperature 3=Moisture and Atmospheric temperature)
                        string sensortype = request.sdi12CommandParams.Trim();
                        // The sent text has no space before the underscore. Example: "1" with
                        // address "0" gives "0XW_SENSORTYPE_1!".
                        cmd = string.Format("{0}XW_SENSORTYPE_{1}!", sensorAddress, sensortype);


                        timeout_SDI12 = sp.ReadTimeout;
                        if (request.sdi12Timeout != 0)
                        {
                            timeout_SDI12 = request.sdi12Timeout;
                        }

                        isErr = true;

                        commResponse.sdi12Request = cmd;
                        errMsg = "";
                        for (int i = 0; i < retryTimes; i++)
                        {
                            try
                            {
                                sp.WriteLine(cmd);
                                Thread.Sleep(500);
                                respond = sp.ReadLine();
                                if (respond.Length > 0)
                                {
                                    if (respond[0] == sensorAddress[0])
                                    {
                                        commResponse.sdi12Response = respond;
                                        isErr = false;
                                        break;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                errMsg = ex.Message;
                            }
                        }

                        if (!isErr)
                        {
                            commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            commResponse.errorCode = 0;
                        }
                        else
                        {
                            commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + errMsg;
                            commResponse.errorCode = -1;
                        }

                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;
                    //0 = sensor measures both channels simultaneously, but different time from Temperature 1 = sensor measures both channels and temperature at the same time 2 = sensor measures Temperature and Moisture channel 0 only (no channel 1) 3 = sensor measures atmospheric pressure (continue RB command for custom output) 4 = sensor measures Moisture channel 0 only (no channel 1 and no Temperature)
                    // default value is 1
                    case ENUM_COMMAND_LWS10.GET_TEMPSENSOR:
                        // aXR_TSENSOR! gets the current Temp Sensor parameter (0 = sensor measures both channels simultaneously, but different time from Temperature 1 = sensor measures both channels and temperature at the same time 2 = sensor measures Temperature and Moisture channel 0 only (no channel 1) 3 = sensor measures atmospheric pressure (continue RB command for custom output) 4 = sensor measures Moisture channel 0 only (no channel 1 and no Temperature) default value is 1
                        cmd = string.Format("{0}XR_TSENSOR!", sensorAddress);

                        timeout_SDI12 = sp.ReadTimeout;
                        if (request.sdi12Timeout != 0)
                        {
                            timeout_SDI12 = request.sdi12Timeout;
                        }

                        isErr = true;

                        commResponse.sdi12Request = cmd;
                        errMsg = "";
                        for (int i = 0; i < retryTimes; i++)
                        {
                            try
                            {
                                sp.WriteLine(cmd);
                                Thread.Sleep(500);
                                // ReadLine waits up to ReadTimeout for a line ending in CR LF and
                                // returns it without that ending. A TimeoutException goes to the
                                // catch below, and the attempt is repeated.
                                respond = sp.ReadLine();
                                if (respond.Length > 0)
                                {
                                    if (respond[0] == sensorAddress[0])
                                    {
                                        commResponse.sdi12Response = respond;
                                        isErr = false;
                                        break;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                errMsg = ex.Message;
                            }
                        }

                        if (!isErr)
                        {
                            commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            commResponse.errorCode = 0;
                        }
                        else
                        {
                            commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + errMsg;
                            commResponse.errorCode = -1;
                        }

                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;
                    //0 = sensor measures both channels simultaneously, but different time from Temperature 1 = sensor measures both channels and temperature at the same time 2 = sensor measures Temperature and Moisture channel 0 only (no channel 1) 3 = sensor measures atmospheric pressure (continue RB command for custom output) 4 = sensor measures Moisture channel 0 only (no channel 1 and no Temperature)
                    case ENUM_COMMAND_LWS10.SET_TEMPSENSOR:
                        // aXW_TSENSOR_x! sets the Temp Sensor parameter to x (valid options are 0 = sensor measures both channels simultaneously, but different time from Temperature 1 = sensor measures both channels and temperature at the same time 2 = sensor measures Temperature and Moisture channel 0 only (no channel 1) 3 = sensor measures atmospheric pressure (continue RB command for custom output) 4 = sensor measures Moisture channel 0 only (no channel 1 and no Temperature)) 
                        var = request.sdi12CommandParams.Trim();
                        // Example: the parameter " 4 " is trimmed to "4", which gives
                        // "0XW_TSENSOR_4!" for address "0". No range check occurs here.
                        cmd = string.Format("{0}XW_TSENSOR_{1}!", sensorAddress, var);

                        timeout_SDI12 = sp.ReadTimeout;
                        if (request.sdi12Timeout != 0)
                        {
                            timeout_SDI12 = request.sdi12Timeout;
                        }

                        isErr = true;

                        commResponse.sdi12Request = cmd;
                        errMsg = "";
                        for (int i = 0; i < retryTimes; i++)
                        {
                            try
                            {
                                sp.WriteLine(cmd);
                                Thread.Sleep(500);
                                respond = sp.ReadLine();
                                if (respond.Length > 0)
                                {
                                    if (respond[0] == sensorAddress[0])
                                    {
                                        commResponse.sdi12Response = respond;
                                        isErr = false;
                                        break;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                errMsg = ex.Message;
                            }
                        }

                        if (!isErr)
                        {
                            commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            commResponse.errorCode = 0;
                        }
                        else
                        {
                            commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + errMsg;
                            commResponse.errorCode = -1;
                        }

                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;
                    //0 = Disables all sensor HYDRA and XC commands, except Hydra Probe II Gen 2 system commands I!, ?I! system information, C! Wake, aA! change SDI-12, aAb! command (to change address), aMC! concurrent, aM! request measure. ERR = 8 is returned when these commands are instructed. aXADIEN! will remain enabled for reset. 1 = Hydra Probe II Gen 2 enabled (default)
                    case ENUM_COMMAND_LWS10.GET_ADIEN:
                        // aXR_ADIEN! gets the current HYDRA and XC command status (default value is 1)
                        cmd = string.Format("{0}XR_ADIEN!", sensorAddress);

                        timeout_SDI12 = sp.ReadTimeout;
                        if (request.sdi12Timeout != 0)
                        {
                            timeout_SDI12 = request.sdi12Timeout;
                        }

                        isErr = true;

                        commResponse.sdi12Request = cmd;
                        errMsg = "";
                        for (int i = 0; i < retryTimes; i++)
                        {
                            try
                            {
                                // Each retry rewrites the full command and waits the same 500 ms
                                // again. Nothing else separates the attempts.
                                sp.WriteLine(cmd);
                                Thread.Sleep(500);
                                respond = sp.ReadLine();
                                if (respond.Length > 0)
                                {
                                    if (respond[0] == sensorAddress[0])
                                    {
                                        commResponse.sdi12Response = respond;
                                        isErr = false;
                                        break;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                errMsg = ex.Message;
                            }
                        }

                        if (!isErr)
                        {
                            commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            commResponse.errorCode = 0;
                        }
                        else
                        {
                            commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + errMsg;
                            commResponse.errorCode = -1;
                        }

                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;
                    //0 = Disables all sensor HYDRA and XC commands, except Hydra Probe II Gen 2 system commands I!, ?I! system information, C! Wake, aA! change SDI-12, aAb! command (to change address), aMC! concurrent, aM! request measure. ERR = 8 is returned when these commands are instructed. aXADIEN! will remain enabled for reset. 1 = Hydra Probe II Gen 2 enabled (default)
                    case ENUM_COMMAND_LWS10.SET_ADIEN:
                        // aXW_ADIEN_x! sets HYDRA and XC command status to x (x can be either a 0 or 1)
                        var = request.sdi12CommandParams.Trim();
                        // The 0 or 1 value is trimmed and inserted as given. Example: "0" with
                        // address "0" gives "0XW_ADIEN_0!".
                        cmd = string.Format("{0}XW_ADIEN_{1}!", sensorAddress, var);

                        timeout_SDI12 = sp.ReadTimeout;
                        if (request.sdi12Timeout != 0)
                        {
                            timeout_SDI12 = request.sdi12Timeout;
                        }

                        isErr = true;

                        commResponse.sdi12Request = cmd;
                        errMsg = "";
                        for (int i = 0; i < retryTimes; i++)
                        {
                            try
                            {
                                sp.WriteLine(cmd);
                                Thread.Sleep(500);
                                respond = sp.ReadLine();
                                if (respond.Length > 0)
                                {
                                    if (respond[0] == sensorAddress[0])
                                    {
                                        commResponse.sdi12Response = respond;
                                        isErr = false;
                                        break;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                errMsg = ex.Message;
                            }
                        }

                        if (!isErr)
                        {
                            commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            commResponse.errorCode = 0;
                        }
                        else
                        {
                            commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + errMsg;
                            commResponse.errorCode = -1;
                        }
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;

                    
                    //only works when XADIEN=0
                    case ENUM_COMMAND_LWS10.SET_ADDRESS:
                        // The new address comes from the request, trimmed. It is used both in the
                        // command and to match the reply.
                        var = request.sdi12CommandParams.Trim();
                        // Example: current address "0" and new address "3" send "0A3!".
                        cmd = string.Format("{0}A{1}!", sensorAddress, var);

                        timeout_SDI12 = sp.ReadTimeout;
                        if (request.sdi12Timeout != 0)
                        {
                            timeout_SDI12 = request.sdi12Timeout;
                        }

                        isErr = true;

                        commResponse.sdi12Request = cmd;
                        // The requested address is copied into the response, so the listener can
                        // see what was asked for.
                        commResponse.sdi12CommandParams = var;
                        errMsg = "";
                        for (int i = 0; i < retryTimes; i++)
                        {
                            try
                            {
                                sp.WriteLine(cmd);
                                Thread.Sleep(1000);
                                respond = sp.ReadLine();
                                if (respond.Length > 0)
                                {
                                    // The reply comes from the new address, so it is matched
                                    // against the first character of var rather than the old
                                    // address. If var is empty and a line arrives, indexing
                                    // throws, the catch records the message, and the attempt is
                                    // retried.
                                    if (respond[0] == var[0])
                                    {
                                        commResponse.sdi12Response = respond;
                                        isErr = false;
                                        // Every later command in this DoWork run uses the new
                                        // address. deviceCommParams.sdi12Address is not changed,
                                        // so a new DoWork run starts from the old value again.
                                        sensorAddress = var;
                                        break;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                errMsg = ex.Message;
                            }
                        }

                        if (!isErr)
                        {
                            commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            commResponse.errorCode = 0;
                        }
                        else
                        {
                            commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + errMsg;
                            commResponse.errorCode = -1;
                        }
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;
                    //when XADIEN = 0 only one sensor on the bus allowed
                    case ENUM_COMMAND_LWS10.GET_ADDRESS:
                        // ? SDI-12 request for address (should only have one sensor connected on bus when this is used
                        var = request.sdi12CommandParams.Trim();
                        // The query "?!" carries no address, so the parameter read above is only
                        // copied into the response.
                        cmd = string.Format("?!");

                        timeout_SDI12 = sp.ReadTimeout;
                        if (request.sdi12Timeout != 0)
                        {
                            timeout_SDI12 = request.sdi12Timeout;
                        }

                        isErr = true;

                        commResponse.sdi12Request = cmd;
                        commResponse.sdi12CommandParams = var;
                        errMsg = "";
                        for (int i = 0; i < retryTimes; i++)
                        {
                            try
                            {
                                sp.WriteLine(cmd);
                                Thread.Sleep(1000);
                                respond = sp.ReadLine();
                                if (respond.Length > 0)
                                {
                                    // Any non-empty line is accepted, because the answering
                                    // address is not known in advance. Under SDI-12 that line
                                    // begins with the sensor's address.
                                    commResponse.sdi12Response = respond;
                                    isErr = false;
                                    break;
                                }
                            }
                            catch (Exception ex)
                            {
                                errMsg = ex.Message;
                            }
                        }

                        if (!isErr)
                        {
                            commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            commResponse.errorCode = 0;
                        }
                        else
                        {
                            commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + errMsg;
                            commResponse.errorCode = -1;
                        }
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;
                    
                    
                    //0 to 65535
                    case ENUM_COMMAND_LWS10.SET_SENSORINFO:
                        // aXW_SENSORINFO_x! sets SENSORINFO parameter to extended command aXSPx from 0 to 65535
                        var = request.sdi12CommandParams.Trim();
                        // The value is trimmed and inserted without a check. Example: "100" with
                        // address "0" gives "0XW_SENSORINFO_100!". The pause is 1000 ms.
                        cmd = string.Format("{0}XW_SENSORINFO_{1}!", sensorAddress, var);

                        timeout_SDI12 = sp.ReadTimeout;
                        if (request.sdi12Timeout != 0)
                        {
                            timeout_SDI12 = request.sdi12Timeout;
                        }

                        isErr = true;

                        commResponse.sdi12Request = cmd;
                        errMsg = "";
                        for (int i = 0; i < retryTimes; i++)
                        {
                            try
                            {
                                sp.WriteLine(cmd);
                                Thread.Sleep(1000);
                                respond = sp.ReadLine();
                                if (respond.Length > 0)
                                {
                                    if (respond[0] == sensorAddress[0])
                                    {
                                        commResponse.sdi12Response = respond;
                                        isErr = false;
                                        break;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                errMsg = ex.Message;
                            }
                        }

                        if (!isErr)
                        {
                            commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            commResponse.errorCode = 0;
                        }
                        else
                        {
                            commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + errMsg;
                            commResponse.errorCode = -1;
                        }
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;
                    
                    
                    // Takes no parameter: the command text is fixed apart from the leading
                    // address. The pause before reading is 1000 ms.
                    case ENUM_COMMAND_LWS10.SET_DEBUGEABLE:
                        // aXSPwDdBg! set sensor to debug mode
                        cmd = string.Format("{0}XSPwDdBg!", sensorAddress);

                        timeout_SDI12 = sp.ReadTimeout;
                        if (request.sdi12Timeout != 0)
                        {
                            timeout_SDI12 = request.sdi12Timeout;
                        }

                        isErr = true;

                        commResponse.sdi12Request = cmd;
                        errMsg = "";
                        for (int i = 0; i < retryTimes; i++)
                        {
                            try
                            {
                                sp.WriteLine(cmd);
                                Thread.Sleep(1000);
                                respond = sp.ReadLine();
                                if (respond.Length > 0)
                                {
                                    if (respond[0] == sensorAddress[0])
                                    {
                                        commResponse.sdi12Response = respond;
                                        isErr = false;
                                        break;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                errMsg = ex.Message;
                            }
                        }

                        if (!isErr)
                        {
                            commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            commResponse.errorCode = 0;
                        }
                        else
                        {
                            commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + errMsg;
                            commResponse.errorCode = -1;
                        }
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;
                    //this is for factory use
                    case ENUM_COMMAND_LWS10.GET_SN:
                        // aXR_SN! gets the current Serial Number parameter
                        cmd = string.Format("{0}XR_SN!", sensorAddress);

                        // Common read pattern with a 500 ms pause. The reply line is passed on as
                        // received and is not parsed here.
                        timeout_SDI12 = sp.ReadTimeout;
                        if (request.sdi12Timeout != 0)
                        {
                            timeout_SDI12 = request.sdi12Timeout;
                        }

                        isErr = true;

                        commResponse.sdi12Request = cmd;
                        errMsg = "";
                        for (int i = 0; i < retryTimes; i++)
                        {
                            try
                            {
                                sp.WriteLine(cmd);
                                Thread.Sleep(500);
                                respond = sp.ReadLine();
                                if (respond.Length > 0)
                                {
                                    if (respond[0] == sensorAddress[0])
                                    {
                                        commResponse.sdi12Response = respond;
                                        isErr = false;
                                        break;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                errMsg = ex.Message;
                            }
                        }

                        if (!isErr)
                        {
                            commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            commResponse.errorCode = 0;
                        }
                        else
                        {
                            commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + errMsg;
                            commResponse.errorCode = -1;
                        }

                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;
                    case ENUM_COMMAND_LWS10.SET_SN:
                        // aXW_SN_x! sets SN parameter to x
                        string xx = request.sdi12CommandParams;
                        
                        // Unlike the other set cases, the parameter is not trimmed, so spaces
                        // around it reach the sensor. Example: "A12" with address "0" gives
                        // "0XW_SN_A12!".
                        cmd = string.Format("{0}XW_SN_{1}!", sensorAddress, xx);

                        timeout_SDI12 = sp.ReadTimeout;
                        if (request.sdi12Timeout != 0)
                        {
                            timeout_SDI12 = request.sdi12Timeout;
                        }

                        isErr = true;

                        commResponse.sdi12Request = cmd;
                        errMsg = "";
                        for (int i = 0; i < retryTimes; i++)
                        {
                            try
                            {
                                sp.WriteLine(cmd);
                                Thread.Sleep(500);
                                respond = sp.ReadLine();
                                if (respond.Length > 0)
                                {
                                    if (respond[0] == sensorAddress[0])
                                    {
                                        commResponse.sdi12Response = respond;
                                        isErr = false;
                                        break;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                errMsg = ex.Message;
                            }
                        }

                        if (!isErr)
                        {
                            commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            commResponse.errorCode = 0;
                        }
                        else
                        {
                            commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + errMsg;
                            commResponse.errorCode = -1;
                        }

                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;
                    // Commands without a case are skipped without a trace: no serial traffic, no
                    // MessageSend, and the loop moves on to the next request.
                    default:
                        // Do nothing
                        break;
                }
            }
            // Reached only after RequestStop has been observed. Closing the port here frees it so
            // it can be opened again.
            sp.Close();
        }

        /// <summary>
        /// Only sets the flag. It does not wait, interrupt a pending sleep or read, or close the
        /// port. When idle, DoWork notices the flag within about 100 ms; otherwise it does so after
        /// the current request finishes.
        /// </summary>
        public void RequestStop()
        {
            _shouldStop = true;
        }
        #endregion

    }
}
