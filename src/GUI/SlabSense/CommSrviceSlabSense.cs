/*
 * Runs one background loop that talks to one SDI-12 sensor over a serial port. Other threads queue
 * CommRequest items, and DoWork turns each into a command string, writes it, reads one reply line
 * and raises MessageSend with a CommResponse. Two lists feed the loop: one-shot user requests are
 * consumed first in arrival order, and the common list is visited round-robin without removal, so
 * its entries repeat until RemoveCommonRequest takes them out. Each list is guarded by its own
 * SyncRoot lock, because the add and remove methods run on the caller's thread while DoWork runs
 * on the worker. The expected order is: construct, start DoWork on its own thread, queue requests,
 * then call RequestStop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.IO.Ports;
using Com.DrasaRen.SensorOneSetSDI12.Common;
using Com.DrasaRen.SensorOneSetSDI12.Properties;
using Com.DrasaRen.SensorOneSetSDI12.GUI.SLABSENSE;

namespace Com.DrasaRen.SensorOneSetSDI12.GUI.SlabSense
{
    /// <summary>
    /// Owns no port until DoWork runs. The port is created, opened and closed inside DoWork, so all
    /// serial traffic stays on the one thread that calls it. Settings are read from
    /// deviceCommParams once, at the start of DoWork, so changing that object later has no effect
    /// on a loop that is already running.
    /// </summary>
    public class CommSrviceSlabSense
    {
        public Thread sendthread;
        /// <summary>
        /// Written by RequestStop from another thread and read at the top of each DoWork iteration;
        /// volatile lets the worker see the write without a lock. Nothing sets it back to false. If
        /// DoWork is called again on a stopped instance, it opens the port, skips the loop at its
        /// first check and closes the port.
        /// </summary>
        private volatile bool _shouldStop;

        /// <summary>
        /// Connection and addressing settings. They are only read, at the start of DoWork; port
        /// settings, retry count and address are copied out there.
        /// </summary>
        private DeviceCommParams deviceCommParams = null;
        /// <summary>
        /// FIFO of one-shot requests. DoWork removes index 0 each time, so items run in the order
        /// AddUserRequest appended them, each is taken once, and all of them run ahead of the
        /// common list.
        /// </summary>
        private List<CommRequest> listUserRequest = new List<CommRequest>();
        /// <summary>
        /// Requests that are polled repeatedly. DoWork reads them but never removes them. At most
        /// one entry per command value is kept, because AddCommonRequest ignores a request whose
        /// command is already present.
        /// </summary>
        private List<CommRequest> listCommonRequest = new List<CommRequest>();

        /// <summary>
        /// Signature for MessageSend handlers. The MessageEventArgs wraps the CommResponse built
        /// for one executed request, whether it succeeded or failed.
        /// </summary>
        public delegate void MessageEventHandler(object sender, MessageEventArgs e);

        /// <summary>
        /// Only stores the parameters; nothing is opened or validated here. A bad port name, baud
        /// rate or address therefore surfaces later, when DoWork runs.
        /// </summary>
        public CommSrviceSlabSense(DeviceCommParams deviceCommParams)
        {
            this.deviceCommParams = deviceCommParams;
        }

        /// <summary>
        /// Callable from any thread. Appends without checking for duplicates, so queuing the same
        /// command twice sends it twice. It takes the same lock DoWork holds while it reads and
        /// removes the head, so an append never interleaves with that RemoveAt(0).
        /// </summary>
        public void AddUserRequest(CommRequest commRequest)
        {
            lock (((System.Collections.ICollection)listUserRequest).SyncRoot)
            {
                listUserRequest.Add(commRequest);
            }
        }

        /// <summary>
        /// Keeps one entry per command value. If an entry with the same command is already listed,
        /// the new request is ignored even when its parameters or sdi12Timeout differ, so to change
        /// them the caller has to remove the entry and add it again. Example: adding GET_MSV twice
        /// leaves a single GET_MSV entry, the first one added.
        /// </summary>
        public void AddCommonRequest(CommRequest commRequest)
        {
            lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
            {
                // ToList never returns null, so the count alone decides whether the request is
                // added. Matching is on the command field only, not on object identity or
                // parameters.
                System.Collections.IList items = listCommonRequest.Where(p => p.command == commRequest.command).ToList();
                if (items == null || items.Count == 0)
                    listCommonRequest.Add(commRequest);
            }
        }

        /// <summary>
        /// Removes the first entry whose command matches. Under the one-per-command rule kept by
        /// AddCommonRequest, that is the only such entry, and an argument with no match changes
        /// nothing. Removing an entry before DoWork's round-robin position shifts later entries
        /// down by one, so the entry that moved into the removed slot is next visited a round
        /// later.
        /// </summary>
        public void RemoveCommonRequest(CommRequest commRequest)
        {
            lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
            {
                CommRequest commdata = null;
                CommRequest temp = null;
                for (int i = 0; i < listCommonRequest.Count; i++)
                {
                    temp = listCommonRequest[i];
                    // Comparison is by command value, so the caller may pass any request carrying
                    // the right command; it need not be the object that was added.
                    if (temp.command == commRequest.command)
                    {
                        commdata = temp;
                        break;
                    }
                }
                // commdata stays null when no entry matched, which makes the call a no-op instead
                // of a Remove(null).
                if (commdata != null)
                    listCommonRequest.Remove(commdata);
            }
        }

        /// <summary>
        /// Raised once per executed request from the DoWork thread, carrying success or failure in
        /// the CommResponse. Handlers therefore run on the worker thread, and the loop does not
        /// take its next request until they return; a UI handler has to marshal to its own thread
        /// itself.
        /// </summary>
        public event MessageEventHandler MessageSend;

        /// <summary>
        /// Public, so other code can raise MessageSend through this instance as well. Does nothing
        /// when no handler is subscribed.
        /// </summary>
        public void OnMessageSend(object sender, MessageEventArgs e)
        {
            if (MessageSend != null)
                MessageSend(sender, e);
        }

        /// <summary>
        /// Blocking loop meant to run on its own thread. It opens the port, then, until
        /// RequestStop, picks one request, sends it with retries and raises MessageSend; the port
        /// is closed only when the loop ends normally. An exception from Open, from short.Parse in
        /// the calibration setters, or from Trim on a null parameter leaves the method without
        /// reaching Close. Each case builds a request, tries up to commRetryCount times to write
        /// it, waits, reads one line, accepts the line if it starts with the expected address
        /// character, and then reports.
        /// </summary>
        public void DoWork()
        {
            SerialPort sPort = null;
            // The port is local to this method, so it exists only while DoWork runs and no other
            // thread touches it. All settings below come from deviceCommParams as they are at this
            // moment.
            sPort = new SerialPort(deviceCommParams.commPort);
            sPort.BaudRate = deviceCommParams.commBaudrate;
            sPort.DataBits = deviceCommParams.commDatabits;
            sPort.Parity = deviceCommParams.commParity;
            sPort.StopBits = deviceCommParams.commStopbits;
            // Bounds each ReadLine. When no complete line arrives in time, ReadLine throws
            // TimeoutException; the case handlers catch it and count the attempt as failed. For
            // GET_MSV it is also the default wait between write and read.
            sPort.ReadTimeout = deviceCommParams.commTimeout;
            // WriteLine appends this pair to every command, and ReadLine returns only text that
            // ends with it. A reply lacking the full carriage-return line-feed pair is not
            // returned as a line until the pair arrives or the read times out.
            sPort.NewLine = "\r\n";
            // Throws if the port name does not exist or the port is already in use. The exception
            // leaves DoWork before the loop starts, so no request is processed and no MessageSend
            // is raised.
            sPort.Open();
            //pull out command request packet and execute it...
            int retries = deviceCommParams.commRetryCount;
            // Position of the next common request to visit. It persists across iterations, so the
            // common list is cycled through rather than always restarting at its first entry.
            int currIndex = 0;
            // Local copy of the sensor address used to build every addressed request and to check
            // replies. Only SET_ADDRESS changes it, so after a successful change every later
            // request in this run uses the new address, while deviceCommParams.sdi12Address keeps
            // the old value for the next run.
            string sdi12Addr = deviceCommParams.sdi12Address;
            // This is the only place _shouldStop is checked, so a stop takes effect after the
            // current command, with all of its retries and sleeps, has finished.
            while (!_shouldStop)
            {
                // Stays null when neither list yields a request; each source is tried in turn
                // below.
                CommRequest commdata = null;
                lock (((System.Collections.ICollection)listUserRequest).SyncRoot)
                {
                    //get data from cross thread's list: UII Thread
                    if (listUserRequest.Count > 0)
                    {
                        // Takes the oldest user request and removes it under the same lock, so no
                        // later iteration sees it again.
                        commdata = listUserRequest[0];
                        listUserRequest.RemoveAt(0);                        
                    }
                }

                // The common list is consulted only when no user request is waiting, so a steady
                // stream of user requests holds off polling entirely until the user queue empties.
                if (commdata == null)
                {
                    lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
                    {
                        if (listCommonRequest.Count > 0)
                        {
                            // Wraps before indexing because RemoveCommonRequest may have shrunk
                            // the list since the last visit. Example: with currIndex 2 and the
                            // list cut down to 2 entries, this resets it to 0 instead of reading
                            // past the end.
                            if (currIndex >= listCommonRequest.Count) currIndex = 0;
                            // The entry is read, not removed, so the same request object is sent
                            // again on every later round until it is removed from the list.
                            commdata = listCommonRequest[currIndex++];
                            // Wraps right after advancing. With three entries the visits go 0, 1,
                            // 2; taking index 2 leaves currIndex at 3, which this resets to 0 for
                            // the next pass.
                            if (currIndex >= listCommonRequest.Count) currIndex = 0;
                        }
                    }
                }

                if (commdata == null)
                {
                    // Idle wait when both lists are empty. It keeps the loop from spinning while
                    // still picking up a newly queued request within about 10 ms.
                    Thread.Sleep(10);
                    continue;
                }

                //Process command item
                CommResponse commResponse = new CommResponse();
                // The response echoes the command so MessageSend handlers can tell which kind of
                // request it answers.
                commResponse.command = commdata.command;
                // Starts as failure. Each case sets 0 only after it has accepted a reply.
                commResponse.errorCode = -1;
                string lastSDI12Request = "";
                // Holds the most recent line read, including one rejected by the address check.
                // Only an accepted line is copied into the response.
                string lastSDI12Response = "";
                // Drops bytes left over from earlier traffic, such as a late reply to the previous
                // command, so the first ReadLine of this command does not return them. It runs
                // once per command, not before each retry, so a late reply to one attempt can
                // still be read by the next attempt of the same command.
                sPort.DiscardInBuffer();
                // Each case builds its own request string and wait time but shares the retry,
                // check and report steps. A command value with no case here is still taken from
                // its list, and it produces no MessageSend.
                switch((ENUM_COMMAND_SLABSENSE)commdata.command)
                {
                    // Sends the address followed by R6!, so address 0 gives 0R6!. Unlike the other
                    // cases, the wait after each write comes from commTimeout instead of a fixed
                    // number.
                    case ENUM_COMMAND_SLABSENSE.GET_MSV:
                        {
                            lastSDI12Request = string.Format("{0}R6!", sdi12Addr);
                            int commTimeout = sPort.ReadTimeout;
                            // Zero means the request sets no override. Example: with ReadTimeout
                            // 1000 and sdi12Timeout 3000, each attempt sleeps 3000 ms; with
                            // sdi12Timeout 0 it sleeps 1000 ms.
                            if (commdata.sdi12Timeout != 0) commTimeout = commdata.sdi12Timeout;
                            // True until a reply is accepted; false marks success, which is the
                            // reverse of what the name suggests.
                            bool transferState = true;
                            commResponse.sdi12Request = lastSDI12Request;                            
                            // Keeps only the message of the latest exception. An attempt that
                            // fails the address check without throwing leaves it unchanged, so it
                            // can hold text from an earlier attempt.
                            string lastmsg = "";
                            // commRetryCount is the total number of attempts, not extra ones. With
                            // 3, the command is sent at most three times; with 0 or less it is
                            // never sent, and the request is reported as failed with nothing
                            // appended to the failure text.
                            for (int i = 0; i < retries; i++)
                            {
                                try
                                {
                                    // Write, sleep and read all sit inside the try, so a write
                                    // error, a read timeout or any other exception ends only this
                                    // attempt.
                                    sPort.WriteLine(lastSDI12Request);
                                    // The sleep gives the sensor time to answer while the port
                                    // buffers incoming bytes, and ReadLine then waits up to
                                    // ReadTimeout more. The worst case per attempt is commTimeout
                                    // plus ReadTimeout; with 3 attempts at 3000 plus 1000 ms, that
                                    // is about 12 s before failure is reported.
                                    Thread.Sleep(commTimeout);
                                    // TimeoutException from here is caught below and its message
                                    // kept in lastmsg.
                                    lastSDI12Response = sPort.ReadLine();
                                    // An empty line, made of just the terminator, is neither
                                    // accepted nor an exception, so the loop moves on to the next
                                    // attempt.
                                    if (lastSDI12Response.Length > 0)
                                    {
                                        // A reply counts only if its first character equals the
                                        // first character of the address. A line from another
                                        // address, or noise, is ignored and the command is
                                        // retried. Only that one character is compared.
                                        if (lastSDI12Response[0] == sdi12Addr[0])
                                        {
                                            commResponse.sdi12Response = lastSDI12Response;
                                            // Marks success; break stops any further attempts, so
                                            // an accepted reply is never followed by a resend.
                                            transferState = false;
                                            break;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Swallowed so the next attempt can run; the text is kept only
                                    // for the failure message.
                                    lastmsg = ex.Message;
                                }
                            }

                            //generate response packet and push it to out-UII thread
                            if (!transferState)
                            {
                                // ResourceManager.GetString uses the calling thread's current UI
                                // culture, so the text follows the worker thread's culture, not
                                // the UI thread's.
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                // The last exception message is appended directly to the failure
                                // text; if no attempt threw, nothing is appended.
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + lastmsg;
                                commResponse.errorCode = -1;
                            }
                            // Raised for success and failure alike, synchronously on this thread;
                            // the next request is not picked until all handlers return.
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;
                    // Sends the address followed by I!, so address 0 gives 0I!. Each attempt waits
                    // a fixed 1000 ms before reading; the remaining steps, including the
                    // first-character address check, match GET_MSV.
                    case ENUM_COMMAND_SLABSENSE.GET_ID:
                        {
                            lastSDI12Request = string.Format("{0}I!", sdi12Addr);
                            int commTimeout = sPort.ReadTimeout;
                            if (commdata.sdi12Timeout != 0) commTimeout = commdata.sdi12Timeout;
                            bool transferState = true;
                            commResponse.sdi12Request = lastSDI12Request;                            
                            string lastmsg = "";
                            for (int i = 0; i < retries; i++)
                            {
                                try
                                {
                                    sPort.WriteLine(lastSDI12Request);
                                    Thread.Sleep(1000);
                                    // With a fixed 1000 ms sleep and, for example, ReadTimeout 500
                                    // and 3 attempts, a silent sensor is reported as failed after
                                    // about 4.5 s.
                                    lastSDI12Response = sPort.ReadLine();
                                    if (lastSDI12Response.Length > 0)
                                    {
                                        if (lastSDI12Response[0] == sdi12Addr[0])
                                        {
                                            commResponse.sdi12Response = lastSDI12Response;
                                            transferState = false;
                                            break;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    lastmsg = ex.Message;
                                }
                            }

                            //generate response packet and push it to out-UII thread
                            if (!transferState)
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + lastmsg;
                                commResponse.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;
                     // Sends the address followed by XR_ALLCALIB!, an SDI-12 extended command
                     // because it starts with X, and waits 1000 ms per attempt. Only the text up
                     // to the first carriage-return line-feed pair is read. Anything after it
                     // stays in the input buffer until the next command's DiscardInBuffer clears
                     // it.
                     case ENUM_COMMAND_SLABSENSE.GET_ALLCALIB:
                        {
                            lastSDI12Request = string.Format("{0}XR_ALLCALIB!", sdi12Addr);
                            int commTimeout = sPort.ReadTimeout;
                            if (commdata.sdi12Timeout != 0) commTimeout = commdata.sdi12Timeout;
                            bool transferState = true;
                            commResponse.sdi12Request = lastSDI12Request;                            
                            string lastmsg = "";
                            for (int i = 0; i < retries; i++)
                            {
                                try
                                {
                                    sPort.WriteLine(lastSDI12Request);
                                    Thread.Sleep(1000);
                                    lastSDI12Response = sPort.ReadLine();
                                    if (lastSDI12Response.Length > 0)
                                    {
                                        if (lastSDI12Response[0] == sdi12Addr[0])
                                        {
                                            commResponse.sdi12Response = lastSDI12Response;
                                            transferState = false;
                                            break;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    lastmsg = ex.Message;
                                }
                            }

                            //generate response packet and push it to out-UII thread
                            if (!transferState)
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + lastmsg;
                                commResponse.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;
                    // Trims the parameter, normalises it through short, and sends it after
                    // XW_CM0_. Example: address 0 and parameter " 0250 " give 0XW_CM0_250!. Each
                    // attempt waits 500 ms before reading.
                    case ENUM_COMMAND_SLABSENSE.SET_CALIB_MOISTURE0:
                        {
                            // Trim throws NullReferenceException if sdi12CommandParams is null.
                            // The call sits outside the retry try, so DoWork ends with that
                            // exception, as it does in every setter that trims.
                            string paras = commdata.sdi12CommandParams.Trim();
                            // The round trip through short strips leading zeros and a leading plus
                            // sign and limits values to -32768 through 32767. Non-numeric text
                            // throws FormatException and out-of-range text throws
                            // OverflowException here, outside the retry try, so DoWork ends and
                            // this request gets no MessageSend.
                            paras = short.Parse(paras).ToString();
                            lastSDI12Request = string.Format("{0}XW_CM0_{1}!", sdi12Addr, paras);
                            int commTimeout = sPort.ReadTimeout;
                            if (commdata.sdi12Timeout != 0) commTimeout = commdata.sdi12Timeout;
                            bool transferState = true;
                            commResponse.sdi12Request = lastSDI12Request;
                            string lastmsg = "";
                            for (int i = 0; i < retries; i++)
                            {
                                try
                                {
                                    sPort.WriteLine(lastSDI12Request);
                                    Thread.Sleep(500);
                                    lastSDI12Response = sPort.ReadLine();
                                    if (lastSDI12Response.Length > 0)
                                    {
                                        if (lastSDI12Response[0] == sdi12Addr[0])
                                        {
                                            commResponse.sdi12Response = lastSDI12Response;
                                            transferState = false;
                                            break;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    lastmsg = ex.Message;
                                }
                            }

                            //generate response packet and push it to out-UII thread
                            if (!transferState)
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + lastmsg;
                                commResponse.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;    
                    // Same trimming, short normalisation and 500 ms wait as SET_CALIB_MOISTURE0,
                    // but with XW_CM1_. Example: parameter "-15" with address 0 gives
                    // 0XW_CM1_-15!, since the minus sign survives the round trip.
                    case ENUM_COMMAND_SLABSENSE.SET_CALIB_MOISTURE1:
                        {
                            string paras = commdata.sdi12CommandParams.Trim();
                            // Parsing happens before any write, so a rejected value never reaches
                            // the sensor and the DoWork loop ends at this line.
                            paras = short.Parse(paras).ToString();
                            lastSDI12Request = string.Format("{0}XW_CM1_{1}!", sdi12Addr, paras);
                            int commTimeout = sPort.ReadTimeout;
                            if (commdata.sdi12Timeout != 0) commTimeout = commdata.sdi12Timeout;
                            bool transferState = true;
                            commResponse.sdi12Request = lastSDI12Request;
                            string lastmsg = "";
                            for (int i = 0; i < retries; i++)
                            {
                                try
                                {
                                    sPort.WriteLine(lastSDI12Request);
                                    Thread.Sleep(500);
                                    lastSDI12Response = sPort.ReadLine();
                                    if (lastSDI12Response.Length > 0)
                                    {
                                        if (lastSDI12Response[0] == sdi12Addr[0])
                                        {
                                            commResponse.sdi12Response = lastSDI12Response;
                                            transferState = false;
                                            break;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    lastmsg = ex.Message;
                                }
                            }

                            //generate response packet and push it to out-UII thread
                            if (!transferState)
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + lastmsg;
                                commResponse.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;    
                        // Same pattern with XW_CE0_. Example: parameter "007" becomes 7, giving
                        // 0XW_CE0_7! for address 0.
                        case ENUM_COMMAND_SLABSENSE.SET_CALIB_EC0:
                        {
                            string paras = commdata.sdi12CommandParams.Trim();
                            paras = short.Parse(paras).ToString();
                            lastSDI12Request = string.Format("{0}XW_CE0_{1}!", sdi12Addr, paras);
                            int commTimeout = sPort.ReadTimeout;
                            if (commdata.sdi12Timeout != 0) commTimeout = commdata.sdi12Timeout;
                            bool transferState = true;
                            commResponse.sdi12Request = lastSDI12Request;
                            string lastmsg = "";
                            for (int i = 0; i < retries; i++)
                            {
                                try
                                {
                                    sPort.WriteLine(lastSDI12Request);
                                    Thread.Sleep(500);
                                    lastSDI12Response = sPort.ReadLine();
                                    if (lastSDI12Response.Length > 0)
                                    {
                                        if (lastSDI12Response[0] == sdi12Addr[0])
                                        {
                                            commResponse.sdi12Response = lastSDI12Response;
                                            transferState = false;
                                            break;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    lastmsg = ex.Message;
                                }
                            }

                            //generate response packet and push it to out-UII thread
                            if (!transferState)
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + lastmsg;
                                commResponse.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;   
                    // Same pattern with XW_CE1_. A value such as 40000 is outside the range of
                    // short, so short.Parse throws before anything is written.
                    case ENUM_COMMAND_SLABSENSE.SET_CALIB_EC1:
                        {
                            string paras = commdata.sdi12CommandParams.Trim();
                            paras = short.Parse(paras).ToString();
                            lastSDI12Request = string.Format("{0}XW_CE1_{1}!", sdi12Addr, paras);
                            int commTimeout = sPort.ReadTimeout;
                            if (commdata.sdi12Timeout != 0) commTimeout = commdata.sdi12Timeout;
                            bool transferState = true;
                            commResponse.sdi12Request = lastSDI12Request;
                            string lastmsg = "";
                            for (int i = 0; i < retries; i++)
                            {
                                try
                                {
                                    sPort.WriteLine(lastSDI12Request);
                                    Thread.Sleep(500);
                                    lastSDI12Response = sPort.ReadLine();
                                    if (lastSDI12Response.Length > 0)
                                    {
                                        if (lastSDI12Response[0] == sdi12Addr[0])
                                        {
                                            commResponse.sdi12Response = lastSDI12Response;
                                            transferState = false;
                                            break;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    lastmsg = ex.Message;
                                }
                            }

                            //generate response packet and push it to out-UII thread
                            if (!transferState)
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + lastmsg;
                                commResponse.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;

                   // Read with no parameter: the address followed by XR_TUNIT!, with a 500 ms wait
                   // per attempt.
                   case ENUM_COMMAND_SLABSENSE.GET_TEMPUNIT:
                        {
                            lastSDI12Request = string.Format("{0}XR_TUNIT!", sdi12Addr);
                            int commTimeout = sPort.ReadTimeout;
                            if (commdata.sdi12Timeout != 0) commTimeout = commdata.sdi12Timeout;
                            bool transferState = true;
                            commResponse.sdi12Request = lastSDI12Request;
                            string lastmsg = "";
                            for (int i = 0; i < retries; i++)
                            {
                                try
                                {
                                    sPort.WriteLine(lastSDI12Request);
                                    Thread.Sleep(500);
                                    lastSDI12Response = sPort.ReadLine();
                                    if (lastSDI12Response.Length > 0)
                                    {
                                        if (lastSDI12Response[0] == sdi12Addr[0])
                                        {
                                            commResponse.sdi12Response = lastSDI12Response;
                                            transferState = false;
                                            break;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    lastmsg = ex.Message;
                                }
                            }

                            //generate response packet and push it to out-UII thread
                            if (!transferState)
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + lastmsg;
                                commResponse.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;
                    // Unlike the calibration setters, the trimmed parameter is inserted as text
                    // with no parsing, so whatever the caller passes goes onto the wire. Example:
                    // parameter x with address 0 gives 0XW_TUNIT_x!.
                    case ENUM_COMMAND_SLABSENSE.SET_TEMPUNIT:
                        {
                            string paras = commdata.sdi12CommandParams.Trim();
                            // Only the ends are trimmed; spaces inside the parameter remain in the
                            // request text.
                            lastSDI12Request = string.Format("{0}XW_TUNIT_{1}!", sdi12Addr, paras);
                            int commTimeout = sPort.ReadTimeout;
                            if (commdata.sdi12Timeout != 0) commTimeout = commdata.sdi12Timeout;
                            bool transferState = true;
                            commResponse.sdi12Request = lastSDI12Request;
                            string lastmsg = "";
                            for (int i = 0; i < retries; i++)
                            {
                                try
                                {
                                    sPort.WriteLine(lastSDI12Request);
                                    Thread.Sleep(500);
                                    lastSDI12Response = sPort.ReadLine();
                                    if (lastSDI12Response.Length > 0)
                                    {
                                        if (lastSDI12Response[0] == sdi12Addr[0])
                                        {
                                            commResponse.sdi12Response = lastSDI12Response;
                                            transferState = false;
                                            break;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    lastmsg = ex.Message;
                                }
                            }

                            //generate response packet and push it to out-UII thread
                            if (!transferState)
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + lastmsg;
                                commResponse.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;
                    // Read with no parameter: the address followed by XR_SUBSTRATETYPE!, with a
                    // 500 ms wait per attempt.
                    case ENUM_COMMAND_SLABSENSE.GET_SUBSTRATETYPE:
                        {
                            lastSDI12Request = string.Format("{0}XR_SUBSTRATETYPE!", sdi12Addr);
                            int commTimeout = sPort.ReadTimeout;
                            if (commdata.sdi12Timeout != 0) commTimeout = commdata.sdi12Timeout;
                            bool transferState = true;
                            commResponse.sdi12Request = lastSDI12Request;
                            string lastmsg = "";
                            for (int i = 0; i < retries; i++)
                            {
                                try
                                {
                                    sPort.WriteLine(lastSDI12Request);
                                    Thread.Sleep(500);
                                    lastSDI12Response = sPort.ReadLine();
                                    if (lastSDI12Response.Length > 0)
                                    {
                                        if (lastSDI12Response[0] == sdi12Addr[0])
                                        {
                                            commResponse.sdi12Response = lastSDI12Response;
                                            transferState = false;
                                            break;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    lastmsg = ex.Message;
                                }
                            }

                            //generate response packet and push it to out-UII thread
                            if (!transferState)
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + lastmsg;
                                commResponse.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;
                    // The trimmed parameter is appended after XW_SUBSTRATETYPE_ without any
                    // checks. Each attempt waits 500 ms, as in the matching read.
                    case ENUM_COMMAND_SLABSENSE.SET_SUBSTRATETYPE:
                        {
                            string paras = commdata.sdi12CommandParams.Trim();
                            lastSDI12Request = string.Format("{0}XW_SUBSTRATETYPE_{1}!", sdi12Addr, paras);
                            int commTimeout = sPort.ReadTimeout;
                            if (commdata.sdi12Timeout != 0) commTimeout = commdata.sdi12Timeout;
                            bool transferState = true;
                            commResponse.sdi12Request = lastSDI12Request;
                            string lastmsg = "";
                            for (int i = 0; i < retries; i++)
                            {
                                try
                                {
                                    sPort.WriteLine(lastSDI12Request);
                                    Thread.Sleep(500);
                                    lastSDI12Response = sPort.ReadLine();
                                    if (lastSDI12Response.Length > 0)
                                    {
                                        if (lastSDI12Response[0] == sdi12Addr[0])
                                        {
                                            commResponse.sdi12Response = lastSDI12Response;
                                            transferState = false;
                                            break;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    lastmsg = ex.Message;
                                }
                            }

                            //generate response packet and push it to out-UII thread
                            if (!transferState)
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + lastmsg;
                                commResponse.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;
                    // Read with no parameter: the address followed by XR_TOFFSET!, with a 500 ms
                    // wait per attempt.
                    case ENUM_COMMAND_SLABSENSE.GET_TEMPOFFSET:
                        {
                            lastSDI12Request = string.Format("{0}XR_TOFFSET!", sdi12Addr);
                            int commTimeout = sPort.ReadTimeout;
                            if (commdata.sdi12Timeout != 0) commTimeout = commdata.sdi12Timeout;
                            bool transferState = true;
                            commResponse.sdi12Request = lastSDI12Request;
                            string lastmsg = "";
                            for (int i = 0; i < retries; i++)
                            {
                                try
                                {
                                    sPort.WriteLine(lastSDI12Request);
                                    Thread.Sleep(500);
                                    lastSDI12Response = sPort.ReadLine();
                                    if (lastSDI12Response.Length > 0)
                                    {
                                        if (lastSDI12Response[0] == sdi12Addr[0])
                                        {
                                            commResponse.sdi12Response = lastSDI12Response;
                                            transferState = false;
                                            break;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    lastmsg = ex.Message;
                                }
                            }

                            //generate response packet and push it to out-UII thread
                            if (!transferState)
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + lastmsg;
                                commResponse.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;
                   // The parameter is sent unparsed after XW_TOFFSET_, so a fractional offset goes
                   // out in whatever text form the caller built, including its decimal separator.
                   case ENUM_COMMAND_SLABSENSE.SET_TEMPOFFSET:
                        {
                            string paras = commdata.sdi12CommandParams.Trim();
                            lastSDI12Request = string.Format("{0}XW_TOFFSET_{1}!", sdi12Addr, paras);
                            int commTimeout = sPort.ReadTimeout;
                            if (commdata.sdi12Timeout != 0) commTimeout = commdata.sdi12Timeout;
                            bool transferState = true;
                            commResponse.sdi12Request = lastSDI12Request;
                            string lastmsg = "";
                            for (int i = 0; i < retries; i++)
                            {
                                try
                                {
                                    sPort.WriteLine(lastSDI12Request);
                                    Thread.Sleep(500);
                                    lastSDI12Response = sPort.ReadLine();
                                    if (lastSDI12Response.Length > 0)
                                    {
                                        if (lastSDI12Response[0] == sdi12Addr[0])
                                        {
                                            commResponse.sdi12Response = lastSDI12Response;
                                            transferState = false;
                                            break;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    lastmsg = ex.Message;
                                }
                            }

                            //generate response packet and push it to out-UII thread
                            if (!transferState)
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + lastmsg;
                                commResponse.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;
                    // Read with no parameter: the address followed by XR_EPOFFSET!, with a 500 ms
                    // wait per attempt.
                    case ENUM_COMMAND_SLABSENSE.GET_EPSILONOFFSET:
                        {
                            lastSDI12Request = string.Format("{0}XR_EPOFFSET!", sdi12Addr);
                            int commTimeout = sPort.ReadTimeout;
                            if (commdata.sdi12Timeout != 0) commTimeout = commdata.sdi12Timeout;
                            bool transferState = true;
                            commResponse.sdi12Request = lastSDI12Request;
                            string lastmsg = "";
                            for (int i = 0; i < retries; i++)
                            {
                                try
                                {
                                    sPort.WriteLine(lastSDI12Request);
                                    Thread.Sleep(500);
                                    lastSDI12Response = sPort.ReadLine();
                                    if (lastSDI12Response.Length > 0)
                                    {
                                        if (lastSDI12Response[0] == sdi12Addr[0])
                                        {
                                            commResponse.sdi12Response = lastSDI12Response;
                                            transferState = false;
                                            break;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    lastmsg = ex.Message;
                                }
                            }

                            //generate response packet and push it to out-UII thread
                            if (!transferState)
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + lastmsg;
                                commResponse.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;
                   // The parameter is sent unparsed after XW_EPOFFSET_, as in SET_TEMPOFFSET, so
                   // any formatting of the value is up to the caller.
                   case ENUM_COMMAND_SLABSENSE.SET_EPSILONOFFSET:
                        {
                            string paras = commdata.sdi12CommandParams.Trim();
                            lastSDI12Request = string.Format("{0}XW_EPOFFSET_{1}!", sdi12Addr, paras);
                            int commTimeout = sPort.ReadTimeout;
                            if (commdata.sdi12Timeout != 0) commTimeout = commdata.sdi12Timeout;
                            bool transferState = true;
                            commResponse.sdi12Request = lastSDI12Request;
                            string lastmsg = "";
                            for (int i = 0; i < retries; i++)
                            {
                                try
                                {
                                    sPort.WriteLine(lastSDI12Request);
                                    Thread.Sleep(500);
                                    lastSDI12Response = sPort.ReadLine();
                                    if (lastSDI12Response.Length > 0)
                                    {
                                        if (lastSDI12Response[0] == sdi12Addr[0])
                                        {
                                            commResponse.sdi12Response = lastSDI12Response;
                                            transferState = false;
                                            break;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    lastmsg = ex.Message;
                                }
                            }

                            //generate response packet and push it to out-UII thread
                            if (!transferState)
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + lastmsg;
                                commResponse.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;



                    // Sends the address followed by XGST!; unlike the XR_ family there is no
                    // underscore separator. Each attempt waits 500 ms.
                    case ENUM_COMMAND_SLABSENSE.GET_SENSORTYPE:
                        {
                            lastSDI12Request = string.Format("{0}XGST!", sdi12Addr);
                            int commTimeout = sPort.ReadTimeout;
                            if (commdata.sdi12Timeout != 0) commTimeout = commdata.sdi12Timeout;
                            bool transferState = true;
                            commResponse.sdi12Request = lastSDI12Request;
                            string lastmsg = "";
                            for (int i = 0; i < retries; i++)
                            {
                                try
                                {
                                    sPort.WriteLine(lastSDI12Request);
                                    Thread.Sleep(500);
                                    lastSDI12Response = sPort.ReadLine();
                                    if (lastSDI12Response.Length > 0)
                                    {
                                        if (lastSDI12Response[0] == sdi12Addr[0])
                                        {
                                            commResponse.sdi12Response = lastSDI12Response;
                                            transferState = false;
                                            break;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    lastmsg = ex.Message;
                                }
                            }

                            //generate response packet and push it to out-UII thread
                            if (!transferState)
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + lastmsg;
                                commResponse.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;
                    // The parameter follows XSST directly, with no separator. Example: parameter 1
                    // with address 0 gives 0XSST1!.
                    case ENUM_COMMAND_SLABSENSE.SET_SENSORTYPE:
                        {
                            string paras = commdata.sdi12CommandParams.Trim();
                            lastSDI12Request = string.Format("{0}XSST{1}!", sdi12Addr, paras);
                            int commTimeout = sPort.ReadTimeout;
                            if (commdata.sdi12Timeout != 0) commTimeout = commdata.sdi12Timeout;
                            bool transferState = true;
                            commResponse.sdi12Request = lastSDI12Request;
                            string lastmsg = "";
                            for (int i = 0; i < retries; i++)
                            {
                                try
                                {
                                    sPort.WriteLine(lastSDI12Request);
                                    Thread.Sleep(500);
                                    lastSDI12Response = sPort.ReadLine();
                                    if (lastSDI12Response.Length > 0)
                                    {
                                        if (lastSDI12Response[0] == sdi12Addr[0])
                                        {
                                            commResponse.sdi12Response = lastSDI12Response;
                                            transferState = false;
                                            break;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    lastmsg = ex.Message;
                                }
                            }

                            //generate response packet and push it to out-UII thread
                            if (!transferState)
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + lastmsg;
                                commResponse.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;
                    // Read with no parameter: the address followed by XGMC!, with a 500 ms wait
                    // per attempt.
                    case ENUM_COMMAND_SLABSENSE.GET_EPUDFCALIBMETHOD:
                        {
                            lastSDI12Request = string.Format("{0}XGMC!", sdi12Addr);
                            int commTimeout = sPort.ReadTimeout;
                            if (commdata.sdi12Timeout != 0) commTimeout = commdata.sdi12Timeout;
                            bool transferState = true;
                            commResponse.sdi12Request = lastSDI12Request;
                            string lastmsg = "";
                            for (int i = 0; i < retries; i++)
                            {
                                try
                                {
                                    sPort.WriteLine(lastSDI12Request);
                                    Thread.Sleep(500);
                                    lastSDI12Response = sPort.ReadLine();
                                    if (lastSDI12Response.Length > 0)
                                    {
                                        if (lastSDI12Response[0] == sdi12Addr[0])
                                        {
                                            commResponse.sdi12Response = lastSDI12Response;
                                            transferState = false;
                                            break;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    lastmsg = ex.Message;
                                }
                            }

                            //generate response packet and push it to out-UII thread
                            if (!transferState)
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + lastmsg;
                                commResponse.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;
                    // The parameter follows XSMC directly, with no separator, for example 0XSMC2!
                    // for parameter 2 and address 0. Each attempt waits 500 ms.
                    case ENUM_COMMAND_SLABSENSE.SET_EPUDFCALIBMETHOD:
                        {
                            string paras = commdata.sdi12CommandParams.Trim();
                            lastSDI12Request = string.Format("{0}XSMC{1}!", sdi12Addr, paras);
                            int commTimeout = sPort.ReadTimeout;
                            if (commdata.sdi12Timeout != 0) commTimeout = commdata.sdi12Timeout;
                            bool transferState = true;
                            commResponse.sdi12Request = lastSDI12Request;
                            string lastmsg = "";
                            for (int i = 0; i < retries; i++)
                            {
                                try
                                {
                                    sPort.WriteLine(lastSDI12Request);
                                    Thread.Sleep(500);
                                    lastSDI12Response = sPort.ReadLine();
                                    if (lastSDI12Response.Length > 0)
                                    {
                                        if (lastSDI12Response[0] == sdi12Addr[0])
                                        {
                                            commResponse.sdi12Response = lastSDI12Response;
                                            transferState = false;
                                            break;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    lastmsg = ex.Message;
                                }
                            }

                            //generate response packet and push it to out-UII thread
                            if (!transferState)
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + lastmsg;
                                commResponse.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;       
                    // Read with no parameter: the address followed by XGCD!, with a 500 ms wait
                    // per attempt.
                    case ENUM_COMMAND_SLABSENSE.GET_EPUDFCALIBDIVRAWAD:
                        {
                            lastSDI12Request = string.Format("{0}XGCD!", sdi12Addr);
                            int commTimeout = sPort.ReadTimeout;
                            if (commdata.sdi12Timeout != 0) commTimeout = commdata.sdi12Timeout;
                            bool transferState = true;
                            commResponse.sdi12Request = lastSDI12Request;
                            string lastmsg = "";
                            for (int i = 0; i < retries; i++)
                            {
                                try
                                {
                                    sPort.WriteLine(lastSDI12Request);
                                    Thread.Sleep(500);
                                    lastSDI12Response = sPort.ReadLine();
                                    if (lastSDI12Response.Length > 0)
                                    {
                                        if (lastSDI12Response[0] == sdi12Addr[0])
                                        {
                                            commResponse.sdi12Response = lastSDI12Response;
                                            transferState = false;
                                            break;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    lastmsg = ex.Message;
                                }
                            }

                            //generate response packet and push it to out-UII thread
                            if (!transferState)
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + lastmsg;
                                commResponse.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;    
                    // The format puts a space between XSCD and the parameter, so parameter 12 with
                    // address 0 gives 0XSCD 12!. The space is part of the sent text.
                    case ENUM_COMMAND_SLABSENSE.SET_EPUDFCALIBDIVRAWAD:
                        {
                            string paras = commdata.sdi12CommandParams.Trim();
                            lastSDI12Request = string.Format("{0}XSCD {1}!", sdi12Addr, paras);
                            int commTimeout = sPort.ReadTimeout;
                            if (commdata.sdi12Timeout != 0) commTimeout = commdata.sdi12Timeout;
                            bool transferState = true;
                            commResponse.sdi12Request = lastSDI12Request;
                            string lastmsg = "";
                            for (int i = 0; i < retries; i++)
                            {
                                try
                                {
                                    sPort.WriteLine(lastSDI12Request);
                                    Thread.Sleep(500);
                                    lastSDI12Response = sPort.ReadLine();
                                    if (lastSDI12Response.Length > 0)
                                    {
                                        if (lastSDI12Response[0] == sdi12Addr[0])
                                        {
                                            commResponse.sdi12Response = lastSDI12Response;
                                            transferState = false;
                                            break;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    lastmsg = ex.Message;
                                }
                            }

                            //generate response packet and push it to out-UII thread
                            if (!transferState)
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + lastmsg;
                                commResponse.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;    
                    // The parameter is appended after XGC and is also copied into the response's
                    // sdi12CommandParams, so handlers get it back alongside the reply. Each
                    // attempt waits 1000 ms. Example: parameter 3 with address 0 gives 0XGC3!.
                    case ENUM_COMMAND_SLABSENSE.GET_EPUDFCALIBCOFF:
                        {
                            string paras = commdata.sdi12CommandParams.Trim();
                            lastSDI12Request = string.Format("{0}XGC{1}!", sdi12Addr, paras);
                            int commTimeout = sPort.ReadTimeout;
                            if (commdata.sdi12Timeout != 0) commTimeout = commdata.sdi12Timeout;
                            bool transferState = true;
                            commResponse.sdi12Request = lastSDI12Request;
                            // Set before any attempt, so the echoed parameter is present on failed
                            // responses as well as successful ones.
                            commResponse.sdi12CommandParams = paras;
                            string lastmsg = "";
                            for (int i = 0; i < retries; i++)
                            {
                                try
                                {
                                    sPort.WriteLine(lastSDI12Request);
                                    Thread.Sleep(1000);
                                    lastSDI12Response = sPort.ReadLine();
                                    if (lastSDI12Response.Length > 0)
                                    {
                                        if (lastSDI12Response[0] == sdi12Addr[0])
                                        {
                                            commResponse.sdi12Response = lastSDI12Response;
                                            transferState = false;
                                            break;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    lastmsg = ex.Message;
                                }
                            }

                            //generate response packet and push it to out-UII thread
                            if (!transferState)
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + lastmsg;
                                commResponse.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;
                   // The parameter follows XSC directly and is echoed into the response as in the
                   // matching read. Each attempt waits 1000 ms before reading.
                   case ENUM_COMMAND_SLABSENSE.SET_EPUDFCALIBCOFF:
                        {
                            string paras = commdata.sdi12CommandParams.Trim();
                            lastSDI12Request = string.Format("{0}XSC{1}!", sdi12Addr, paras);
                            int commTimeout = sPort.ReadTimeout;
                            if (commdata.sdi12Timeout != 0) commTimeout = commdata.sdi12Timeout;
                            bool transferState = true;
                            commResponse.sdi12Request = lastSDI12Request;
                            commResponse.sdi12CommandParams = paras;
                            string lastmsg = "";
                            for (int i = 0; i < retries; i++)
                            {
                                try
                                {
                                    sPort.WriteLine(lastSDI12Request);
                                    Thread.Sleep(1000);
                                    lastSDI12Response = sPort.ReadLine();
                                    if (lastSDI12Response.Length > 0)
                                    {
                                        if (lastSDI12Response[0] == sdi12Addr[0])
                                        {
                                            commResponse.sdi12Response = lastSDI12Response;
                                            transferState = false;
                                            break;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    lastmsg = ex.Message;
                                }
                            }

                            //generate response packet and push it to out-UII thread
                            if (!transferState)
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + lastmsg;
                                commResponse.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;    

                        // Read with no parameter: the address followed by XGEVCEN!, with a 500 ms
                        // wait per attempt.
                        case ENUM_COMMAND_SLABSENSE.GET_ECVWCCOMPEN:
                        {
                            lastSDI12Request = string.Format("{0}XGEVCEN!", sdi12Addr);
                            int commTimeout = sPort.ReadTimeout;
                            if (commdata.sdi12Timeout != 0) commTimeout = commdata.sdi12Timeout;
                            bool transferState = true;
                            commResponse.sdi12Request = lastSDI12Request;
                            string lastmsg = "";
                            for (int i = 0; i < retries; i++)
                            {
                                try
                                {
                                    sPort.WriteLine(lastSDI12Request);
                                    Thread.Sleep(500);
                                    lastSDI12Response = sPort.ReadLine();
                                    if (lastSDI12Response.Length > 0)
                                    {
                                        if (lastSDI12Response[0] == sdi12Addr[0])
                                        {
                                            commResponse.sdi12Response = lastSDI12Response;
                                            transferState = false;
                                            break;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    lastmsg = ex.Message;
                                }
                            }

                            //generate response packet and push it to out-UII thread
                            if (!transferState)
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + lastmsg;
                                commResponse.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;
                   // The parameter follows XSEVCEN directly, with no separator. Each attempt waits
                   // 500 ms.
                   case ENUM_COMMAND_SLABSENSE.SET_ECVWCCOMPEN:
                        {
                            string paras = commdata.sdi12CommandParams.Trim();
                            lastSDI12Request = string.Format("{0}XSEVCEN{1}!", sdi12Addr, paras);
                            int commTimeout = sPort.ReadTimeout;
                            if (commdata.sdi12Timeout != 0) commTimeout = commdata.sdi12Timeout;
                            bool transferState = true;
                            commResponse.sdi12Request = lastSDI12Request;
                            string lastmsg = "";
                            for (int i = 0; i < retries; i++)
                            {
                                try
                                {
                                    sPort.WriteLine(lastSDI12Request);
                                    Thread.Sleep(500);
                                    lastSDI12Response = sPort.ReadLine();
                                    if (lastSDI12Response.Length > 0)
                                    {
                                        if (lastSDI12Response[0] == sdi12Addr[0])
                                        {
                                            commResponse.sdi12Response = lastSDI12Response;
                                            transferState = false;
                                            break;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    lastmsg = ex.Message;
                                }
                            }

                            //generate response packet and push it to out-UII thread
                            if (!transferState)
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + lastmsg;
                                commResponse.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;
                    // Read with no parameter: the address followed by XGEVCD!, with a 500 ms wait
                    // per attempt.
                    case ENUM_COMMAND_SLABSENSE.GET_ECVWCCOMPDIVEC:
                        {
                            lastSDI12Request = string.Format("{0}XGEVCD!", sdi12Addr);
                            int commTimeout = sPort.ReadTimeout;
                            if (commdata.sdi12Timeout != 0) commTimeout = commdata.sdi12Timeout;
                            bool transferState = true;
                            commResponse.sdi12Request = lastSDI12Request;
                            string lastmsg = "";
                            for (int i = 0; i < retries; i++)
                            {
                                try
                                {
                                    sPort.WriteLine(lastSDI12Request);
                                    Thread.Sleep(500);
                                    lastSDI12Response = sPort.ReadLine();
                                    if (lastSDI12Response.Length > 0)
                                    {
                                        if (lastSDI12Response[0] == sdi12Addr[0])
                                        {
                                            commResponse.sdi12Response = lastSDI12Response;
                                            transferState = false;
                                            break;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    lastmsg = ex.Message;
                                }
                            }

                            //generate response packet and push it to out-UII thread
                            if (!transferState)
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + lastmsg;
                                commResponse.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;
                    // As in SET_EPUDFCALIBDIVRAWAD, the format has a space before the parameter.
                    // Example: parameter 5 with address 0 gives 0XSEVCD 5!.
                    case ENUM_COMMAND_SLABSENSE.SET_ECVWCCOMPDIVEC:
                        {
                            string paras = commdata.sdi12CommandParams.Trim();
                            lastSDI12Request = string.Format("{0}XSEVCD {1}!", sdi12Addr, paras);
                            int commTimeout = sPort.ReadTimeout;
                            if (commdata.sdi12Timeout != 0) commTimeout = commdata.sdi12Timeout;
                            bool transferState = true;
                            commResponse.sdi12Request = lastSDI12Request;
                            string lastmsg = "";
                            for (int i = 0; i < retries; i++)
                            {
                                try
                                {
                                    sPort.WriteLine(lastSDI12Request);
                                    Thread.Sleep(500);
                                    lastSDI12Response = sPort.ReadLine();
                                    if (lastSDI12Response.Length > 0)
                                    {
                                        if (lastSDI12Response[0] == sdi12Addr[0])
                                        {
                                            commResponse.sdi12Response = lastSDI12Response;
                                            transferState = false;
                                            break;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    lastmsg = ex.Message;
                                }
                            }

                            //generate response packet and push it to out-UII thread
                            if (!transferState)
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + lastmsg;
                                commResponse.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;
                    // The parameter is appended after XGEVC and echoed into the response. Each
                    // attempt waits 1000 ms, twice the wait of the neighbouring EC reads.
                    case ENUM_COMMAND_SLABSENSE.GET_ECVWCCOMPCOFF:
                        {
                            string paras = commdata.sdi12CommandParams.Trim();
                            lastSDI12Request = string.Format("{0}XGEVC{1}!", sdi12Addr, paras);
                            int commTimeout = sPort.ReadTimeout;
                            if (commdata.sdi12Timeout != 0) commTimeout = commdata.sdi12Timeout;
                            bool transferState = true;
                            commResponse.sdi12Request = lastSDI12Request;
                            commResponse.sdi12CommandParams = paras;
                            string lastmsg = "";
                            for (int i = 0; i < retries; i++)
                            {
                                try
                                {
                                    sPort.WriteLine(lastSDI12Request);
                                    Thread.Sleep(1000);
                                    lastSDI12Response = sPort.ReadLine();
                                    if (lastSDI12Response.Length > 0)
                                    {
                                        if (lastSDI12Response[0] == sdi12Addr[0])
                                        {
                                            commResponse.sdi12Response = lastSDI12Response;
                                            transferState = false;
                                            break;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    lastmsg = ex.Message;
                                }
                            }

                            //generate response packet and push it to out-UII thread
                            if (!transferState)
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + lastmsg;
                                commResponse.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;
                   // The parameter is appended after XSEVC and echoed into the response, as in the
                   // matching read. Each attempt waits 1000 ms.
                   case ENUM_COMMAND_SLABSENSE.SET_ECVWCCOMPCOFF:
                        {
                            string paras = commdata.sdi12CommandParams.Trim();
                            lastSDI12Request = string.Format("{0}XSEVC{1}!", sdi12Addr, paras);
                            int commTimeout = sPort.ReadTimeout;
                            if (commdata.sdi12Timeout != 0) commTimeout = commdata.sdi12Timeout;
                            bool transferState = true;
                            commResponse.sdi12Request = lastSDI12Request;
                            commResponse.sdi12CommandParams = paras;
                            string lastmsg = "";
                            for (int i = 0; i < retries; i++)
                            {
                                try
                                {
                                    sPort.WriteLine(lastSDI12Request);
                                    Thread.Sleep(1000);
                                    lastSDI12Response = sPort.ReadLine();
                                    if (lastSDI12Response.Length > 0)
                                    {
                                        if (lastSDI12Response[0] == sdi12Addr[0])
                                        {
                                            commResponse.sdi12Response = lastSDI12Response;
                                            transferState = false;
                                            break;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    lastmsg = ex.Message;
                                }
                            }

                            //generate response packet and push it to out-UII thread
                            if (!transferState)
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + lastmsg;
                                commResponse.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;
                     // Read with no parameter: the address followed by XR_ADIEN!, with a 500 ms
                     // wait per attempt.
                     case ENUM_COMMAND_SLABSENSE.GET_ADIEN:
                        {
                            lastSDI12Request = string.Format("{0}XR_ADIEN!", sdi12Addr);
                            int commTimeout = sPort.ReadTimeout;
                            if (commdata.sdi12Timeout != 0) commTimeout = commdata.sdi12Timeout;
                            bool transferState = true;
                            commResponse.sdi12Request = lastSDI12Request;
                            string lastmsg = "";
                            for (int i = 0; i < retries; i++)
                            {
                                try
                                {
                                    sPort.WriteLine(lastSDI12Request);
                                    Thread.Sleep(500);
                                    lastSDI12Response = sPort.ReadLine();
                                    if (lastSDI12Response.Length > 0)
                                    {
                                        if (lastSDI12Response[0] == sdi12Addr[0])
                                        {
                                            commResponse.sdi12Response = lastSDI12Response;
                                            transferState = false;
                                            break;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    lastmsg = ex.Message;
                                }
                            }

                            //generate response packet and push it to out-UII thread
                            if (!transferState)
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + lastmsg;
                                commResponse.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;
                    // The trimmed parameter is appended after XW_ADIEN_ without parsing. Each
                    // attempt waits 500 ms.
                    case ENUM_COMMAND_SLABSENSE.SET_ADIEN:
                        {
                            string paras = commdata.sdi12CommandParams.Trim();
                            lastSDI12Request = string.Format("{0}XW_ADIEN_{1}!", sdi12Addr, paras);
                            int commTimeout = sPort.ReadTimeout;
                            if (commdata.sdi12Timeout != 0) commTimeout = commdata.sdi12Timeout;
                            bool transferState = true;
                            commResponse.sdi12Request = lastSDI12Request;
                            string lastmsg = "";
                            for (int i = 0; i < retries; i++)
                            {
                                try
                                {
                                    sPort.WriteLine(lastSDI12Request);
                                    Thread.Sleep(500);
                                    lastSDI12Response = sPort.ReadLine();
                                    if (lastSDI12Response.Length > 0)
                                    {
                                        if (lastSDI12Response[0] == sdi12Addr[0])
                                        {
                                            commResponse.sdi12Response = lastSDI12Response;
                                            transferState = false;
                                            break;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    lastmsg = ex.Message;
                                }
                            }

                            //generate response packet and push it to out-UII thread
                            if (!transferState)
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + lastmsg;
                                commResponse.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;
                    // SDI-12 change-address command: the current address, A, then the new address.
                    // Example: 0A3! asks the sensor at 0 to move to 3. The reply is expected from
                    // the new address, so the check below compares against the parameter instead
                    // of sdi12Addr.
                    case ENUM_COMMAND_SLABSENSE.SET_ADDRESS:
                        {
                            string paras = commdata.sdi12CommandParams.Trim();
                            lastSDI12Request = string.Format("{0}A{1}!", sdi12Addr, paras);
                            int commTimeout = sPort.ReadTimeout;
                            if (commdata.sdi12Timeout != 0) commTimeout = commdata.sdi12Timeout;
                            bool transferState = true;
                            commResponse.sdi12Request = lastSDI12Request;
                            commResponse.sdi12CommandParams = paras;
                            string lastmsg = "";
                            for (int i = 0; i < retries; i++)
                            {
                                try
                                {
                                    sPort.WriteLine(lastSDI12Request);
                                    // Waits 1000 ms per attempt, longer than most reads, before
                                    // looking for the answer from the new address.
                                    Thread.Sleep(1000);
                                    lastSDI12Response = sPort.ReadLine();
                                    if (lastSDI12Response.Length > 0)
                                    {
                                        // If the parameter trims to nothing, paras[0] throws
                                        // inside the try for each reply received, so every such
                                        // attempt fails and the address stays unchanged.
                                        if (lastSDI12Response[0] == paras[0])
                                        {
                                            commResponse.sdi12Response = lastSDI12Response;
                                            transferState = false;
                                            // Switches this run's address only after the sensor
                                            // has answered from the new one, so all following
                                            // requests use it. The whole trimmed parameter, not
                                            // just its first character, becomes the address.
                                            sdi12Addr = paras;
                                            break;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    lastmsg = ex.Message;
                                }
                            }

                            //generate response packet and push it to out-UII thread
                            if (!transferState)
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + lastmsg;
                                commResponse.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;
                    // Sends ?! with no address prefix, the SDI-12 address query, so it works
                    // without knowing the current address. The parameter is not part of the
                    // request; it is only echoed in the response.
                    case ENUM_COMMAND_SLABSENSE.GET_ADDRESS:
                        {
                            string paras = commdata.sdi12CommandParams.Trim();
                            lastSDI12Request = string.Format("?!");
                            int commTimeout = sPort.ReadTimeout;
                            if (commdata.sdi12Timeout != 0) commTimeout = commdata.sdi12Timeout;
                            bool transferState = true;
                            commResponse.sdi12Request = lastSDI12Request;
                            commResponse.sdi12CommandParams = paras;
                            string lastmsg = "";
                            for (int i = 0; i < retries; i++)
                            {
                                try
                                {
                                    sPort.WriteLine(lastSDI12Request);
                                    Thread.Sleep(1000);
                                    lastSDI12Response = sPort.ReadLine();
                                    // There is no address check here: any non-empty line is
                                    // accepted, because the address is what is being asked for.
                                    // sdi12Addr is left unchanged, so the answer does not retarget
                                    // later requests in this run.
                                    if (lastSDI12Response.Length > 0)
                                    {
                                            commResponse.sdi12Response = lastSDI12Response;
                                            transferState = false;
                                            break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    lastmsg = ex.Message;
                                }
                            }

                            //generate response packet and push it to out-UII thread
                            if (!transferState)
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + lastmsg;
                                commResponse.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;
                    // The trimmed parameter is appended after XW_SENSORINFO_ and sent without
                    // parsing. Each attempt waits 1000 ms.
                    case ENUM_COMMAND_SLABSENSE.SET_PRODINFO:
                        {
                            string paras = commdata.sdi12CommandParams.Trim();
                            lastSDI12Request = string.Format("{0}XW_SENSORINFO_{1}!", sdi12Addr, paras);
                            int commTimeout = sPort.ReadTimeout;
                            if (commdata.sdi12Timeout != 0) commTimeout = commdata.sdi12Timeout;
                            bool transferState = true;
                            commResponse.sdi12Request = lastSDI12Request;
                            string lastmsg = "";
                            for (int i = 0; i < retries; i++)
                            {
                                try
                                {
                                    sPort.WriteLine(lastSDI12Request);
                                    Thread.Sleep(1000);
                                    lastSDI12Response = sPort.ReadLine();
                                    if (lastSDI12Response.Length > 0)
                                    {
                                        if (lastSDI12Response[0] == sdi12Addr[0])
                                        {
                                            commResponse.sdi12Response = lastSDI12Response;
                                            transferState = false;
                                            break;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    lastmsg = ex.Message;
                                }
                            }

                            //generate response packet and push it to out-UII thread
                            if (!transferState)
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + lastmsg;
                                commResponse.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;
                    // Sends the fixed text XSPwDdBg! after the address; no parameter is read. Each
                    // attempt waits 1000 ms.
                    case ENUM_COMMAND_SLABSENSE.SET_DEBUGEABLE:
                        {
                            lastSDI12Request = string.Format("{0}XSPwDdBg!", sdi12Addr);
                            int commTimeout = sPort.ReadTimeout;
                            if (commdata.sdi12Timeout != 0) commTimeout = commdata.sdi12Timeout;
                            bool transferState = true;
                            commResponse.sdi12Request = lastSDI12Request;
                            string lastmsg = "";
                            for (int i = 0; i < retries; i++)
                            {
                                try
                                {
                                    sPort.WriteLine(lastSDI12Request);
                                    Thread.Sleep(1000);
                                    lastSDI12Response = sPort.ReadLine();
                                    if (lastSDI12Response.Length > 0)
                                    {
                                        if (lastSDI12Response[0] == sdi12Addr[0])
                                        {
                                            commResponse.sdi12Response = lastSDI12Response;
                                            transferState = false;
                                            break;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    lastmsg = ex.Message;
                                }
                            }

                            //generate response packet and push it to out-UII thread
                            if (!transferState)
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + lastmsg;
                                commResponse.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;
                   
                    // Read with no parameter: the address followed by XR_SN!, with a 500 ms wait
                    // per attempt.
                    case ENUM_COMMAND_SLABSENSE.GET_SN:
                        {
                            lastSDI12Request = string.Format("{0}XR_SN!", sdi12Addr);
                            int commTimeout = sPort.ReadTimeout;
                            if (commdata.sdi12Timeout != 0) commTimeout = commdata.sdi12Timeout;
                            bool transferState = true;
                            commResponse.sdi12Request = lastSDI12Request;
                            string lastmsg = "";
                            for (int i = 0; i < retries; i++)
                            {
                                try
                                {
                                    sPort.WriteLine(lastSDI12Request);
                                    Thread.Sleep(500);
                                    lastSDI12Response = sPort.ReadLine();
                                    if (lastSDI12Response.Length > 0)
                                    {
                                        if (lastSDI12Response[0] == sdi12Addr[0])
                                        {
                                            commResponse.sdi12Response = lastSDI12Response;
                                            transferState = false;
                                            break;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    lastmsg = ex.Message;
                                }
                            }

                            //generate response packet and push it to out-UII thread
                            if (!transferState)
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + lastmsg;
                                commResponse.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;
                    case ENUM_COMMAND_SLABSENSE.SET_SN:
                        {
                            // This is the only parameter that is not trimmed, so leading or
                            // trailing spaces reach the wire. A null parameter formats as nothing
                            // instead of throwing, because string.Format writes null arguments as
                            // empty text.
                            string paras = commdata.sdi12CommandParams;
                            lastSDI12Request = string.Format("{0}XW_SN_{1}!", sdi12Addr, paras);
                            int commTimeout = sPort.ReadTimeout;
                            if (commdata.sdi12Timeout != 0) commTimeout = commdata.sdi12Timeout;
                            bool transferState = true;
                            commResponse.sdi12Request = lastSDI12Request;
                            string lastmsg = "";
                            for (int i = 0; i < retries; i++)
                            {
                                try
                                {
                                    sPort.WriteLine(lastSDI12Request);
                                    Thread.Sleep(500);
                                    lastSDI12Response = sPort.ReadLine();
                                    if (lastSDI12Response.Length > 0)
                                    {
                                        if (lastSDI12Response[0] == sdi12Addr[0])
                                        {
                                            commResponse.sdi12Response = lastSDI12Response;
                                            transferState = false;
                                            break;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    lastmsg = ex.Message;
                                }
                            }

                            //generate response packet and push it to out-UII thread
                            if (!transferState)
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + lastmsg;
                                commResponse.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;


                   // Read with a fixed suffix: the address followed by XR_UDFC_D!, with a 500 ms
                   // wait per attempt.
                   case ENUM_COMMAND_SLABSENSE.GET_VWCUDFCALIBDIVEP:
                        {
                            lastSDI12Request = string.Format("{0}XR_UDFC_D!", sdi12Addr);
                            int commTimeout = sPort.ReadTimeout;
                            if (commdata.sdi12Timeout != 0) commTimeout = commdata.sdi12Timeout;
                            bool transferState = true;
                            commResponse.sdi12Request = lastSDI12Request;
                            string lastmsg = "";
                            for (int i = 0; i < retries; i++)
                            {
                                try
                                {
                                    sPort.WriteLine(lastSDI12Request);
                                    Thread.Sleep(500);
                                    lastSDI12Response = sPort.ReadLine();
                                    if (lastSDI12Response.Length > 0)
                                    {
                                        if (lastSDI12Response[0] == sdi12Addr[0])
                                        {
                                            commResponse.sdi12Response = lastSDI12Response;
                                            transferState = false;
                                            break;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    lastmsg = ex.Message;
                                }
                            }

                            //generate response packet and push it to out-UII thread
                            if (!transferState)
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + lastmsg;
                                commResponse.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;
                    // Sends XW_UDFC_ plus the trimmed parameter. This is the same prefix
                    // SET_VWCUDFCALIBCOFF uses, so the two requests differ only in the parameter
                    // text the caller supplies. Each attempt here waits 500 ms.
                    case ENUM_COMMAND_SLABSENSE.SET_VWCUDFCALIBDIVEP:
                        {
                            string paras = commdata.sdi12CommandParams.Trim();
                            lastSDI12Request = string.Format("{0}XW_UDFC_{1}!", sdi12Addr, paras);
                            int commTimeout = sPort.ReadTimeout;
                            if (commdata.sdi12Timeout != 0) commTimeout = commdata.sdi12Timeout;
                            bool transferState = true;
                            commResponse.sdi12Request = lastSDI12Request;
                            string lastmsg = "";
                            for (int i = 0; i < retries; i++)
                            {
                                try
                                {
                                    sPort.WriteLine(lastSDI12Request);
                                    Thread.Sleep(500);
                                    lastSDI12Response = sPort.ReadLine();
                                    if (lastSDI12Response.Length > 0)
                                    {
                                        if (lastSDI12Response[0] == sdi12Addr[0])
                                        {
                                            commResponse.sdi12Response = lastSDI12Response;
                                            transferState = false;
                                            break;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    lastmsg = ex.Message;
                                }
                            }

                            //generate response packet and push it to out-UII thread
                            if (!transferState)
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + lastmsg;
                                commResponse.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;
                    // Sends XR_UDFC_ plus the parameter, echoes the parameter into the response,
                    // and waits 1000 ms per attempt. With parameter D the request text equals
                    // GET_VWCUDFCALIBDIVEP's; the responses then differ only in command value,
                    // echoed parameter and wait.
                    case ENUM_COMMAND_SLABSENSE.GET_VWCUDFCALIBCOFF:
                        {
                            string paras = commdata.sdi12CommandParams.Trim();
                            lastSDI12Request = string.Format("{0}XR_UDFC_{1}!", sdi12Addr, paras);
                            int commTimeout = sPort.ReadTimeout;
                            if (commdata.sdi12Timeout != 0) commTimeout = commdata.sdi12Timeout;
                            bool transferState = true;
                            commResponse.sdi12Request = lastSDI12Request;
                            commResponse.sdi12CommandParams = paras;
                            string lastmsg = "";
                            for (int i = 0; i < retries; i++)
                            {
                                try
                                {
                                    sPort.WriteLine(lastSDI12Request);
                                    Thread.Sleep(1000);
                                    lastSDI12Response = sPort.ReadLine();
                                    if (lastSDI12Response.Length > 0)
                                    {
                                        if (lastSDI12Response[0] == sdi12Addr[0])
                                        {
                                            commResponse.sdi12Response = lastSDI12Response;
                                            transferState = false;
                                            break;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    lastmsg = ex.Message;
                                }
                            }

                            //generate response packet and push it to out-UII thread
                            if (!transferState)
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + lastmsg;
                                commResponse.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;
                    // Produces the same request text as SET_VWCUDFCALIBDIVEP for the same
                    // parameter, but it echoes the parameter into the response and waits 1000 ms
                    // per attempt instead of 500.
                    case ENUM_COMMAND_SLABSENSE.SET_VWCUDFCALIBCOFF:
                        {
                            string paras = commdata.sdi12CommandParams.Trim();
                            lastSDI12Request = string.Format("{0}XW_UDFC_{1}!", sdi12Addr, paras);
                            int commTimeout = sPort.ReadTimeout;
                            if (commdata.sdi12Timeout != 0) commTimeout = commdata.sdi12Timeout;
                            bool transferState = true;
                            commResponse.sdi12Request = lastSDI12Request;
                            commResponse.sdi12CommandParams = paras;
                            string lastmsg = "";
                            for (int i = 0; i < retries; i++)
                            {
                                try
                                {
                                    sPort.WriteLine(lastSDI12Request);
                                    Thread.Sleep(1000);
                                    lastSDI12Response = sPort.ReadLine();
                                    if (lastSDI12Response.Length > 0)
                                    {
                                        if (lastSDI12Response[0] == sdi12Addr[0])
                                        {
                                            commResponse.sdi12Response = lastSDI12Response;
                                            transferState = false;
                                            break;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    lastmsg = ex.Message;
                                }
                            }

                            //generate response packet and push it to out-UII thread
                            if (!transferState)
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                                commResponse.errorCode = 0;
                            }
                            else
                            {
                                commResponse.errorText = ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + lastmsg;
                                commResponse.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(commResponse));
                        }
                        break;
                }
            }
            // Reached only when the loop ends through RequestStop. Closing releases the port so
            // that another instance or program can open it.
            sPort.Close();
        }

        /// <summary>
        /// Only sets the flag; it does not wait, interrupt a sleep or close the port. DoWork may
        /// still be inside a command, with up to commRetryCount sleeps and reads left, so the port
        /// stays open until DoWork returns.
        /// </summary>
        public void RequestStop()
        {
            _shouldStop = true;
        }
    }
}
