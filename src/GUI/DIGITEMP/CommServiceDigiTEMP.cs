/*
 * Runs one worker loop that owns a serial port, exchanges SDI-12 style text commands with a
 * device, and reports each outcome through the MessageSend event. Other threads queue work in two
 * ways. AddUserRequest queues commands that are sent once, in FIFO order. AddCommonRequest and
 * RemoveCommonRequest keep a set of commands, at most one per command code, that the loop repeats
 * round-robin whenever no user request is waiting. DoWork blocks, so it belongs on its own thread:
 * it opens the port, serves requests until RequestStop sets the stop flag, then closes the port.
 * Each command is written, retried up to the configured count, and reported in a CommResponse
 * whose errorCode is 0 on success or -1 on failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO.Ports;
using System.Threading;

using Com.DrasaRen.SensorOneSetSDI12.Common;
using Com.DrasaRen.SensorOneSetSDI12.GUI.DIGITEMP;

namespace Com.DrasaRen.SensorOneSetSDI12.GUI.DigiTEMP
{
    /// <summary>
    /// The two request lists are the only state shared between threads, and each is guarded by its
    /// own SyncRoot lock. The port, the round-robin cursor and the working address are touched only
    /// by the thread running DoWork.
    /// </summary>
    public class CommServiceDigiTEMP
    {
        public Thread sendthread;
        /// <summary>
        /// Volatile so the worker thread sees the write made by RequestStop on another thread
        /// without taking a lock. The loop reads it once per pass.
        /// </summary>
        private volatile bool _shouldStop;
        /// <summary>
        /// Supplies the port settings, retry count and starting device address. DoWork reads them
        /// once when it starts, so changes made afterwards do not reach an already open port.
        /// </summary>
        private DeviceCommParams deviceCommParams = null;
        /// <summary>
        /// FIFO queue of one-shot requests. Each entry is removed as it is taken, so it is sent at
        /// most once.
        /// </summary>
        private List<CommRequest> listUserRequest = new List<CommRequest>();
        /// <summary>
        /// Repeating requests that stay until removed. AddCommonRequest rejects duplicates, so the
        /// list holds at most one entry per command value.
        /// </summary>
        private List<CommRequest> listCommonRequest = new List<CommRequest>();
        /// <summary>
        /// Stays null until DoWork creates and opens it.
        /// </summary>
        SerialPort port = null;

        public CommServiceDigiTEMP(DeviceCommParams deviceCommParams)
        {
            // Only stores the reference. No port is opened until DoWork runs.
            this.deviceCommParams = deviceCommParams;
        }

        /// <summary>
        /// Can be called from any thread. There is no duplicate check, so queuing the same command
        /// twice sends it twice. Entries here are served before any common request on the next loop
        /// pass.
        /// </summary>
        public void AddUserRequest(CommRequest commRequest)
        {
            // Locks the same SyncRoot object that DoWork locks when it dequeues, so an add and a
            // removal never interleave.
            lock (((System.Collections.ICollection)listUserRequest).SyncRoot)
            {
                listUserRequest.Add(commRequest);
            }
        }

        /// <summary>
        /// Matches entries by command only. A second request with the same command but a different
        /// parameter or timeout is dropped without notice, and the first stays in rotation. For
        /// example, if GET_SN is already listed, a new GET_SN with sdi12Timeout 2000 is ignored; to
        /// change it, remove the old one first.
        /// </summary>
        public void AddCommonRequest(CommRequest commRequest)
        {
            lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
            {
                System.Collections.IList tmp = listCommonRequest.Where(p => p.command == commRequest.command).ToList();
                if (tmp == null || tmp.Count == 0)
                {
                    listCommonRequest.Add(commRequest);
                }
            }
        }

        /// <summary>
        /// Also matches by command only, so any request object carrying that command works as the
        /// key, and a request with no match changes nothing. Removing an entry shifts later ones
        /// down, which moves DoWork's cursor. For example, with [A,B,C] and the cursor at 2 (C
        /// next), removing A leaves [B,C]; the cursor is now at or past the end, so it wraps to 0,
        /// B is sent and C waits a round.
        /// </summary>
        public void RemoveCommonRequest(CommRequest commRequest)
        {
            lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
            {
                CommRequest foundRequest = null;
                CommRequest request = null;
                for (int i = 0; i < listCommonRequest.Count; i++)
                {
                    request = listCommonRequest[i];
                    if (request.command == commRequest.command)
                    {
                        foundRequest = request;
                        break;
                    }
                }
                if (foundRequest != null)
                {
                    listCommonRequest.Remove(foundRequest);
                }
            }
        }

        /// <summary>
        /// Raised on the thread running DoWork, once for each command handled by a switch case.
        /// Handlers run on that thread, not on a UI thread, unless they marshal the call
        /// themselves.
        /// </summary>
        public event MessageEventHandler MessageSend;
        public delegate void MessageEventHandler(object sender, MessageEventArgs e);

        /// <summary>
        /// With no subscribers the response is simply dropped. The call is synchronous, so the
        /// worker waits for every handler to return.
        /// </summary>
        public void OnMessageSend(object sender, MessageEventArgs e)
        {
            if (MessageSend != null)
                MessageSend(sender, e);
        }
       
        /// <summary>
        /// Blocks until the stop flag is seen, so run it on a dedicated thread. Each pass takes one
        /// request, user queue first, and runs it through write, wait, read and retry. It then
        /// raises MessageSend. Only exceptions inside the per-try blocks are caught; any other
        /// exception, such as one from Open, leaves this method.
        /// </summary>
        public void DoWork()
        {
            // SerialPort.Open below throws if the named port does not exist or is already in use,
            // and the loop then never starts.
            port = new SerialPort(deviceCommParams.commPort);
            port.BaudRate = deviceCommParams.commBaudrate;
            port.DataBits = deviceCommParams.commDatabits;
            port.Parity = deviceCommParams.commParity;
            port.StopBits = deviceCommParams.commStopbits;
            // ReadTimeout has two roles. It caps how long each ReadLine waits after the fixed
            // pre-read delay, and it is the default delay for GET_R0 when a request gives no
            // timeout of its own.
            port.ReadTimeout = deviceCommParams.commTimeout;
            // With CRLF as NewLine, WriteLine appends "\r\n" to every command, and ReadLine
            // returns the text before "\r\n" without it.
            port.NewLine = "\r\n";
            port.Open();

            // Zero or a negative count means no try runs. Nothing is written, and every command is
            // reported as failed with an empty error message appended.
            int retryCount = deviceCommParams.commRetryCount;

            // Round-robin cursor into listCommonRequest. It lives across loop passes and is local,
            // so only this thread moves it.
            int i = 0;
            // Working copy of the device address. SET_ADDRESS changes only this copy, so a new
            // address lasts until DoWork returns, and deviceCommParams keeps the starting value.
            String sdi12Address = deviceCommParams.sdi12Address;
            // The flag is checked only here, so a stop waits for the current command to finish,
            // including all its retries and sleeps. For example, with 3 tries of 1000 ms delay
            // plus a 1000 ms read timeout, stopping can take about 6 s.
            while (!_shouldStop)
            {
                CommRequest commRequest = null;
                // Only the dequeue happens under the lock. The serial I/O runs after the lock is
                // released, so producers are never blocked while the device is talking.
                lock (((System.Collections.ICollection)listUserRequest).SyncRoot)
                {
                    if (listUserRequest.Count > 0)
                    {
                        commRequest = listUserRequest[0];
                        listUserRequest.RemoveAt(0);
                    }
                }

                // Common requests are used only when the user queue is empty, so a steady stream
                // of user requests holds off every repeating command.
                if (commRequest == null)
                {
                    lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
                    {
                        if (listCommonRequest.Count > 0)
                        {
                            // The cursor is checked again before indexing because
                            // RemoveCommonRequest may have shortened the list since the last pass.
                            if (i >= listCommonRequest.Count)
                            {
                                i = 0;
                            }
                            // Post-increment, then wrap. With 3 entries the cursor goes 0→1, 1→2,
                            // 2→3 and wraps to 0, so the entries are sent in the order
                            // 0,1,2,0,1,2. The entry stays in the list for later rounds.
                            commRequest = listCommonRequest[i++];
                            if (i >= listCommonRequest.Count)
                            {
                                i = 0;
                            }
                        }
                    }
                }

                // Both queues are empty. The 100 ms sleep keeps the loop from spinning, so a newly
                // queued request may wait up to about that long before it is picked up.
                if (commRequest == null)
                {
                    Thread.Sleep(100);
                    continue;
                }

                // Starts as failure with no response text. The default branch raises no event, so
                // a command code with no case produces no response at all.
                CommResponse commResponse = new CommResponse();
                commResponse.command = commRequest.command;
                commResponse.errorCode = -1;
                String sdi12Request = "";
                String sdi12Response = "";
                // Drops bytes already received, such as a late reply to the previous command, so
                // the first read does not take them as this command's answer. This runs once per
                // command, not between retries.
                port.DiscardInBuffer();
                // Casts the numeric command code to the enum. A value with no matching case falls
                // to the default branch.
                switch ((ENUM_COMMAND_DIGITEMP)commRequest.command)
                {
                    // Builds the standard SDI-12 continuous-measurement request for index 0 at the
                    // working address. This is the one case whose pre-read delay follows the
                    // computed sdi12Timeout.
                    case ENUM_COMMAND_DIGITEMP.GET_R0:
                        sdi12Request = String.Format("{0}R0!", sdi12Address);
                        // A request timeout of 0 means "use the port's ReadTimeout". For example,
                        // ReadTimeout 1000 with request timeout 0 waits 1000 ms, while a request
                        // timeout of 3000 waits 3000 ms.
                        int sdi12Timeout = port.ReadTimeout;
                        if (commRequest.sdi12Timeout != 0)
                        {
                            sdi12Timeout = commRequest.sdi12Timeout;
                        }
                        bool isFail = true;
                        commResponse.sdi12Request = sdi12Request;
                        String errorMessage = "";
                        // Each try writes the command again, sleeps, then reads. A try can take
                        // the delay plus up to ReadTimeout when no line end arrives. With
                        // retryCount 3, a 1000 ms delay and a 1000 ms ReadTimeout, the failure
                        // event can come about 6 s after the first write.
                        for (int retryTimes = 0; retryTimes < retryCount; retryTimes++)
                        {
                            try
                            {
                                port.WriteLine(sdi12Request);
                                Thread.Sleep(sdi12Timeout);
                                // ReadLine waits for "\r\n" for up to ReadTimeout. On expiry it
                                // throws TimeoutException, which the catch below records before
                                // the next try.
                                sdi12Response = port.ReadLine();
                                // Success means the reply is non-empty and its first character
                                // equals the first character of the address; the rest of the reply
                                // is not examined. A line from another address fails this try
                                // without an exception, so errorMessage keeps whatever an earlier
                                // try left in it.
                                if (sdi12Response.Length > 0 && (sdi12Response[0] == sdi12Address[0]))
                                {
                                    commResponse.sdi12Response = sdi12Response;
                                    isFail = false;
                                    break;
                                }
                            }
                            catch (Exception e)
                            {
                                // Only the most recent exception message is kept. It becomes the
                                // suffix of the failure text if no later try succeeds.
                                errorMessage = e.Message;
                            }
                        }

                        if (!isFail)
                        {
                            // On success the response carries the matched line and the OK resource
                            // text with code 0.
                            commResponse.errorText = Properties.ResourcesMTSeries.INFO_COMM_OK;
                            commResponse.errorCode = 0;
                        }
                        else
                        {
                            // The failure text is the resource text plus the last exception
                            // message. If every try failed only by mismatch, nothing is appended.
                            commResponse.errorText = Properties.ResourcesMTSeries.INFO_COMM_FAIL + errorMessage;
                            commResponse.errorCode = -1;
                        }
                        // Raised synchronously on this thread. The next request is not taken until
                        // every handler returns, so a slow handler delays all later commands.
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;

                    // Sends an extended read command at the working address, with the same try,
                    // check and report steps as GET_R0.
                    case ENUM_COMMAND_DIGITEMP.GET_MSV:
                        sdi12Request = String.Format("{0}XR_MSV!", sdi12Address);
                        // sdi12Timeout, isFail and errorMessage are declared in the GET_R0 section
                        // and share the switch block's scope. Each later case must assign them
                        // before use, as this one does, and moving or deleting the GET_R0
                        // declarations breaks the sections that follow.
                        sdi12Timeout = port.ReadTimeout;
                        if (commRequest.sdi12Timeout != 0)
                        {
                            sdi12Timeout = commRequest.sdi12Timeout;
                        }
                        isFail = true;
                        commResponse.sdi12Request = sdi12Request;
                        errorMessage = "";
                        for (int retryTimes = 0; retryTimes < retryCount; retryTimes++)
                        {
                            try
                            {
                                port.WriteLine(sdi12Request);
                                // The pre-read delay in this case is a fixed 1000 ms, not the
                                // computed timeout.
                                Thread.Sleep(1000);
                                sdi12Response = port.ReadLine();
                                if (sdi12Response.Length > 0 && (sdi12Response[0] == sdi12Address[0]))
                                {
                                    commResponse.sdi12Response = sdi12Response;
                                    isFail = false;
                                    break;
                                }
                            }
                            catch (Exception e)
                            {
                                errorMessage = e.Message;
                            }
                        }

                        if (!isFail)
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.INFO_COMM_OK;
                            commResponse.errorCode = 0;
                        }
                        else
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.INFO_COMM_FAIL + errorMessage;
                            commResponse.errorCode = -1;
                        }
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;

                    // Sends the standard SDI-12 identification request at the working address. It
                    // waits a fixed 1000 ms before each read.
                    case ENUM_COMMAND_DIGITEMP.GET_SENSORINFO:
                        sdi12Request = String.Format("{0}I!", sdi12Address);
                        sdi12Timeout = port.ReadTimeout;
                        if (commRequest.sdi12Timeout != 0)
                        {
                            sdi12Timeout = commRequest.sdi12Timeout;
                        }
                        isFail = true;
                        commResponse.sdi12Request = sdi12Request;
                        errorMessage = "";
                        for (int retryTimes = 0; retryTimes < retryCount; retryTimes++)
                        {
                            try
                            {
                                port.WriteLine(sdi12Request);
                                Thread.Sleep(1000);
                                sdi12Response = port.ReadLine();
                                if (sdi12Response.Length > 0 && (sdi12Response[0] == sdi12Address[0]))
                                {
                                    commResponse.sdi12Response = sdi12Response;
                                    isFail = false;
                                    break;
                                }
                            }
                            catch (Exception e)
                            {
                                errorMessage = e.Message;
                            }
                        }

                        if (!isFail)
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.INFO_COMM_OK;
                            commResponse.errorCode = 0;
                        }
                        else
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.INFO_COMM_FAIL + errorMessage;
                            commResponse.errorCode = -1;
                        }
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;

                    // Extended read at the working address. It waits a fixed 500 ms before each
                    // read.
                    case ENUM_COMMAND_DIGITEMP.GET_SN:
                        sdi12Request = String.Format("{0}XR_SN!", sdi12Address);
                        sdi12Timeout = port.ReadTimeout;
                        if (commRequest.sdi12Timeout != 0)
                        {
                            sdi12Timeout = commRequest.sdi12Timeout;
                        }
                        isFail = true;
                        commResponse.sdi12Request = sdi12Request;
                        errorMessage = "";
                        for (int retryTimes = 0; retryTimes < retryCount; retryTimes++)
                        {
                            try
                            {
                                port.WriteLine(sdi12Request);
                                Thread.Sleep(500);
                                sdi12Response = port.ReadLine();
                                if (sdi12Response.Length > 0 && (sdi12Response[0] == sdi12Address[0]))
                                {
                                    commResponse.sdi12Response = sdi12Response;
                                    isFail = false;
                                    break;
                                }
                            }
                            catch (Exception e)
                            {
                                errorMessage = e.Message;
                            }
                        }

                        if (!isFail)
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.INFO_COMM_OK;
                            commResponse.errorCode = 0;
                        }
                        else
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.INFO_COMM_FAIL + errorMessage;
                            commResponse.errorCode = -1;
                        }
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;

                    case ENUM_COMMAND_DIGITEMP.SET_SN:
                        // Unlike the other parameter-taking cases, this value is not trimmed, so
                        // any surrounding spaces reach the device as given. String.Format renders
                        // a null parameter as an empty string here.
                        String sn = commRequest.sdi12CommandParams;
                        sdi12Request = String.Format("{0}XW_SN_{1}!", sdi12Address,sn);
                        sdi12Timeout = port.ReadTimeout;
                        if (commRequest.sdi12Timeout != 0)
                        {
                            sdi12Timeout = commRequest.sdi12Timeout;
                        }
                        isFail = true;
                        commResponse.sdi12Request = sdi12Request;
                        errorMessage = "";
                        for (int retryTimes = 0; retryTimes < retryCount; retryTimes++)
                        {
                            try
                            {
                                // Every retry rewrites the whole command. A write command can
                                // therefore reach the device more than once when an earlier reply
                                // was lost or did not match.
                                port.WriteLine(sdi12Request);
                                Thread.Sleep(500);
                                sdi12Response = port.ReadLine();
                                if (sdi12Response.Length > 0 && (sdi12Response[0] == sdi12Address[0]))
                                {
                                    commResponse.sdi12Response = sdi12Response;
                                    isFail = false;
                                    break;
                                }
                            }
                            catch (Exception e)
                            {
                                errorMessage = e.Message;
                            }
                        }

                        if (!isFail)
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.INFO_COMM_OK;
                            commResponse.errorCode = 0;
                        }
                        else
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.INFO_COMM_FAIL + errorMessage;
                            commResponse.errorCode = -1;
                        }
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;

                    // Extended read at the working address, with a 500 ms wait before each read.
                    case ENUM_COMMAND_DIGITEMP.GET_TEMPUNIT:
                        sdi12Request = String.Format("{0}XR_TUNIT!", sdi12Address);
                        sdi12Timeout = port.ReadTimeout;
                        if (commRequest.sdi12Timeout != 0)
                        {
                            sdi12Timeout = commRequest.sdi12Timeout;
                        }
                        isFail = true;
                        commResponse.sdi12Request = sdi12Request;
                        errorMessage = "";
                        for (int retryTimes = 0; retryTimes < retryCount; retryTimes++)
                        {
                            try
                            {
                                port.WriteLine(sdi12Request);
                                Thread.Sleep(500);
                                sdi12Response = port.ReadLine();
                                if (sdi12Response.Length > 0 && (sdi12Response[0] == sdi12Address[0]))
                                {
                                    commResponse.sdi12Response = sdi12Response;
                                    isFail = false;
                                    break;
                                }
                            }
                            catch (Exception e)
                            {
                                errorMessage = e.Message;
                            }
                        }

                        if (!isFail)
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.INFO_COMM_OK;
                            commResponse.errorCode = 0;
                        }
                        else
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.INFO_COMM_FAIL + errorMessage;
                            commResponse.errorCode = -1;
                        }
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;

                    case ENUM_COMMAND_DIGITEMP.SET_TEMPUNIT:
                        // Trim runs before the try block. A null parameter throws
                        // NullReferenceException out of DoWork, so a non-null sdi12CommandParams
                        // is a precondition here and in every other case that trims it.
                        String uintType = commRequest.sdi12CommandParams.Trim();
                        sdi12Request = String.Format("{0}XW_TUNIT_{1}!", sdi12Address, uintType);
                        sdi12Timeout = port.ReadTimeout;
                        if (commRequest.sdi12Timeout != 0)
                        {
                            sdi12Timeout = commRequest.sdi12Timeout;
                        }
                        isFail = true;
                        commResponse.sdi12Request = sdi12Request;
                        errorMessage = "";
                        for (int retryTimes = 0; retryTimes < retryCount; retryTimes++)
                        {
                            try
                            {
                                port.WriteLine(sdi12Request);
                                Thread.Sleep(500);
                                sdi12Response = port.ReadLine();
                                if (sdi12Response.Length > 0 && (sdi12Response[0] == sdi12Address[0]))
                                {
                                    commResponse.sdi12Response = sdi12Response;
                                    isFail = false;
                                    break;
                                }
                            }
                            catch (Exception e)
                            {
                                errorMessage = e.Message;
                            }
                        }

                        if (!isFail)
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.INFO_COMM_OK;
                            commResponse.errorCode = 0;
                        }
                        else
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.INFO_COMM_FAIL + errorMessage;
                            commResponse.errorCode = -1;
                        }
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;

                    // Extended read at the working address, with a 500 ms wait before each read.
                    case ENUM_COMMAND_DIGITEMP.GET_TEMPCALIB:
                        sdi12Request = String.Format("{0}XR_TOFFSET!", sdi12Address);
                        sdi12Timeout = port.ReadTimeout;
                        if (commRequest.sdi12Timeout != 0)
                        {
                            sdi12Timeout = commRequest.sdi12Timeout;
                        }
                        isFail = true;
                        commResponse.sdi12Request = sdi12Request;
                        errorMessage = "";
                        for (int retryTimes = 0; retryTimes < retryCount; retryTimes++)
                        {
                            try
                            {
                                port.WriteLine(sdi12Request);
                                Thread.Sleep(500);
                                sdi12Response = port.ReadLine();
                                if (sdi12Response.Length > 0 && (sdi12Response[0] == sdi12Address[0]))
                                {
                                    commResponse.sdi12Response = sdi12Response;
                                    isFail = false;
                                    break;
                                }
                            }
                            catch (Exception e)
                            {
                                errorMessage = e.Message;
                            }
                        }

                        if (!isFail)
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.INFO_COMM_OK;
                            commResponse.errorCode = 0;
                        }
                        else
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.INFO_COMM_FAIL + errorMessage;
                            commResponse.errorCode = -1;
                        }
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;

                    case ENUM_COMMAND_DIGITEMP.SET_TEMPCALIB:
                        // Passed to the device as given after trimming. No format or range check
                        // happens in this class, so any reply starting with the address counts as
                        // success.
                        String calib = commRequest.sdi12CommandParams.Trim();
                        sdi12Request = String.Format("{0}XW_TOFFSET_{1}!", sdi12Address, calib);
                        sdi12Timeout = port.ReadTimeout;
                        if (commRequest.sdi12Timeout != 0)
                        {
                            sdi12Timeout = commRequest.sdi12Timeout;
                        }
                        isFail = true;
                        commResponse.sdi12Request = sdi12Request;
                        errorMessage = "";
                        for (int retryTimes = 0; retryTimes < retryCount; retryTimes++)
                        {
                            try
                            {
                                port.WriteLine(sdi12Request);
                                Thread.Sleep(500);
                                sdi12Response = port.ReadLine();
                                if (sdi12Response.Length > 0 && (sdi12Response[0] == sdi12Address[0]))
                                {
                                    commResponse.sdi12Response = sdi12Response;
                                    isFail = false;
                                    break;
                                }
                            }
                            catch (Exception e)
                            {
                                errorMessage = e.Message;
                            }
                        }

                        if (!isFail)
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.INFO_COMM_OK;
                            commResponse.errorCode = 0;
                        }
                        else
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.INFO_COMM_FAIL + errorMessage;
                            commResponse.errorCode = -1;
                        }
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;

                    // Extended read at the working address. This is the one case that reads with
                    // ReadExisting, as the comment further down explains.
                    case ENUM_COMMAND_DIGITEMP.GET_SENSORTYPE:
                        sdi12Request = String.Format("{0}XR_SENSORTYPE!", sdi12Address);
                        sdi12Timeout = port.ReadTimeout;
                        if (commRequest.sdi12Timeout != 0)
                        {
                            sdi12Timeout = commRequest.sdi12Timeout;
                        }
                        isFail = true;
                        commResponse.sdi12Request = sdi12Request;
                        errorMessage = "";
                        for (int retryTimes = 0; retryTimes < retryCount; retryTimes++)
                        {
                            try
                            {
                                port.WriteLine(sdi12Request);
                                // ReadExisting returns at once instead of waiting, so this 1000 ms
                                // sleep is the only time the device has to answer each try.
                                Thread.Sleep(1000);
                                // Unlike the other commands, this one reads whatever is buffered
                                // instead of waiting for NewLine. The reply can therefore include
                                // the trailing "\r\n", be cut short, or hold bytes left from an
                                // earlier try. An empty buffer just counts as a failed try.
                                sdi12Response = port.ReadExisting();
                                if (sdi12Response.Length > 0 && (sdi12Response[0] == sdi12Address[0]))
                                {
                                    commResponse.sdi12Response = sdi12Response;
                                    isFail = false;
                                    break;
                                }
                            }
                            catch (Exception e)
                            {
                                errorMessage = e.Message;
                            }
                        }

                        if (!isFail)
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.INFO_COMM_OK;
                            commResponse.errorCode = 0;
                        }
                        else
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.INFO_COMM_FAIL + errorMessage;
                            commResponse.errorCode = -1;
                        }
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;

                    case ENUM_COMMAND_DIGITEMP.SET_SENSORTYPE:
                        // Trimmed value inserted after the command text. The wait before each read
                        // is a fixed 500 ms.
                        String sensorType = commRequest.sdi12CommandParams.Trim();
                        sdi12Request = String.Format("{0}XW_SENSORTYPE_{1}!", sdi12Address, sensorType);
                        sdi12Timeout = port.ReadTimeout;
                        if (commRequest.sdi12Timeout != 0)
                        {
                            sdi12Timeout = commRequest.sdi12Timeout;
                        }
                        isFail = true;
                        commResponse.sdi12Request = sdi12Request;
                        errorMessage = "";
                        for (int retryTimes = 0; retryTimes < retryCount; retryTimes++)
                        {
                            try
                            {
                                port.WriteLine(sdi12Request);
                                Thread.Sleep(500);
                                sdi12Response = port.ReadLine();
                                if (sdi12Response.Length > 0 && (sdi12Response[0] == sdi12Address[0]))
                                {
                                    commResponse.sdi12Response = sdi12Response;
                                    isFail = false;
                                    break;
                                }
                            }
                            catch (Exception e)
                            {
                                errorMessage = e.Message;
                            }
                        }

                        if (!isFail)
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.INFO_COMM_OK;
                            commResponse.errorCode = 0;
                        }
                        else
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.INFO_COMM_FAIL + errorMessage;
                            commResponse.errorCode = -1;
                        }
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;

                    // Extended read at the working address, with a 500 ms wait before each read.
                    case ENUM_COMMAND_DIGITEMP.GET_TEMPSENSOR:
                        sdi12Request = String.Format("{0}XR_TSENSOR!", sdi12Address);
                        sdi12Timeout = port.ReadTimeout;
                        if (commRequest.sdi12Timeout != 0)
                        {
                            sdi12Timeout = commRequest.sdi12Timeout;
                        }
                        isFail = true;
                        commResponse.sdi12Request = sdi12Request;
                        errorMessage = "";
                        for (int retryTimes = 0; retryTimes < retryCount; retryTimes++)
                        {
                            try
                            {
                                port.WriteLine(sdi12Request);
                                Thread.Sleep(500);
                                sdi12Response = port.ReadLine();
                                if (sdi12Response.Length > 0 && (sdi12Response[0] == sdi12Address[0]))
                                {
                                    commResponse.sdi12Response = sdi12Response;
                                    isFail = false;
                                    break;
                                }
                            }
                            catch (Exception e)
                            {
                                errorMessage = e.Message;
                            }
                        }

                        if (!isFail)
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.INFO_COMM_OK;
                            commResponse.errorCode = 0;
                        }
                        else
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.INFO_COMM_FAIL + errorMessage;
                            commResponse.errorCode = -1;
                        }
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;

                    case ENUM_COMMAND_DIGITEMP.SET_TEMPSENSOR:
                        // Trimmed value inserted after the command text, following the same steps
                        // as the other write cases.
                        String sensor = commRequest.sdi12CommandParams.Trim();
                        sdi12Request = String.Format("{0}XW_TSENSOR_{1}!", sdi12Address, sensor);
                        sdi12Timeout = port.ReadTimeout;
                        if (commRequest.sdi12Timeout != 0)
                        {
                            sdi12Timeout = commRequest.sdi12Timeout;
                        }
                        isFail = true;
                        commResponse.sdi12Request = sdi12Request;
                        errorMessage = "";
                        for (int retryTimes = 0; retryTimes < retryCount; retryTimes++)
                        {
                            try
                            {
                                port.WriteLine(sdi12Request);
                                Thread.Sleep(500);
                                sdi12Response = port.ReadLine();
                                if (sdi12Response.Length > 0 && (sdi12Response[0] == sdi12Address[0]))
                                {
                                    commResponse.sdi12Response = sdi12Response;
                                    isFail = false;
                                    break;
                                }
                            }
                            catch (Exception e)
                            {
                                errorMessage = e.Message;
                            }
                        }

                        if (!isFail)
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.INFO_COMM_OK;
                            commResponse.errorCode = 0;
                        }
                        else
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.INFO_COMM_FAIL + errorMessage;
                            commResponse.errorCode = -1;
                        }
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;

                    // Builds the standard SDI-12 change-address request: current address, "A",
                    // then the new address. For example, address "0" and parameter "3" give
                    // "0A3!", and success requires a reply whose first character is '3'.
                    case ENUM_COMMAND_DIGITEMP.SET_ADDRESS:
                        String tempAddress = commRequest.sdi12CommandParams.Trim();
                        sdi12Request = String.Format("{0}A{1}!",sdi12Address,tempAddress);
                        sdi12Timeout = port.ReadTimeout;
                        if (commRequest.sdi12Timeout != 0)
                        {
                            sdi12Timeout = commRequest.sdi12Timeout;
                        }
                        isFail = true;
                        commResponse.sdi12Request = sdi12Request;
                        // Echoes the requested address in the response, so listeners can tell
                        // which address the device should now answer on.
                        commResponse.sdi12CommandParams = tempAddress;
                        errorMessage = "";
                        for (int retryTimes = 0; retryTimes < retryCount; retryTimes++)
                        {
                            try
                            {
                                port.WriteLine(sdi12Request);
                                Thread.Sleep(1000);
                                sdi12Response = port.ReadLine();
                                // The reply is checked against the new address, not the old one.
                                // An empty new address makes indexing it throw inside the try, so
                                // every try counts as failed.
                                if (sdi12Response.Length > 0 && (sdi12Response[0] == tempAddress[0]))
                                {
                                    commResponse.sdi12Response = sdi12Response;
                                    isFail = false;
                                    // The working address changes only on success. After a
                                    // failure, later commands keep using the old address.
                                    sdi12Address = tempAddress;
                                    break;
                                }
                            }
                            catch (Exception e)
                            {
                                errorMessage = e.Message;
                            }
                        }

                        if (!isFail)
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.INFO_COMM_OK;
                            commResponse.errorCode = 0;
                        }
                        else
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.INFO_COMM_FAIL + errorMessage;
                            commResponse.errorCode = -1;
                        }
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;

                    // The trimmed parameter is read only to be echoed back in the response. It
                    // still has to be non-null because of the Trim call.
                    case ENUM_COMMAND_DIGITEMP.GET_ADDRESS:
                        String tempAddress1 = commRequest.sdi12CommandParams.Trim();
                        // The standard SDI-12 address query carries no address, so any device on
                        // the line may answer.
                        sdi12Request = String.Format("?!");
                        sdi12Timeout = port.ReadTimeout;
                        if (commRequest.sdi12Timeout != 0)
                        {
                            sdi12Timeout = commRequest.sdi12Timeout;
                        }
                        isFail = true;
                        commResponse.sdi12Request = sdi12Request;
                        commResponse.sdi12CommandParams = tempAddress1;
                        errorMessage = "";
                        for (int retryTimes = 0; retryTimes < retryCount; retryTimes++)
                        {
                            try
                            {
                                port.WriteLine(sdi12Request);
                                Thread.Sleep(1000);
                                sdi12Response = port.ReadLine();
                                // Accepts any non-empty line, since no expected address exists to
                                // compare with. The working address is not changed by the reply.
                                if (sdi12Response.Length > 0)
                                {
                                    commResponse.sdi12Response = sdi12Response;
                                    isFail = false;
                                    break;
                                }
                            }
                            catch (Exception e)
                            {
                                errorMessage = e.Message;
                            }
                        }

                        if (!isFail)
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.INFO_COMM_OK;
                            commResponse.errorCode = 0;
                        }
                        else
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.INFO_COMM_FAIL + errorMessage;
                            commResponse.errorCode = -1;
                        }
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;

                    // Trimmed value inserted after the command text. The wait before each read is
                    // a fixed 1000 ms.
                    case ENUM_COMMAND_DIGITEMP.SET_SENSORINFO:
                        string sensorInfo = commRequest.sdi12CommandParams.Trim();
                        sdi12Request = String.Format("{0}XW_SENSORINFO_{1}!", sdi12Address, sensorInfo);
                        sdi12Timeout = port.ReadTimeout;
                        if (commRequest.sdi12Timeout != 0)
                        {
                            sdi12Timeout = commRequest.sdi12Timeout;
                        }
                        isFail = true;
                        commResponse.sdi12Request = sdi12Request;
                        errorMessage = "";
                        for (int retryTimes = 0; retryTimes < retryCount; retryTimes++)
                        {
                            try
                            {
                                port.WriteLine(sdi12Request);
                                Thread.Sleep(1000);
                                sdi12Response = port.ReadLine();
                                if (sdi12Response.Length > 0 && (sdi12Response[0] == sdi12Address[0]))
                                {
                                    commResponse.sdi12Response = sdi12Response;
                                    isFail = false;
                                    break;
                                }
                            }
                            catch (Exception e)
                            {
                                errorMessage = e.Message;
                            }
                        }

                        if (!isFail)
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.INFO_COMM_OK;
                            commResponse.errorCode = 0;
                        }
                        else
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.INFO_COMM_FAIL + errorMessage;
                            commResponse.errorCode = -1;
                        }
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;

                    // Sends a fixed extended command with no parameter at the working address.
                    // sdi12CommandParams is never read, so it may be null for this command.
                    case ENUM_COMMAND_DIGITEMP.SET_DEBUGEABLE:
                        sdi12Request = String.Format("{0}XSPwDdBg!", sdi12Address);
                        sdi12Timeout = port.ReadTimeout;
                        if (commRequest.sdi12Timeout != 0)
                        {
                            sdi12Timeout = commRequest.sdi12Timeout;
                        }
                        isFail = true;
                        commResponse.sdi12Request = sdi12Request;
                        errorMessage = "";
                        for (int retryTimes = 0; retryTimes < retryCount; retryTimes++)
                        {
                            try
                            {
                                port.WriteLine(sdi12Request);
                                Thread.Sleep(1000);
                                sdi12Response = port.ReadLine();
                                if (sdi12Response.Length > 0 && (sdi12Response[0] == sdi12Address[0]))
                                {
                                    commResponse.sdi12Response = sdi12Response;
                                    isFail = false;
                                    break;
                                }
                            }
                            catch (Exception e)
                            {
                                errorMessage = e.Message;
                            }
                        }

                        if (!isFail)
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.INFO_COMM_OK;
                            commResponse.errorCode = 0;
                        }
                        else
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.INFO_COMM_FAIL + errorMessage;
                            commResponse.errorCode = -1;
                        }
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;
                    // Unknown command: nothing is written and no event is raised. A user request
                    // is still consumed, and a common request comes up again each rotation.
                    default:
                        break;
                }
            }
            // Reached only when the loop ends through the stop flag. An exception leaving the loop
            // bypasses this call.
            port.Close();
        }

        /// <summary>
        /// Only sets the flag and returns at once. The port is closed later, when DoWork finishes
        /// its current command, so callers that need the port released must wait for DoWork to
        /// return. The flag is never reset, so calling DoWork again on this instance opens the
        /// port, skips the loop and closes it.
        /// </summary>
        public void RequestStop()
        {
            _shouldStop = true;
        }
    }
}
