/*
 * Runs one worker loop that talks to a single sensor over a serial port with SDI-12 style text
 * commands and reports each handled command through the MessageSend event. Other threads queue
 * work through AddUserRequest and AddCommonRequest. DoWork runs on its own thread and always takes
 * waiting user requests first, oldest first. When no user request is waiting, it cycles through
 * the common requests in turn and keeps them for the next pass. Both lists are shared with the
 * worker and guarded by locking their SyncRoot. Each request becomes a command string built from
 * the current address, which is written, waited on, read back and retried up to the configured
 * count before one event reports the outcome.
 */
using System;
using System.Text;
using System.IO.Ports;
using System.Threading;
using System.Collections.Generic;
using Com.DrasaRen.SensorOneSetSDI12.Common;
using System.Linq;
using Com.DrasaRen.SensorOneSetSDI12.GUI.DIGITHP;

namespace Com.DrasaRen.SensorOneSetSDI12.GUI.DigiTHP
{
    /// <summary>
    /// The serial port exists only for the lifetime of DoWork. It is created and opened at the
    /// start and closed when the loop ends, so every port access happens on the thread running
    /// DoWork.
    /// </summary>
    public class CommServiceDigiTHP
    {
        public Thread sendthread;
        /// <summary>
        /// RequestStop sets this flag from another thread, and DoWork polls it at the top of each
        /// iteration. It is volatile so the worker sees the write without a lock. Nothing here sets
        /// it back to false, so calling DoWork again on the same instance skips the loop and closes
        /// the port.
        /// </summary>
        private volatile bool _shouldStop;

        /// <summary>
        /// Port settings, retry count and starting address are read from this once, when DoWork
        /// begins. Changes made afterwards take effect only in a later DoWork run.
        /// </summary>
        private DeviceCommParams deviceCommParams = null;
        /// <summary>
        /// One-shot requests, consumed from the front in the order they were added. Each is removed
        /// before it is sent, so it runs at most once even if it fails.
        /// </summary>
        private List<CommRequest> listUserRequest = new List<CommRequest>();
        /// <summary>
        /// Repeating requests, at most one per command value. The worker reads them in rotation and
        /// never removes them, so each keeps being sent until RemoveCommonRequest drops it.
        /// </summary>
        private List<CommRequest> listCommonRequest = new List<CommRequest>();

        /// <summary>
        /// Stays null until DoWork creates and opens the port.
        /// </summary>
        private SerialPort port = null;

        /// <summary>
        /// Only stores the settings; the port is not touched until DoWork runs.
        /// </summary>
        public CommServiceDigiTHP(DeviceCommParams deviceCommParams)
        {
            this.deviceCommParams = deviceCommParams;
        }

        /// <summary>
        /// Queues a request to be sent once, ahead of every common request, on the worker's next
        /// free iteration. Requests with the same command are not merged, and each one is sent.
        /// </summary>
        public void AddUserRequest(CommRequest commRequest)
        {
            // This is the same lock object DoWork uses when it takes the front entry, so an add
            // and the worker's take never interleave.
            lock (((System.Collections.ICollection)listUserRequest).SyncRoot)
            {
                listUserRequest.Add(commRequest);
            }
        }

        /// <summary>
        /// Adds a repeating request unless one with the same command is already present. In that
        /// case the new request is ignored, and the existing one keeps its own parameters and
        /// timeout in the rotation.
        /// </summary>
        public void AddCommonRequest(CommRequest commRequest)
        {
            lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
            {

                // List<T> implements IList, so the cast returns the filtered copy. Its Count is
                // the number of existing entries with this command, which is zero or one while
                // this method is the only way entries are added.
                System.Collections.IList query_result = listCommonRequest.Where(p => p.command == commRequest.command).ToList() as System.Collections.IList;
                // Only an empty match list lets the request in. The null test covers the result of
                // the as-cast.
                if (query_result== null || query_result.Count==0)
                {
                    listCommonRequest.Add(commRequest);
                }
            }
        }

