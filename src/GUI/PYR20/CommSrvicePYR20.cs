/*
 * Runs one background loop that owns a serial port and exchanges SDI-12 style ASCII command lines
 * with a PYR20 sensor, turning each queued CommRequest into one written line and one reply line.
 * Other threads feed the loop through two locked lists: AddUserRequest queues one-off requests
 * oldest first, while AddCommonRequest and RemoveCommonRequest keep a set of commands, one per
 * command value, that are polled in rotation whenever no user request waits. DoWork is meant to
 * run on its own thread; it opens the port from the DeviceCommParams, serves requests until
 * RequestStop sets the stop flag, then closes the port. Each request whose command has a case in
 * the switch produces a CommResponse holding the sent text, the reply and an error code of 0 or
 * -1, delivered through the MessageSend event on the thread running DoWork.
 */
using Com.DrasaRen.SensorOneSetSDI12.Common;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace Com.DrasaRen.SensorOneSetSDI12.GUI.PYR20
{
    /// <summary>
    /// Instance state is shared between the thread running DoWork and the threads that queue
    /// requests; each list is guarded by its own SyncRoot, while the current sensor address and the
    /// polling rotation index live only in DoWork's locals, so they start fresh on every DoWork
    /// call.
    /// </summary>
    public class CommSrvicePYR20
    {
        /// <summary>
        /// Signature for MessageSend handlers; the MessageEventArgs passed along wraps the
        /// CommResponse built for one request, and the sender is this service instance.
        /// </summary>
        public delegate void MessageEventHandler(Object sender,MessageEventArgs e);

        public Thread sendthread = null;

        /// <summary>
        /// Written by RequestStop on one thread and read by DoWork's loop on another; volatile
        /// makes each loop check see the latest value instead of a cached one, so the loop notices
        /// a stop request at its next iteration.
        /// </summary>
        private volatile bool _shouldStop = false;

        //parameters parsed in constructor
        DeviceCommParams deviceCommParams = null;

        //requests waiting to process
        List<CommRequest> listUserRequest = new List<CommRequest>();

        //command like pull sensor reading, pulls for one by one for commands in listCommonrequest
        //syncroot should be used
        List<CommRequest> listCommonRequest = new List<CommRequest>();

        /// <summary>
        /// Nothing is opened or started here; the port settings, retry count and initial address
        /// are only read when DoWork begins, so they must be filled in before DoWork is called.
        /// </summary>
        public CommSrvicePYR20(DeviceCommParams deviceCommParams)
        {
            this.deviceCommParams = deviceCommParams;
        }

        /// <summary>
        /// Appends to the end of the user queue with no duplicate check, so queuing the same
        /// command twice sends it twice. DoWork takes one user request per loop iteration, oldest
        /// first, and always before any common request.
        /// </summary>
        public void AddUserRequest(CommRequest commRequest)
        {
            // Locks the same SyncRoot object that DoWork locks when it takes the head of this
            // list, so an add and a removal never interleave.
            lock (((System.Collections.ICollection)listUserRequest).SyncRoot)
            {
                listUserRequest.Add(commRequest);
            }
        }

        /// <summary>
        /// Adds a command to the polling rotation only if no entry with the same command value is
        /// already there, so the rotation holds at most one request per command; a duplicate is
        /// silently ignored and the earlier entry, with its parameters and timeout, stays in place.
        /// </summary>
        public void AddCommonRequest(CommRequest commRequest)
        {
            lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
            {
                // Collects every entry whose command equals the new one; for example, if the list
                // holds GET_R9 and GET_ID and GET_R9 is added again, this yields one item and
                // nothing is added.
                System.Collections.IList items = listCommonRequest.Where(p => p.command == commRequest.command).ToList() as System.Collections.IList;
                // An empty result means the command is new to the rotation, so it is appended at
                // the end and is polled after the entries already present.
                if (items == null || items.Count == 0)
                {
                    // The new entry lands at the end of the list, so DoWork reaches it once its
                    // rotation index passes the existing entries.
                    listCommonRequest.Add(commRequest);
                }
            }
        }

        /// <summary>
        /// Removes by command value, not by object identity, so the caller can pass any request
        /// carrying the same command; if no entry matches, the list is left unchanged and nothing
        /// is reported.
        /// </summary>
        public void RemoveCommonRequest(CommRequest commRequest)
        {
            lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
            {
                // Stays null unless the scan below finds an entry with the same command, which is
                // what the later null check relies on.
                CommRequest requestRemove = null;
                CommRequest item = null;
                // Linear scan under the lock; it stops at the first match, and because
                // AddCommonRequest keeps one entry per command that first match is the only one
                // when all additions go through it.
                for (int i = 0; i < listCommonRequest.Count; i++)
                {
                    item = listCommonRequest[i];
                    if (item.command == commRequest.command)
                    {
                        requestRemove = item;
                        break;
                    }
                }
                // Null here means no entry had this command, so there is nothing to remove.
                if (requestRemove != null)
                {
                    // Removing shifts later entries down by one, which can move or skip DoWork's
                    // rotation position; DoWork resets its index to 0 whenever it has run past the
                    // new end of the list.
                    listCommonRequest.Remove(requestRemove);
                }
            }
        }

        /// <summary>
        /// Raised once for each request DoWork handles, carrying the result whether the exchange
        /// succeeded or failed.
        /// </summary>
        public event MessageEventHandler MessageSend;

        /// <summary>
        /// Called by DoWork on its own thread, so handlers run synchronously there and the next
        /// request waits until they return; handlers that touch WinForms controls have to marshal
        /// to the UI thread themselves.
        /// </summary>
        public void OnMessageSend(Object sender,MessageEventArgs e)
        {
            
            // With no subscribers the response is simply dropped; DoWork carries on with the next
            // request either way.
            if (MessageSend != null)
                MessageSend(sender, e);
        }

        /// <summary>
        /// Worker loop: opens the port once, then repeatedly picks one request, user queue first
        /// and then the common rotation, builds the command line for it, writes it, waits, reads
        /// one reply line, retries up to the configured count, and raises MessageSend with the
        /// outcome. It blocks until RequestStop is called, so it has to run on a thread other than
        /// the UI thread.
        /// </summary>
        public void DoWork()
        {
            SerialPort serialPort = null;

            //configure port
            serialPort = new SerialPort(deviceCommParams.commPort);
            // Line settings come straight from DeviceCommParams and must match the interface the
            // sensor sits behind, otherwise every read times out or returns bytes that fail the
            // address check.
            serialPort.BaudRate = deviceCommParams.commBaudrate;
            serialPort.DataBits = deviceCommParams.commDatabits;
            serialPort.Parity = deviceCommParams.commParity;
            serialPort.StopBits = deviceCommParams.commStopbits;
            // Value is in milliseconds; ReadLine throws TimeoutException once it passes without a
            // full line arriving. The same value is also the default wait after writing a GET_R9
            // request.
            serialPort.ReadTimeout = deviceCommParams.commTimeout;
            
            // WriteLine appends this CRLF to every command, and ReadLine reads up to it and
            // returns the text without it, so a reply counts as complete only once CRLF arrives.
            serialPort.NewLine = "\r\n";

            // If the port is missing or already in use, Open throws and DoWork ends before any
            // request is taken from the lists.
            serialPort.Open();

            // Number of write-and-read attempts per request; with 0 or a negative value the retry
            // loops do not run at all and every request is reported as failed with only the fail
            // text.
            int retry = deviceCommParams.commRetryCount;
            // Rotation index into the common list, kept across loop iterations so successive polls
            // move through the entries in turn rather than always picking the first one.
            int countTemp = 0;
            // Local copy of the sensor address used to build every addressed command and to check
            // every reply; SET_ADDRESS replaces it after a successful change, and the new value
            // only lasts for this DoWork run.
            string address = deviceCommParams.sdi12Address;
            // The stop flag is checked once per iteration, so a request that is already being
            // sent, including all its retries, finishes before the loop ends.
            while (!_shouldStop)
            {
                CommRequest commRequest = null;

                // Only the head of the user queue is taken per iteration, so a long user queue is
                // served one request per pass and polling pauses until it is empty.
                lock (((System.Collections.ICollection)listUserRequest).SyncRoot)
                {
                    if (listUserRequest.Count > 0)//user request
                    {
                        // Taking index 0 and removing it gives first-in, first-out order for user
                        // requests.
                        commRequest = listUserRequest[0];
                        listUserRequest.RemoveAt(0);
                    }
                }

                // Common requests are polled only when the user queue was empty on this pass, so
                // user actions jump ahead of periodic polling.
                if (commRequest == null)
                {
                    // The common list stays locked only while one entry is chosen; the entry
                    // itself stays in the list so it is polled again on a later pass.
                    lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
                    {
                        if (listCommonRequest.Count > 0)
                        {
                            // Guards against the list having shrunk since the last pass; for
                            // example, if countTemp is 2 but only one entry remains, it restarts
                            // at 0 instead of indexing past the end.
                            if (countTemp >= listCommonRequest.Count)
                            {
                                countTemp = 0;
                            }
                            // Takes the current entry and advances the index; with three entries
                            // the passes pick 0, 1, 2, 0, 1 and so on.
                            commRequest = listCommonRequest[countTemp++];
                            // Wraps right after advancing: after picking index 2 of three entries,
                            // countTemp becomes 3 and is reset to 0 here, so the next pass starts
                            // over at the first entry.
                            if (countTemp >= listCommonRequest.Count)
                            {
                                countTemp = 0;
                            }
                        }
                    }
                }
                // Both lists were empty, so the loop sleeps 100 ms rather than spinning, then
                // rechecks the stop flag and the queues.
                if (commRequest == null)
                {
                    System.Threading.Thread.Sleep(100);
                    continue;
                }
                // Each request gets a fresh response that starts as failed with code -1 and
                // carries the command value back, so handlers can tell which request it answers.
                CommResponse commResponse = new CommResponse();
                commResponse.command = commRequest.command;
                commResponse.errorCode = -1;

                string sdi12Request = "";
                string sdi12Response = "";
                // Drops any bytes left from earlier exchanges so the ReadLine below cannot return
                // a stale reply meant for a previous command.
                serialPort.DiscardInBuffer();

                //process request
                //PYR20 COMMAND IMPLEMENTATION
                switch ((ENUM_COMMAND_PYR20)(commRequest.command))
                {
                    // Data read: sends the address followed by R9! and reports the sensor's reply
                    // line as is, without parsing it.
                    case ENUM_COMMAND_PYR20.GET_R9: //GET DATA
                        // With address "0" the line sent is "0R9!" followed by CRLF.
                        sdi12Request = string.Format("{0}R9!", address);
                        // A request timeout of 0 means keep the port's ReadTimeout; any other
                        // value replaces it for this request.
                        int sdi12Timeout1 = serialPort.ReadTimeout;
                        if (commRequest.sdi12Timeout != 0)
                        {
                            sdi12Timeout1 = commRequest.sdi12Timeout;
                        }
                        // Stays true until an attempt gets a reply whose first character matches
                        // the address, and decides the error code reported below.
                        bool errorDataPull1 = true;

                        // Stored before any attempt so that a failed response still tells handlers
                        // which command line was sent.
                        commResponse.sdi12Request = sdi12Request;

                        string errorText1 = "";

                        // Each attempt writes the command again; the loop ends early on the first
                        // accepted reply.
                        for (int i = 0; i < retry; i++)
                        {
                            try
                            {
                                // WriteLine sends the command plus CRLF; a write failure on the
                                // port throws into the catch below and counts as one used attempt.
                                serialPort.WriteLine(sdi12Request);
                                // Waits the chosen timeout before reading. For example, with
                                // ReadTimeout 1000 and a request timeout of 3000, the loop sleeps
                                // 3000 ms and then ReadLine may wait up to another 1000 ms for the
                                // line.
                                System.Threading.Thread.Sleep(sdi12Timeout1);

                                // Blocks until CRLF arrives or ReadTimeout passes; a timeout
                                // throws TimeoutException, which is caught and recorded for this
                                // attempt.
                                sdi12Response = serialPort.ReadLine();
                                // A reply counts only if it starts with the same character as the
                                // address; with address "0", "0+12.3" is accepted while an empty
                                // line or one starting with "1" just uses up the attempt.
                                if (sdi12Response.Length > 0 && sdi12Response[0] == address[0])
                                {
                                    commResponse.sdi12Response = sdi12Response;
                                    errorDataPull1 = false;
                                    break;
                                }
                            }
                            catch (Exception ex)
                            {
                                // Only the latest exception message is kept, so after several
                                // failed attempts the reported text describes the last one; an
                                // attempt that reads a non-matching line throws nothing and leaves
                                // the earlier text in place.
                                errorText1 = ex.Message;
                            }
                        }
                        // Success reports code 0 with the localized OK text from the resources.
                        if (!errorDataPull1)
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            commResponse.errorCode = 0;
                        }
                        else 
                        {
                             // Failure appends the last exception message to the localized fail
                             // text; for example, a TimeoutException on every attempt yields the
                             // fail text followed by that timeout message, and with no exception
                             // the fail text stands alone.
                             commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + errorText1;
                             commResponse.errorCode = -1;
                        }
                        // Raised synchronously on this thread, so the next request is not started
                        // until every handler returns.
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;


                    // Identification query: sends the address followed by I! and reports the reply
                    // line as is.
                    case ENUM_COMMAND_PYR20.GET_ID: //GET ID
                        // With address "0" the line sent is "0I!".
                        sdi12Request = string.Format("{0}I!", address);
                        int sdi12Timeout2 = serialPort.ReadTimeout;
                        if (commRequest.sdi12Timeout != 0)
                        {
                            sdi12Timeout2 = commRequest.sdi12Timeout;
                        }
                        bool errorDataPull2 = true;
                        commResponse.sdi12Request = sdi12Request;

                        string errorText2 = "";

                        for (int i = 0; i < retry; i++)
                        {
                            try
                            {
                                serialPort.WriteLine(sdi12Request);
                                // This command waits a fixed 1000 ms after writing before reading
                                // the reply.
                                System.Threading.Thread.Sleep(1000);
                                sdi12Response = serialPort.ReadLine();
                                // Same acceptance rule as the data read: the reply must start with
                                // the address character.
                                if (sdi12Response.Length > 0 && sdi12Response[0] == address[0])
                                {
                                    commResponse.sdi12Response = sdi12Response;
                                    errorDataPull2 = false;
                                    break;
                                }
                            }
                            catch (Exception ex)
                            {
                                errorText2 = ex.Message;
                            }

                        }
                        if (!errorDataPull2)
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            commResponse.errorCode = 0;
                        }
                        else 
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + errorText2;
                            commResponse.errorCode = -1;
                        }
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;


                    // Reads the calibration coefficients, status and MSV voltage in a single
                    // command; the reply line is passed on unparsed for handlers to split.
                    case ENUM_COMMAND_PYR20.GET_CALIB_AND_MSV: //Get Calibration Coefficients, Read Status, and Test MSV Voltage
                        // With address "0" the line sent is "0XR_MSV!".
                        sdi12Request = string.Format("{0}XR_MSV!", address);
                        int sdi12Timeout3 = serialPort.ReadTimeout;
                        if (commRequest.sdi12Timeout != 0)
                        {
                            sdi12Timeout3 = commRequest.sdi12Timeout;
                        }
                        bool errorDataPull3 = true;
                        commResponse.sdi12Request = sdi12Request;

                        string errorText3 = "";

                        for (int i = 0; i < retry; i++)
                        {
                            try
                            {
                                serialPort.WriteLine(sdi12Request);
                                // Waits a fixed 1500 ms, the longest fixed wait in this switch,
                                // before reading the reply.
                                System.Threading.Thread.Sleep(1500);
                                sdi12Response = serialPort.ReadLine();
                                if (sdi12Response.Length > 0 && sdi12Response[0] == address[0])
                                {
                                    commResponse.sdi12Response = sdi12Response;
                                    errorDataPull3 = false;
                                    break;
                                }
                            }
                            catch (Exception ex)
                            {
                                errorText3 = ex.Message;
                            }

                        }
                        if (!errorDataPull3)
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            commResponse.errorCode = 0;
                        }
                        else 
                        {
                             commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + errorText3;
                             commResponse.errorCode = -1;
                        }
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;


                    // Writes the PAD0 calibration coefficient taken from the request's parameter
                    // text.
                    case ENUM_COMMAND_PYR20.SET_CALIB_PAD0: //Write Calibration Coefficient PAD0 (0-4095)
                        
                        // Surrounding spaces are removed first; the parameter text must not be
                        // null, since Trim is called on it outside the try.
                        string sdi12CommandParams4 = commRequest.sdi12CommandParams.Trim();
                        // Normalizes the number through a parse and back: " 0042 " becomes "42".
                        // Text that is not a whole number within the short range makes short.Parse
                        // throw here, before the retry loop's try, so that exception leaves
                        // DoWork.
                        sdi12CommandParams4 = short.Parse(sdi12CommandParams4).ToString();
                        
                        // With address "0" and value 42 the line sent is "0XW_CALIBPAD0_42!".
                        sdi12Request = string.Format("{0}XW_CALIBPAD0_{1}!", address, sdi12CommandParams4);
                        int sdi12Timeout4 = serialPort.ReadTimeout;
                        if (commRequest.sdi12Timeout != 0)
                        {
                            sdi12Timeout4 = commRequest.sdi12Timeout;
                        }
                        bool errorDataPull4 = true;
                        commResponse.sdi12Request = sdi12Request;

                        string errorText4 = "";

                        for (int i = 0; i < retry; i++)
                        {
                            try
                            {
                                serialPort.WriteLine(sdi12Request);
                                // Fixed 1000 ms wait between writing the coefficient and reading
                                // the sensor's reply line.
                                System.Threading.Thread.Sleep(1000);
                                sdi12Response = serialPort.ReadLine();
                                if (sdi12Response.Length > 0 && sdi12Response[0] == address[0])
                                {
                                    commResponse.sdi12Response = sdi12Response;
                                    errorDataPull4 = false;
                                    break;
                                }
                            }
                            catch (Exception ex)
                            {
                                errorText4 = ex.Message;
                            }

                        }
                        if (!errorDataPull4)
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            commResponse.errorCode = 0;
                        }
                        else 
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + errorText4; 
                            commResponse.errorCode = -1;
                        }
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;


                    // Writes the PAD1 calibration coefficient; handled exactly like PAD0 apart
                    // from the command name.
                    case ENUM_COMMAND_PYR20.SET_CALIB_PAD1: //Write Calibration Coefficient PAD1 (0-4095)

                        // Parameter text is trimmed and must not be null.
                        string sdi12CommandParams5 = commRequest.sdi12CommandParams.Trim();
                        // Same normalization as PAD0: "007" becomes "7", and text that is not a
                        // short-range whole number throws before any attempt is made.
                        sdi12CommandParams5 = short.Parse(sdi12CommandParams5).ToString();

                        // With address "0" and value 7 the line sent is "0XW_CALIBPAD1_7!".
                        sdi12Request = string.Format("{0}XW_CALIBPAD1_{1}!", address, sdi12CommandParams5);
                        int sdi12Timeout5 = serialPort.ReadTimeout;
                        if (commRequest.sdi12Timeout != 0)
                        {
                            sdi12Timeout5 = commRequest.sdi12Timeout;
                        }
                        bool errorDataPull5 = true;
                        commResponse.sdi12Request = sdi12Request;

                        string errorText5 = "";

                        for (int i = 0; i < retry; i++)
                        {
                            try
                            {
                                serialPort.WriteLine(sdi12Request);
                                System.Threading.Thread.Sleep(1000);
                                sdi12Response = serialPort.ReadLine();
                                if (sdi12Response.Length > 0 && sdi12Response[0] == address[0])
                                {
                                    commResponse.sdi12Response = sdi12Response;
                                    errorDataPull5 = false;
                                    break;
                                }
                            }
                            catch (Exception ex)
                            {
                                errorText5 = ex.Message;
                            }

                        }
                        if (!errorDataPull5)
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            commResponse.errorCode = 0;
                        }
                        else 
                        {
                             commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + errorText5; 
                             commResponse.errorCode = -1;
                        }
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;


                    // Writes the optional PVL0 coefficient using the same trim, parse and format
                    // steps as the PAD coefficients.
                    case ENUM_COMMAND_PYR20.SET_CALIB_PVL0: //Write Optional Sensor Calibration Coefficient PVL0 (0-4095)
                        
                        // Parameter text is trimmed and must not be null.
                        string sdi12CommandParams6 = commRequest.sdi12CommandParams.Trim();
                        // Converts the text to a short and back, so leading zeros and a leading
                        // plus sign are dropped before sending; for example "+0100" becomes "100".
                        sdi12CommandParams6 = short.Parse(sdi12CommandParams6).ToString();

                        // With address "0" and value 100 the line sent is "0XW_CALIBPVL0_100!".
                        sdi12Request = string.Format("{0}XW_CALIBPVL0_{1}!", address, sdi12CommandParams6);
                        int sdi12Timeout6 = serialPort.ReadTimeout;
                        if (commRequest.sdi12Timeout != 0)
                        {
                            sdi12Timeout6 = commRequest.sdi12Timeout;
                        }
                        bool errorDataPull6 = true;
                        commResponse.sdi12Request = sdi12Request;

                        string errorText6 = "";

                        for (int i = 0; i < retry; i++)
                        {
                            try
                            {
                                serialPort.WriteLine(sdi12Request);
                                System.Threading.Thread.Sleep(1000);
                                sdi12Response = serialPort.ReadLine();
                                
                                if (sdi12Response.Length > 0 && sdi12Response[0] == address[0])
                                {
                                    commResponse.sdi12Response = sdi12Response;
                                    errorDataPull6 = false;
                                    break;
                                }
                            }
                            catch (Exception ex)
                            {
                                errorText6 = ex.Message;
                            }
                        }
                        if (!errorDataPull6)
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            commResponse.errorCode = 0;
                        }
                        else 
                        {
                             commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + errorText6; 
                             commResponse.errorCode = -1;
                        }
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;


                    // Writes or erases the optional PVL1 coefficient; the value is whatever number
                    // the caller passes in the parameter text.
                    case ENUM_COMMAND_PYR20.SET_CALIB_PVL1: //Write/Erase Optional Sensor Calibration Coefficient PVLI (0-4095)

                        // Parameter text is trimmed and must not be null.
                        string sdi12CommandParams7 = commRequest.sdi12CommandParams.Trim();
                        // Same short round trip as the other coefficient writes, so a value like "
                        // 12 " is sent as "12".
                        sdi12CommandParams7 = short.Parse(sdi12CommandParams7).ToString();

                        // With address "0" and value 12 the line sent is "0XW_CALIBPVL1_12!".
                        sdi12Request = string.Format("{0}XW_CALIBPVL1_{1}!", address, sdi12CommandParams7);
                        int sdi12Timeout7 = serialPort.ReadTimeout;
                        if (commRequest.sdi12Timeout != 0)
                        {
                            sdi12Timeout7 = commRequest.sdi12Timeout;
                        }
                        bool errorDataPull7 = true;
                        commResponse.sdi12Request = sdi12Request;

                        string errorText7 = "";

                        for (int i = 0; i < retry; i++)
                        {
                            try
                            {
                                serialPort.WriteLine(sdi12Request);
                                System.Threading.Thread.Sleep(1000);
                                sdi12Response = serialPort.ReadLine();
                                if (sdi12Response.Length > 0 && sdi12Response[0] == address[0])
                                {
                                    commResponse.sdi12Response = sdi12Response;
                                    errorDataPull7 = false;
                                    break;
                                }
                            }
                            catch (Exception ex)
                            {
                                errorText7 = ex.Message;
                            }
                        }
                        if (!errorDataPull7)
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            commResponse.errorCode = 0;
                        }
                        else 
                        {
                             commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + errorText7;
                             commResponse.errorCode = -1;
                        }
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;


                    // Reads the temperature unit setting; the reply line is passed on unparsed.
                    case ENUM_COMMAND_PYR20.GET_TEMPUNIT: //Read Temperature Unit Configuration
                        // With address "0" the line sent is "0XR_TUNIT!".
                        sdi12Request = string.Format("{0}XR_TUNIT!", address);
                        int sdi12Timeout8 = serialPort.ReadTimeout;
                        if (commRequest.sdi12Timeout != 0)
                        {
                            sdi12Timeout8 = commRequest.sdi12Timeout;
                        }
                        bool errorDataPull8 = true;
                        commResponse.sdi12Request = sdi12Request;

                        string errorText8 = "";

                        for (int i = 0; i < retry; i++)
                        {
                            try
                            {
                                serialPort.WriteLine(sdi12Request);
                                // Configuration reads and writes in this switch wait a fixed 500
                                // ms before reading, half the wait used for the calibration
                                // writes.
                                System.Threading.Thread.Sleep(500);
                                sdi12Response = serialPort.ReadLine();
                                if (sdi12Response.Length > 0 && sdi12Response[0] == address[0])
                                {
                                    commResponse.sdi12Response = sdi12Response;
                                    errorDataPull8 = false;
                                    break;
                                }
                            }
                            catch (Exception ex)
                            {
                                errorText8 = ex.Message;
                            }

                        }
                        if (!errorDataPull8)
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            commResponse.errorCode = 0;
                        }
                        else 
                        {
                             commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + errorText8; 
                             commResponse.errorCode = -1;
                        }
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;


                    // Selects the reported temperature unit from the trimmed parameter text.
                    case ENUM_COMMAND_PYR20.SET_TEMPUNIT: // Select Temperature Reporting: 'C' or 'F'

                        // Only trimmed, not parsed, so the caller must supply the exact letter the
                        // sensor expects; the text must not be null.
                        string sdi12CommandParams9 = commRequest.sdi12CommandParams.Trim();

                        // With address "0" and parameter "C" the line sent is "0XW_TUNIT_C!".
                        sdi12Request = string.Format("{0}XW_TUNIT_{1}!", address, sdi12CommandParams9);
                        int sdi12Timeout9 = serialPort.ReadTimeout;
                        if (commRequest.sdi12Timeout != 0)
                        {
                            sdi12Timeout9 = commRequest.sdi12Timeout;
                        }
                        bool errorDataPull9 = true;
                        commResponse.sdi12Request = sdi12Request;

                        string errorText9 = "";

                        for (int i = 0; i < retry; i++)
                        {
                            try
                            {
                                serialPort.WriteLine(sdi12Request);
                                System.Threading.Thread.Sleep(500);
                                sdi12Response = serialPort.ReadLine();
                                
                                if (sdi12Response.Length > 0 && sdi12Response[0] == address[0])
                                {
                                    commResponse.sdi12Response = sdi12Response;
                                    errorDataPull9 = false;
                                    break;
                                }
                            }
                            catch (Exception ex)
                            {
                                errorText9 = ex.Message;
                            }

                        }
                        if (!errorDataPull9)
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            commResponse.errorCode = 0;
                        }
                        else 
                        {
                             commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + errorText9;
                             commResponse.errorCode = -1;
                        }
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;


                    // Reads the temperature offset setting; the reply line is passed on unparsed.
                    case ENUM_COMMAND_PYR20.GET_TEMPOFFSET: //Read Temperature Offset Setting
                        // With address "0" the line sent is "0XR_TOFFSET!".
                        sdi12Request = string.Format("{0}XR_TOFFSET!", address);
                        int sdi12Timeout10 = serialPort.ReadTimeout;
                        if (commRequest.sdi12Timeout != 0)
                        {
                            sdi12Timeout10 = commRequest.sdi12Timeout;
                        }
                        bool errorDataPull10 = true;
                        commResponse.sdi12Request = sdi12Request;

                        string errorText10 = "";

                        for (int i = 0; i < retry; i++)
                        {
                            try
                            {
                                serialPort.WriteLine(sdi12Request);
                                System.Threading.Thread.Sleep(500);
                                sdi12Response = serialPort.ReadLine();
                                if (sdi12Response.Length > 0 && sdi12Response[0] == address[0])
                                {
                                    commResponse.sdi12Response = sdi12Response;
                                    errorDataPull10 = false;
                                    break;
                                }
                            }
                            catch (Exception ex)
                            {
                                errorText10 = ex.Message;
                            }

                        }
                        if (!errorDataPull10)
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            commResponse.errorCode = 0;
                        }
                        else 
                        {
                             commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + errorText10;  
                             commResponse.errorCode = -1;
                        }
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;

                    // Writes the temperature offset from the trimmed parameter text.
                    case ENUM_COMMAND_PYR20.SET_TEMPOFFSET: // Set Temperature Offset. MeasA = MeasB + Offset set value (possible range = -100 to +200)
                        // Unlike the coefficient writes, the offset is not parsed, so the text
                        // goes out exactly as typed after trimming; the text must not be null.
                        string sdi12CommandParams11 = commRequest.sdi12CommandParams.Trim();

                        // With address "0" and parameter "-15" the line sent is
                        // "0XW_TOFFSET_-15!".
                        sdi12Request = string.Format("{0}XW_TOFFSET_{1}!", address,sdi12CommandParams11);
                        int sdi12Timeout11 = serialPort.ReadTimeout;
                        if (commRequest.sdi12Timeout != 0)
                        {
                            sdi12Timeout11 = commRequest.sdi12Timeout;
                        }
                        bool errorDataPull11 = true;
                        commResponse.sdi12Request = sdi12Request;

                        string errorText11 = "";

                        for (int i = 0; i < retry; i++)
                        {
                            try
                            {
                                serialPort.WriteLine(sdi12Request);
                                System.Threading.Thread.Sleep(500);
                                sdi12Response = serialPort.ReadLine();
                                if (sdi12Response.Length > 0 && sdi12Response[0] == address[0])
                                {
                                    commResponse.sdi12Response = sdi12Response;
                                    errorDataPull11 = false;
                                    break;
                                }
                            }
                            catch (Exception ex)
                            {
                                errorText11 = ex.Message;
                            }
                        }
                        if (!errorDataPull11)
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            commResponse.errorCode = 0;
                        }
                        else 
                        {
                             commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + errorText11;  
                             commResponse.errorCode = -1;
                        }
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;


                    // Reads the sensor type setting; the reply line is passed on unparsed.
                    case ENUM_COMMAND_PYR20.GET_SENSORTYPE: //Read Sensor Type (PYR1000 / PYR2000)Setting
                        // With address "0" the line sent is "0XR_SENSORTYPE!".
                        sdi12Request = string.Format("{0}XR_SENSORTYPE!", address);
                        int sdi12Timeout12 = serialPort.ReadTimeout;
                        if (commRequest.sdi12Timeout != 0)
                        {
                            sdi12Timeout12 = commRequest.sdi12Timeout;
                        }
                        bool errorDataPull12 = true;
                        commResponse.sdi12Request = sdi12Request;

                        string errorText12 = "";

                        for (int i = 0; i < retry; i++)
                        {
                            try
                            {
                                serialPort.WriteLine(sdi12Request);
                                System.Threading.Thread.Sleep(500);
                                sdi12Response = serialPort.ReadLine();
                                if (sdi12Response.Length > 0 && sdi12Response[0] == address[0])
                                {
                                    commResponse.sdi12Response = sdi12Response;
                                    errorDataPull12 = false;
                                    break;
                                }
                            }
                            catch (Exception ex)
                            {
                                errorText12 = ex.Message;
                            }
                        }
                        if (!errorDataPull12)
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            commResponse.errorCode = 0;
                        }
                        else 
                        {
                             commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + errorText12; 
                             commResponse.errorCode = -1;
                        }
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;

                    
                    // Writes the sensor type given as trimmed parameter text.
                    case ENUM_COMMAND_PYR20.SET_SENSORTYPE: // Select Sensor Type

                        // Trimmed only; the caller supplies the value in the form the sensor
                        // expects, and the text must not be null.
                        string sdi12CommandParams13 = commRequest.sdi12CommandParams.Trim();

                        // With address "0" and parameter "1" the line sent is "0XW_SENSORTYPE_1!".
                        sdi12Request = string.Format("{0}XW_SENSORTYPE_{1}!", address, sdi12CommandParams13);
                        int sdi12Timeout13 = serialPort.ReadTimeout;
                        if (commRequest.sdi12Timeout != 0)
                        {
                            sdi12Timeout13 = commRequest.sdi12Timeout;
                        }
                        bool errorDataPull13 = true;
                        commResponse.sdi12Request = sdi12Request;

                        string errorText13 = "";

                        for (int i = 0; i < retry; i++)
                        {
                            try
                            {
                                serialPort.WriteLine(sdi12Request);
                                System.Threading.Thread.Sleep(500);
                                sdi12Response = serialPort.ReadLine();
                                if (sdi12Response.Length > 0 && sdi12Response[0] == address[0])
                                {
                                    commResponse.sdi12Response = sdi12Response;
                                    errorDataPull13 = false;
                                    break;
                                }
                            }
                            catch (Exception ex)
                            {
                                errorText13 = ex.Message;
                            }

                        }
                        if (!errorDataPull13)
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            commResponse.errorCode = 0;
                        }
                        else 
                        {
                             commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + errorText13;
                             commResponse.errorCode = -1;
                        }
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;


                    // Reads the temperature unit and temperature sensor setting together; the
                    // reply line is passed on unparsed.
                    case ENUM_COMMAND_PYR20.GET_TEMPSENSOR: //Read temperature unit of measure (C or F) and Temperature Sensor (T1 or T2)Setting
                        // With address "0" the line sent is "0XR_TSENSOR!".
                        sdi12Request = string.Format("{0}XR_TSENSOR!", address);
                        int sdi12Timeout14 = serialPort.ReadTimeout;
                        if (commRequest.sdi12Timeout != 0)
                        {
                            sdi12Timeout14 = commRequest.sdi12Timeout;
                        }
                        bool errorDataPull14 = true;
                        commResponse.sdi12Request = sdi12Request;

                        string errorText14 = "";

                        for (int i = 0; i < retry; i++)
                        {
                            try
                            {
                                serialPort.WriteLine(sdi12Request);
                                System.Threading.Thread.Sleep(500);
                                sdi12Response = serialPort.ReadLine();
                                if (sdi12Response.Length > 0 && sdi12Response[0] == address[0])
                                {
                                    commResponse.sdi12Response = sdi12Response;
                                    errorDataPull14 = false;
                                    break;
                                }
                            }
                            catch (Exception ex)
                            {
                                errorText14 = ex.Message;
                            }
                        }
                        if (!errorDataPull14)
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            commResponse.errorCode = 0;
                        }
                        else 
                        {
                             commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + errorText14; 
                             commResponse.errorCode = -1;
                        }
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;


                    // Selects the temperature sensor from the trimmed parameter text.
                    case ENUM_COMMAND_PYR20.SET_TEMPSENSOR: // Select Temperature Sensor: 'T1' / 'T2'

                        // Trimmed only, so the text must already be the selector the sensor
                        // accepts, such as T1 or T2, and must not be null.
                        string sdi12CommandParams15 = commRequest.sdi12CommandParams.Trim();

                        // With address "0" and parameter "T2" the line sent is "0XW_TSENSOR_T2!".
                        sdi12Request = string.Format("{0}XW_TSENSOR_{1}!", address, sdi12CommandParams15);
                        int sdi12Timeout15 = serialPort.ReadTimeout;
                        if (commRequest.sdi12Timeout != 0)
                        {
                            sdi12Timeout15 = commRequest.sdi12Timeout;
                        }
                        bool errorDataPull15 = true;
                        commResponse.sdi12Request = sdi12Request;

                        string errorText15 = "";

                        for (int i = 0; i < retry; i++)
                        {
                            try
                            {
                                serialPort.WriteLine(sdi12Request);
                                System.Threading.Thread.Sleep(500);
                                sdi12Response = serialPort.ReadLine();
                                if (sdi12Response.Length > 0 && sdi12Response[0] == address[0])
                                {
                                    commResponse.sdi12Response = sdi12Response;
                                    errorDataPull15 = false;
                                    break;
                                }
                            }
                            catch (Exception ex)
                            {
                                errorText15 = ex.Message;
                            }
                        }
                        if (!errorDataPull15)
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            commResponse.errorCode = 0;
                        }
                        else 
                        {
                             commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + errorText15; 
                             commResponse.errorCode = -1;
                        }
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;


                    // Reads the advanced information enable setting; the reply line is passed on
                    // unparsed.
                    case ENUM_COMMAND_PYR20.GET_ADIEN: // Read SDI-12 Advanced Informaiton Enable
                        // With address "0" the line sent is "0XR_ADIEN!".
                        sdi12Request = string.Format("{0}XR_ADIEN!", address);
                        int sdi12Timeout16 = serialPort.ReadTimeout;
                        if (commRequest.sdi12Timeout != 0)
                        {
                            sdi12Timeout16 = commRequest.sdi12Timeout;
                        }
                        bool errorDataPull16 = true;
                        commResponse.sdi12Request = sdi12Request;

                        string errorText16 = "";

                        for (int i = 0; i < retry; i++)
                        {
                            try
                            {
                                serialPort.WriteLine(sdi12Request);
                                System.Threading.Thread.Sleep(500);
                                sdi12Response = serialPort.ReadLine();
                                if (sdi12Response.Length > 0 && sdi12Response[0] == address[0])
                                {
                                    commResponse.sdi12Response = sdi12Response;
                                    errorDataPull16 = false;
                                    break;
                                }
                            }
                            catch (Exception ex)
                            {
                                errorText16 = ex.Message;
                            }
                        }
                        if (!errorDataPull16)
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            commResponse.errorCode = 0;
                        }
                        else 
                        {
                             commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + errorText16; 
                             commResponse.errorCode = -1;
                        }
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;

                    
                    // Writes the advanced information enable setting from the trimmed parameter
                    // text.
                    case ENUM_COMMAND_PYR20.SET_ADIEN: // Set SDI-12 Advanced Information Enable
                        
                        // Trimmed only and not validated here; the text must not be null.
                        string sdi12CommandParams17 = commRequest.sdi12CommandParams.Trim();

                        // With address "0" and parameter "1" the line sent is "0XW_ADIEN_1!".
                        sdi12Request = string.Format("{0}XW_ADIEN_{1}!", address, sdi12CommandParams17);
                        int sdi12Timeout17 = serialPort.ReadTimeout;
                        if (commRequest.sdi12Timeout != 0)
                        {
                            sdi12Timeout17 = commRequest.sdi12Timeout;
                        }
                        bool errorDataPull17 = true;
                        commResponse.sdi12Request = sdi12Request;

                        string errorText17 = "";

                        for (int i = 0; i < retry; i++)
                        {
                            try
                            {
                                serialPort.WriteLine(sdi12Request);
                                System.Threading.Thread.Sleep(500);
                                sdi12Response = serialPort.ReadLine();
                                if (sdi12Response.Length > 0 && sdi12Response[0] == address[0])
                                {
                                    commResponse.sdi12Response = sdi12Response;
                                    errorDataPull17 = false;
                                    break;
                                }
                            }
                            catch (Exception ex)
                            {
                                errorText17 = ex.Message;
                            }

                        }
                        if (!errorDataPull17)
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            commResponse.errorCode = 0;
                        }
                        else 
                        {
                             commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + errorText17;
                             commResponse.errorCode = -1;
                        }
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;


                    // Changes the sensor's address; the reply is expected to come back already
                    // using the new address, and on success every later command in this run uses
                    // it.
                    case ENUM_COMMAND_PYR20.SET_ADDRESS: // Set SDI-12 Address
                        // The trimmed parameter is the new address; the text must not be null.
                        string sdi12CommandParams18 = commRequest.sdi12CommandParams.Trim();

                        // With current address "0" and parameter "3" the line sent is "0A3!".
                        sdi12Request = string.Format("{0}A{1}!", address, sdi12CommandParams18);
                        int sdi12Timeout18 = serialPort.ReadTimeout;
                        if (commRequest.sdi12Timeout != 0)
                        {
                            sdi12Timeout18 = commRequest.sdi12Timeout;
                        }
                        bool errorDataPull18 = true;

                        commResponse.sdi12Request = sdi12Request;
                        // Copies the requested address into the response so handlers learn the
                        // address that was asked for, whether or not the change succeeded.
                        commResponse.sdi12CommandParams = sdi12CommandParams18;

                        string errorText18 = "";

                        for (int i = 0; i < retry; i++)
                        {
                            try
                            {
                                serialPort.WriteLine(sdi12Request);
                                System.Threading.Thread.Sleep(1000);
                                sdi12Response = serialPort.ReadLine();
                                
                                // Accepts the reply only if it starts with the new address
                                // character, so "3" passes for the example above. With an empty
                                // parameter, indexing it throws inside the try, and the exception
                                // message is recorded like any other failed attempt.
                                if (sdi12Response.Length > 0 && sdi12Response[0] == sdi12CommandParams18[0])
                                {
                                    commResponse.sdi12Response = sdi12Response;
                                    errorDataPull18 = false;
                                    // Updates only DoWork's local address, not the
                                    // DeviceCommParams, so a later DoWork run starts again from
                                    // the configured address.
                                    address = sdi12CommandParams18;
                                    break;
                                }
                            }
                            catch (Exception ex)
                            {
                                errorText18 = ex.Message;
                            }
                        }
                        if (!errorDataPull18)
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            commResponse.errorCode = 0;
                        }
                        else 
                        {
                             commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + errorText18; 
                             commResponse.errorCode = -1;
                        }
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;


                    // Asks which address the sensor on the line has, without needing to know the
                    // current one.
                    case ENUM_COMMAND_PYR20.GET_ADDRESS:

                        // The trimmed parameter is not used to build the command; it is only
                        // echoed back in the response. It must not be null.
                        string sdi12CommandParams19 = commRequest.sdi12CommandParams.Trim();

                        // "?!" carries no address, so it works even when the configured address is
                        // wrong.
                        sdi12Request = string.Format("?!");
                        int sdi12Timeout19 = serialPort.ReadTimeout;
                        if (commRequest.sdi12Timeout != 0)
                        {
                            sdi12Timeout19 = commRequest.sdi12Timeout;
                        }
                        bool errorDataPull19 = true;

                        commResponse.sdi12Request = sdi12Request;
                        commResponse.sdi12CommandParams = sdi12CommandParams19;

                        string errorText19 = "";

                        for (int i = 0; i < retry; i++)
                        {
                            try
                            {
                                serialPort.WriteLine(sdi12Request);
                                System.Threading.Thread.Sleep(1000);
                                sdi12Response = serialPort.ReadLine();
                                
                                // Any non-empty line is accepted, since the reply's first
                                // character is the unknown address itself; the local address is
                                // not updated from it, so handlers have to send SET_ADDRESS or
                                // restart polling to use what they learn.
                                if (sdi12Response.Length > 0)
                                {
                                    commResponse.sdi12Response = sdi12Response;
                                    errorDataPull19 = false;
                                    break;
                                }
                            }
                            catch (Exception ex)
                            {
                                errorText19 = ex.Message;
                            }
                        }
                        if (!errorDataPull19)
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            commResponse.errorCode = 0;
                        }
                        else 
                        {
                             commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + errorText19;
                             commResponse.errorCode = -1;
                        }
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;


                    // Writes the sensor model information from the trimmed parameter text.
                    case ENUM_COMMAND_PYR20.SET_SENSORINFO: //Set Sensor Model Information
                        
                        // Trimmed only; the text must not be null and is sent as is.
                        string sdi12CommandParams20 = commRequest.sdi12CommandParams.Trim();

                        // With address "0" and parameter "ABC" the line sent is
                        // "0XW_SENSORINFO_ABC!".
                        sdi12Request = string.Format("{0}XW_SENSORINFO_{1}!", address, sdi12CommandParams20);
                        int sdi12Timeout20 = serialPort.ReadTimeout;
                        if (commRequest.sdi12Timeout != 0)
                        {
                            sdi12Timeout20 = commRequest.sdi12Timeout;
                        }
                        bool errorDataPull20 = true;
                        commResponse.sdi12Request = sdi12Request;

                        string errorText20 = "";

                        for (int i = 0; i < retry; i++)
                        {
                            try
                            {
                                serialPort.WriteLine(sdi12Request);
                                System.Threading.Thread.Sleep(1000);
                                sdi12Response = serialPort.ReadLine();
                                if (sdi12Response.Length > 0 && sdi12Response[0] == address[0])
                                {
                                    commResponse.sdi12Response = sdi12Response;
                                    errorDataPull20 = false;
                                    break;
                                }
                            }
                            catch (Exception ex)
                            {
                                errorText20 = ex.Message;
                            }

                        }
                        if (!errorDataPull20)
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            commResponse.errorCode = 0;
                        }
                        else 
                        {
                             commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + errorText20;  
                             commResponse.errorCode = -1;
                        }
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;


                    // Sends a fixed command literal after the address with no parameter; the
                    // request's parameter text is not read in this case.
                    case ENUM_COMMAND_PYR20.SET_DEBUGEABLE: // Set PYR20 Debugging Mode
                        sdi12Request = string.Format("{0}XSPwDdBg!", address);
                        int sdi12Timeout21 = serialPort.ReadTimeout;
                        if (commRequest.sdi12Timeout != 0)
                        {
                            sdi12Timeout21 = commRequest.sdi12Timeout;
                        }
                        bool errorDataPull21 = true;
                        commResponse.sdi12Request = sdi12Request;

                        string errorText21 = "";

                        for (int i = 0; i < retry; i++)
                        {
                            try
                            {
                                serialPort.WriteLine(sdi12Request);
                                // Fixed 1000 ms wait between the write and the read, like the
                                // other write commands that use the longer wait.
                                System.Threading.Thread.Sleep(1000);
                                sdi12Response = serialPort.ReadLine();
                                if (sdi12Response.Length > 0 && sdi12Response[0] == address[0])
                                {
                                    commResponse.sdi12Response = sdi12Response;
                                    errorDataPull21 = false;
                                    break;
                                }
                            }
                            catch (Exception ex)
                            {
                                errorText21 = ex.Message;
                            }

                        }
                        if (!errorDataPull21)
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            commResponse.errorCode = 0;
                        }
                        else 
                        {
                             commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + errorText21;
                             commResponse.errorCode = -1;
                        }
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;


                    // Reads the serial number setting; the reply line is passed on unparsed.
                    case ENUM_COMMAND_PYR20.GET_SN: // Read SerialNumber Setting
                        // With address "0" the line sent is "0XR_SN!".
                        sdi12Request = string.Format("{0}XR_SN!", address);
                        int sdi12Timeout22 = serialPort.ReadTimeout;
                        if (commRequest.sdi12Timeout != 0)
                        {
                            sdi12Timeout22 = commRequest.sdi12Timeout;
                        }
                        bool errorDataPull22 = true;
                        commResponse.sdi12Request = sdi12Request;

                        string errorText22 = "";

                        for (int i = 0; i < retry; i++)
                        {
                            try
                            {
                                serialPort.WriteLine(sdi12Request);
                                System.Threading.Thread.Sleep(500);
                                sdi12Response = serialPort.ReadLine();
                                if (sdi12Response.Length > 0 && sdi12Response[0] == address[0])
                                {
                                    commResponse.sdi12Response = sdi12Response;
                                    errorDataPull22 = false;
                                    break;
                                }
                            }
                            catch (Exception ex)
                            {
                                errorText22 = ex.Message;
                            }
                        }
                        if (!errorDataPull22)
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            commResponse.errorCode = 0;
                        }
                        else 
                        {
                             commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + errorText22; 
                             commResponse.errorCode = -1;
                        }
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;

                    
                    // Writes the serial number from the request's parameter text.
                    case ENUM_COMMAND_PYR20.SET_SN: //Set PYR Serial Number

                        // This is the one parameter not trimmed, so leading or trailing spaces are
                        // sent to the sensor as part of the value.
                        string sdi12CommandParams23 = commRequest.sdi12CommandParams;

                        // With address "0" and parameter "12345" the line sent is "0XW_SN_12345!".
                        sdi12Request = string.Format("{0}XW_SN_{1}!", address, sdi12CommandParams23);
                        int sdi12Timeout23 = serialPort.ReadTimeout;
                        if (commRequest.sdi12Timeout != 0)
                        {
                            sdi12Timeout23 = commRequest.sdi12Timeout;
                        }
                        bool errorDataPull23 = true;
                        commResponse.sdi12Request = sdi12Request;

                        string errorText23 = "";

                        for (int i = 0; i < retry; i++)
                        {
                            try
                            {
                                serialPort.WriteLine(sdi12Request);
                                System.Threading.Thread.Sleep(500);
                                sdi12Response = serialPort.ReadLine();
                                if (sdi12Response.Length > 0 && sdi12Response[0] == address[0])
                                {
                                    commResponse.sdi12Response = sdi12Response;
                                    errorDataPull23 = false;
                                    break;
                                }
                            }
                            catch (Exception ex)
                            {
                                errorText23 = ex.Message;
                            }

                        }
                        if (!errorDataPull23)
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            commResponse.errorCode = 0;
                        }
                        else 
                        {
                             commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL") + errorText23; 
                             commResponse.errorCode = -1;
                        }
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;
                }
            }

            // Reached once the stop flag ends the loop; the port stays open for the whole run and
            // is closed only here.
            serialPort.Close();
        }

        /// <summary>
        /// Only sets the flag and returns without waiting; DoWork finishes its current request
        /// first, which can take up to retry × (wait + ReadTimeout), for example 3 × (1000 + 1000)
        /// ms = 6 seconds, before the port is closed.
        /// </summary>
        public void RequestStop()
        {
            _shouldStop = true;
        }
    }
}
