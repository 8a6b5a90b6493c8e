/*
 * Runs one worker loop that talks to a single sensor over a serial port with SDI-12 style text
 * commands. Each pass takes one queued request, sends the matching command string with retries,
 * and raises MessageSend with a CommResponse. Other threads add work in two ways: AddUserRequest
 * queues a request that runs once and is dropped, while AddCommonRequest lists a request that is
 * cycled round-robin until RemoveCommonRequest takes it out. DoWork opens the port and, on every
 * pass, serves a waiting user request before any common one, stopping only after RequestStop sets
 * the flag. Both lists are shared across threads behind their own SyncRoot locks, and the sensor
 * address is a local copy inside DoWork that a successful SET_ADDRESS replaces.
 */
using Com.DrasaRen.SensorOneSetSDI12.Common;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;

namespace Com.DrasaRen.SensorOneSetSDI12.GUI.ALS20
{
    /// <summary>
    /// DoWork is meant to run as the body of a worker thread: it blocks until RequestStop is
    /// called, and every sensor exchange sleeps and then waits on the port. The constructor only
    /// stores settings; nothing touches the port until DoWork starts.
    /// </summary>
    public class CommSrviceALS20
    {
        public Thread sendthread;
        /// <summary>
        /// Written by RequestStop on another thread and read by the DoWork loop. Volatile makes
        /// that write visible to the loop without a lock. The loop checks the flag only between
        /// requests, never in the middle of a retry sequence.
        /// </summary>
        volatile bool _shouldStop;
        /// <summary>
        /// Port settings, retry count and starting sensor address. DoWork copies these into the
        /// port and into locals once, when it starts, so changes made to this object afterwards do
        /// not reach a loop that is already running.
        /// </summary>
        DeviceCommParams deviceCommParams = null;
        /// <summary>
        /// One-shot requests, served oldest first. DoWork removes each one the moment it takes it,
        /// so every queued user request is sent exactly once, duplicates included.
        /// </summary>
        List<CommRequest> listUserRequest = new List<CommRequest>();
        /// <summary>
        /// Recurring requests. When added through AddCommonRequest, there is at most one entry per
        /// command. DoWork leaves entries in place and steps through them whenever no user request
        /// is waiting, so each entry is sent again and again until removed.
        /// </summary>
        List<CommRequest> listCommonRequest = new List<CommRequest>();

        /// <summary>
        /// Only keeps the parameters object; the serial port is created and opened later, inside
        /// DoWork.
        /// </summary>
        public CommSrviceALS20(DeviceCommParams deviceCommParams)
        {
            this.deviceCommParams = deviceCommParams;
        }

        /// <summary>
        /// Appends under the list's SyncRoot, the same lock DoWork takes to dequeue, so this can be
        /// called from any thread while the loop runs. No duplicate check is made: queuing the same
        /// command twice sends it twice, in order.
        /// </summary>
        public void AddUserRequest(CommRequest commRequest)
        {
            lock (((ICollection)listUserRequest).SyncRoot)
            {
                listUserRequest.Add(commRequest);
            }
        }

        /// <summary>
        /// Requests are matched on command only. If an entry with the same command already exists,
        /// the new request is dropped along with its parameters and sdi12Timeout, and the older
        /// entry keeps being polled. Example: adding GET_R9 twice, the second time with a different
        /// timeout, leaves the first GET_R9 and its timeout in place.
        /// </summary>
        public void AddCommonRequest(CommRequest commRequest)
        {
            lock (((ICollection)listCommonRequest).SyncRoot)
            {
                IList<CommRequest> existedRequest = listCommonRequest.Where(p => p.command == commRequest.command).ToList();

                //异步命令请求首先需要判断此请求是否存在，如果存在则不进行任何操作，确保新的请求继续送出并返回
                if (existedRequest == null || existedRequest.Count == 0)
                {
                    // Appended at the end, so the new command joins the rotation after the entries
                    // already listed.
                    listCommonRequest.Add(commRequest);
                }
                
            }
        }

        /// <summary>
        /// Matches by command, not by object reference, so any request carrying the same command
        /// removes the listed entry. Only the first match is removed, and nothing happens when no
        /// entry matches. DoWork's rotation pointer is not touched here; DoWork range-checks it on
        /// its next pass.
        /// </summary>
        public void RemoveCommonRequest(CommRequest commRequest)
        {
            lock (((ICollection)listCommonRequest).SyncRoot)
            {
                CommRequest oneRequest = null;
                CommRequest aRequest = null;
                for (int i = 0; i < listCommonRequest.Count; i++)
                {
                    aRequest = listCommonRequest[i];
                    if (aRequest.command == commRequest.command)
                    {
                        oneRequest = aRequest;
                        break;
                    }
                }
                if (oneRequest != null)
                {
                    listCommonRequest.Remove(oneRequest);
                }
            }
        }

        /// <summary>
        /// Handlers receive the service as sender and a MessageEventArgs wrapping the CommResponse
        /// built for one request.
        /// </summary>
        public delegate void MessageEventHandler(object sender, MessageEventArgs e);

        /// <summary>
        /// Raised once for every request that reaches a case in DoWork's switch, on success and on
        /// failure. Each response carries the command, the exact string sent, any accepted reply
        /// line, and the result code and text.
        /// </summary>
        public event MessageEventHandler MessageSend;

        /// <summary>
        /// Calls the handlers synchronously on the calling thread; for responses that is the thread
        /// running DoWork. A handler that touches UI objects therefore runs off the UI thread, and
        /// a slow handler delays the next serial exchange.
        /// </summary>
        public void OnMessageSend(object sender, MessageEventArgs e)
        {
            if (MessageSend != null)
                MessageSend(sender, e);
        }