        /// <summary>
        /// Removes the first common request whose command equals the given one. The argument does
        /// not have to be the same instance; a command that is not in the list changes nothing.
        /// </summary>
        public void RemoveCommonRequest(CommRequest commRequest)
        {
            lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
            {
                CommRequest found_com = null;
                CommRequest comTmp = null;
                // Linear scan that compares command values only and stops at the first hit.
                // Because AddCommonRequest keeps commands unique, at most one entry goes.
                for (int i = 0; i < listCommonRequest.Count; i++)
                {
                    comTmp = listCommonRequest[i];
                    if (comTmp.command == commRequest.command)
                    {
                        found_com = comTmp;
                        break;
                    }
                }
                if (found_com != null)
                {
                    // Removing an entry can leave the worker's rotation index past the end. For
                    // example, with three entries and index 2, removing one leaves Count 2, and
                    // DoWork resets the index to 0 before it reads the list.
                    listCommonRequest.Remove(found_com);
                }
            }
        }


        /// <summary>
        /// Raised once per handled request. The CommResponse carries the command, the sent text,
        /// the reply if any, an error code (0 for success, -1 for failure) and a status text.
        /// Handlers run on the thread executing DoWork, not on the thread that subscribed.
        /// </summary>
        public event MessageEventHandler MessageSend;
        public delegate void MessageEventHandler(object sender, MessageEventArgs e);

        /// <summary>
        /// Calls the subscribers synchronously, so DoWork does not move on to the next request
        /// until every handler returns. An exception thrown by a handler is not caught on this path
        /// and ends DoWork.
        /// </summary>
        public void OnMessageSend(object sender, MessageEventArgs e)
        {
            if (MessageSend != null)
                this.MessageSend(sender, e);
        }

