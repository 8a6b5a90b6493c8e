/*
 * Runs one background loop that owns a serial port and exchanges SDI-12 style text commands with a
 * sensor at a configured address, one request at a time. Other threads queue work in two ways.
 * AddUserRequest adds entries that are consumed once in arrival order. AddCommonRequest and
 * RemoveCommonRequest maintain a set of requests that is cycled round-robin whenever no user
 * request is waiting. For each request DoWork builds a command line from the current address and
 * the request's parameters, then writes, waits and reads a CR LF terminated reply, trying up to
 * the configured count, and reports the outcome through the MessageSend event. Both lists are
 * shared with the loop thread under locks on their SyncRoot objects, and the loop ends when
 * RequestStop sets a volatile flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.IO.Ports;
using System.Threading;
using Com.DrasaRen.SensorOneSetSDI12.Common;
using Com.DrasaRen.SensorOneSetSDI12.Properties;

namespace Com.DrasaRen.SensorOneSetSDI12.GUI.MTSDI
{
    /// <summary>
    /// An instance serves one port and one set of settings; requests queued before DoWork starts
    /// are kept in the lists and processed once the loop begins.
    /// </summary>
    public class CommSrviceMTSDI
    {

        public Thread sendthread;
        /// <summary>
        /// Written by RequestStop from another thread and read by the DoWork loop; volatile makes
        /// the loop see the write on its next check without taking a lock.
        /// </summary>
        private volatile bool _shouldStop;
        /// <summary>
        /// Serial settings, attempt count and starting SDI-12 address, all read once at the top of
        /// DoWork; later changes to this object are not picked up by a running loop.
        /// </summary>
        private DeviceCommParams deviceCommParams = null;
        /// <summary>
        /// One-shot queue: each entry is taken from the front and sent once, and the loop empties
        /// it before touching the common list, so these requests jump ahead of any polling.
        /// </summary>
        List<CommRequest> listUserRequest=new List<CommRequest>();
        /// <summary>
        /// Repeating set: entries stay in the list after being sent and are visited in turn, and
        /// AddCommonRequest keeps at most one entry per command value.
        /// </summary>
        List<CommRequest> listCommonRequest = new List<CommRequest>();


        public CommSrviceMTSDI(DeviceCommParams deviceCommParams)
        {
            // Only keeps the settings; the port is not opened until DoWork runs.
            this.deviceCommParams = deviceCommParams;
        }

        /// <summary>
        /// Can be called from any thread while DoWork runs; the request is sent after any user
        /// requests already waiting, but ahead of the common list.
        /// </summary>
        public void AddUserRequest(CommRequest commRequest)
        {
            // Locks the same SyncRoot object that DoWork locks when it removes the front entry, so
            // an add never overlaps that removal.
            lock (((System.Collections.ICollection)listUserRequest).SyncRoot)
            {
                listUserRequest.Add(commRequest);
            }
        }

        /// <summary>
        /// Adds a request to the repeating poll set unless one with the same command value is
        /// already there. A second request for that command is silently dropped, even if its
        /// timeout or parameters differ, so to change them remove the old entry first.
        /// </summary>
        public void AddCommonRequest(CommRequest commRequest)
        {
            lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
            {
                // ToList produces a List, which implements IList, so the cast yields the matching
                // entries and the count test decides. Example: with a GET_MEASVALUE entry present,
                // adding another GET_MEASVALUE leaves the list unchanged.
                IList li = listCommonRequest.Where(p => p.command == commRequest.command).ToList() as IList;
                if (li==null|| li.Count==0)
                {
                    listCommonRequest.Add(commRequest);
                }
            }
        }

        /// <summary>
        /// Removes the entry whose command value matches and ignores every other field of the
        /// argument; if none matches nothing happens. Because AddCommonRequest allows one entry per
        /// command, one removal stops that command from being polled.
        /// </summary>
        public void RemoveCommonRequest(CommRequest commRequest)
        {
            lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
            {
                CommRequest commRequestTemp = null;
                CommRequest commRequestTarget = null;
                // Scans front to back and stops at the first match; the removal is done after the
                // loop so the list is not changed while it is being indexed.
                for (int i = 0; i < listCommonRequest.Count; i++)
                {
                    commRequestTemp = listCommonRequest[i];
                    if (commRequestTemp.command == commRequest.command)
                    {
                        commRequestTarget = commRequestTemp;
                        break;
                    }
                }
                if (commRequestTarget != null)
                {
                    // Removes the object taken from the list itself rather than the argument,
                    // which only needs to share its command value.
                    listCommonRequest.Remove(commRequestTarget);
                }
            }
        }


        // 定义基本用户事件参数
        public delegate void MessageEventHandler(object sender, MessageEventArgs e);

        // 定义基本用户事件
        public event MessageEventHandler MessageSend;

        /// <summary>
        /// Invokes handlers synchronously on the calling thread; inside DoWork that is the polling
        /// thread, so a slow handler holds up the next request and a handler that touches UI
        /// controls has to marshal to the UI thread. With no subscribers nothing happens.
        /// </summary>
        public void OnMessageSend(object sender, MessageEventArgs e)
        {
            if (MessageSend != null)
                MessageSend(sender, e);
        }

        /// <summary>
        /// Blocking worker loop: opens the port, then repeatedly picks one request, sends it with
        /// retries and raises MessageSend with the result until RequestStop is called. Run it on a
        /// thread of its own; if the port cannot be opened, SerialPort.Open throws and the loop
        /// never starts.
        /// </summary>
        public void DoWork()
        {

            SerialPort serialPort = null;
            // The port is configured entirely from deviceCommParams before it is opened.
            serialPort = new SerialPort(deviceCommParams.commPort);
            serialPort.BaudRate = deviceCommParams.commBaudrate;
            serialPort.DataBits = deviceCommParams.commDatabits;
            serialPort.Parity = deviceCommParams.commParity;
            serialPort.StopBits = deviceCommParams.commStopbits;
            // In milliseconds; a ReadLine that finds no complete line in this time throws
            // TimeoutException, which the retry loops catch. The same value is the default pause
            // before reading for requests whose own sdi12Timeout is zero.
            serialPort.ReadTimeout = deviceCommParams.commTimeout;
            // WriteLine appends CR LF to every command, and ReadLine returns text up to the next
            // CR LF with the terminator removed, which matches the line ending of SDI-12 replies.
            serialPort.NewLine = "\r\n";
            serialPort.Open();

            // Total number of send attempts per request, not extra retries: 3 means at most three
            // writes. At 0 or below no attempt is made and every request reports failure with no
            // exception text.
            int retrycount = deviceCommParams.commRetryCount;
            // Round-robin cursor into listCommonRequest; it survives across loop passes, so each
            // pass without user work sends the next common entry.
            int pos = 0;
            // Working copy of the address that prefixes commands. SET_ADDRESS replaces it on
            // success so later requests in this run follow the sensor, while deviceCommParams
            // keeps the old value. Replies are matched against its first character; an empty
            // address makes that index throw inside the try, so every attempt counts as failed.
            string sdi12Address = deviceCommParams.sdi12Address;
            // The flag is checked only here, between requests, so a request already in progress
            // finishes all its attempts and raises its event before the loop ends.
            while (!_shouldStop)
            {
                CommRequest commRequest = null;
                // User requests are taken from the front and removed under the lock, so each one
                // is picked up exactly once.
                lock (((System.Collections.ICollection)listUserRequest).SyncRoot)
                {
                    if (listUserRequest.Count > 0)
                    {
                        commRequest = listUserRequest[0];
                        listUserRequest.RemoveAt(0);
                    }
                }

                // The loop takes from the common list only when no user request is waiting, so a
                // steady stream of user requests pauses polling.
                if (commRequest == null)
                {
                    lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
                    {
                        if (listCommonRequest.Count > 0)
                        {
                            // Guards against the list having shrunk through RemoveCommonRequest
                            // since the last pass; a cursor past the end is reset to the start
                            // rather than indexing out of range.
                            if (pos >= listCommonRequest.Count)
                            {
                                pos = 0;
                            }
                            // The common entry is read but left in the list. Example: with three
                            // entries and pos 2, index 2 is sent, pos becomes 3 and wraps to 0, so
                            // the next pass sends index 0.
                            commRequest = listCommonRequest[pos++];
                            if (pos >= listCommonRequest.Count)
                            {
                                pos = 0;
                            }
                        }
                    }
                }

                // Nothing is queued in either list, so the loop sleeps 100 ms and checks again;
                // this also bounds how long RequestStop waits while the loop is idle.
                if (commRequest == null)
                {
                    Thread.Sleep(100);
                    continue;
                }


                // Every handled command produces one response. errorCode starts at -1, and the
                // command is copied so handlers can tell which request this answers.
                CommResponse commResponse = new CommResponse();
                commResponse.command = commRequest.command;
                commResponse.errorCode = -1;

                string outbuf = "";
                string inbuf = "";
                // Drops bytes left over from earlier exchanges, such as late or extra replies, so
                // the ReadLine below sees only what arrives after this command.
                serialPort.DiscardInBuffer();

                // The request's command value is cast to the command enum; values with no case
                // fall through to default and produce no event.
                switch ((ENUM_COMMAND_MTSDI)commRequest.command)
                {
                    // Each case follows one pattern: build the command line, choose a pause, then
                    // up to retrycount times write, pause, and read a reply starting with the
                    // address. It then raises MessageSend with code 0 and the reply, or with code
                    // -1 and a failure text.
                    case ENUM_COMMAND_MTSDI.GET_MEASVALUE:
                        {
                            // Example: address "0" gives "0R0!", which goes out as "0R0!\r\n".
                            outbuf = string.Format("{0}R0!", sdi12Address);
                            // The pause before reading is the request's sdi12Timeout in
                            // milliseconds when it is non-zero, otherwise the port's ReadTimeout.
                            int sdi12Timeout = serialPort.ReadTimeout;
                            if (commRequest.sdi12Timeout != 0)
                            {
                                sdi12Timeout = commRequest.sdi12Timeout;
                            }
                            // Stays true until a reply passes the address check; attempts that
                            // time out and attempts that read a non-matching line both leave it
                            // true.
                            bool hasException = true;
                            // The exact command text is recorded in the response whether or not
                            // the exchange succeeds.
                            commResponse.sdi12Request = outbuf;
                            // Holds the message of the most recent exception only; each new
                            // exception overwrites the message from an earlier attempt.
                            string exceptionmsg = "";
                            for (int i = 0; i < retrycount; i++)
                            {
                                try
                                {
                                    // Each attempt resends the command, then sleeps so the sensor
                                    // can answer before the read. The worst case per attempt is
                                    // the pause plus ReadTimeout: with ReadTimeout 1000,
                                    // sdi12Timeout 0 and three attempts, this comes to about 6 s.
                                    serialPort.WriteLine(outbuf);
                                    Thread.Sleep(sdi12Timeout);
                                    inbuf = serialPort.ReadLine();
                                    // Accepts the line only if it starts with the address
                                    // character; any other line, including an empty one, is
                                    // discarded and the next attempt resends. If every attempt
                                    // reads a mismatched line without throwing, the failure text
                                    // has no exception message appended.
                                    if (inbuf.Length > 0 && inbuf[0] == sdi12Address[0])
                                    {
                                        commResponse.sdi12Response = inbuf;
                                        hasException = false;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Catches TimeoutException from ReadLine or errors from
                                    // WriteLine so the next attempt can run; only the message is
                                    // kept.
                                    exceptionmsg = ex.Message;
                                }
                            }
                            if (hasException == false)
                            {
                                // errorCode 0 marks success, and sdi12Response is assigned only on
                                // that path.
                                commResponse.errorText = ResourcesMTSeries.INFO_COMM_OK;
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                // The localized failure text is followed directly by the last
                                // exception message, if there was one.
                                commResponse.errorText = ResourcesMTSeries.INFO_COMM_FAIL + exceptionmsg;
                                commResponse.errorCode = -1;
                            }
                            // Raised once per request after the attempts end, on this thread,
                            // whether the exchange succeeded or not.
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;
                    case ENUM_COMMAND_MTSDI.GET_ID:
                        {
                            // Example: address "0" gives "0I!". This case pauses a fixed 1000 ms
                            // before each read.
                            outbuf = string.Format("{0}I!", sdi12Address);
                            int sdi12Timeout = serialPort.ReadTimeout;
                            if (commRequest.sdi12Timeout != 0)
                            {
                                sdi12Timeout = commRequest.sdi12Timeout;
                            }
                            bool hasException = true;
                            commResponse.sdi12Request = outbuf;
                            string exceptionmsg = "";
                            for (int i = 0; i < retrycount; i++)
                            {
                                try
                                {
                                    serialPort.WriteLine(outbuf);
                                    Thread.Sleep(1000);
                                    inbuf = serialPort.ReadLine();
                                    if (inbuf.Length > 0 && inbuf[0] == sdi12Address[0])
                                    {
                                        commResponse.sdi12Response = inbuf;
                                        hasException = false;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    exceptionmsg = ex.Message;
                                }
                            }
                            if (hasException == false)
                            {
                                commResponse.errorText = ResourcesMTSeries.INFO_COMM_OK;
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = ResourcesMTSeries.INFO_COMM_FAIL + exceptionmsg;
                                commResponse.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;
                    case ENUM_COMMAND_MTSDI.GET_0XGMA:
                        {
                            // A fixed command with no parameter, for example "0XGMA!" for address
                            // "0"; like GET_ID it pauses a fixed 1000 ms per attempt.
                            outbuf = string.Format("{0}XGMA!", sdi12Address);
                            int sdi12Timeout = serialPort.ReadTimeout;
                            if (commRequest.sdi12Timeout != 0)
                            {
                                sdi12Timeout = commRequest.sdi12Timeout;
                            }
                            bool hasException = true;
                            commResponse.sdi12Request = outbuf;
                            string exceptionmsg = "";
                            for (int i = 0; i < retrycount; i++)
                            {
                                try
                                {
                                    serialPort.WriteLine(outbuf);
                                    Thread.Sleep(1000);
                                    inbuf = serialPort.ReadLine();
                                    if (inbuf.Length > 0 && inbuf[0] == sdi12Address[0])
                                    {
                                        commResponse.sdi12Response = inbuf;
                                        hasException = false;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    exceptionmsg = ex.Message;
                                }
                            }
                            if (hasException == false)
                            {
                                commResponse.errorText = ResourcesMTSeries.INFO_COMM_OK;
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = ResourcesMTSeries.INFO_COMM_FAIL + exceptionmsg;
                                commResponse.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;
                    case ENUM_COMMAND_MTSDI.GET_0XGEA:
                        {
                            // Same shape as GET_0XGMA with "XGEA": address "0" gives "0XGEA!",
                            // with a fixed 1000 ms pause.
                            outbuf = string.Format("{0}XGEA!", sdi12Address);
                            int sdi12Timeout = serialPort.ReadTimeout;
                            if (commRequest.sdi12Timeout != 0)
                            {
                                sdi12Timeout = commRequest.sdi12Timeout;
                            }
                            bool hasException = true;
                            commResponse.sdi12Request = outbuf;
                            string exceptionmsg = "";
                            for (int i = 0; i < retrycount; i++)
                            {
                                try
                                {
                                    serialPort.WriteLine(outbuf);
                                    Thread.Sleep(1000);
                                    inbuf = serialPort.ReadLine();
                                    if (inbuf.Length > 0 && inbuf[0] == sdi12Address[0])
                                    {
                                        commResponse.sdi12Response = inbuf;
                                        hasException = false;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    exceptionmsg = ex.Message;
                                }
                            }
                            if (hasException == false)
                            {
                                commResponse.errorText = ResourcesMTSeries.INFO_COMM_OK;
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = ResourcesMTSeries.INFO_COMM_FAIL + exceptionmsg;
                                commResponse.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;

                    case ENUM_COMMAND_MTSDI.SET_ENGCALIBAIR:
                        {
                            // The calibration commands XCM0, XCM1, XCE0 and XCE1 take no
                            // parameter. Like GET_MEASVALUE they pause for the chosen wait, so a
                            // caller can lengthen it through the request's sdi12Timeout.
                            outbuf = string.Format("{0}XCM0!", sdi12Address);
                            int sdi12Timeout = serialPort.ReadTimeout;
                            if (commRequest.sdi12Timeout != 0)
                            {
                                sdi12Timeout = commRequest.sdi12Timeout;
                            }
                            bool hasException = true;
                            commResponse.sdi12Request = outbuf;
                            string exceptionmsg = "";
                            for (int i = 0; i < retrycount; i++)
                            {
                                try
                                {
                                    serialPort.WriteLine(outbuf);
                                    // Pause uses the chosen wait: a request with sdi12Timeout 5000
                                    // waits 5 s before each read, and up to ReadTimeout more
                                    // inside ReadLine.
                                    Thread.Sleep(sdi12Timeout);
                                    inbuf = serialPort.ReadLine();
                                    if (inbuf.Length > 0 && inbuf[0] == sdi12Address[0])
                                    {
                                        commResponse.sdi12Response = inbuf;
                                        hasException = false;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    exceptionmsg = ex.Message;
                                }
                            }
                            if (hasException == false)
                            {
                                commResponse.errorText = ResourcesMTSeries.INFO_COMM_OK;
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = ResourcesMTSeries.INFO_COMM_FAIL + exceptionmsg;
                                commResponse.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;
                    case ENUM_COMMAND_MTSDI.SET_ENGCALIBWATER:
                        {
                            // Example: address "0" gives "0XCM1!"; timing and reply check work as
                            // in SET_ENGCALIBAIR.
                            outbuf = string.Format("{0}XCM1!", sdi12Address);
                            int sdi12Timeout = serialPort.ReadTimeout;
                            if (commRequest.sdi12Timeout != 0)
                            {
                                sdi12Timeout = commRequest.sdi12Timeout;
                            }
                            bool hasException = true;
                            commResponse.sdi12Request = outbuf;
                            string exceptionmsg = "";
                            for (int i = 0; i < retrycount; i++)
                            {
                                try
                                {
                                    serialPort.WriteLine(outbuf);
                                    Thread.Sleep(sdi12Timeout);
                                    inbuf = serialPort.ReadLine();
                                    if (inbuf.Length > 0 && inbuf[0] == sdi12Address[0])
                                    {
                                        commResponse.sdi12Response = inbuf;
                                        hasException = false;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    exceptionmsg = ex.Message;
                                }
                            }
                            if (hasException == false)
                            {
                                commResponse.errorText = ResourcesMTSeries.INFO_COMM_OK;
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = ResourcesMTSeries.INFO_COMM_FAIL + exceptionmsg;
                                commResponse.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;

                    case ENUM_COMMAND_MTSDI.SET_ENGCALIBEC0:
                        {
                            // Example: address "0" gives "0XCE0!". This is the parameterless form;
                            // the DIRECTVALUE case below appends a number.
                            outbuf = string.Format("{0}XCE0!", sdi12Address);
                            int sdi12Timeout = serialPort.ReadTimeout;
                            if (commRequest.sdi12Timeout != 0)
                            {
                                sdi12Timeout = commRequest.sdi12Timeout;
                            }
                            bool hasException = true;
                            commResponse.sdi12Request = outbuf;
                            string exceptionmsg = "";
                            for (int i = 0; i < retrycount; i++)
                            {
                                try
                                {
                                    serialPort.WriteLine(outbuf);
                                    Thread.Sleep(sdi12Timeout);
                                    inbuf = serialPort.ReadLine();
                                    if (inbuf.Length > 0 && inbuf[0] == sdi12Address[0])
                                    {
                                        commResponse.sdi12Response = inbuf;
                                        hasException = false;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    exceptionmsg = ex.Message;
                                }
                            }
                            if (hasException == false)
                            {
                                commResponse.errorText = ResourcesMTSeries.INFO_COMM_OK;
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = ResourcesMTSeries.INFO_COMM_FAIL + exceptionmsg;
                                commResponse.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;
                    case ENUM_COMMAND_MTSDI.SET_ENGCALIBEC1:
                        {
                            // Example: address "0" gives "0XCE1!", and the pause is the chosen
                            // wait.
                            outbuf = string.Format("{0}XCE1!", sdi12Address);
                            int sdi12Timeout = serialPort.ReadTimeout;
                            if (commRequest.sdi12Timeout != 0)
                            {
                                sdi12Timeout = commRequest.sdi12Timeout;
                            }
                            bool hasException = true;
                            commResponse.sdi12Request = outbuf;
                            string exceptionmsg = "";
                            for (int i = 0; i < retrycount; i++)
                            {
                                try
                                {
                                    serialPort.WriteLine(outbuf);
                                    Thread.Sleep(sdi12Timeout);
                                    inbuf = serialPort.ReadLine();
                                    if (inbuf.Length > 0 && inbuf[0] == sdi12Address[0])
                                    {
                                        commResponse.sdi12Response = inbuf;
                                        hasException = false;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    exceptionmsg = ex.Message;
                                }
                            }
                            if (hasException == false)
                            {
                                commResponse.errorText = ResourcesMTSeries.INFO_COMM_OK;
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = ResourcesMTSeries.INFO_COMM_FAIL + exceptionmsg;
                                commResponse.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;
                    case ENUM_COMMAND_MTSDI.SET_ENGCALIBEC0_DIRECTVALUE:
                        {
                            // sdi12CommandParams must be non-null here and in every other case
                            // that trims it. Trim runs before the retry try block, so its
                            // exception would leave DoWork.
                            string sdi12CommandDataParam = commRequest.sdi12CommandParams.Trim();
                            // The trimmed text must parse as a 16-bit integer (-32768 to 32767).
                            // Parsing also runs outside the try, so a non-numeric or out-of-range
                            // value throws out of the loop instead of producing a failed response.
                            short cmdParam = short.Parse(sdi12CommandDataParam);
                            // Pads to at least four digits and prefixes a plus sign. Example: " 25
                            // " parses to 25 and becomes "+0025", so with address "0" the command
                            // is "0XCE0+0025!". A value of 12345 keeps all five digits as
                            // "+12345".
                            sdi12CommandDataParam = "+" + string.Format("{0:D4}", cmdParam);
                            outbuf = string.Format("{0}XCE0{1}!", sdi12Address, sdi12CommandDataParam);
                            int sdi12Timeout = serialPort.ReadTimeout;
                            if (commRequest.sdi12Timeout != 0)
                            {
                                sdi12Timeout = commRequest.sdi12Timeout;
                            }
                            bool hasException = true;
                            commResponse.sdi12Request = outbuf;
                            string exceptionmsg = "";
                            for (int i = 0; i < retrycount; i++)
                            {
                                try
                                {
                                    serialPort.WriteLine(outbuf);
                                    // Fixed 500 ms pause per attempt, as in the following
                                    // temperature and parameter commands.
                                    Thread.Sleep(500);
                                    inbuf = serialPort.ReadLine();
                                    if (inbuf.Length > 0 && inbuf[0] == sdi12Address[0])
                                    {
                                        commResponse.sdi12Response = inbuf;
                                        hasException = false;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    exceptionmsg = ex.Message;
                                }
                            }
                            if (hasException == false)
                            {
                                commResponse.errorText = ResourcesMTSeries.INFO_COMM_OK;
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = ResourcesMTSeries.INFO_COMM_FAIL + exceptionmsg;
                                commResponse.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;
                    case ENUM_COMMAND_MTSDI.SET_ENGCALIBEC1_DIRECTVALUE:
                        {
                            string sdi12CommandDataParam = commRequest.sdi12CommandParams.Trim();
                            short cmdParam = short.Parse(sdi12CommandDataParam);
                            // Same parsing and padding as the XCE0 direct value: 7 becomes
                            // "+0007", giving "0XCE1+0007!" for address "0".
                            sdi12CommandDataParam = "+" + string.Format("{0:D4}", cmdParam);
                            outbuf = string.Format("{0}XCE1{1}!", sdi12Address, sdi12CommandDataParam);
                            int sdi12Timeout = serialPort.ReadTimeout;
                            if (commRequest.sdi12Timeout != 0)
                            {
                                sdi12Timeout = commRequest.sdi12Timeout;
                            }
                            bool hasException = true;
                            commResponse.sdi12Request = outbuf;
                            string exceptionmsg = "";
                            for (int i = 0; i < retrycount; i++)
                            {
                                try
                                {
                                    serialPort.WriteLine(outbuf);
                                    Thread.Sleep(500);
                                    inbuf = serialPort.ReadLine();
                                    if (inbuf.Length > 0 && inbuf[0] == sdi12Address[0])
                                    {
                                        commResponse.sdi12Response = inbuf;
                                        hasException = false;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    exceptionmsg = ex.Message;
                                }
                            }
                            if (hasException == false)
                            {
                                commResponse.errorText = ResourcesMTSeries.INFO_COMM_OK;
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = ResourcesMTSeries.INFO_COMM_FAIL + exceptionmsg;
                                commResponse.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;
                    // 温度部分
                    case ENUM_COMMAND_MTSDI.GET_TEMPUNIT:
                        {
                            // The read commands from here on append nothing after the command
                            // letters, for example "0XGTU!" for address "0", and pause a fixed 500
                            // ms.
                            outbuf = string.Format("{0}XGTU!", sdi12Address);
                            int sdi12Timeout = serialPort.ReadTimeout;
                            if (commRequest.sdi12Timeout != 0)
                            {
                                sdi12Timeout = commRequest.sdi12Timeout;
                            }
                            bool hasException = true;
                            commResponse.sdi12Request = outbuf;
                            string exceptionmsg = "";
                            for (int i = 0; i < retrycount; i++)
                            {
                                try
                                {
                                    serialPort.WriteLine(outbuf);
                                    Thread.Sleep(500);
                                    inbuf = serialPort.ReadLine();
                                    if (inbuf.Length > 0 && inbuf[0] == sdi12Address[0])
                                    {
                                        commResponse.sdi12Response = inbuf;
                                        hasException = false;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    exceptionmsg = ex.Message;
                                }
                            }
                            if (hasException == false)
                            {
                                commResponse.errorText = ResourcesMTSeries.INFO_COMM_OK;
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = ResourcesMTSeries.INFO_COMM_FAIL + exceptionmsg;
                                commResponse.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;
                    case ENUM_COMMAND_MTSDI.SET_TEMPUNIT:
                        {
                            string sdi12CommandDataParam = commRequest.sdi12CommandParams.Trim();
                            // The trimmed parameter is appended as given, with no check on its
                            // content: parameter "1" with address "0" gives "0XSTU1!", and an
                            // empty parameter gives "0XSTU!".
                            outbuf = string.Format("{0}XSTU{1}!", sdi12Address, sdi12CommandDataParam);
                            int sdi12Timeout = serialPort.ReadTimeout;
                            if (commRequest.sdi12Timeout != 0)
                            {
                                sdi12Timeout = commRequest.sdi12Timeout;
                            }
                            bool hasException = true;
                            commResponse.sdi12Request = outbuf;
                            string exceptionmsg = "";
                            for (int i = 0; i < retrycount; i++)
                            {
                                try
                                {
                                    serialPort.WriteLine(outbuf);
                                    Thread.Sleep(500);
                                    inbuf = serialPort.ReadLine();
                                    if (inbuf.Length > 0 && inbuf[0] == sdi12Address[0])
                                    {
                                        commResponse.sdi12Response = inbuf;
                                        hasException = false;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    exceptionmsg = ex.Message;
                                }
                            }
                            if (hasException == false)
                            {
                                commResponse.errorText = ResourcesMTSeries.INFO_COMM_OK;
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = ResourcesMTSeries.INFO_COMM_FAIL + exceptionmsg;
                                commResponse.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;
                    case ENUM_COMMAND_MTSDI.GET_TEMPCALIB:
                        {
                            // Example: address "0" gives "0XGTC!".
                            outbuf = string.Format("{0}XGTC!", sdi12Address);
                            int sdi12Timeout = serialPort.ReadTimeout;
                            if (commRequest.sdi12Timeout != 0)
                            {
                                sdi12Timeout = commRequest.sdi12Timeout;
                            }
                            bool hasException = true;
                            commResponse.sdi12Request = outbuf;
                            string exceptionmsg = "";
                            for (int i = 0; i < retrycount; i++)
                            {
                                try
                                {
                                    serialPort.WriteLine(outbuf);
                                    Thread.Sleep(500);
                                    inbuf = serialPort.ReadLine();
                                    if (inbuf.Length > 0 && inbuf[0] == sdi12Address[0])
                                    {
                                        commResponse.sdi12Response = inbuf;
                                        hasException = false;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    exceptionmsg = ex.Message;
                                }
                            }
                            if (hasException == false)
                            {
                                commResponse.errorText = ResourcesMTSeries.INFO_COMM_OK;
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = ResourcesMTSeries.INFO_COMM_FAIL + exceptionmsg;
                                commResponse.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;
                    case ENUM_COMMAND_MTSDI.SET_TEMPCALIB:
                        {
                            string sdi12CommandDataParam = commRequest.sdi12CommandParams.Trim();
                            // The parameter is appended after "XSTC" without reformatting, so the
                            // caller must supply it in the form the sensor expects; " 12 " becomes
                            // "0XSTC12!".
                            outbuf = string.Format("{0}XSTC{1}!", sdi12Address, sdi12CommandDataParam);
                            int sdi12Timeout = serialPort.ReadTimeout;
                            if (commRequest.sdi12Timeout != 0)
                            {
                                sdi12Timeout = commRequest.sdi12Timeout;
                            }
                            bool hasException = true;
                            commResponse.sdi12Request = outbuf;
                            string exceptionmsg = "";
                            for (int i = 0; i < retrycount; i++)
                            {
                                try
                                {
                                    serialPort.WriteLine(outbuf);
                                    Thread.Sleep(500);
                                    inbuf = serialPort.ReadLine();
                                    if (inbuf.Length > 0 && inbuf[0] == sdi12Address[0])
                                    {
                                        commResponse.sdi12Response = inbuf;
                                        hasException = false;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    exceptionmsg = ex.Message;
                                }
                            }
                            if (hasException == false)
                            {
                                commResponse.errorText = ResourcesMTSeries.INFO_COMM_OK;
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = ResourcesMTSeries.INFO_COMM_FAIL + exceptionmsg;
                                commResponse.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;
                    // 电导率补偿系数部分
                    case ENUM_COMMAND_MTSDI.GET_ECTEMPCOMPENSATE:
                        {
                            // Example: address "0" gives "0XGEC!".
                            outbuf = string.Format("{0}XGEC!", sdi12Address);
                            int sdi12Timeout = serialPort.ReadTimeout;
                            if (commRequest.sdi12Timeout != 0)
                            {
                                sdi12Timeout = commRequest.sdi12Timeout;
                            }
                            bool hasException = true;
                            commResponse.sdi12Request = outbuf;
                            string exceptionmsg = "";
                            for (int i = 0; i < retrycount; i++)
                            {
                                try
                                {
                                    serialPort.WriteLine(outbuf);
                                    Thread.Sleep(500);
                                    inbuf = serialPort.ReadLine();
                                    if (inbuf.Length > 0 && inbuf[0] == sdi12Address[0])
                                    {
                                        commResponse.sdi12Response = inbuf;
                                        hasException = false;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    exceptionmsg = ex.Message;
                                }
                            }
                            if (hasException == false)
                            {
                                commResponse.errorText = ResourcesMTSeries.INFO_COMM_OK;
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = ResourcesMTSeries.INFO_COMM_FAIL + exceptionmsg;
                                commResponse.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;
                    case ENUM_COMMAND_MTSDI.SET_ECTEMPCOMPENSATE:
                        {
                            string sdi12CommandDataParam = commRequest.sdi12CommandParams.Trim();
                            // Example: parameter "2" with address "0" gives "0XSEC2!".
                            outbuf = string.Format("{0}XSEC{1}!", sdi12Address, sdi12CommandDataParam);
                            int sdi12Timeout = serialPort.ReadTimeout;
                            if (commRequest.sdi12Timeout != 0)
                            {
                                sdi12Timeout = commRequest.sdi12Timeout;
                            }
                            bool hasException = true;
                            commResponse.sdi12Request = outbuf;
                            string exceptionmsg = "";
                            for (int i = 0; i < retrycount; i++)
                            {
                                try
                                {
                                    serialPort.WriteLine(outbuf);
                                    Thread.Sleep(500);
                                    inbuf = serialPort.ReadLine();
                                    if (inbuf.Length > 0 && inbuf[0] == sdi12Address[0])
                                    {
                                        commResponse.sdi12Response = inbuf;
                                        hasException = false;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    exceptionmsg = ex.Message;
                                }
                            }
                            if (hasException == false)
                            {
                                commResponse.errorText = ResourcesMTSeries.INFO_COMM_OK;
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = ResourcesMTSeries.INFO_COMM_FAIL + exceptionmsg;
                                commResponse.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;
                    // 变送器类型
                    case ENUM_COMMAND_MTSDI.GET_SENSORTYPE:
                        {
                            // Example: address "0" gives "0XGST!".
                            outbuf = string.Format("{0}XGST!", sdi12Address);
                            int sdi12Timeout = serialPort.ReadTimeout;
                            if (commRequest.sdi12Timeout != 0)
                            {
                                sdi12Timeout = commRequest.sdi12Timeout;
                            }
                            bool hasException = true;
                            commResponse.sdi12Request = outbuf;
                            string exceptionmsg = "";
                            for (int i = 0; i < retrycount; i++)
                            {
                                try
                                {
                                    serialPort.WriteLine(outbuf);
                                    Thread.Sleep(500);
                                    inbuf = serialPort.ReadLine();
                                    if (inbuf.Length > 0 && inbuf[0] == sdi12Address[0])
                                    {
                                        commResponse.sdi12Response = inbuf;
                                        hasException = false;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    exceptionmsg = ex.Message;
                                }
                            }
                            if (hasException == false)
                            {
                                commResponse.errorText = ResourcesMTSeries.INFO_COMM_OK;
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = ResourcesMTSeries.INFO_COMM_FAIL + exceptionmsg;
                                commResponse.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;
                    case ENUM_COMMAND_MTSDI.SET_SENSORTYPE:
                        {
                            string sdi12CommandDataParam = commRequest.sdi12CommandParams.Trim();
                            // Example: parameter "1" with address "0" gives "0XSST1!".
                            outbuf = string.Format("{0}XSST{1}!", sdi12Address, sdi12CommandDataParam);
                            int sdi12Timeout = serialPort.ReadTimeout;
                            if (commRequest.sdi12Timeout != 0)
                            {
                                sdi12Timeout = commRequest.sdi12Timeout;
                            }
                            bool hasException = true;
                            commResponse.sdi12Request = outbuf;
                            string exceptionmsg = "";
                            for (int i = 0; i < retrycount; i++)
                            {
                                try
                                {
                                    serialPort.WriteLine(outbuf);
                                    Thread.Sleep(500);
                                    inbuf = serialPort.ReadLine();
                                    if (inbuf.Length > 0 && inbuf[0] == sdi12Address[0])
                                    {
                                        commResponse.sdi12Response = inbuf;
                                        hasException = false;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    exceptionmsg = ex.Message;
                                }
                            }
                            if (hasException == false)
                            {
                                commResponse.errorText = ResourcesMTSeries.INFO_COMM_OK;
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = ResourcesMTSeries.INFO_COMM_FAIL + exceptionmsg;
                                commResponse.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;
                    // 温度传感器类型
                    case ENUM_COMMAND_MTSDI.GET_TEMPSENSOR:
                        {
                            // Example: address "0" gives "0XGTS!".
                            outbuf = string.Format("{0}XGTS!", sdi12Address);
                            int sdi12Timeout = serialPort.ReadTimeout;
                            if (commRequest.sdi12Timeout != 0)
                            {
                                sdi12Timeout = commRequest.sdi12Timeout;
                            }
                            bool hasException = true;
                            commResponse.sdi12Request = outbuf;
                            string exceptionmsg = "";
                            for (int i = 0; i < retrycount; i++)
                            {
                                try
                                {
                                    serialPort.WriteLine(outbuf);
                                    Thread.Sleep(500);
                                    inbuf = serialPort.ReadLine();
                                    if (inbuf.Length > 0 && inbuf[0] == sdi12Address[0])
                                    {
                                        commResponse.sdi12Response = inbuf;
                                        hasException = false;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    exceptionmsg = ex.Message;
                                }
                            }
                            if (hasException == false)
                            {
                                commResponse.errorText = ResourcesMTSeries.INFO_COMM_OK;
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = ResourcesMTSeries.INFO_COMM_FAIL + exceptionmsg;
                                commResponse.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;
                    case ENUM_COMMAND_MTSDI.SET_TEMPSENSOR:
                        {
                            string sdi12CommandDataParam = commRequest.sdi12CommandParams.Trim();
                            // Example: parameter "0" with address "0" gives "0XSTS0!".
                            outbuf = string.Format("{0}XSTS{1}!", sdi12Address, sdi12CommandDataParam);
                            int sdi12Timeout = serialPort.ReadTimeout;
                            if (commRequest.sdi12Timeout != 0)
                            {
                                sdi12Timeout = commRequest.sdi12Timeout;
                            }
                            bool hasException = true;
                            commResponse.sdi12Request = outbuf;
                            string exceptionmsg = "";
                            for (int i = 0; i < retrycount; i++)
                            {
                                try
                                {
                                    serialPort.WriteLine(outbuf);
                                    Thread.Sleep(500);
                                    inbuf = serialPort.ReadLine();
                                    if (inbuf.Length > 0 && inbuf[0] == sdi12Address[0])
                                    {
                                        commResponse.sdi12Response = inbuf;
                                        hasException = false;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    exceptionmsg = ex.Message;
                                }
                            }
                            if (hasException == false)
                            {
                                commResponse.errorText = ResourcesMTSeries.INFO_COMM_OK;
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = ResourcesMTSeries.INFO_COMM_FAIL + exceptionmsg;
                                commResponse.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;
                    case ENUM_COMMAND_MTSDI.GET_EPUDFCALIBMETHOD:
                        {
                            // Example: address "0" gives "0XGMC!".
                            outbuf = string.Format("{0}XGMC!", sdi12Address);
                            int sdi12Timeout = serialPort.ReadTimeout;
                            if (commRequest.sdi12Timeout != 0)
                            {
                                sdi12Timeout = commRequest.sdi12Timeout;
                            }
                            bool hasException = true;
                            commResponse.sdi12Request = outbuf;
                            string exceptionmsg = "";
                            for (int i = 0; i < retrycount; i++)
                            {
                                try
                                {
                                    serialPort.WriteLine(outbuf);
                                    Thread.Sleep(500);
                                    inbuf = serialPort.ReadLine();
                                    if (inbuf.Length > 0 && inbuf[0] == sdi12Address[0])
                                    {
                                        commResponse.sdi12Response = inbuf;
                                        hasException = false;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    exceptionmsg = ex.Message;
                                }
                            }
                            if (hasException == false)
                            {
                                commResponse.errorText = ResourcesMTSeries.INFO_COMM_OK;
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = ResourcesMTSeries.INFO_COMM_FAIL + exceptionmsg;
                                commResponse.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;
                    case ENUM_COMMAND_MTSDI.SET_EPUDFCALIBMETHOD:
                        {
                            string sdi12CommandDataParam = commRequest.sdi12CommandParams.Trim();
                            // Example: parameter "1" with address "0" gives "0XSMC1!".
                            outbuf = string.Format("{0}XSMC{1}!", sdi12Address, sdi12CommandDataParam);
                            int sdi12Timeout = serialPort.ReadTimeout;
                            if (commRequest.sdi12Timeout != 0)
                            {
                                sdi12Timeout = commRequest.sdi12Timeout;
                            }
                            bool hasException = true;
                            commResponse.sdi12Request = outbuf;
                            string exceptionmsg = "";
                            for (int i = 0; i < retrycount; i++)
                            {
                                try
                                {
                                    serialPort.WriteLine(outbuf);
                                    Thread.Sleep(500);
                                    inbuf = serialPort.ReadLine();
                                    if (inbuf.Length > 0 && inbuf[0] == sdi12Address[0])
                                    {
                                        commResponse.sdi12Response = inbuf;
                                        hasException = false;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    exceptionmsg = ex.Message;
                                }
                            }
                            if (hasException == false)
                            {
                                commResponse.errorText = ResourcesMTSeries.INFO_COMM_OK;
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = ResourcesMTSeries.INFO_COMM_FAIL + exceptionmsg;
                                commResponse.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;
                    case ENUM_COMMAND_MTSDI.GET_EPUDFCALIBDIVRAWAD:
                        {
                            // Example: address "0" gives "0XGCD!".
                            outbuf = string.Format("{0}XGCD!", sdi12Address);
                            int sdi12Timeout = serialPort.ReadTimeout;
                            if (commRequest.sdi12Timeout != 0)
                            {
                                sdi12Timeout = commRequest.sdi12Timeout;
                            }
                            bool hasException = true;
                            commResponse.sdi12Request = outbuf;
                            string exceptionmsg = "";
                            for (int i = 0; i < retrycount; i++)
                            {
                                try
                                {
                                    serialPort.WriteLine(outbuf);
                                    Thread.Sleep(500);
                                    inbuf = serialPort.ReadLine();
                                    if (inbuf.Length > 0 && inbuf[0] == sdi12Address[0])
                                    {
                                        commResponse.sdi12Response = inbuf;
                                        hasException = false;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    exceptionmsg = ex.Message;
                                }
                            }
                            if (hasException == false)
                            {
                                commResponse.errorText = ResourcesMTSeries.INFO_COMM_OK;
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = ResourcesMTSeries.INFO_COMM_FAIL + exceptionmsg;
                                commResponse.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;
                    case ENUM_COMMAND_MTSDI.SET_EPUDFCALIBDIVRAWAD:
                        {
                            string sdi12CommandDataParam = commRequest.sdi12CommandParams.Trim();
                            // Unlike the other setters, a space separates the command letters from
                            // the parameter: " 123 " becomes "0XSCD 123!".
                            outbuf = string.Format("{0}XSCD {1}!", sdi12Address, sdi12CommandDataParam);
                            int sdi12Timeout = serialPort.ReadTimeout;
                            if (commRequest.sdi12Timeout != 0)
                            {
                                sdi12Timeout = commRequest.sdi12Timeout;
                            }
                            bool hasException = true;
                            commResponse.sdi12Request = outbuf;
                            string exceptionmsg = "";
                            for (int i = 0; i < retrycount; i++)
                            {
                                try
                                {
                                    serialPort.WriteLine(outbuf);
                                    Thread.Sleep(500);
                                    inbuf = serialPort.ReadLine();
                                    if (inbuf.Length > 0 && inbuf[0] == sdi12Address[0])
                                    {
                                        commResponse.sdi12Response = inbuf;
                                        hasException = false;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    exceptionmsg = ex.Message;
                                }
                            }
                            if (hasException == false)
                            {
                                commResponse.errorText = ResourcesMTSeries.INFO_COMM_OK;
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = ResourcesMTSeries.INFO_COMM_FAIL + exceptionmsg;
                                commResponse.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;
                    case ENUM_COMMAND_MTSDI.GET_EPUDFCALIBCOFF:
                        {
                            string sdi12CommandDataParam = commRequest.sdi12CommandParams.Trim();
                            // A read that takes a parameter, appended after "XGC": "3" gives
                            // "0XGC3!" for address "0". The pause is a fixed 1000 ms.
                            outbuf = string.Format("{0}XGC{1}!", sdi12Address, sdi12CommandDataParam);
                            int sdi12Timeout = serialPort.ReadTimeout;
                            if (commRequest.sdi12Timeout != 0)
                            {
                                sdi12Timeout = commRequest.sdi12Timeout;
                            }
                            bool hasException = true;
                            commResponse.sdi12Request = outbuf;
                            // The parameter is echoed into the response so a handler can match a
                            // reply to the parameter it asked for.
                            commResponse.sdi12CommandParams = sdi12CommandDataParam;
                            string exceptionmsg = "";
                            for (int i = 0; i < retrycount; i++)
                            {
                                try
                                {
                                    serialPort.WriteLine(outbuf);
                                    Thread.Sleep(1000);
                                    inbuf = serialPort.ReadLine();
                                    if (inbuf.Length > 0 && inbuf[0] == sdi12Address[0])
                                    {
                                        commResponse.sdi12Response = inbuf;
                                        hasException = false;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    exceptionmsg = ex.Message;
                                }
                            }
                            if (hasException == false)
                            {
                                commResponse.errorText = ResourcesMTSeries.INFO_COMM_OK;
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = ResourcesMTSeries.INFO_COMM_FAIL + exceptionmsg;
                                commResponse.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;
                    case ENUM_COMMAND_MTSDI.SET_EPUDFCALIBCOFF:
                        {
                            string sdi12CommandDataParam = commRequest.sdi12CommandParams.Trim();
                            // Example: parameter "31" with address "0" gives "0XSC31!". As in
                            // GET_EPUDFCALIBCOFF, the parameter is also copied into the response.
                            outbuf = string.Format("{0}XSC{1}!", sdi12Address, sdi12CommandDataParam);
                            int sdi12Timeout = serialPort.ReadTimeout;
                            if (commRequest.sdi12Timeout != 0)
                            {
                                sdi12Timeout = commRequest.sdi12Timeout;
                            }
                            bool hasException = true;
                            commResponse.sdi12Request = outbuf;
                            commResponse.sdi12CommandParams = sdi12CommandDataParam;
                            string exceptionmsg = "";
                            for (int i = 0; i < retrycount; i++)
                            {
                                try
                                {
                                    serialPort.WriteLine(outbuf);
                                    Thread.Sleep(1000);
                                    inbuf = serialPort.ReadLine();
                                    if (inbuf.Length > 0 && inbuf[0] == sdi12Address[0])
                                    {
                                        commResponse.sdi12Response = inbuf;
                                        hasException = false;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    exceptionmsg = ex.Message;
                                }
                            }
                            if (hasException == false)
                            {
                                commResponse.errorText = ResourcesMTSeries.INFO_COMM_OK;
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = ResourcesMTSeries.INFO_COMM_FAIL + exceptionmsg;
                                commResponse.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;

                    // 其他命令
                    case ENUM_COMMAND_MTSDI.SET_ADDRESS:
                        {
                            string sdi12CommandDataParam = commRequest.sdi12CommandParams.Trim();
                            // Sent to the current address with the new address after "A": changing
                            // "0" to "1" sends "0A1!".
                            outbuf = string.Format("{0}A{1}!", sdi12Address, sdi12CommandDataParam);
                            int sdi12Timeout = serialPort.ReadTimeout;
                            if (commRequest.sdi12Timeout != 0)
                            {
                                sdi12Timeout = commRequest.sdi12Timeout;
                            }
                            bool hasException = true;
                            commResponse.sdi12Request = outbuf;
                            commResponse.sdi12CommandParams = sdi12CommandDataParam;
                            string exceptionmsg = "";
                            for (int i = 0; i < retrycount; i++)
                            {
                                try
                                {
                                    serialPort.WriteLine(outbuf);
                                    Thread.Sleep(1000);
                                    inbuf = serialPort.ReadLine();
                                    // The reply must start with the first character of the new
                                    // address, not the old one. An empty parameter makes this
                                    // index throw inside the try, so each attempt counts as failed
                                    // and the address is unchanged.
                                    if (inbuf.Length > 0 && inbuf[0] == sdi12CommandDataParam[0])
                                    {
                                        commResponse.sdi12Response = inbuf;
                                        hasException = false;
                                        // The loop switches its working address only on success,
                                        // so every later request in this run goes to the new
                                        // address. A multi-character parameter is stored whole,
                                        // and later reply checks use its first character.
                                        sdi12Address = sdi12CommandDataParam;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    exceptionmsg = ex.Message;
                                }
                            }
                            if (hasException == false)
                            {
                                commResponse.errorText = ResourcesMTSeries.INFO_COMM_OK;
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = ResourcesMTSeries.INFO_COMM_FAIL + exceptionmsg;
                                commResponse.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;
                    case ENUM_COMMAND_MTSDI.GET_ADDRESS:
                        {
                            string sdi12CommandDataParam = commRequest.sdi12CommandParams.Trim();
                            // A fixed query with no address, sent as "?!" whatever the current
                            // address is. The parameter is trimmed and echoed into the response
                            // but not sent, so it must still be non-null.
                            outbuf = string.Format("?!");
                            int sdi12Timeout = serialPort.ReadTimeout;
                            if (commRequest.sdi12Timeout != 0)
                            {
                                sdi12Timeout = commRequest.sdi12Timeout;
                            }
                            bool hasException = true;
                            commResponse.sdi12Request = outbuf;
                            commResponse.sdi12CommandParams = sdi12CommandDataParam;
                            string exceptionmsg = "";
                            for (int i = 0; i < retrycount; i++)
                            {
                                try
                                {
                                    serialPort.WriteLine(outbuf);
                                    Thread.Sleep(1000);
                                    inbuf = serialPort.ReadLine();
                                    // Accepts any non-empty line without an address check, and the
                                    // working address is not updated from the reply.
                                    if (inbuf.Length > 0)
                                    {
                                        commResponse.sdi12Response = inbuf;
                                        hasException = false;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    exceptionmsg = ex.Message;
                                }
                            }
                            if (hasException == false)
                            {
                                commResponse.errorText = ResourcesMTSeries.INFO_COMM_OK;
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = ResourcesMTSeries.INFO_COMM_FAIL + exceptionmsg;
                                commResponse.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;
                    case ENUM_COMMAND_MTSDI.SET_PRODINFO:
                        {
                            string sdi12CommandDataParam = commRequest.sdi12CommandParams.Trim();
                            // Example: parameter "ABC" with address "0" gives "0XSPIABC!", with a
                            // fixed 1000 ms pause per attempt.
                            outbuf = string.Format("{0}XSPI{1}!", sdi12Address, sdi12CommandDataParam);
                            int sdi12Timeout = serialPort.ReadTimeout;
                            if (commRequest.sdi12Timeout != 0)
                            {
                                sdi12Timeout = commRequest.sdi12Timeout;
                            }
                            bool hasException = true;
                            commResponse.sdi12Request = outbuf;
                            string exceptionmsg = "";
                            for (int i = 0; i < retrycount; i++)
                            {
                                try
                                {
                                    serialPort.WriteLine(outbuf);
                                    Thread.Sleep(1000);
                                    inbuf = serialPort.ReadLine();
                                    if (inbuf.Length > 0 && inbuf[0] == sdi12Address[0])
                                    {
                                        commResponse.sdi12Response = inbuf;
                                        hasException = false;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    exceptionmsg = ex.Message;
                                }
                            }
                            if (hasException == false)
                            {
                                commResponse.errorText = ResourcesMTSeries.INFO_COMM_OK;
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = ResourcesMTSeries.INFO_COMM_FAIL + exceptionmsg;
                                commResponse.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;
                    case ENUM_COMMAND_MTSDI.SET_DEBUGEABLE:
                        {
                            // A fixed command text with no parameter after the address; the reply
                            // check and the 1000 ms pause follow the common pattern.
                            outbuf = string.Format("{0}XSPwDdBg!", sdi12Address);
                            int sdi12Timeout = serialPort.ReadTimeout;
                            if (commRequest.sdi12Timeout != 0)
                            {
                                sdi12Timeout = commRequest.sdi12Timeout;
                            }
                            bool hasException = true;
                            commResponse.sdi12Request = outbuf;
                            string exceptionmsg = "";
                            for (int i = 0; i < retrycount; i++)
                            {
                                try
                                {
                                    serialPort.WriteLine(outbuf);
                                    Thread.Sleep(1000);
                                    inbuf = serialPort.ReadLine();
                                    if (inbuf.Length > 0 && inbuf[0] == sdi12Address[0])
                                    {
                                        commResponse.sdi12Response = inbuf;
                                        hasException = false;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    exceptionmsg = ex.Message;
                                }
                            }
                            if (hasException == false)
                            {
                                commResponse.errorText = ResourcesMTSeries.INFO_COMM_OK;
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = ResourcesMTSeries.INFO_COMM_FAIL + exceptionmsg;
                                commResponse.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;
                    // Command values with no case send nothing and raise no event, so a caller
                    // waiting on MessageSend for such a request gets no answer; the loop moves on
                    // to the next request.
                    default:
                        break;
                }
            }
            // Reached only after RequestStop ends the loop; the port is closed on the same thread
            // that opened it.
            serialPort.Close();
        }

        /// <summary>
        /// Sets the stop flag and returns at once without waiting. DoWork exits after its current
        /// request, which can take up to retrycount times the pause plus ReadTimeout. Queued
        /// requests are left in both lists.
        /// </summary>
        public void RequestStop()
        {
            _shouldStop = true;
        }


    }
}