        /// <summary>
        /// Opens the port with the stored settings, then loops: it picks one request, sends its
        /// command up to RetryCount times and raises MessageSend, until the stop flag is set.
        /// Requests are strictly serialized; only one command is ever outstanding on the line.
        /// </summary>
        public void DoWork()
        {
            SerialPort port = null;
            port = new SerialPort(deviceCommParams.commPort);
            port.BaudRate = deviceCommParams.commBaudrate;
            port.DataBits = deviceCommParams.commDatabits;
            port.Parity = deviceCommParams.commParity;
            port.StopBits = deviceCommParams.commStopbits;
            port.ReadTimeout = deviceCommParams.commTimeout;
            // WriteLine appends CR LF to every command, and ReadLine returns one reply with that
            // CR LF stripped. This is why replies can be tested by their first character.
            port.NewLine = "\r\n";
            // Open runs before the loop and outside any try block. If the port is missing or
            // already in use, the exception leaves DoWork before any request is served.
            port.Open();
            // Number of attempts per request, shared by every command. With a value of 0 or less,
            // no send loop runs at all, so every request reports INFO_COMM_FAIL with no exception
            // text after it.
            int RetryCount = deviceCommParams.commRetryCount;
            // Index of the next common request to run. It is kept across passes so polling rotates
            // through the list instead of always repeating the first entry.
            int commonReqPointer = 0;
            //sensor address
            string Address = deviceCommParams.sdi12Address;
            // Each pass serves at most one request. Address, the prefix of every addressed command
            // below, starts as the configured address and can be replaced by a successful
            // SET_ADDRESS for the rest of this loop.
            while (!_shouldStop)
            {
                CommRequest myRequest = null;
                //first do the user request
                lock (((ICollection)listUserRequest).SyncRoot)
                {
                    // User requests take priority: whenever one is waiting, it is taken before any
                    // common request. A steady stream of user requests therefore pauses the
                    // polling of common requests until the user queue is empty.
                    if (listUserRequest.Count > 0)
                    {
                        // Taken from the front and removed while the lock is held, so no other
                        // thread can observe it half-dequeued. The lock is released before any
                        // serial I/O starts, so AddUserRequest never waits on a slow exchange.
                        myRequest = listUserRequest[0];
                        listUserRequest.RemoveAt(0);
                    }
                }

                //user request do,or to do the common request
                if (myRequest == null)
                {
                    // Common requests stay in the list after they run; only the pointer moves. The
                    // lock is held just long enough to pick an entry.
                    lock (((ICollection)listCommonRequest).SyncRoot)
                    {
                        if (listCommonRequest.Count > 0)
                        {
                            // Covers the list having shrunk through RemoveCommonRequest since the
                            // last pass; an out-of-range pointer restarts at the first entry.
                            // Example: with entries A, B, C and the pointer at 2, removing A
                            // leaves two entries, so the pointer wraps to 0 and B runs next.
                            if (commonReqPointer >= listCommonRequest.Count)
                            {
                                commonReqPointer = 0;
                            }
                            // Worked rotation with three entries: the pointer goes 0, 1, 2. Taking
                            // entry 2 makes it 3, which the check below wraps back to 0, so the
                            // entries run 0, 1, 2, 0, 1, 2. With a single entry, the pointer
                            // returns to 0 after every pass.
                            myRequest = listCommonRequest[commonReqPointer++];
                            if (!(commonReqPointer < listCommonRequest.Count))
                            {
                                commonReqPointer = 0;
                            }
                        }
                    }
                }

                // Nothing is queued: wait briefly and look again.
                if (myRequest == null)
                {
                    // Polls every 100 ms while both lists are empty. The stop flag is checked
                    // again after each sleep, so an idle loop stops within about 100 ms of
                    // RequestStop.
                    Thread.Sleep(100);
                    continue;
                }

                //here do request
                CommResponse aResponse = new CommResponse();
                // The response echoes the numeric command so listeners can tell replies apart.
                // errorCode starts at -1 and is set to 0 only once an accepted reply line has been
                // read.
                aResponse.command = myRequest.command;
                aResponse.errorCode = -1;
                String rStr = "";
                // Holds the latest line read. A rejected line from an earlier attempt may remain
                // here, but only an accepted line is ever copied into the response.
                String aStr = "";
                // Drops any bytes still buffered from earlier traffic, such as a late reply to a
                // previous command. Without this, ReadLine could return that stale line instead of
                // the answer to the command about to be sent.
                port.DiscardInBuffer();
                // Each case builds one command string, sends it up to RetryCount times and raises
                // MessageSend exactly once. A command value with no case here sends nothing and
                // raises no event. As a user request it is simply consumed; as a common request it
                // is picked again on later passes.
                switch ((ENUM_COMMAND_ALS20)myRequest.command)
                {
                    // Sends the address followed by R9!, for example 0R9! for address 0. In
                    // SDI-12, the aR0! to aR9! commands ask the sensor for continuous measurement
                    // values.
                    case ENUM_COMMAND_ALS20.GET_R9:
                        rStr = String.Format("{0}R9!", Address);
                        // The wait before reading comes from the request's sdi12Timeout when it is
                        // nonzero, otherwise from the port ReadTimeout. Example: sdi12Timeout 0
                        // with ReadTimeout 2000 gives a 2000 ms sleep, after which ReadLine may
                        // wait up to another 2000 ms.
                        int myCommTimeout = port.ReadTimeout;
                        if (myRequest.sdi12Timeout != 0)
                        {
                            myCommTimeout = myRequest.sdi12Timeout;
                        }

                        // Stays true unless some attempt reads an accepted line. After the loop,
                        // it alone decides between the OK and FAIL results.
                        bool commFail = true;
                        aResponse.sdi12Request = rStr;

                        // Keeps only the message of the most recent exception. An attempt that
                        // reads a wrong line does not clear it, so the failure text may describe
                        // an earlier attempt rather than the last one.
                        string exceptionString = "";
                        for (int i = 0; i < RetryCount; i++)
                        {
                            try
                            {
                                // Each retry re-sends the full command. The following sleep gives
                                // the sensor time to answer before the line is read.
                                port.WriteLine(rStr);
                                Thread.Sleep(myCommTimeout);
                                // ReadLine throws a TimeoutException when no complete CR LF
                                // terminated line arrives within ReadTimeout. The catch below
                                // records the message, and the next attempt starts immediately.
                                aStr = port.ReadLine();



                                // Accepts the line only when its first character equals the first
                                // character of the address; for address 0, a reply such as 0+12.3
                                // is accepted. A line led by another address, or stray text, is
                                // ignored and the loop tries again.
                                if (aStr.Length > 0 && aStr[0] == Address[0])
                                {
                                    aResponse.sdi12Response = aStr;
                                    commFail = false;
                                    break;
                                }
                            }
                            catch (Exception e)
                            {
                                exceptionString = e.Message;
                            }
                        }
                        if (!commFail)
                        {
                            // Result text comes from the ResourcesMTSeries resources. On failure,
                            // the last exception message is appended directly to the localized
                            // text, with no separator added.
                            aResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            aResponse.errorCode = 0;
                        }
                        else
                        {
                            aResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + exceptionString;
                            aResponse.errorCode = -1;
                        }
                        // Raised on success and on failure alike, so every handled request
                        // produces exactly one response event.
                        OnMessageSend(this, new MessageEventArgs(aResponse));
                        break;
                    // Sends aI!, the SDI-12 send-identification command; for example 0I! for
                    // address 0.
                    case ENUM_COMMAND_ALS20.GET_ID:
                        rStr = String.Format("{0}I!", Address);
                        int myCommTimeout_GETID = port.ReadTimeout;
                        if (myRequest.sdi12Timeout != 0)
                        {
                            myCommTimeout_GETID = myRequest.sdi12Timeout;
                        }

                        bool commFail_GETID = true;
                        aResponse.sdi12Request = rStr;

                        string exceptionString_GETID = "";
                        for (int i = 0; i < RetryCount; i++)
                        {
                            try
                            {
                                port.WriteLine(rStr);
                                // Waits a fixed 1000 ms before reading, whatever the request's
                                // sdi12Timeout holds.
                                Thread.Sleep(1000);
                                aStr = port.ReadLine();
                                // Uses the same acceptance rule as GET_R9: the reply's first
                                // character must equal the address's first character.
                                if (aStr.Length > 0 && aStr[0] == Address[0])
                                {
                                    aResponse.sdi12Response = aStr;
                                    commFail_GETID = false;
                                    break;
                                }
                            }
                            catch (Exception e)
                            {
                                exceptionString_GETID = e.Message;
                            }
                        }
                        if (!commFail_GETID)
                        {
                            aResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            aResponse.errorCode = 0;
                        }
                        else
                        {
                            // A failure here after three timeouts reports only the message of the
                            // third timeout.
                            aResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + exceptionString_GETID;
                            aResponse.errorCode = -1;
                        }
                        OnMessageSend(this, new MessageEventArgs(aResponse));
                        break;
                    // Sends the extended read command XR_MSV; for example 0XR_MSV! for address 0.
                    // Extended SDI-12 commands begin with X right after the address.
                    case ENUM_COMMAND_ALS20.GET_CALIB_AND_MSV:
                        rStr = String.Format("{0}XR_MSV!", Address);
                        int myCommTimeout_GCm = port.ReadTimeout;
                        if (myRequest.sdi12Timeout != 0)
                        {
                            myCommTimeout_GCm = myRequest.sdi12Timeout;
                        }

                        bool commFail_GCm = true;
                        aResponse.sdi12Request = rStr;

                        string exceptionString_GCm = "";
                        for (int i = 0; i < RetryCount; i++)
                        {
                            try
                            {
                                port.WriteLine(rStr);
                                // Waits 1500 ms, the longest fixed wait in this switch, before
                                // reading the reply.
                                Thread.Sleep(1500);
                                aStr = port.ReadLine();
                                if (aStr.Length > 0 && aStr[0] == Address[0])
                                {
                                    // The whole reply line is stored unparsed; splitting it into
                                    // values is left to the MessageSend handlers.
                                    aResponse.sdi12Response = aStr;
                                    commFail_GCm = false;
                                    break;
                                }
                            }
                            catch (Exception e)
                            {
                                exceptionString_GCm = e.Message;
                            }
                        }
                        if (!commFail_GCm)
                        {
                            aResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            aResponse.errorCode = 0;
                        }
                        else
                        {
                            aResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + exceptionString_GCm;
                            aResponse.errorCode = -1;
                        }
                        OnMessageSend(this, new MessageEventArgs(aResponse));
                        break;

                    case ENUM_COMMAND_ALS20.SET_CALIB_LAD0:
                        // The parameter text is trimmed, then passed through short.Parse and back
                        // to text, which normalises it. Example: ' 007 ' becomes 7 and -05 becomes
                        // -5, so address 0 gives 0XW_CALIBLAD0_7!.
                        string ALS_SENSOR_CALIBLADSTR0 = myRequest.sdi12CommandParams.Trim();
                        // Callers must supply a whole number in -32768..32767. Anything else makes
                        // short.Parse throw here, before the retry loop and outside its try block,
                        // so nothing in this loop catches it.
                        ALS_SENSOR_CALIBLADSTR0 = short.Parse(ALS_SENSOR_CALIBLADSTR0).ToString();
                        rStr = String.Format("{0}XW_CALIBLAD0_{1}!", Address, ALS_SENSOR_CALIBLADSTR0);
                        int myCommTimeout_SCLAD0 = port.ReadTimeout;
                        if (myRequest.sdi12Timeout != 0)
                        {
                            myCommTimeout_SCLAD0 = myRequest.sdi12Timeout;
                        }

                        bool commFail_SCLAD0 = true;
                        aResponse.sdi12Request = rStr;

                        string exceptionString_SCLAD0 = "";
                        for (int i = 0; i < RetryCount; i++)
                        {
                            try
                            {
                                port.WriteLine(rStr);
                                // Fixed 1000 ms wait before reading the acknowledgement.
                                Thread.Sleep(1000);
                                aStr = port.ReadLine();
                                if (aStr.Length > 0 && aStr[0] == Address[0])
                                {
                                    // A write counts as done once any line led by the address
                                    // comes back. The code does not check whether the sensor
                                    // stored the value; the line is passed on for handlers to
                                    // inspect.
                                    aResponse.sdi12Response = aStr;
                                    commFail_SCLAD0 = false;
                                    break;
                                }
                            }
                            catch (Exception e)
                            {
                                exceptionString_SCLAD0 = e.Message;
                            }
                        }
                        if (!commFail_SCLAD0)
                        {
                            aResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            aResponse.errorCode = 0;
                        }
                        else
                        {
                            aResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + exceptionString_SCLAD0;
                            aResponse.errorCode = -1;
                        }
                        OnMessageSend(this, new MessageEventArgs(aResponse));
                        break;

                    case ENUM_COMMAND_ALS20.SET_CALIB_LAD1:
                        // Same handling as SET_CALIB_LAD0, but with the XW_CALIBLAD1_ prefix.
                        string ALS_SENSOR_CALIBLADSTR1 = myRequest.sdi12CommandParams.Trim();
                        // Same short-range precondition: +250 parses and is sent as 250, giving
                        // 0XW_CALIBLAD1_250! for address 0, while 40000 overflows short and
                        // throws.
                        ALS_SENSOR_CALIBLADSTR1 = short.Parse(ALS_SENSOR_CALIBLADSTR1).ToString();
                        rStr = String.Format("{0}XW_CALIBLAD1_{1}!", Address, ALS_SENSOR_CALIBLADSTR1);
                        int myCommTimeout_SCLAD1 = port.ReadTimeout;
                        if (myRequest.sdi12Timeout != 0)
                        {
                            myCommTimeout_SCLAD1 = myRequest.sdi12Timeout;
                        }

                        bool commFail_SCLAD1 = true;
                        aResponse.sdi12Request = rStr;

                        string exceptionString_SCLAD1 = "";
                        for (int i = 0; i < RetryCount; i++)
                        {
                            try
                            {
                                port.WriteLine(rStr);
                                // Fixed 1000 ms wait, the same as the other calibration writes.
                                Thread.Sleep(1000);
                                aStr = port.ReadLine();
                                if (aStr.Length > 0 && aStr[0] == Address[0])
                                {
                                    aResponse.sdi12Response = aStr;
                                    commFail_SCLAD1 = false;
                                    break;
                                }
                            }
                            catch (Exception e)
                            {
                                exceptionString_SCLAD1 = e.Message;
                            }
                        }
                        if (!commFail_SCLAD1)
                        {
                            aResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            aResponse.errorCode = 0;
                        }
                        else
                        {
                            aResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + exceptionString_SCLAD1;
                            aResponse.errorCode = -1;
                        }
                        OnMessageSend(this, new MessageEventArgs(aResponse));
                        break;

                    case ENUM_COMMAND_ALS20.SET_CALIB_LVL0:
                        // Same normalisation as the LAD writes, sent with the XW_CALIBLVL0_
                        // prefix.
                        string ALS_SENSOR_CALIBLVLSTR0 = myRequest.sdi12CommandParams.Trim();
                        // For example, ' 12 ' trims to 12 and is sent as 0XW_CALIBLVL0_12! for
                        // address 0. Text with a decimal point, such as 1.5, fails short.Parse and
                        // throws.
                        ALS_SENSOR_CALIBLVLSTR0 = short.Parse(ALS_SENSOR_CALIBLVLSTR0).ToString();
                        rStr = String.Format("{0}XW_CALIBLVL0_{1}!", Address, ALS_SENSOR_CALIBLVLSTR0);
                        int myCommTimeout_SCLVL0 = port.ReadTimeout;
                        if (myRequest.sdi12Timeout != 0)
                        {
                            myCommTimeout_SCLVL0 = myRequest.sdi12Timeout;
                        }

                        bool commFail_SCLVL0 = true;
                        aResponse.sdi12Request = rStr;

                        string exceptionString_SCLVL0 = "";
                        for (int i = 0; i < RetryCount; i++)
                        {
                            try
                            {
                                port.WriteLine(rStr);
                                // Waits 1000 ms before reading, independent of sdi12Timeout.
                                Thread.Sleep(1000);
                                aStr = port.ReadLine();
                                if (aStr.Length > 0 && aStr[0] == Address[0])
                                {
                                    aResponse.sdi12Response = aStr;
                                    commFail_SCLVL0 = false;
                                    break;
                                }
                            }
                            catch (Exception e)
                            {
                                exceptionString_SCLVL0 = e.Message;
                            }
                        }
                        if (!commFail_SCLVL0)
                        {
                            aResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            aResponse.errorCode = 0;
                        }
                        else
                        {
                            aResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + exceptionString_SCLVL0;
                            aResponse.errorCode = -1;
                        }
                        OnMessageSend(this, new MessageEventArgs(aResponse));
                        break;
                    case ENUM_COMMAND_ALS20.SET_CALIB_LVL1:
                        // Last of the four calibration writes, using the XW_CALIBLVL1_ prefix and
                        // the same trim-and-parse rule.
                        string ALS_SENSOR_CALIBLVLSTR1 = myRequest.sdi12CommandParams.Trim();
                        ALS_SENSOR_CALIBLVLSTR1 = short.Parse(ALS_SENSOR_CALIBLVLSTR1).ToString();
                        // For example, parameter -3 yields 0XW_CALIBLVL1_-3! for address 0.
                        rStr = String.Format("{0}XW_CALIBLVL1_{1}!", Address, ALS_SENSOR_CALIBLVLSTR1);
                        int myCommTimeout_SCLVL1 = port.ReadTimeout;
                        if (myRequest.sdi12Timeout != 0)
                        {
                            myCommTimeout_SCLVL1 = myRequest.sdi12Timeout;
                        }

                        bool commFail_SCLVL1 = true;
                        aResponse.sdi12Request = rStr;

                        string exceptionString_SCLVL1 = "";
                        for (int i = 0; i < RetryCount; i++)
                        {
                            try
                            {
                                port.WriteLine(rStr);
                                Thread.Sleep(1000);
                                aStr = port.ReadLine();
                                if (aStr.Length > 0 && aStr[0] == Address[0])
                                {
                                    aResponse.sdi12Response = aStr;
                                    commFail_SCLVL1 = false;
                                    break;
                                }
                            }
                            catch (Exception e)
                            {
                                exceptionString_SCLVL1 = e.Message;
                            }
                        }
                        if (!commFail_SCLVL1)
                        {
                            aResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            aResponse.errorCode = 0;
                        }
                        else
                        {
                            aResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + exceptionString_SCLVL1;
                            aResponse.errorCode = -1;
                        }
                        OnMessageSend(this, new MessageEventArgs(aResponse));
                        break;

                    // Reads the XR_TUNIT setting, for example 0XR_TUNIT!. The temperature, sensor
                    // type and ADIEN reads and writes that follow each wait a fixed 500 ms before
                    // reading.
                    case ENUM_COMMAND_ALS20.GET_TEMPUNIT:
                        rStr = String.Format("{0}XR_TUNIT!", Address);
                        int myCommTimeout_GTU = port.ReadTimeout;
                        if (myRequest.sdi12Timeout != 0)
                        {
                            myCommTimeout_GTU = myRequest.sdi12Timeout;
                        }

                        bool commFail_GTU = true;
                        aResponse.sdi12Request = rStr;

                        string exceptionString_GTU = "";
                        for (int i = 0; i < RetryCount; i++)
                        {
                            try
                            {
                                port.WriteLine(rStr);
                                // Fixed 500 ms wait before reading the reply.
                                Thread.Sleep(500);
                                aStr = port.ReadLine();
                                if (aStr.Length > 0 && aStr[0] == Address[0])
                                {
                                    aResponse.sdi12Response = aStr;
                                    commFail_GTU = false;
                                    break;
                                }
                            }
                            catch (Exception e)
                            {
                                exceptionString_GTU = e.Message;
                            }
                        }
                        if (!commFail_GTU)
                        {
                            aResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            aResponse.errorCode = 0;
                        }
                        else
                        {
                            aResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + exceptionString_GTU;
                            aResponse.errorCode = -1;
                        }
                        OnMessageSend(this, new MessageEventArgs(aResponse));
                        break;
                    case ENUM_COMMAND_ALS20.SET_TEMPUNIT:
                        // Unlike the calibration writes, the parameter is only trimmed, not
                        // parsed, so any text is inserted as given. For example, ' 1 ' gives
                        // 0XW_TUNIT_1! for address 0.
                        string ALS_SENSOR_TUNIT = myRequest.sdi12CommandParams.Trim();

                        rStr = String.Format("{0}XW_TUNIT_{1}!", Address, ALS_SENSOR_TUNIT);
                        int myCommTimeout_STU = port.ReadTimeout;
                        if (myRequest.sdi12Timeout != 0)
                        {
                            myCommTimeout_STU = myRequest.sdi12Timeout;
                        }

                        bool commFail_STU = true;
                        aResponse.sdi12Request = rStr;

                        string exceptionString_STU = "";
                        for (int i = 0; i < RetryCount; i++)
                        {
                            try
                            {
                                port.WriteLine(rStr);
                                // Fixed 500 ms wait before reading the acknowledgement.
                                Thread.Sleep(500);
                                aStr = port.ReadLine();
                                if (aStr.Length > 0 && aStr[0] == Address[0])
                                {
                                    aResponse.sdi12Response = aStr;
                                    commFail_STU = false;
                                    break;
                                }
                            }
                            catch (Exception e)
                            {
                                exceptionString_STU = e.Message;
                            }
                        }
                        if (!commFail_STU)
                        {
                            aResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            aResponse.errorCode = 0;
                        }
                        else
                        {
                            aResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + exceptionString_STU;
                            aResponse.errorCode = -1;
                        }
                        OnMessageSend(this, new MessageEventArgs(aResponse));
                        break;

                    case ENUM_COMMAND_ALS20.GET_TEMPOFFSET:
                        // Reads the XR_TOFFSET setting, for example 0XR_TOFFSET! for address 0,
                        // waiting 500 ms before the read.
                        rStr = String.Format("{0}XR_TOFFSET!", Address);
                        int myCommTimeout_GTOF = port.ReadTimeout;
                        if (myRequest.sdi12Timeout != 0)
                        {
                            myCommTimeout_GTOF = myRequest.sdi12Timeout;
                        }

                        bool commFail_GTOF = true;
                        aResponse.sdi12Request = rStr;

                        string exceptionString_GTOF = "";
                        for (int i = 0; i < RetryCount; i++)
                        {
                            try
                            {
                                port.WriteLine(rStr);
                                Thread.Sleep(500);
                                aStr = port.ReadLine();
                                if (aStr.Length > 0 && aStr[0] == Address[0])
                                {
                                    aResponse.sdi12Response = aStr;
                                    commFail_GTOF = false;
                                    break;
                                }
                            }
                            catch (Exception e)
                            {
                                exceptionString_GTOF = e.Message;
                            }
                        }
                        if (!commFail_GTOF)
                        {
                            aResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            aResponse.errorCode = 0;
                        }
                        else
                        {
                            aResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + exceptionString_GTOF;
                            aResponse.errorCode = -1;
                        }
                        OnMessageSend(this, new MessageEventArgs(aResponse));
                        break;
                    case ENUM_COMMAND_ALS20.SET_TEMPOFFSET:
                        // The trimmed text is inserted as-is, so a signed or decimal value such as
                        // -1.5 passes through unchanged, unlike the short-parsed calibration
                        // values.
                        string ALS_SENSOR_TOFFSET = myRequest.sdi12CommandParams.Trim();

                        // For example, parameter -1.5 with address 0 gives 0XW_TOFFSET_-1.5!.
                        rStr = String.Format("{0}XW_TOFFSET_{1}!", Address, ALS_SENSOR_TOFFSET);
                        int myCommTimeout_STOF = port.ReadTimeout;
                        if (myRequest.sdi12Timeout != 0)
                        {
                            myCommTimeout_STOF = myRequest.sdi12Timeout;
                        }

                        bool commFail_STOF = true;
                        aResponse.sdi12Request = rStr;

                        string exceptionString_STOF = "";
                        for (int i = 0; i < RetryCount; i++)
                        {
                            try
                            {
                                port.WriteLine(rStr);
                                Thread.Sleep(500);
                                aStr = port.ReadLine();
                                if (aStr.Length > 0 && aStr[0] == Address[0])
                                {
                                    aResponse.sdi12Response = aStr;
                                    commFail_STOF = false;
                                    break;
                                }
                            }
                            catch (Exception e)
                            {
                                exceptionString_STOF = e.Message;
                            }
                        }
                        if (!commFail_STOF)
                        {
                            aResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            aResponse.errorCode = 0;
                        }
                        else
                        {
                            aResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + exceptionString_STOF;
                            aResponse.errorCode = -1;
                        }
                        OnMessageSend(this, new MessageEventArgs(aResponse));
                        break;

                    case ENUM_COMMAND_ALS20.GET_SENSORTYPE:
                        // Reads the XR_SENSORTYPE setting, for example 0XR_SENSORTYPE!, with a 500
                        // ms wait.
                        rStr = String.Format("{0}XR_SENSORTYPE!", Address);
                        int myCommTimeout_GST = port.ReadTimeout;
                        if (myRequest.sdi12Timeout != 0)
                        {
                            myCommTimeout_GST = myRequest.sdi12Timeout;
                        }

                        bool commFail_GST = true;
                        aResponse.sdi12Request = rStr;

                        string exceptionString_GST = "";
                        for (int i = 0; i < RetryCount; i++)
                        {
                            try
                            {
                                port.WriteLine(rStr);
                                Thread.Sleep(500);
                                aStr = port.ReadLine();
                                if (aStr.Length > 0 && aStr[0] == Address[0])
                                {
                                    aResponse.sdi12Response = aStr;
                                    commFail_GST = false;
                                    break;
                                }
                            }
                            catch (Exception e)
                            {
                                exceptionString_GST = e.Message;
                            }
                        }
                        if (!commFail_GST)
                        {
                            aResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            aResponse.errorCode = 0;
                        }
                        else
                        {
                            aResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + exceptionString_GST;
                            aResponse.errorCode = -1;
                        }
                        OnMessageSend(this, new MessageEventArgs(aResponse));
                        break;
                    case ENUM_COMMAND_ALS20.SET_SENSORTYPE:
                        // Trimmed parameter text is written after XW_SENSORTYPE_ without any check
                        // of its content.
                        string ALS_SENSOR_SENSORTYPE = myRequest.sdi12CommandParams.Trim();

                        rStr = String.Format("{0}XW_SENSORTYPE_{1}!", Address, ALS_SENSOR_SENSORTYPE);
                        int myCommTimeout_SST = port.ReadTimeout;
                        if (myRequest.sdi12Timeout != 0)
                        {
                            myCommTimeout_SST = myRequest.sdi12Timeout;
                        }

                        bool commFail_SST = true;
                        aResponse.sdi12Request = rStr;

                        string exceptionString_SST = "";
                        for (int i = 0; i < RetryCount; i++)
                        {
                            try
                            {
                                port.WriteLine(rStr);
                                // Fixed 500 ms wait before reading the acknowledgement.
                                Thread.Sleep(500);
                                aStr = port.ReadLine();
                                if (aStr.Length > 0 && aStr[0] == Address[0])
                                {
                                    aResponse.sdi12Response = aStr;
                                    commFail_SST = false;
                                    break;
                                }
                            }
                            catch (Exception e)
                            {
                                exceptionString_SST = e.Message;
                            }
                        }
                        if (!commFail_SST)
                        {
                            aResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            aResponse.errorCode = 0;
                        }
                        else
                        {
                            aResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + exceptionString_SST;
                            aResponse.errorCode = -1;
                        }
                        OnMessageSend(this, new MessageEventArgs(aResponse));
                        break;

                    case ENUM_COMMAND_ALS20.GET_TEMPSENSOR:
                        // Reads the XR_TSENSOR setting, for example 0XR_TSENSOR!, with a 500 ms
                        // wait.
                        rStr = String.Format("{0}XR_TSENSOR!", Address);
                        int myCommTimeout_GTS = port.ReadTimeout;
                        if (myRequest.sdi12Timeout != 0)
                        {
                            myCommTimeout_GTS = myRequest.sdi12Timeout;
                        }

                        bool commFail_GTS = true;
                        aResponse.sdi12Request = rStr;

                        string exceptionString_GTS = "";
                        for (int i = 0; i < RetryCount; i++)
                        {
                            try
                            {
                                port.WriteLine(rStr);
                                Thread.Sleep(500);
                                aStr = port.ReadLine();
                                if (aStr.Length > 0 && aStr[0] == Address[0])
                                {
                                    aResponse.sdi12Response = aStr;
                                    commFail_GTS = false;
                                    break;
                                }
                            }
                            catch (Exception e)
                            {
                                exceptionString_GTS = e.Message;
                            }
                        }
                        if (!commFail_GTS)
                        {
                            aResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            aResponse.errorCode = 0;
                        }
                        else
                        {
                            aResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + exceptionString_GTS;
                            aResponse.errorCode = -1;
                        }
                        OnMessageSend(this, new MessageEventArgs(aResponse));
                        break;
                    case ENUM_COMMAND_ALS20.SET_TEMPSENSOR:
                        // Trimmed parameter text is written after XW_TSENSOR_. Its content is not
                        // checked here; an empty parameter still produces a command ending in an
                        // underscore and !.
                        string ALS_SENSOR_TSENSOR = myRequest.sdi12CommandParams.Trim();

                        rStr = String.Format("{0}XW_TSENSOR_{1}!", Address, ALS_SENSOR_TSENSOR);
                        int myCommTimeout_STS = port.ReadTimeout;
                        if (myRequest.sdi12Timeout != 0)
                        {
                            myCommTimeout_STS = myRequest.sdi12Timeout;
                        }

                        bool commFail_STS = true;
                        aResponse.sdi12Request = rStr;

                        string exceptionString_STS = "";
                        for (int i = 0; i < RetryCount; i++)
                        {
                            try
                            {
                                port.WriteLine(rStr);
                                Thread.Sleep(500);
                                aStr = port.ReadLine();
                                if (aStr.Length > 0 && aStr[0] == Address[0])
                                {
                                    aResponse.sdi12Response = aStr;
                                    commFail_STS = false;
                                    break;
                                }
                            }
                            catch (Exception e)
                            {
                                exceptionString_STS = e.Message;
                            }
                        }
                        if (!commFail_STS)
                        {
                            aResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            aResponse.errorCode = 0;
                        }
                        else
                        {
                            aResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + exceptionString_STS;
                            aResponse.errorCode = -1;
                        }
                        OnMessageSend(this, new MessageEventArgs(aResponse));
                        break;

                    case ENUM_COMMAND_ALS20.GET_ADIEN:
                        // Reads the XR_ADIEN setting, for example 0XR_ADIEN!, waiting 500 ms
                        // before the read.
                        rStr = String.Format("{0}XR_ADIEN!", Address);
                        int myCommTimeout_GAD = port.ReadTimeout;
                        if (myRequest.sdi12Timeout != 0)
                        {
                            myCommTimeout_GAD = myRequest.sdi12Timeout;
                        }

                        bool commFail_GAD = true;
                        aResponse.sdi12Request = rStr;

                        string exceptionString_GAD = "";
                        for (int i = 0; i < RetryCount; i++)
                        {
                            try
                            {
                                port.WriteLine(rStr);
                                Thread.Sleep(500);
                                aStr = port.ReadLine();
                                if (aStr.Length > 0 && aStr[0] == Address[0])
                                {
                                    aResponse.sdi12Response = aStr;
                                    commFail_GAD = false;
                                    break;
                                }
                            }
                            catch (Exception e)
                            {
                                exceptionString_GAD = e.Message;
                            }
                        }
                        if (!commFail_GAD)
                        {
                            aResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            aResponse.errorCode = 0;
                        }
                        else
                        {
                            aResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + exceptionString_GAD;
                            aResponse.errorCode = -1;
                        }
                        OnMessageSend(this, new MessageEventArgs(aResponse));
                        break;
                    case ENUM_COMMAND_ALS20.SET_ADIEN:
                        // Trimmed parameter text is written after XW_ADIEN_, for example
                        // 0XW_ADIEN_1! for parameter 1 and address 0.
                        string ALS_SENSOR_ADIEN = myRequest.sdi12CommandParams.Trim();

                        rStr = String.Format("{0}XW_ADIEN_{1}!", Address, ALS_SENSOR_ADIEN);
                        int myCommTimeout_SAD = port.ReadTimeout;
                        if (myRequest.sdi12Timeout != 0)
                        {
                            myCommTimeout_SAD = myRequest.sdi12Timeout;
                        }

                        bool commFail_SAD = true;
                        aResponse.sdi12Request = rStr;

                        string exceptionString_SAD = "";
                        for (int i = 0; i < RetryCount; i++)
                        {
                            try
                            {
                                port.WriteLine(rStr);
                                // Fixed 500 ms wait before reading the acknowledgement.
                                Thread.Sleep(500);
                                aStr = port.ReadLine();
                                if (aStr.Length > 0 && aStr[0] == Address[0])
                                {
                                    aResponse.sdi12Response = aStr;
                                    commFail_SAD = false;
                                    break;
                                }
                            }
                            catch (Exception e)
                            {
                                exceptionString_SAD = e.Message;
                            }
                        }
                        if (!commFail_SAD)
                        {
                            aResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            aResponse.errorCode = 0;
                        }
                        else
                        {
                            aResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + exceptionString_SAD;
                            aResponse.errorCode = -1;
                        }
                        OnMessageSend(this, new MessageEventArgs(aResponse));
                        break;

                    // Sends the SDI-12 change-address command aAb!; for example, 0A3! asks the
                    // sensor at address 0 to move to address 3.
                    case ENUM_COMMAND_ALS20.SET_ADDRESS:
                        string ALS_SENSOR_ADDRESS = myRequest.sdi12CommandParams.Trim();

                        rStr = String.Format("{0}A{1}!", Address, ALS_SENSOR_ADDRESS);
                        int myCommTimeout_SA = port.ReadTimeout;
                        if (myRequest.sdi12Timeout != 0)
                        {
                            myCommTimeout_SA = myRequest.sdi12Timeout;
                        }

                        bool commFail_SA = true;
                        aResponse.sdi12Request = rStr;
                        // Carries the requested new address to listeners, so they can update their
                        // own copy after a successful change.
                        aResponse.sdi12CommandParams = ALS_SENSOR_ADDRESS;
                       
                        string exceptionString_SA = "";
                        for (int i = 0; i < RetryCount; i++)
                        {
                            try
                            {
                                port.WriteLine(rStr);
                                Thread.Sleep(1000);
                                aStr = port.ReadLine();
                                // Here the reply must start with the new address, because the
                                // sensor answers from its new address. A reply led by the old
                                // address counts as a failed attempt and is retried.
                                if (aStr.Length > 0 && aStr[0] == ALS_SENSOR_ADDRESS[0])
                                {
                                    aResponse.sdi12Response = aStr;
                                    commFail_SA = false;
                                    // Later commands in this loop use the new address.
                                    // deviceCommParams.sdi12Address is not changed here, so a
                                    // fresh DoWork run starts again from the stored address.
                                    Address = ALS_SENSOR_ADDRESS;
                                    break;
                                }
                            }
                            catch (Exception e)
                            {
                                exceptionString_SA = e.Message;
                            }
                        }
                        if (!commFail_SA)
                        {
                            aResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            aResponse.errorCode = 0;
                        }
                        else
                        {
                            aResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + exceptionString_SA;
                            aResponse.errorCode = -1;
                        }
                        OnMessageSend(this, new MessageEventArgs(aResponse));
                        break;

                    case ENUM_COMMAND_ALS20.GET_ADDRESS:
                        // The parameter is not sent; it is only echoed back in the response for
                        // the caller's use.
                        string GET_ADDRESS_PARAM = myRequest.sdi12CommandParams.Trim();

                        // ?! is the SDI-12 address query. It carries no address prefix, so it is
                        // sent the same way whatever Address holds.
                        rStr = String.Format("?!");
                        int myCommTimeout_GA = port.ReadTimeout;
                        if (myRequest.sdi12Timeout != 0)
                        {
                            myCommTimeout_GA = myRequest.sdi12Timeout;
                        }

                        bool commFail_GA = true;
                        aResponse.sdi12Request = rStr;
                        aResponse.sdi12CommandParams = GET_ADDRESS_PARAM;

                        string exceptionString_GA = "";
                        for (int i = 0; i < RetryCount; i++)
                        {
                            try
                            {
                                port.WriteLine(rStr);
                                Thread.Sleep(1000);
                                aStr = port.ReadLine();
                                // Any non-empty line is accepted, because the address is what is
                                // being discovered. The reply is passed on unchecked, and Address
                                // is left unchanged.
                                if (aStr.Length > 0)
                                {
                                    aResponse.sdi12Response = aStr;
                                    commFail_GA = false;
                                    break;
                                }
                            }
                            catch (Exception e)
                            {
                                exceptionString_GA = e.Message;
                            }
                        }
                        if (!commFail_GA)
                        {
                            aResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            aResponse.errorCode = 0;
                        }
                        else
                        {
                            aResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + exceptionString_GA;
                            aResponse.errorCode = -1;
                        }
                        OnMessageSend(this, new MessageEventArgs(aResponse));
                        break;

                    case ENUM_COMMAND_ALS20.SET_SENSORINFO:
                        // Trimmed parameter text is written after XW_SENSORINFO_ unchanged, for
                        // example 0XW_SENSORINFO_abc! for parameter abc.
                        string ALS_SENSOR_SENSORINFO = myRequest.sdi12CommandParams.Trim();

                        rStr = String.Format("{0}XW_SENSORINFO_{1}!", Address, ALS_SENSOR_SENSORINFO);
                        int myCommTimeout_SSI = port.ReadTimeout;
                        if (myRequest.sdi12Timeout != 0)
                        {
                            myCommTimeout_SSI = myRequest.sdi12Timeout;
                        }

                        bool commFail_SSI = true;
                        aResponse.sdi12Request = rStr;

                        string exceptionString_SSI = "";
                        for (int i = 0; i < RetryCount; i++)
                        {
                            try
                            {
                                port.WriteLine(rStr);
                                // Waits 1000 ms, longer than the other settings writes, before
                                // reading.
                                Thread.Sleep(1000);
                                aStr = port.ReadLine();
                                if (aStr.Length > 0 && aStr[0] == Address[0])
                                {
                                    aResponse.sdi12Response = aStr;
                                    commFail_SSI = false;
                                    break;
                                }
                            }
                            catch (Exception e)
                            {
                                exceptionString_SSI = e.Message;
                            }
                        }
                        if (!commFail_SSI)
                        {
                            aResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            aResponse.errorCode = 0;
                        }
                        else
                        {
                            aResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + exceptionString_SSI;
                            aResponse.errorCode = -1;
                        }
                        OnMessageSend(this, new MessageEventArgs(aResponse));
                        break;


                    case ENUM_COMMAND_ALS20.SET_DEBUGEABLE:
                        // Sends a fixed extended command string after the address. The request's
                        // parameters are not used by this case.
                        rStr = String.Format("{0}XSPwDdBg!", Address);
                        int myCommTimeout_SD = port.ReadTimeout;
                        if (myRequest.sdi12Timeout != 0)
                        {
                            myCommTimeout_SD = myRequest.sdi12Timeout;
                        }

                        bool commFail_SD = true;
                        aResponse.sdi12Request = rStr;

                        string exceptionString_SD = "";
                        for (int i = 0; i < RetryCount; i++)
                        {
                            try
                            {
                                port.WriteLine(rStr);
                                // Fixed 1000 ms wait before reading the acknowledgement.
                                Thread.Sleep(1000);
                                aStr = port.ReadLine();
                                if (aStr.Length > 0 && aStr[0] == Address[0])
                                {
                                    aResponse.sdi12Response = aStr;
                                    commFail_SD = false;
                                    break;
                                }
                            }
                            catch (Exception e)
                            {
                                exceptionString_SD = e.Message;
                            }
                        }
                        if (!commFail_SD)
                        {
                            aResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            aResponse.errorCode = 0;
                        }
                        else
                        {
                            aResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + exceptionString_SD;
                            aResponse.errorCode = -1;
                        }
                        OnMessageSend(this, new MessageEventArgs(aResponse));
                        break;

                    case ENUM_COMMAND_ALS20.GET_SN:
                        // Reads the XR_SN setting, for example 0XR_SN! for address 0, waiting 500
                        // ms before the read.
                        rStr = String.Format("{0}XR_SN!", Address);
                        int myCommTimeout_GSN = port.ReadTimeout;
                        if (myRequest.sdi12Timeout != 0)
                        {
                            myCommTimeout_GSN = myRequest.sdi12Timeout;
                        }

                        bool commFail_GSN = true;
                        aResponse.sdi12Request = rStr;

                        string exceptionString_GSN = "";
                        for (int i = 0; i < RetryCount; i++)
                        {
                            try
                            {
                                port.WriteLine(rStr);
                                Thread.Sleep(500);
                                aStr = port.ReadLine();
                                if (aStr.Length > 0 && aStr[0] == Address[0])
                                {
                                    aResponse.sdi12Response = aStr;
                                    commFail_GSN = false;
                                    break;
                                }
                            }
                            catch (Exception e)
                            {
                                exceptionString_GSN = e.Message;
                            }
                        }
                        if (!commFail_GSN)
                        {
                            aResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            aResponse.errorCode = 0;
                        }
                        else
                        {
                            aResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + exceptionString_GSN;
                            aResponse.errorCode = -1;
                        }
                        OnMessageSend(this, new MessageEventArgs(aResponse));
                        break;
                    case ENUM_COMMAND_ALS20.SET_SN:
                        // Unlike the other writes, the parameter is inserted exactly as given,
                        // without Trim, so any surrounding spaces become part of the command.
                        string ALS_SENSOR_SN = myRequest.sdi12CommandParams;

                        rStr = String.Format("{0}XW_SN_{1}!", Address, ALS_SENSOR_SN);
                        int myCommTimeout_SSN = port.ReadTimeout;
                        if (myRequest.sdi12Timeout != 0)
                        {
                            myCommTimeout_SSN = myRequest.sdi12Timeout;
                        }

                        bool commFail_SSN = true;
                        aResponse.sdi12Request = rStr;

                        string exceptionString_SSN = "";
                        for (int i = 0; i < RetryCount; i++)
                        {
                            try
                            {
                                port.WriteLine(rStr);
                                // Fixed 500 ms wait before reading the acknowledgement.
                                Thread.Sleep(500);
                                aStr = port.ReadLine();
                                if (aStr.Length > 0 && aStr[0] == Address[0])
                                {
                                    aResponse.sdi12Response = aStr;
                                    commFail_SSN = false;
                                    break;
                                }
                            }
                            catch (Exception e)
                            {
                                exceptionString_SSN = e.Message;
                            }
                        }
                        if (!commFail_SSN)
                        {
                            aResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            aResponse.errorCode = 0;
                        }
                        else
                        {
                            aResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + exceptionString_SSN;
                            aResponse.errorCode = -1;
                        }
                        OnMessageSend(this, new MessageEventArgs(aResponse));
                        break;

                }
            }
            // Reached once the stop flag ends the loop. A request already in progress finishes and
            // raises its event before this point.
            port.Close();
        }

        /// <summary>
        /// Only sets the flag and returns; it does not wait. DoWork exits after its current
        /// request, which can take up to RetryCount times the sleep plus the read timeout. For
        /// example, 3 retries of a 1000 ms sleep plus a 500 ms timeout can take about 4500 ms
        /// before the port closes.
        /// </summary>
        public void RequestStop()
        {
            _shouldStop = true;
        }
    }
}