        /// <summary>
        /// Worker loop, run until RequestStop. It opens the port, then on each iteration picks one
        /// request, clears stale input, sends the command for that request type with retries and
        /// raises MessageSend. Exceptions from creating or opening the port are not caught and
        /// leave DoWork before the loop starts.
        /// </summary>
        public void DoWork()
        {
            port = new SerialPort(deviceCommParams.commPort);
            port.BaudRate = deviceCommParams.commBaudrate;
            port.DataBits = deviceCommParams.commDatabits;
            port.Parity = deviceCommParams.commParity;
            port.StopBits = deviceCommParams.commStopbits;
            // ReadTimeout is in milliseconds and bounds each ReadLine. When it expires, ReadLine
            // throws TimeoutException, which the retry loops catch and record. It is also the
            // default wait when a request gives no timeout of its own.
            port.ReadTimeout = deviceCommParams.commTimeout;
            // With this setting, WriteLine appends CR LF to each command, and ReadLine returns the
            // text up to CR LF without it.
            port.NewLine = "\r\n";

            port.Open();

            // Number of attempts per command. With zero or less, the retry loops never run and
            // every command is reported as failed, with no exception text appended.
            int retryCount = deviceCommParams.commRetryCount;

            // Rotation position in listCommonRequest, kept across iterations so the common
            // requests take turns.
            int commonRequestIndex = 0;
            // Working copy of the device address. A successful SET_ADDRESS replaces it, so later
            // commands in this run use the new address, while deviceCommParams still holds the
            // starting one.
            string sdiAdd = deviceCommParams.sdi12Address;

            // The flag is checked only between requests. A command already in its retry loop runs
            // all its attempts before the loop can exit.
            while (!_shouldStop)
            {
                CommRequest commRequest = null;
                // User requests take priority. If any are waiting, the oldest is taken and removed
                // under the lock, and no common request runs in this iteration.
                lock (((System.Collections.ICollection)listUserRequest).SyncRoot)
                {
                    if (listUserRequest.Count > 0)
                    {
                        commRequest = listUserRequest[0];
                        listUserRequest.RemoveAt(0);
                    }
                }

                if (commRequest == null)
                {
                    // The worker falls back to the rotation only when no user request was waiting.
                    // The chosen common request stays in the list after it is used.
                    lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
                    {
                        if (listCommonRequest.Count > 0)
                        {
                            // Guards against an index left past the end after RemoveCommonRequest
                            // shrank the list since the last iteration.
                            if (commonRequestIndex >= listCommonRequest.Count)
                            {
                                commonRequestIndex = 0;
                            }
                            // Takes the current entry and advances. With three entries, the
                            // indexes used are 0, 1, 2, 0, 1 and so on.
                            commRequest = listCommonRequest[commonRequestIndex++];
                            // Wraps right after the last entry, so the stored index points at a
                            // valid entry for the list as it stands now.
                            if (commonRequestIndex >= listCommonRequest.Count)
                            {
                                commonRequestIndex = 0;
                            }
                        }
                    }
                }

                // Nothing is queued: wait briefly and look again.
                if (commRequest == null)
                {
                    // Idle poll interval: the stop flag and both queues are checked again after
                    // 100 ms.
                    Thread.Sleep(100);
                    continue;
                }

                // The response starts as a failure (-1); only a reply that passes the check below
                // changes errorCode to 0.
                CommResponse commResponse = new CommResponse();
                commResponse.command = commRequest.command;
                commResponse.errorCode = -1;
                string sendData = "";
                string receiveData = "";
                // Drops bytes left over from earlier replies, so the read below sees only the
                // answer to this command.
                port.DiscardInBuffer();

                // Each case builds its command from the current address, chooses a wait, and runs
                // the same write, pause, read and match loop. A command value with no case here
                // raises no event. A user request is then simply dropped, while a common request
                // comes back on the next pass.
                switch ((ENUM_COMMAND_DIGITHP)commRequest.command)
                {
                    case ENUM_COMMAND_DIGITHP.GET_R6:
                        {
                            // Address followed by R6!. With address 0 this sends 0R6! followed by
                            // CR LF.
                            sendData = string.Format("{0}R6!", sdiAdd);
                            int sdi12Timeout=port.ReadTimeout;
                            // A non-zero timeout on the request overrides the port default, and in
                            // this case it is the pause between writing and reading. For example,
                            // ReadTimeout 500, request timeout 2000 and retryCount 3 allow up to
                            // 2500 ms per attempt, so 7500 ms pass before failure is reported.
                            if (commRequest.sdi12Timeout!=0)
                            {
                                sdi12Timeout = commRequest.sdi12Timeout;
                            }
                            // Stays true unless some reply passes the address check.
                            bool isRecieveError = true;
                            // The exact text sent is kept so listeners can show or log it next to
                            // the reply.
                            commResponse.sdi12Request = sendData;
                            string errorMessage = "";
                            // Each attempt writes the command again. An exception, or a reply with
                            // the wrong first character, moves on to the next attempt.
                            for (int retry = 0; retry < retryCount; retry++)
                            {
                                try
                                {
                                    port.WriteLine(sendData);
                                    // Gives the sensor time to answer before reading; meanwhile
                                    // the reply gathers in the port's input buffer.
                                    Thread.Sleep(sdi12Timeout);

                                    receiveData = port.ReadLine();
                                    // Compares the first character of the reply with the first
                                    // character of the address. A zero-length line or a line from
                                    // another address counts as a miss without any exception.
                                    if (receiveData.Length > 0 && receiveData[0] == sdiAdd[0])
                                    {
                                        commResponse.sdi12Response = receiveData;
                                        isRecieveError = false;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Only the last exception text is kept. A later attempt that
                                    // reads a non-matching line without throwing leaves the
                                    // earlier message in place.
                                    errorMessage = ex.Message;
                                }
                                
                            }

                            if (!isRecieveError)
                            {
                                // Status texts come from the ResourcesMTSeries resource table,
                                // looked up by key on every response.
                                commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                // The failure text is the INFO_COMM_FAIL string followed directly
                                // by the last exception message, with no separator.
                                commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL")+errorMessage;
                                commResponse.errorCode = -1;
                            }

                            // One event per request, raised after the attempts end, whether or not
                            // a reply matched.
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;


                    case ENUM_COMMAND_DIGITHP.GET_SENSORINFO:
                        {
                            // Identification command: the address followed by I!.
                            sendData = string.Format("{0}I!", sdiAdd);
                            int sdi12Timeout = port.ReadTimeout;
                            if (commRequest.sdi12Timeout != 0)
                            {
                                sdi12Timeout = commRequest.sdi12Timeout;
                            }
                            bool isRecieveError = true;
                            commResponse.sdi12Request = sendData;
                            string errorMessage = "";
                            for (int retry = 0; retry < retryCount; retry++)
                            {
                                try
                                {
                                    port.WriteLine(sendData);
                                    // Fixed one-second pause before reading. ReadLine can then
                                    // still wait up to ReadTimeout for the line ending, so one
                                    // attempt can take up to 1000 ms plus ReadTimeout.
                                    Thread.Sleep(1000);

                                    receiveData = port.ReadLine();
                                    if (receiveData.Length > 0 && receiveData[0] == sdiAdd[0])
                                    {
                                        commResponse.sdi12Response = receiveData;
                                        isRecieveError = false;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    errorMessage = ex.Message;
                                }

                            }

                            // Success means only that a line started with the address character;
                            // its content is passed on unparsed in sdi12Response.
                            if (!isRecieveError)
                            {
                                commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + errorMessage;
                                commResponse.errorCode = -1;
                            }

                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;

                    case ENUM_COMMAND_DIGITHP.GET_SN:
                        {
                            // Address followed by XR_SN!.
                            sendData = string.Format("{0}XR_SN!", sdiAdd);
                            int sdi12Timeout = port.ReadTimeout;
                            if (commRequest.sdi12Timeout != 0)
                            {
                                sdi12Timeout = commRequest.sdi12Timeout;
                            }
                            bool isRecieveError = true;
                            commResponse.sdi12Request = sendData;
                            string errorMessage = "";
                            for (int retry = 0; retry < retryCount; retry++)
                            {
                                try
                                {
                                    port.WriteLine(sendData);
                                    // Half-second pause, the same one used by most of the XR_ and
                                    // XW_ cases below.
                                    Thread.Sleep(500);

                                    receiveData = port.ReadLine();
                                    if (receiveData.Length > 0 && receiveData[0] == sdiAdd[0])
                                    {
                                        commResponse.sdi12Response = receiveData;
                                        isRecieveError = false;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    errorMessage = ex.Message;
                                }

                            }

                            if (!isRecieveError)
                            {
                                commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + errorMessage;
                                commResponse.errorCode = -1;
                            }

                            // Listeners get the reply text as is and must extract any value from
                            // it themselves.
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;

                    case ENUM_COMMAND_DIGITHP.SET_SN:
                        {
                            // The parameter is inserted as given, without Trim, so leading or
                            // trailing spaces reach the device. With sn 12345 and address 0 the
                            // command is 0XW_SN_12345!.
                            string sn = commRequest.sdi12CommandParams;
                            sendData = string.Format("{0}XW_SN_{1}!", sdiAdd,sn);
                            int sdi12Timeout = port.ReadTimeout;
                            if (commRequest.sdi12Timeout != 0)
                            {
                                sdi12Timeout = commRequest.sdi12Timeout;
                            }
                            bool isRecieveError = true;
                            commResponse.sdi12Request = sendData;
                            string errorMessage = "";
                            for (int retry = 0; retry < retryCount; retry++)
                            {
                                try
                                {
                                    port.WriteLine(sendData);
                                    Thread.Sleep(500);

                                    receiveData = port.ReadLine();
                                    // A write command is judged like a read: any line starting
                                    // with the address counts as success, and the value written is
                                    // not compared with the reply.
                                    if (receiveData.Length > 0 && receiveData[0] == sdiAdd[0])
                                    {
                                        commResponse.sdi12Response = receiveData;
                                        isRecieveError = false;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    errorMessage = ex.Message;
                                }

                            }

                            if (!isRecieveError)
                            {
                                commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + errorMessage;
                                commResponse.errorCode = -1;
                            }

                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;

                    case ENUM_COMMAND_DIGITHP.GET_TEMPUNIT:
                        {
                            // Address followed by XR_TUNIT!.
                            sendData = string.Format("{0}XR_TUNIT!", sdiAdd);
                            int sdi12Timeout = port.ReadTimeout;
                            if (commRequest.sdi12Timeout != 0)
                            {
                                sdi12Timeout = commRequest.sdi12Timeout;
                            }
                            bool isRecieveError = true;
                            commResponse.sdi12Request = sendData;
                            string errorMessage = "";
                            for (int retry = 0; retry < retryCount; retry++)
                            {
                                try
                                {
                                    port.WriteLine(sendData);
                                    Thread.Sleep(500);

                                    receiveData = port.ReadLine();
                                    if (receiveData.Length > 0 && receiveData[0] == sdiAdd[0])
                                    {
                                        commResponse.sdi12Response = receiveData;
                                        isRecieveError = false;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    errorMessage = ex.Message;
                                }

                            }

                            if (!isRecieveError)
                            {
                                commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + errorMessage;
                                commResponse.errorCode = -1;
                            }

                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;

                    case ENUM_COMMAND_DIGITHP.SET_TEMPUNIT:
                        {
                            // Trim runs before the retry loop's try, so sdi12CommandParams must be
                            // non-null here; a null throws out of DoWork and stops the worker. The
                            // same holds for every case below that trims its parameter.
                            string tunit = commRequest.sdi12CommandParams.Trim();
                            // With address 0 and a parameter of " C ", the command becomes
                            // 0XW_TUNIT_C!.
                            sendData = string.Format("{0}XW_TUNIT_{1}!", sdiAdd,tunit);
                            int sdi12Timeout = port.ReadTimeout;
                            if (commRequest.sdi12Timeout != 0)
                            {
                                sdi12Timeout = commRequest.sdi12Timeout;
                            }
                            bool isRecieveError = true;
                            commResponse.sdi12Request = sendData;
                            string errorMessage = "";
                            for (int retry = 0; retry < retryCount; retry++)
                            {
                                try
                                {
                                    port.WriteLine(sendData);
                                    Thread.Sleep(500);

                                    receiveData = port.ReadLine();
                                    if (receiveData.Length > 0 && receiveData[0] == sdiAdd[0])
                                    {
                                        commResponse.sdi12Response = receiveData;
                                        isRecieveError = false;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    errorMessage = ex.Message;
                                }

                            }

                            if (!isRecieveError)
                            {
                                commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + errorMessage;
                                commResponse.errorCode = -1;
                            }

                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;

                    case ENUM_COMMAND_DIGITHP.GET_SENSORTYPE:
                        {
                            // Address followed by XR_SENSORTYPE!.
                            sendData = string.Format("{0}XR_SENSORTYPE!", sdiAdd);
                            int sdi12Timeout = port.ReadTimeout;
                            if (commRequest.sdi12Timeout != 0)
                            {
                                sdi12Timeout = commRequest.sdi12Timeout;
                            }
                            bool isRecieveError = true;
                            commResponse.sdi12Request = sendData;
                            string errorMessage = "";
                            for (int retry = 0; retry < retryCount; retry++)
                            {
                                try
                                {
                                    port.WriteLine(sendData);
                                    Thread.Sleep(1000);

                                    // Unlike the other cases, ReadExisting returns whatever has
                                    // arrived so far instead of waiting for a line ending, so it
                                    // never times out. The text may include the trailing CR LF or
                                    // more than one line. If nothing has arrived yet, the
                                    // zero-length result fails the check and the command is sent
                                    // again.
                                    receiveData = port.ReadExisting();
                                    if (receiveData.Length > 0 && receiveData[0] == sdiAdd[0])
                                    {
                                        commResponse.sdi12Response = receiveData;
                                        isRecieveError = false;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    errorMessage = ex.Message;
                                }

                            }

                            if (!isRecieveError)
                            {
                                commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + errorMessage;
                                commResponse.errorCode = -1;
                            }

                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;

                    case ENUM_COMMAND_DIGITHP.SET_SENSORTYPE:
                        {
                            string sensortype = commRequest.sdi12CommandParams.Trim();
                            // With address 0 and a parameter of " 2 ", this builds
                            // 0XW_SENSORTYPE_2! after the Trim.
                            sendData = string.Format("{0}XW_SENSORTYPE_{1}!", sdiAdd, sensortype);
                            int sdi12Timeout = port.ReadTimeout;
                            if (commRequest.sdi12Timeout != 0)
                            {
                                sdi12Timeout = commRequest.sdi12Timeout;
                            }
                            bool isRecieveError = true;
                            commResponse.sdi12Request = sendData;
                            string errorMessage = "";
                            for (int retry = 0; retry < retryCount; retry++)
                            {
                                try
                                {
                                    port.WriteLine(sendData);
                                    Thread.Sleep(500);

                                    receiveData = port.ReadLine();
                                    if (receiveData.Length > 0 && receiveData[0] == sdiAdd[0])
                                    {
                                        commResponse.sdi12Response = receiveData;
                                        isRecieveError = false;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    errorMessage = ex.Message;
                                }

                            }

                            if (!isRecieveError)
                            {
                                commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + errorMessage;
                                commResponse.errorCode = -1;
                            }

                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;

                    case ENUM_COMMAND_DIGITHP.GET_ADIEN:
                        {
                            // Address followed by XR_ADIEN!.
                            sendData = string.Format("{0}XR_ADIEN!", sdiAdd);
                            int sdi12Timeout = port.ReadTimeout;
                            if (commRequest.sdi12Timeout != 0)
                            {
                                sdi12Timeout = commRequest.sdi12Timeout;
                            }
                            bool isRecieveError = true;
                            commResponse.sdi12Request = sendData;
                            string errorMessage = "";
                            for (int retry = 0; retry < retryCount; retry++)
                            {
                                try
                                {
                                    port.WriteLine(sendData);
                                    Thread.Sleep(500);

                                    receiveData = port.ReadLine();
                                    if (receiveData.Length > 0 && receiveData[0] == sdiAdd[0])
                                    {
                                        commResponse.sdi12Response = receiveData;
                                        isRecieveError = false;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    errorMessage = ex.Message;
                                }

                            }

                            if (!isRecieveError)
                            {
                                commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + errorMessage;
                                commResponse.errorCode = -1;
                            }

                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;

                    case ENUM_COMMAND_DIGITHP.SET_ADIEN:
                        {
                            string adien = commRequest.sdi12CommandParams.Trim();
                            // The trimmed parameter is placed after XW_ADIEN_, for example
                            // 0XW_ADIEN_1 for address 0 and parameter 1, then closed with !.
                            sendData = string.Format("{0}XW_ADIEN_{1}!", sdiAdd, adien);
                            int sdi12Timeout = port.ReadTimeout;
                            if (commRequest.sdi12Timeout != 0)
                            {
                                sdi12Timeout = commRequest.sdi12Timeout;
                            }
                            bool isRecieveError = true;
                            commResponse.sdi12Request = sendData;
                            string errorMessage = "";
                            for (int retry = 0; retry < retryCount; retry++)
                            {
                                try
                                {
                                    port.WriteLine(sendData);
                                    Thread.Sleep(500);

                                    receiveData = port.ReadLine();
                                    if (receiveData.Length > 0 && receiveData[0] == sdiAdd[0])
                                    {
                                        commResponse.sdi12Response = receiveData;
                                        isRecieveError = false;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    errorMessage = ex.Message;
                                }

                            }

                            if (!isRecieveError)
                            {
                                commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + errorMessage;
                                commResponse.errorCode = -1;
                            }

                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;

                    case ENUM_COMMAND_DIGITHP.SET_ADDRESS:
                        {
                            string newAdd = commRequest.sdi12CommandParams.Trim();
                            // Address-change command: old address, the letter A, new address, then
                            // !. With sdiAdd 0 and a parameter of " 3 ", it sends 0A3!.
                            sendData = string.Format("{0}A{1}!", sdiAdd,newAdd);
                            int sdi12Timeout = port.ReadTimeout;
                            if (commRequest.sdi12Timeout != 0)
                            {
                                sdi12Timeout = commRequest.sdi12Timeout;
                            }
                            bool isRecieveError = true;
                            commResponse.sdi12Request = sendData;
                            // Echoes the requested address in the response so listeners can follow
                            // the change.
                            commResponse.sdi12CommandParams = newAdd;
                            string errorMessage = "";
                            for (int retry = 0; retry < retryCount; retry++)
                            {
                                try
                                {
                                    port.WriteLine(sendData);
                                    Thread.Sleep(1000);

                                    receiveData = port.ReadLine();
                                    // The sensor answers from its new address, so the reply is
                                    // checked against newAdd rather than sdiAdd.
                                    if (receiveData.Length > 0 && receiveData[0] == newAdd[0])
                                    {
                                        commResponse.sdi12Response = receiveData;
                                        isRecieveError = false;
                                        // Later commands in this DoWork run are built with the new
                                        // address. If every attempt fails, sdiAdd keeps the old
                                        // one.
                                        sdiAdd = newAdd;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    errorMessage = ex.Message;
                                }

                            }

                            if (!isRecieveError)
                            {
                                commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                                commResponse.errorCode = 0;


                            }
                            else
                            {
                                commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + errorMessage;
                                commResponse.errorCode = -1;
                            }

                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;

                    case ENUM_COMMAND_DIGITHP.GET_ADDRESS:
                        {
                            // The trimmed parameter is only echoed back in the response; the query
                            // itself carries no address.
                            string newAdd = commRequest.sdi12CommandParams.Trim();
                            // ?! goes out without an address, so it can be answered without
                            // knowing sdiAdd.
                            sendData = string.Format("?!");
                            int sdi12Timeout = port.ReadTimeout;
                            if (commRequest.sdi12Timeout != 0)
                            {
                                sdi12Timeout = commRequest.sdi12Timeout;
                            }
                            bool isRecieveError = true;
                            commResponse.sdi12Request = sendData;
                            commResponse.sdi12CommandParams = newAdd;
                            string errorMessage = "";
                            for (int retry = 0; retry < retryCount; retry++)
                            {
                                try
                                {
                                    port.WriteLine(sendData);
                                    Thread.Sleep(1000);

                                    receiveData = port.ReadLine();
                                    // Any non-empty line is accepted because the replying address
                                    // is not known in advance; listeners read it from
                                    // sdi12Response.
                                    if (receiveData.Length > 0 )
                                    {
                                        commResponse.sdi12Response = receiveData;
                                        isRecieveError = false;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    errorMessage = ex.Message;
                                }

                            }

                            if (!isRecieveError)
                            {
                                commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                                commResponse.errorCode = 0;


                            }
                            else
                            {
                                commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + errorMessage;
                                commResponse.errorCode = -1;
                            }

                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;

                    case ENUM_COMMAND_DIGITHP.SET_SENSORINFO:
                        {
                            string sensorinfo = commRequest.sdi12CommandParams.Trim();
                            // The trimmed parameter follows XW_SENSORINFO_, so address 0 and
                            // parameter ABC give 0XW_SENSORINFO_ABC!.
                            sendData = string.Format("{0}XW_SENSORINFO_{1}!", sdiAdd,sensorinfo);
                            int sdi12Timeout = port.ReadTimeout;
                            if (commRequest.sdi12Timeout != 0)
                            {
                                sdi12Timeout = commRequest.sdi12Timeout;
                            }
                            bool isRecieveError = true;
                            commResponse.sdi12Request = sendData;
                            string errorMessage = "";
                            for (int retry = 0; retry < retryCount; retry++)
                            {
                                try
                                {
                                    port.WriteLine(sendData);
                                    // One-second pause before reading, as in the other
                                    // identification-style cases.
                                    Thread.Sleep(1000);

                                    receiveData = port.ReadLine();
                                    if (receiveData.Length > 0 && receiveData[0] == sdiAdd[0])
                                    {
                                        commResponse.sdi12Response = receiveData;
                                        isRecieveError = false;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    errorMessage = ex.Message;
                                }

                            }

                            if (!isRecieveError)
                            {
                                commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + errorMessage;
                                commResponse.errorCode = -1;
                            }

                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;

                    case ENUM_COMMAND_DIGITHP.SET_DEBUGEABLE:
                        {
                            // Fixed command text after the address; the request's parameters are
                            // not used.
                            sendData = string.Format("{0}XSPwDdBg!", sdiAdd);
                            int sdi12Timeout = port.ReadTimeout;
                            if (commRequest.sdi12Timeout != 0)
                            {
                                sdi12Timeout = commRequest.sdi12Timeout;
                            }
                            bool isRecieveError = true;
                            commResponse.sdi12Request = sendData;
                            string errorMessage = "";
                            for (int retry = 0; retry < retryCount; retry++)
                            {
                                try
                                {
                                    port.WriteLine(sendData);
                                    Thread.Sleep(1000);

                                    receiveData = port.ReadLine();
                                    // Success only needs a line that starts with the address
                                    // character, as in the other addressed cases.
                                    if (receiveData.Length > 0 && receiveData[0] == sdiAdd[0])
                                    {
                                        commResponse.sdi12Response = receiveData;
                                        isRecieveError = false;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    errorMessage = ex.Message;
                                }

                            }

                            if (!isRecieveError)
                            {
                                commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + errorMessage;
                                commResponse.errorCode = -1;
                            }

                            // Raised on this worker thread like every other response; a handler
                            // that throws ends the loop here.
                            this.OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;
                }




            }

            // Reached only when the loop exits because the stop flag is set; it releases the port
            // opened at the start of DoWork.
            port.Close();

        }

        /// <summary>
        /// Asks the worker to finish by setting the volatile flag, then returns at once without
        /// waiting. The loop sees the flag before its next request, so shutdown can take one full
        /// command with all its retries, or one 100 ms idle pause.
        /// </summary>
        public void RequestStop()
        {
            _shouldStop = true;
        }


    }
}
