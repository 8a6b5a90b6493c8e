/*
 * Runs a background serial-port worker that turns queued command requests into SDI-12 style text
 * commands for one addressed sensor, and reports each outcome through the MessageSend event.
 * Callers queue one-shot requests with AddUserRequest, and register or drop repeating ones with
 * AddCommonRequest and RemoveCommonRequest. DoWork opens the port and loops until RequestStop sets
 * the stop flag. On each pass it takes the oldest user request if there is one, otherwise the next
 * common request in round-robin order, and otherwise sleeps briefly. The chosen command is built
 * from the current address and written with retries. The first reply line whose first character
 * matches the expected address becomes the response.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO.Ports;
using System.Threading;
using System.Resources;
using Com.DrasaRen.SensorOneSetSDI12;
using Com.DrasaRen.SensorOneSetSDI12.Common;
using Com.DrasaRen.SensorOneSetSDI12.Properties;

namespace Com.DrasaRen.SensorOneSetSDI12.GUI.DigiGasOX
{
    /// <summary>
    /// Owns the two request queues and the stop flag, which caller threads and the DoWork loop
    /// share. Each DoWork run drives the single port and starting address taken from
    /// deviceCommParams.
    /// </summary>
    public class CommSrviceDigiGasOX
    {
        public Thread sendthread;

        /// <summary>
        /// RequestStop sets this from another thread, and DoWork polls it at the top of each pass.
        /// It is volatile so the worker reads the current value rather than a cached one. A command
        /// already in progress finishes first, including all its retries, sleeps and its event,
        /// before the loop exits.
        /// </summary>
        private volatile bool _shouldStop;
        /// <summary>
        /// Supplies the port settings, retry count and starting sensor address. DoWork reads all of
        /// these once at its start, so changing this object later does not affect a loop that is
        /// already running.
        /// </summary>
        private DeviceCommParams deviceCommParams = null;
        /// <summary>
        /// Holds one-shot requests. DoWork removes each one from the front as it handles it, so
        /// they run in the order added and go before any common request. Both the adder and the
        /// worker guard it with its SyncRoot.
        /// </summary>
        private List<CommRequest> listUserRequest = new List<CommRequest>();
        /// <summary>
        /// Holds repeating requests polled in round-robin order. They stay in the list after being
        /// sent, so each is resent every cycle until RemoveCommonRequest drops it. AddCommonRequest
        /// skips duplicates, so there is at most one entry per command value.
        /// </summary>
        private List<CommRequest> listCommonRequest = new List<CommRequest>();

        /// <summary>
        /// Only stores the parameters. No port is opened and no thread is started until DoWork
        /// runs.
        /// </summary>
        public CommSrviceDigiGasOX(DeviceCommParams deviceCommParams)
        {
            this.deviceCommParams = deviceCommParams;
        }

        /// <summary>
        /// Queues a request to be sent once, after any user requests already waiting. There is no
        /// duplicate check, so adding the same command twice sends it twice.
        /// </summary>
        public void AddUserRequest(CommRequest commRequest)
        {
            // Locks the same SyncRoot object DoWork locks when it takes the front item, so an add
            // cannot interleave with the worker's check-and-remove.
            lock (((System.Collections.ICollection)listUserRequest).SyncRoot)
            {                
                listUserRequest.Add(commRequest);
            }
        }

        /// <summary>
        /// Registers a request for repeated polling unless one with the same command is already
        /// registered. The match is on the command only: a second request with the same command but
        /// different parameters or timeout is dropped, and the first one keeps being sent.
        /// </summary>
        public void AddCommonRequest(CommRequest commRequest)
        {
           // Shares its lock object with RemoveCommonRequest and with the round-robin pick in
           // DoWork, so the duplicate check and the add happen as one step relative to them.
           lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
            {      
             //check if same request has already been made, if so, do not make new request
                IList collectionWrapper = listCommonRequest.Where(p => p.command== commRequest.command).ToList();
                // The add happens only when no entry matched. For example, calling this twice with
                // GET_ID leaves a single GET_ID entry in the list.
                if (collectionWrapper == null || collectionWrapper.Count==0)
                {
                    listCommonRequest.Add(commRequest);
                }
            }
        }

        /// <summary>
        /// Stops polling a command by removing the first entry whose command equals the given one;
        /// the other fields of the argument are ignored. If nothing matches, the list is left
        /// unchanged.
        /// </summary>
        public void RemoveCommonRequest(CommRequest commRequest)
        {
            lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
            {
                CommRequest commRequestFound = null;
                CommRequest commRequestIterate=null;
                // Scans linearly by command value. The break keeps only the first hit, and because
                // AddCommonRequest rejects duplicates there is at most one.
                for(int i=0; i<listCommonRequest.Count; i++)
                {
                    commRequestIterate=listCommonRequest[i];
                    if(commRequestIterate.command == commRequest.command)
                    {
                        commRequestFound=commRequestIterate;
                        break;
                    }
                }
              
               
                // Removal happens after the scan, so the list is not changed while it is being
                // indexed. DoWork's round-robin counter may now point past the end; DoWork resets
                // it before indexing.
                if(commRequestFound != null)
                {                                            
                    listCommonRequest.Remove(commRequestFound);
                }
            }
        }


        /// <summary>
        /// Signature for MessageSend handlers. The args wrap the finished CommResponse for one
        /// command.
        /// </summary>
        public delegate void MessageEventHandler(object sender, MessageEventArgs e);
        /// <summary>
        /// Raised once per handled command, whether it succeeded or failed, on the thread running
        /// DoWork. Handlers run synchronously there, so the next command is not sent until every
        /// handler has returned.
        /// </summary>
        public event MessageEventHandler MessageSend;

        /// <summary>
        /// Within this class only DoWork calls this, after a response has been filled in. When no
        /// handler is attached it does nothing.
        /// </summary>
        public void OnMessageSend(object sender, MessageEventArgs e)
        {
            if (MessageSend != null)
                MessageSend(sender, e);
        }

        

        /// <summary>
        /// Worker loop that opens the port, handles one request per pass until RequestStop is
        /// called, then closes the port. It blocks for the whole session, so the caller needs a
        /// separate thread to stay responsive.
        /// </summary>
        public void DoWork()
        {    
            
            
            SerialPort serialPort = null;
            // Port settings come directly from deviceCommParams. ReadTimeout, in milliseconds,
            // bounds every ReadLine below; a read that runs past it throws TimeoutException, which
            // the retry loops catch.
            serialPort = new SerialPort(deviceCommParams.commPort);
            serialPort.BaudRate = deviceCommParams.commBaudrate;
            serialPort.DataBits = deviceCommParams.commDatabits;
            serialPort.Parity = deviceCommParams.commParity;
            serialPort.StopBits = deviceCommParams.commStopbits;
            serialPort.ReadTimeout = deviceCommParams.commTimeout;
            // WriteLine and ReadLine both use this terminator. Every command goes out followed by
            // CR LF, and a reply counts as a line only once CR LF arrives.
            serialPort.NewLine = "\r\n";
            // Open runs before the loop and outside any try block, so a missing or busy port makes
            // DoWork throw before any request is handled.
            serialPort.Open();

            // Number of write-and-read attempts per command. With 3, a command is sent up to three
            // times. With 0 or less the attempt loops never run, and every command reports failure
            // with no exception text.
            int retryCount = deviceCommParams.commRetryCount;
            // Index of the next common request to send. It persists across passes, so common
            // requests are visited in turn instead of always starting from the first.
            int counterCommonRequests = 0;
            // Local copy of the address used to build and check commands. SET_ADDRESS replaces it
            // on success so later commands in this session use the new address. deviceCommParams
            // keeps the starting value, so a new DoWork call starts from that value again.
            string device_address=deviceCommParams.sdi12Address;
            // Checked only at the start of each pass, so stopping takes effect once the current
            // command, with all its retries and sleeps, has completed.
            while (!_shouldStop)            
            {
                CommRequest commRequest = null;
                // Check and removal happen under one lock, so an AddUserRequest on another thread
                // cannot slip in between the Count test and RemoveAt.
                lock (((System.Collections.ICollection)listUserRequest).SyncRoot)
                {
                    if (listUserRequest.Count > 0)
                    {
                        commRequest = listUserRequest[0];
                        // The request is removed before it is sent, so a failed user request is
                        // not retried in a later pass. Its failure is reported only through the
                        // response event.
                        listUserRequest.RemoveAt(0); //just remove first one                        
                    }
                }

                //if no user requests, then iterate through all common request
                if (commRequest == null)
                {                    
                    // Reached only when no user request was waiting, so a steady stream of user
                    // requests holds off all polling.
                    lock (((System.Collections.ICollection)listCommonRequest).SyncRoot)
                    {
                        if (listCommonRequest.Count > 0)
                        {
                            // Guards against the list having shrunk since the last pass, for
                            // example after RemoveCommonRequest. With the counter at 2 and only
                            // two entries left, it resets to 0 instead of indexing past the end.
                            if (counterCommonRequests >= listCommonRequest.Count)
                            {
                                counterCommonRequests=0;
                            }
                            // Trace with three entries: passes take index 0, 1 and 2, then the
                            // check below wraps the counter to 0, so the fourth pass takes index 0
                            // again. The same request object stays in the list and is sent again
                            // next cycle.
                            commRequest = listCommonRequest[counterCommonRequests++];
                            // Wrapping right after the increment keeps the counter inside the list
                            // for the next pass. The earlier check still covers removals made in
                            // between.
                            if (counterCommonRequests >= listCommonRequest.Count)
                            {
                                counterCommonRequests=0;
                            }
                        }
                    }
                }

                // Nothing was queued, so the loop sleeps 100 ms before checking again rather than
                // spinning. This is also the longest delay before an idle loop notices a newly
                // added request, apart from the stop flag.
                if (commRequest == null)
                {
                    Thread.Sleep(100);
                    continue;
                }

                // Starts as a failure, errorCode -1, and carries the request's command so handlers
                // can tell which request it answers. Only a matching reply later switches
                // errorCode to 0.
                CommResponse commResponse = new CommResponse();
                commResponse.command = commRequest.command;
                commResponse.errorCode = -1;
                string commandString="";
                string commandOutput = "";
                // Drops any bytes already waiting, such as leftovers from an earlier command, so
                // ReadLine below does not return a stale line received before this command.
                serialPort.DiscardInBuffer();

                // The integer command is cast to the device enum. Each case builds one command
                // string, runs the same write-sleep-read retry loop and raises one response event.
                // A value with no matching case is skipped silently: no bytes are sent, no event
                // is raised, and the loop moves on.
                switch ((ENUM_COMMAND_DigiGasOX)commRequest.command)
                {
                 
                    // Sends the address followed by R9 and an exclamation mark. It waits two
                    // seconds between writing and reading, the longest pause of any case.
                    case ENUM_COMMAND_DigiGasOX.GET_R9:
                        {
                            // For device address 1 this gives 1R9!, and the port appends CR LF
                            // when writing.
                            commandString = string.Format("{0}R9!",device_address);
                          
                            int remoteDeviceTimeout = serialPort.ReadTimeout;
                            if (commRequest.sdi12Timeout != 0)
                            {
                                remoteDeviceTimeout = commRequest.sdi12Timeout;
                            }

                          
                            // Starts true and is cleared only when a matching reply arrives. After
                            // the loop it alone decides between success and failure.
                            bool remoteDeviceTimeoutErrorInd=true;
                     
                            // Stored before any attempt, so the response records what was sent
                            // even if every attempt fails.
                            commResponse.sdi12Request =commandString;
                           
                            // Holds the message of the most recent exception. An attempt that
                            // reads a non-matching line leaves it unchanged.
                            string errorMessage="";
                           
                            // Each attempt writes the full command again. The loop ends early at
                            // the first reply whose first character equals the address's first
                            // character; otherwise it stops after retryCount attempts.
                            for(int i=0;i<retryCount;i++)
                            {
                                try
                                {
                                    // Sends commandString followed by the CR LF terminator set on
                                    // the port.
                                    serialPort.WriteLine(commandString);
                                    // Fixed pause before reading, giving the device time to
                                    // answer. The ReadLine timeout only starts after this pause,
                                    // so a failed attempt costs about 2000 ms plus ReadTimeout.
                                    Thread.Sleep(2000);
                                    // Blocks until CR LF ends a line or ReadTimeout elapses. On
                                    // timeout it throws, control moves to the catch, and the loop
                                    // goes on to the next attempt.
                                    commandOutput = serialPort.ReadLine();
                                    // A reply counts only if it starts with the device address,
                                    // which is how SDI-12 replies begin. An empty line or a line
                                    // starting with another character falls through to the next
                                    // attempt without changing errorMessage.
                                    if (commandOutput.Length > 0 && commandOutput[0] == device_address[0])
                                    {
                                        commResponse.sdi12Response=commandOutput;    
                                        remoteDeviceTimeoutErrorInd=false;   
                                        break;
                                    }
                                    
                            }
                            catch (Exception ex)
                            {
                                // Any exception, whether a timeout or a port error, ends only this
                                // attempt. The loop continues, and this message is kept for the
                                // failure text.
                                errorMessage=  ex.Message;                             
                            }
                        }
                        
                         // Success requires the indicator to have been cleared by a matching
                         // reply. Every other outcome reports failure, including zero attempts or
                         // only mismatched lines.
                         if(!remoteDeviceTimeoutErrorInd)
                            {
                                commResponse.errorText=Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                                commResponse.errorCode=0;
                            }
                            else
                            {
                                // The failure text is the localized base message with the last
                                // exception message appended directly. If no attempt threw,
                                // nothing extra is appended.
                                commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL")+ errorMessage;                            
                                commResponse.errorCode=-1;
                            }
                            // Raised synchronously on the worker thread for both outcomes, with
                            // this service as the sender.
                            OnMessageSend(this, new MessageEventArgs(commResponse));

                        }
                        break;

                    


                    case ENUM_COMMAND_DigiGasOX.GET_ID:
                        // For address 1 this gives 1I!.
                        commandString = string.Format("{0}I!",device_address);
                      
                        
                        int remoteDeviceTimeoutGETID = serialPort.ReadTimeout;
                        if (commRequest.sdi12Timeout != 0)
                        {
                            remoteDeviceTimeoutGETID = commRequest.sdi12Timeout;
                        }

                      
                        bool remoteDeviceTimeoutErrorIndGETID=true;
                     
                        commResponse.sdi12Request =commandString;
                       
                        string errorMessageGETID="";
                       
                        for(int i=0;i<retryCount;i++)
                        {
                            try
                            {
                                serialPort.WriteLine(commandString);
                                // One second, instead of GET_R9's two. Each failed attempt costs
                                // this wait plus ReadTimeout.
                                Thread.Sleep(1000);
                                commandOutput = serialPort.ReadLine();
                                if (commandOutput.Length > 0 && commandOutput[0] == device_address[0])
                                {
                                    commResponse.sdi12Response=commandOutput;    
                                    remoteDeviceTimeoutErrorIndGETID=false;   
                                    break;
                                }
                                
                        }
                        catch (Exception ex)
                        {
                            errorMessageGETID=  ex.Message;                             
                        }
                    }
                    
                     if(!remoteDeviceTimeoutErrorIndGETID)
                        {
                            commResponse.errorText=Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            commResponse.errorCode=0;
                        }
                        else
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL")+ errorMessageGETID;                            
                            commResponse.errorCode=-1;
                        }
                        // As in every case, exactly one event is raised just before break, so each
                        // handled request produces exactly one response.
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;
                   // Reads the field named TUNIT. The command is the address, XR_ and the name,
                   // closed by an exclamation mark, with a 500 ms wait before each read.
                   case ENUM_COMMAND_DigiGasOX.GET_TEMPUNIT:
                        // For address 1 this gives 1XR_TUNIT!.
                        commandString = string.Format("{0}XR_TUNIT!",device_address);
                      
                        
                        int remoteDeviceTimeoutGET_TEMPUNIT = serialPort.ReadTimeout;
                        if (commRequest.sdi12Timeout != 0)
                        {
                            remoteDeviceTimeoutGET_TEMPUNIT = commRequest.sdi12Timeout;
                        }

                      
                        bool remoteDeviceTimeoutErrorIndGET_TEMPUNIT=true;
                     
                        commResponse.sdi12Request =commandString;
                       
                        string errorMessageGET_TEMPUNIT="";
                       
                        for(int i=0;i<retryCount;i++)
                        {
                            try
                            {
                                serialPort.WriteLine(commandString);
                                Thread.Sleep(500);
                                commandOutput = serialPort.ReadLine();
                                // Only the first character of the reply is checked. Whatever
                                // follows the address is passed to handlers in sdi12Response
                                // without parsing.
                                if (commandOutput.Length > 0 && commandOutput[0] == device_address[0])
                                {
                                    commResponse.sdi12Response=commandOutput;    
                                    remoteDeviceTimeoutErrorIndGET_TEMPUNIT=false;   
                                    break;
                                }
                                
                        }
                        catch (Exception ex)
                        {
                            errorMessageGET_TEMPUNIT=  ex.Message;                             
                        }
                    }
                    
                     if(!remoteDeviceTimeoutErrorIndGET_TEMPUNIT)
                        {
                            commResponse.errorText=Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            commResponse.errorCode=0;
                        }
                        else
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL")+ errorMessageGET_TEMPUNIT;                            
                            commResponse.errorCode=-1;
                        }
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;
                        // Writes the TUNIT field. The request's parameter, trimmed of surrounding
                        // whitespace, is inserted after XW_TUNIT_; this code does not check its
                        // content.
                        case ENUM_COMMAND_DigiGasOX.SET_TEMPUNIT:
                        string PARAM_SET_TEMPUNIT= commRequest.sdi12CommandParams.Trim();                        
                        // Address 1 and parameter " 2 " give 1XW_TUNIT_2! once trimmed.
                        commandString = string.Format("{0}XW_TUNIT_{1}!",device_address,PARAM_SET_TEMPUNIT);
                      
                        
                        int remoteDeviceTimeoutSET_TEMPUNIT = serialPort.ReadTimeout;
                        if (commRequest.sdi12Timeout != 0)
                        {
                            remoteDeviceTimeoutSET_TEMPUNIT = commRequest.sdi12Timeout;
                        }

                      
                        bool remoteDeviceTimeoutErrorIndSET_TEMPUNIT=true;
                     
                        commResponse.sdi12Request =commandString;
                       
                        string errorMessageSET_TEMPUNIT="";
                       
                        for(int i=0;i<retryCount;i++)
                        {
                            try
                            {
                                serialPort.WriteLine(commandString);
                                Thread.Sleep(500);
                                commandOutput = serialPort.ReadLine();
                                // A reply that starts with the address counts as success. Its
                                // content is not examined, so errorCode 0 means only that the
                                // device answered; whether the value was accepted shows only in
                                // sdi12Response.
                                if (commandOutput.Length > 0 && commandOutput[0] == device_address[0])
                                {
                                    commResponse.sdi12Response=commandOutput;    
                                    remoteDeviceTimeoutErrorIndSET_TEMPUNIT=false;   
                                    break;
                                }
                                
                        }
                        catch (Exception ex)
                        {
                            errorMessageSET_TEMPUNIT=  ex.Message;                             
                        }
                    }
                    
                     if(!remoteDeviceTimeoutErrorIndSET_TEMPUNIT)
                        {
                            commResponse.errorText=Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            commResponse.errorCode=0;
                        }
                        else
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL")+ errorMessageSET_TEMPUNIT;                            
                            commResponse.errorCode=-1;
                        }
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;




                 
                        
                   // Reads a field with the TOFFSET pattern. The wire name differs from the enum
                   // name, so searching for the enum text will not find the command string.
                   case ENUM_COMMAND_DigiGasOX.GET_TEMPOFFSET:
                        // For address 1 this gives 1XR_TOFFSET!.
                        commandString = string.Format("{0}XR_TOFFSET!",device_address);
                      
                        
                        int remoteDeviceTimeoutGET_TEMPOFFSET = serialPort.ReadTimeout;
                        if (commRequest.sdi12Timeout != 0)
                        {
                            remoteDeviceTimeoutGET_TEMPOFFSET = commRequest.sdi12Timeout;
                        }

                      
                        bool remoteDeviceTimeoutErrorIndGET_TEMPOFFSET=true;
                     
                        commResponse.sdi12Request =commandString;
                       
                        string errorMessageGET_TEMPOFFSET="";
                       
                        for(int i=0;i<retryCount;i++)
                        {
                            try
                            {
                                serialPort.WriteLine(commandString);
                                Thread.Sleep(500);
                                commandOutput = serialPort.ReadLine();
                                if (commandOutput.Length > 0 && commandOutput[0] == device_address[0])
                                {
                                    commResponse.sdi12Response=commandOutput;    
                                    remoteDeviceTimeoutErrorIndGET_TEMPOFFSET=false;   
                                    break;
                                }
                                
                        }
                        catch (Exception ex)
                        {
                            errorMessageGET_TEMPOFFSET=  ex.Message;                             
                        }
                    }
                    
                     if(!remoteDeviceTimeoutErrorIndGET_TEMPOFFSET)
                        {
                            commResponse.errorText=Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            commResponse.errorCode=0;
                        }
                        else
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL")+ errorMessageGET_TEMPOFFSET;                            
                            commResponse.errorCode=-1;
                        }
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;
                        // Writes TOFFSET using the trimmed parameter text as given. Number
                        // formatting, such as the decimal separator, depends entirely on whoever
                        // built the request.
                        case ENUM_COMMAND_DigiGasOX.SET_TEMPOFFSET:
                        string PARAM_SET_TEMPOFFSET= commRequest.sdi12CommandParams.Trim();                        
                        // Address 1 and parameter 0.5 give 1XW_TOFFSET_0.5!.
                        commandString = string.Format("{0}XW_TOFFSET_{1}!",device_address,PARAM_SET_TEMPOFFSET);
                      
                        
                        int remoteDeviceTimeoutSET_TEMPOFFSET = serialPort.ReadTimeout;
                        if (commRequest.sdi12Timeout != 0)
                        {
                            remoteDeviceTimeoutSET_TEMPOFFSET = commRequest.sdi12Timeout;
                        }

                      
                        bool remoteDeviceTimeoutErrorIndSET_TEMPOFFSET=true;
                     
                        commResponse.sdi12Request =commandString;
                       
                        string errorMessageSET_TEMPOFFSET="";
                       
                        for(int i=0;i<retryCount;i++)
                        {
                            try
                            {
                                serialPort.WriteLine(commandString);
                                Thread.Sleep(500);
                                commandOutput = serialPort.ReadLine();
                                if (commandOutput.Length > 0 && commandOutput[0] == device_address[0])
                                {
                                    commResponse.sdi12Response=commandOutput;    
                                    remoteDeviceTimeoutErrorIndSET_TEMPOFFSET=false;   
                                    break;
                                }
                                
                        }
                        catch (Exception ex)
                        {
                            errorMessageSET_TEMPOFFSET=  ex.Message;
                        }
                    }
                    
                     if(!remoteDeviceTimeoutErrorIndSET_TEMPOFFSET)
                        {
                            commResponse.errorText=Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            commResponse.errorCode=0;
                        }
                        else
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL")+ errorMessageSET_TEMPOFFSET;                            
                            commResponse.errorCode=-1;
                        }
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;




                 
                        
                   // Reads the O2OFFSET field, where the wire name matches the enum name. It uses
                   // the 500 ms wait and the address check of the other field reads.
                   case ENUM_COMMAND_DigiGasOX.GET_O2OFFSET:
                        // For address 1 this gives 1XR_O2OFFSET!.
                        commandString = string.Format("{0}XR_O2OFFSET!",device_address);
                      
                        
                        int remoteDeviceTimeoutGET_O2OFFSET = serialPort.ReadTimeout;
                        if (commRequest.sdi12Timeout != 0)
                        {
                            remoteDeviceTimeoutGET_O2OFFSET = commRequest.sdi12Timeout;
                        }

                      
                        bool remoteDeviceTimeoutErrorIndGET_O2OFFSET=true;
                     
                        commResponse.sdi12Request =commandString;
                       
                        string errorMessageGET_O2OFFSET="";
                       
                        for(int i=0;i<retryCount;i++)
                        {
                            try
                            {
                                serialPort.WriteLine(commandString);
                                Thread.Sleep(500);
                                commandOutput = serialPort.ReadLine();
                                if (commandOutput.Length > 0 && commandOutput[0] == device_address[0])
                                {
                                    commResponse.sdi12Response=commandOutput;    
                                    remoteDeviceTimeoutErrorIndGET_O2OFFSET=false;   
                                    break;
                                }
                                
                        }
                        catch (Exception ex)
                        {
                            errorMessageGET_O2OFFSET=  ex.Message;                             
                        }
                    }
                    
                     if(!remoteDeviceTimeoutErrorIndGET_O2OFFSET)
                        {
                            commResponse.errorText=Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            commResponse.errorCode=0;
                        }
                        else
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL")+ errorMessageGET_O2OFFSET;                            
                            commResponse.errorCode=-1;
                        }
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;
                        // Writes O2OFFSET with the trimmed parameter, using the same retry count,
                        // 500 ms wait and first-character check as the other field writes.
                        case ENUM_COMMAND_DigiGasOX.SET_O2OFFSET:
                        string PARAM_SET_O2OFFSET= commRequest.sdi12CommandParams.Trim();                        
                        // Address 1 and parameter 1.2 give 1XW_O2OFFSET_1.2!.
                        commandString = string.Format("{0}XW_O2OFFSET_{1}!",device_address,PARAM_SET_O2OFFSET);
                      
                        
                        int remoteDeviceTimeoutSET_O2OFFSET = serialPort.ReadTimeout;
                        if (commRequest.sdi12Timeout != 0)
                        {
                            remoteDeviceTimeoutSET_O2OFFSET = commRequest.sdi12Timeout;
                        }

                      
                        bool remoteDeviceTimeoutErrorIndSET_O2OFFSET=true;
                     
                        commResponse.sdi12Request =commandString;
                       
                        string errorMessageSET_O2OFFSET="";
                       
                        for(int i=0;i<retryCount;i++)
                        {
                            try
                            {
                                serialPort.WriteLine(commandString);
                                Thread.Sleep(500);
                                commandOutput = serialPort.ReadLine();
                                if (commandOutput.Length > 0 && commandOutput[0] == device_address[0])
                                {
                                    commResponse.sdi12Response=commandOutput;    
                                    remoteDeviceTimeoutErrorIndSET_O2OFFSET=false;   
                                    break;
                                }
                                
                        }
                        catch (Exception ex)
                        {
                            errorMessageSET_O2OFFSET=  ex.Message;                             
                        }
                    }
                    
                     if(!remoteDeviceTimeoutErrorIndSET_O2OFFSET)
                        {
                            commResponse.errorText=Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            commResponse.errorCode=0;
                        }
                        else
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL")+ errorMessageSET_O2OFFSET;                            
                            commResponse.errorCode=-1;
                        }
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;




                 
                        
                   // Reads the BAROOFFSET field with the standard 500 ms wait. As with every read
                   // here, success means only that a line starting with the address arrived.
                   case ENUM_COMMAND_DigiGasOX.GET_BAROOFFSET:
                        // For address 1 this gives 1XR_BAROOFFSET!.
                        commandString = string.Format("{0}XR_BAROOFFSET!",device_address);
                      
                        
                        int remoteDeviceTimeoutGET_BAROOFFSET = serialPort.ReadTimeout;
                        if (commRequest.sdi12Timeout != 0)
                        {
                            remoteDeviceTimeoutGET_BAROOFFSET = commRequest.sdi12Timeout;
                        }

                      
                        bool remoteDeviceTimeoutErrorIndGET_BAROOFFSET=true;
                     
                        commResponse.sdi12Request =commandString;
                       
                        string errorMessageGET_BAROOFFSET="";
                       
                        for(int i=0;i<retryCount;i++)
                        {
                            try
                            {
                                serialPort.WriteLine(commandString);
                                Thread.Sleep(500);
                                commandOutput = serialPort.ReadLine();
                                if (commandOutput.Length > 0 && commandOutput[0] == device_address[0])
                                {
                                    commResponse.sdi12Response=commandOutput;    
                                    remoteDeviceTimeoutErrorIndGET_BAROOFFSET=false;   
                                    break;
                                }
                                
                        }
                        catch (Exception ex)
                        {
                            errorMessageGET_BAROOFFSET=  ex.Message;                             
                        }
                    }
                    
                     if(!remoteDeviceTimeoutErrorIndGET_BAROOFFSET)
                        {
                            commResponse.errorText=Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            commResponse.errorCode=0;
                        }
                        else
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL")+ errorMessageGET_BAROOFFSET;                            
                            commResponse.errorCode=-1;
                        }
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;
                        // Writes BAROOFFSET with the trimmed parameter. The failure text carries
                        // the last exception message from this case's own attempts.
                        case ENUM_COMMAND_DigiGasOX.SET_BAROOFFSET:
                        string PARAM_SET_BAROOFFSET= commRequest.sdi12CommandParams.Trim();                        
                        // Address 1 and parameter 3 give 1XW_BAROOFFSET_3!.
                        commandString = string.Format("{0}XW_BAROOFFSET_{1}!",device_address,PARAM_SET_BAROOFFSET);
                      
                        
                        int remoteDeviceTimeoutSET_BAROOFFSET = serialPort.ReadTimeout;
                        if (commRequest.sdi12Timeout != 0)
                        {
                            remoteDeviceTimeoutSET_BAROOFFSET = commRequest.sdi12Timeout;
                        }

                      
                        bool remoteDeviceTimeoutErrorIndSET_BAROOFFSET=true;
                     
                        commResponse.sdi12Request =commandString;
                       
                        string errorMessageSET_BAROOFFSET="";
                       
                        for(int i=0;i<retryCount;i++)
                        {
                            try
                            {
                                serialPort.WriteLine(commandString);
                                Thread.Sleep(500);
                                commandOutput = serialPort.ReadLine();
                                if (commandOutput.Length > 0 && commandOutput[0] == device_address[0])
                                {
                                    commResponse.sdi12Response=commandOutput;    
                                    remoteDeviceTimeoutErrorIndSET_BAROOFFSET=false;   
                                    break;
                                }
                                
                        }
                        catch (Exception ex)
                        {
                            errorMessageSET_BAROOFFSET=  ex.Message;                             
                        }
                    }
                    
                     if(!remoteDeviceTimeoutErrorIndSET_BAROOFFSET)
                        {
                            commResponse.errorText=Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            commResponse.errorCode=0;
                        }
                        else
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL")+ errorMessageSET_BAROOFFSET;                            
                            commResponse.errorCode=-1;
                        }
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;




                        
                   // Reads the WUT field. The name is used as it stands on the wire, with the
                   // usual 500 ms wait.
                   case ENUM_COMMAND_DigiGasOX.GET_WUT:
                        // For address 1 this gives 1XR_WUT!.
                        commandString = string.Format("{0}XR_WUT!",device_address);
                      
                        
                        int remoteDeviceTimeoutGET_WUT = serialPort.ReadTimeout;
                        if (commRequest.sdi12Timeout != 0)
                        {
                            remoteDeviceTimeoutGET_WUT = commRequest.sdi12Timeout;
                        }

                      
                        bool remoteDeviceTimeoutErrorIndGET_WUT=true;
                     
                        commResponse.sdi12Request =commandString;
                       
                        string errorMessageGET_WUT="";
                       
                        for(int i=0;i<retryCount;i++)
                        {
                            try
                            {
                                serialPort.WriteLine(commandString);
                                Thread.Sleep(500);
                                commandOutput = serialPort.ReadLine();
                                if (commandOutput.Length > 0 && commandOutput[0] == device_address[0])
                                {
                                    commResponse.sdi12Response=commandOutput;    
                                    remoteDeviceTimeoutErrorIndGET_WUT=false;   
                                    break;
                                }
                                
                        }
                        catch (Exception ex)
                        {
                            errorMessageGET_WUT=  ex.Message;                             
                        }
                    }
                    
                     if(!remoteDeviceTimeoutErrorIndGET_WUT)
                        {
                            commResponse.errorText=Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            commResponse.errorCode=0;
                        }
                        else
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL")+ errorMessageGET_WUT;                            
                            commResponse.errorCode=-1;
                        }
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;
                        // Writes WUT with the trimmed parameter, using the standard retry loop.
                        case ENUM_COMMAND_DigiGasOX.SET_WUT:
                        string PARAM_SET_WUT= commRequest.sdi12CommandParams.Trim();                        
                        // Address 1 and parameter 10 give 1XW_WUT_10!.
                        commandString = string.Format("{0}XW_WUT_{1}!",device_address,PARAM_SET_WUT);
                      
                        
                        int remoteDeviceTimeoutSET_WUT = serialPort.ReadTimeout;
                        if (commRequest.sdi12Timeout != 0)
                        {
                            remoteDeviceTimeoutSET_WUT = commRequest.sdi12Timeout;
                        }

                      
                        bool remoteDeviceTimeoutErrorIndSET_WUT=true;
                     
                        commResponse.sdi12Request =commandString;
                       
                        string errorMessageSET_WUT="";
                       
                        for(int i=0;i<retryCount;i++)
                        {
                            try
                            {
                                serialPort.WriteLine(commandString);
                                Thread.Sleep(500);
                                commandOutput = serialPort.ReadLine();
                                if (commandOutput.Length > 0 && commandOutput[0] == device_address[0])
                                {
                                    commResponse.sdi12Response=commandOutput;    
                                    remoteDeviceTimeoutErrorIndSET_WUT=false;   
                                    break;
                                }
                                
                        }
                        catch (Exception ex)
                        {
                            errorMessageSET_WUT=  ex.Message;                             
                        }
                    }
                    
                     if(!remoteDeviceTimeoutErrorIndSET_WUT)
                        {
                            commResponse.errorText=Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            commResponse.errorCode=0;
                        }
                        else
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL")+ errorMessageSET_WUT;                            
                            commResponse.errorCode=-1;
                        }
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;




                        
                   // Reads the SENSORTYPE field, where wire and enum names match, using the 500 ms
                   // wait.
                   case ENUM_COMMAND_DigiGasOX.GET_SENSORTYPE:
                        // For address 1 this gives 1XR_SENSORTYPE!.
                        commandString = string.Format("{0}XR_SENSORTYPE!",device_address);
                      
                        
                        int remoteDeviceTimeoutGET_SENSORTYPE = serialPort.ReadTimeout;
                        if (commRequest.sdi12Timeout != 0)
                        {
                            remoteDeviceTimeoutGET_SENSORTYPE = commRequest.sdi12Timeout;
                        }

                      
                        bool remoteDeviceTimeoutErrorIndGET_SENSORTYPE=true;
                     
                        commResponse.sdi12Request =commandString;
                       
                        string errorMessageGET_SENSORTYPE="";
                       
                        for(int i=0;i<retryCount;i++)
                        {
                            try
                            {
                                serialPort.WriteLine(commandString);
                                Thread.Sleep(500);
                                commandOutput = serialPort.ReadLine();
                                if (commandOutput.Length > 0 && commandOutput[0] == device_address[0])
                                {
                                    commResponse.sdi12Response=commandOutput;    
                                    remoteDeviceTimeoutErrorIndGET_SENSORTYPE=false;   
                                    break;
                                }
                                
                        }
                        catch (Exception ex)
                        {
                            errorMessageGET_SENSORTYPE=  ex.Message;                             
                        }
                    }
                    
                     if(!remoteDeviceTimeoutErrorIndGET_SENSORTYPE)
                        {
                            commResponse.errorText=Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            commResponse.errorCode=0;
                        }
                        else
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL")+ errorMessageGET_SENSORTYPE;                            
                            commResponse.errorCode=-1;
                        }
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;
                        // Writes SENSORTYPE with the trimmed parameter. If every attempt times
                        // out, the event still fires, with errorCode -1.
                        case ENUM_COMMAND_DigiGasOX.SET_SENSORTYPE:
                        string PARAM_SET_SENSORTYPE= commRequest.sdi12CommandParams.Trim();                        
                        // Address 1 and parameter 2 give 1XW_SENSORTYPE_2!.
                        commandString = string.Format("{0}XW_SENSORTYPE_{1}!",device_address,PARAM_SET_SENSORTYPE);
                      
                        
                        int remoteDeviceTimeoutSET_SENSORTYPE = serialPort.ReadTimeout;
                        if (commRequest.sdi12Timeout != 0)
                        {
                            remoteDeviceTimeoutSET_SENSORTYPE = commRequest.sdi12Timeout;
                        }

                      
                        bool remoteDeviceTimeoutErrorIndSET_SENSORTYPE=true;
                     
                        commResponse.sdi12Request =commandString;
                       
                        string errorMessageSET_SENSORTYPE="";
                       
                        for(int i=0;i<retryCount;i++)
                        {
                            try
                            {
                                serialPort.WriteLine(commandString);
                                Thread.Sleep(500);
                                commandOutput = serialPort.ReadLine();
                                if (commandOutput.Length > 0 && commandOutput[0] == device_address[0])
                                {
                                    commResponse.sdi12Response=commandOutput;    
                                    remoteDeviceTimeoutErrorIndSET_SENSORTYPE=false;   
                                    break;
                                }
                                
                        }
                        catch (Exception ex)
                        {
                            errorMessageSET_SENSORTYPE=  ex.Message;                             
                        }
                    }
                    
                     if(!remoteDeviceTimeoutErrorIndSET_SENSORTYPE)
                        {
                            commResponse.errorText=Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            commResponse.errorCode=0;
                        }
                        else
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL")+ errorMessageSET_SENSORTYPE;                            
                            commResponse.errorCode=-1;
                        }
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;




                 
                        
                   // Reads a field with the TSENSOR pattern. Like TOFFSET, the wire name is
                   // shorter than the enum name.
                   case ENUM_COMMAND_DigiGasOX.GET_TEMPSENSOR:
                        // For address 1 this gives 1XR_TSENSOR!.
                        commandString = string.Format("{0}XR_TSENSOR!",device_address);
                      
                        
                        int remoteDeviceTimeoutGET_TEMPSENSOR = serialPort.ReadTimeout;
                        if (commRequest.sdi12Timeout != 0)
                        {
                            remoteDeviceTimeoutGET_TEMPSENSOR = commRequest.sdi12Timeout;
                        }

                      
                        bool remoteDeviceTimeoutErrorIndGET_TEMPSENSOR=true;
                     
                        commResponse.sdi12Request =commandString;
                       
                        string errorMessageGET_TEMPSENSOR="";
                       
                        for(int i=0;i<retryCount;i++)
                        {
                            try
                            {
                                serialPort.WriteLine(commandString);
                                Thread.Sleep(500);
                                commandOutput = serialPort.ReadLine();
                                if (commandOutput.Length > 0 && commandOutput[0] == device_address[0])
                                {
                                    commResponse.sdi12Response=commandOutput;    
                                    remoteDeviceTimeoutErrorIndGET_TEMPSENSOR=false;   
                                    break;
                                }
                                
                        }
                        catch (Exception ex)
                        {
                            errorMessageGET_TEMPSENSOR=  ex.Message;                             
                        }
                    }
                    
                     if(!remoteDeviceTimeoutErrorIndGET_TEMPSENSOR)
                        {
                            commResponse.errorText=Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            commResponse.errorCode=0;
                        }
                        else
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL")+ errorMessageGET_TEMPSENSOR;                            
                            commResponse.errorCode=-1;
                        }
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;
                        // Writes TSENSOR with the trimmed parameter, following the same write
                        // pattern as the other fields.
                        case ENUM_COMMAND_DigiGasOX.SET_TEMPSENSOR:
                        string PARAM_SET_TEMPSENSOR= commRequest.sdi12CommandParams.Trim();                        
                        // Address 1 and parameter 1 give 1XW_TSENSOR_1!.
                        commandString = string.Format("{0}XW_TSENSOR_{1}!",device_address,PARAM_SET_TEMPSENSOR);
                      
                        
                        int remoteDeviceTimeoutSET_TEMPSENSOR = serialPort.ReadTimeout;
                        if (commRequest.sdi12Timeout != 0)
                        {
                            remoteDeviceTimeoutSET_TEMPSENSOR = commRequest.sdi12Timeout;
                        }

                      
                        bool remoteDeviceTimeoutErrorIndSET_TEMPSENSOR=true;
                     
                        commResponse.sdi12Request =commandString;
                       
                        string errorMessageSET_TEMPSENSOR="";
                       
                        for(int i=0;i<retryCount;i++)
                        {
                            try
                            {
                                serialPort.WriteLine(commandString);
                                Thread.Sleep(500);
                                commandOutput = serialPort.ReadLine();
                                if (commandOutput.Length > 0 && commandOutput[0] == device_address[0])
                                {
                                    commResponse.sdi12Response=commandOutput;    
                                    remoteDeviceTimeoutErrorIndSET_TEMPSENSOR=false;   
                                    break;
                                }
                                
                        }
                        catch (Exception ex)
                        {
                            errorMessageSET_TEMPSENSOR=  ex.Message;                             
                        }
                    }
                    
                     if(!remoteDeviceTimeoutErrorIndSET_TEMPSENSOR)
                        {
                            commResponse.errorText=Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            commResponse.errorCode=0;
                        }
                        else
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL")+ errorMessageSET_TEMPSENSOR;                            
                            commResponse.errorCode=-1;
                        }
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;




                 
                        
                   // Reads the ADIEN field with the standard 500 ms wait and address check.
                   case ENUM_COMMAND_DigiGasOX.GET_ADIEN:
                        // For address 1 this gives 1XR_ADIEN!.
                        commandString = string.Format("{0}XR_ADIEN!",device_address);
                      
                        
                        int remoteDeviceTimeoutGET_ADIEN = serialPort.ReadTimeout;
                        if (commRequest.sdi12Timeout != 0)
                        {
                            remoteDeviceTimeoutGET_ADIEN = commRequest.sdi12Timeout;
                        }

                      
                        bool remoteDeviceTimeoutErrorIndGET_ADIEN=true;
                     
                        commResponse.sdi12Request =commandString;
                       
                        string errorMessageGET_ADIEN="";
                       
                        for(int i=0;i<retryCount;i++)
                        {
                            try
                            {
                                serialPort.WriteLine(commandString);
                                Thread.Sleep(500);
                                commandOutput = serialPort.ReadLine();
                                if (commandOutput.Length > 0 && commandOutput[0] == device_address[0])
                                {
                                    commResponse.sdi12Response=commandOutput;    
                                    remoteDeviceTimeoutErrorIndGET_ADIEN=false;   
                                    break;
                                }
                                
                        }
                        catch (Exception ex)
                        {
                            errorMessageGET_ADIEN=  ex.Message;                             
                        }
                    }
                    
                     if(!remoteDeviceTimeoutErrorIndGET_ADIEN)
                        {
                            commResponse.errorText=Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            commResponse.errorCode=0;
                        }
                        else
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL")+ errorMessageGET_ADIEN;                            
                            commResponse.errorCode=-1;
                        }
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;
                        // Writes ADIEN with the trimmed parameter, using the standard field-write
                        // loop.
                        case ENUM_COMMAND_DigiGasOX.SET_ADIEN:
                        string PARAM_SET_ADIEN= commRequest.sdi12CommandParams.Trim();                        
                        // Address 1 and parameter 1 give 1XW_ADIEN_1!.
                        commandString = string.Format("{0}XW_ADIEN_{1}!",device_address,PARAM_SET_ADIEN);
                      
                        
                        int remoteDeviceTimeoutSET_ADIEN = serialPort.ReadTimeout;
                        if (commRequest.sdi12Timeout != 0)
                        {
                            remoteDeviceTimeoutSET_ADIEN = commRequest.sdi12Timeout;
                        }

                      
                        bool remoteDeviceTimeoutErrorIndSET_ADIEN=true;
                     
                        commResponse.sdi12Request =commandString;
                       
                        string errorMessageSET_ADIEN="";
                       
                        for(int i=0;i<retryCount;i++)
                        {
                            try
                            {
                                serialPort.WriteLine(commandString);
                                Thread.Sleep(500);
                                commandOutput = serialPort.ReadLine();
                               if (commandOutput.Length > 0 && commandOutput[0] == device_address[0])
                                {
                                    commResponse.sdi12Response=commandOutput;    
                                    remoteDeviceTimeoutErrorIndSET_ADIEN=false;   
                                    break;
                                }
                                
                            }
                            catch (Exception ex)
                            {
                                errorMessageSET_ADIEN=  ex.Message;                             
                            }
                        }
                    
                        if(!remoteDeviceTimeoutErrorIndSET_ADIEN)
                        {
                            commResponse.errorText=Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            commResponse.errorCode=0;
                        }
                        else
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL")+ errorMessageSET_ADIEN;                            
                            commResponse.errorCode=-1;
                        }
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;

                 

                    // Changes the device address with the SDI-12 change-address form: current
                    // address, A, new address, then an exclamation mark. It differs from the other
                    // cases in two ways: the reply is checked against the new address, and
                    // device_address is updated on success.
                    case ENUM_COMMAND_DigiGasOX.SET_ADDRESS:
                        string COMMAND_SET_ADDRESS =commRequest.sdi12CommandParams.Trim();
                        
                        // With current address 1 and parameter 2 this gives 1A2!. A device that
                        // accepts it answers from address 2.
                        commandString = string.Format("{0}A{1}!",device_address, COMMAND_SET_ADDRESS);

                        int remoteDeviceTimeoutSetMSETDEVICEADDRESS = serialPort.ReadTimeout;
                        if (commRequest.sdi12Timeout != 0)
                        {
                            remoteDeviceTimeoutSetMSETDEVICEADDRESS = commRequest.sdi12Timeout;
                        }

                      
                        bool remoteDeviceTimeoutErrorIndSetMSETDEVICEADDRESS=true;
                     
                        commResponse.sdi12Request =commandString;
                        // Echoes the requested address into the response so handlers can see which
                        // address was applied.
                        commResponse.sdi12CommandParams=COMMAND_SET_ADDRESS;
                       
                        string errorMessageSetMSETDEVICEADDRESS="";
                       
                        for(int i=0;i<retryCount;i++)
                        {
                            try
                            {
                                serialPort.WriteLine(commandString);
                                // One-second wait, longer than the 500 ms used for field writes.
                                Thread.Sleep(1000);
                                commandOutput = serialPort.ReadLine();
                                // Compared with the new address's first character, because a
                                // device that switched answers from the new address. An empty
                                // parameter makes the indexing throw inside the try, which counts
                                // as a failed attempt.
                                if (commandOutput.Length > 0 && commandOutput[0] == COMMAND_SET_ADDRESS[0])
                                {
                                    commResponse.sdi12Response=commandOutput;    
                                    remoteDeviceTimeoutErrorIndSetMSETDEVICEADDRESS=false;   
                                    // From here on, every command in this DoWork session is built
                                    // with the new address. This code does not change
                                    // deviceCommParams.sdi12Address.
                                    device_address=COMMAND_SET_ADDRESS;
                                    break;
                                }
                                
                            }
                            catch (Exception ex)
                            {
                                errorMessageSetMSETDEVICEADDRESS=  ex.Message;                             
                            }
                        }
                    
                        if(!remoteDeviceTimeoutErrorIndSetMSETDEVICEADDRESS)
                        {
                            commResponse.errorText=Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            commResponse.errorCode=0;
                        }
                        else
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL")+ errorMessageSetMSETDEVICEADDRESS;                            
                            commResponse.errorCode=-1;
                        }
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;


                        // Queries the address with ?!, which contains no address, so the query is
                        // not tied to a known address. Because the answering address is not known
                        // in advance, the reply check only requires a non-empty line.
                        case ENUM_COMMAND_DigiGasOX.GET_ADDRESS:
                         // The trimmed parameter is not part of the command; it is only copied
                         // into the response.
                         string COMMAND_GET_ADDRESS =commRequest.sdi12CommandParams.Trim();
                        
                        // string.Format without arguments returns the text unchanged, so the
                        // command sent is exactly ?! plus CR LF.
                        commandString = string.Format("?!");
                       
                        int remoteDeviceTimeoutGetMGETDEVICEADDRESS = serialPort.ReadTimeout;
                        if (commRequest.sdi12Timeout != 0)
                        {
                            remoteDeviceTimeoutGetMGETDEVICEADDRESS = commRequest.sdi12Timeout;
                        }

                      
                        bool remoteDeviceTimeoutErrorIndGetMGETDEVICEADDRESS=true;
                     
                        commResponse.sdi12Request =commandString;
                        commResponse.sdi12CommandParams=COMMAND_GET_ADDRESS;
                       
                        string errorMessageGetMGETDEVICEADDRESS="";
                       
                        for(int i=0;i<retryCount;i++)
                        {
                            try
                            {
                                serialPort.WriteLine(commandString);
                                Thread.Sleep(1000);
                                commandOutput = serialPort.ReadLine();
                                // Any non-empty line is accepted. device_address is not updated
                                // from it, so handlers read the reported address from
                                // sdi12Response.
                                if (commandOutput.Length > 0 )
                                {
                                    commResponse.sdi12Response=commandOutput;    
                                    remoteDeviceTimeoutErrorIndGetMGETDEVICEADDRESS=false;   
                                    
                                    break;
                                }
                                
                            }
                            catch (Exception ex)
                            {
                                errorMessageGetMGETDEVICEADDRESS=  ex.Message;                             
                            }
                        }
                    
                        if(!remoteDeviceTimeoutErrorIndGetMGETDEVICEADDRESS)
                        {
                            commResponse.errorText=Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            commResponse.errorCode=0;
                        }
                        else
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL")+ errorMessageGetMGETDEVICEADDRESS;                            
                            commResponse.errorCode=-1;
                        }
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;
                     
                 
                        
                        // Writes the SENSORINFO field with the trimmed parameter like the other
                        // field writes, but waits one second before each read.
                        case ENUM_COMMAND_DigiGasOX.SET_SENSORINFO:
                        string PARAM_SET_SENSORINFO= commRequest.sdi12CommandParams.Trim();                        
                        // Address 1 and parameter abc give 1XW_SENSORINFO_abc!.
                        commandString = string.Format("{0}XW_SENSORINFO_{1}!",device_address,PARAM_SET_SENSORINFO);
                      
                        
                        int remoteDeviceTimeoutSET_SENSORINFO = serialPort.ReadTimeout;
                        if (commRequest.sdi12Timeout != 0)
                        {
                            remoteDeviceTimeoutSET_SENSORINFO = commRequest.sdi12Timeout;
                        }

                      
                        bool remoteDeviceTimeoutErrorIndSET_SENSORINFO=true;
                     
                        commResponse.sdi12Request =commandString;
                       
                        string errorMessageSET_SENSORINFO="";
                       
                        for(int i=0;i<retryCount;i++)
                        {
                            try
                            {
                                serialPort.WriteLine(commandString);
                                Thread.Sleep(1000);
                                commandOutput = serialPort.ReadLine();
                                if (commandOutput.Length > 0 && commandOutput[0] == device_address[0])
                                {
                                    commResponse.sdi12Response=commandOutput;    
                                    remoteDeviceTimeoutErrorIndSET_SENSORINFO=false;   
                                    break;
                                }
                                
                            }
                            catch (Exception ex)
                            {
                                errorMessageSET_SENSORINFO=  ex.Message;                             
                            }
                        }
                    
                        if(!remoteDeviceTimeoutErrorIndSET_SENSORINFO)
                        {
                            commResponse.errorText=Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            commResponse.errorCode=0;
                        }
                        else
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL")+ errorMessageSET_SENSORINFO;                            
                            commResponse.errorCode=-1;
                        }
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;






                        
                    // Sends a fixed extended command after the address. It takes no request
                    // parameters, so sdi12CommandParams is ignored. It uses a one-second wait and
                    // the usual address check.
                    case ENUM_COMMAND_DigiGasOX.SET_DEBUGEABLE:                        
                        // Only the address varies; the rest of the command is a literal.
                        commandString = string.Format("{0}XSPwDdBg!",device_address);
                      
                        
                        int remoteDeviceTimeoutSET_DEBUGEABLE = serialPort.ReadTimeout;
                        if (commRequest.sdi12Timeout != 0)
                        {
                            remoteDeviceTimeoutSET_DEBUGEABLE = commRequest.sdi12Timeout;
                        }

                      
                        bool remoteDeviceTimeoutErrorIndSET_DEBUGEABLE=true;
                     
                        commResponse.sdi12Request =commandString;
                       
                        string errorMessageSET_DEBUGEABLE="";
                       
                        for(int i=0;i<retryCount;i++)
                        {
                            try
                            {
                                serialPort.WriteLine(commandString);
                                Thread.Sleep(1000);
                                commandOutput = serialPort.ReadLine();
                                if (commandOutput.Length > 0 && commandOutput[0] == device_address[0])
                                {
                                    commResponse.sdi12Response=commandOutput;    
                                    remoteDeviceTimeoutErrorIndSET_DEBUGEABLE=false;   
                                    break;
                                }
                                
                            }
                            catch (Exception ex)
                            {
                                errorMessageSET_DEBUGEABLE=  ex.Message;                             
                            }
                        }
                    
                        if(!remoteDeviceTimeoutErrorIndSET_DEBUGEABLE)
                        {
                            commResponse.errorText=Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            commResponse.errorCode=0;
                        }
                        else
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL")+ errorMessageSET_DEBUGEABLE;                            
                            commResponse.errorCode=-1;
                        }
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;


                    // Reads the SN field with the 500 ms wait and address check used by the other
                    // field reads.
                    case ENUM_COMMAND_DigiGasOX.GET_SN:
                        // For address 1 this gives 1XR_SN!.
                        commandString = string.Format("{0}XR_SN!",device_address);
                      
                        
                        int remoteDeviceTimeoutGET_SN = serialPort.ReadTimeout;
                        if (commRequest.sdi12Timeout != 0)
                        {
                            remoteDeviceTimeoutGET_SN = commRequest.sdi12Timeout;
                        }

                      
                        bool remoteDeviceTimeoutErrorIndGET_SN=true;
                     
                        commResponse.sdi12Request =commandString;
                       
                        string errorMessageGET_SN="";
                       
                        for(int i=0;i<retryCount;i++)
                        {
                            try
                            {
                                serialPort.WriteLine(commandString);
                                Thread.Sleep(500);
                                commandOutput = serialPort.ReadLine();
                                if (commandOutput.Length > 0 && commandOutput[0] == device_address[0])
                                {
                                    commResponse.sdi12Response=commandOutput;    
                                    remoteDeviceTimeoutErrorIndGET_SN=false;   
                                    break;
                                }
                                
                        }
                        catch (Exception ex)
                        {
                            errorMessageGET_SN=  ex.Message;                             
                        }
                    }
                    
                     if(!remoteDeviceTimeoutErrorIndGET_SN)
                        {
                            commResponse.errorText=Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            commResponse.errorCode=0;
                        }
                        else
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL")+ errorMessageGET_SN;                            
                            commResponse.errorCode=-1;
                        }
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;
                        // Writes SN. Unlike every other write here, the parameter is used without
                        // Trim, so leading or trailing spaces are sent as part of the command.
                        case ENUM_COMMAND_DigiGasOX.SET_SN:
                        string PARAM_SET_SN= commRequest.sdi12CommandParams;                        
                        // Address 1 and parameter A123 give 1XW_SN_A123!; a parameter of " A123"
                        // would be sent with its leading space.
                        commandString = string.Format("{0}XW_SN_{1}!",device_address,PARAM_SET_SN);
                      
                        
                        int remoteDeviceTimeoutSET_SN = serialPort.ReadTimeout;
                        if (commRequest.sdi12Timeout != 0)
                        {
                            remoteDeviceTimeoutSET_SN = commRequest.sdi12Timeout;
                        }

                      
                        bool remoteDeviceTimeoutErrorIndSET_SN=true;
                     
                        commResponse.sdi12Request =commandString;
                       
                        string errorMessageSET_SN="";
                       
                        for(int i=0;i<retryCount;i++)
                        {
                            try
                            {
                                serialPort.WriteLine(commandString);
                                Thread.Sleep(500);
                                commandOutput = serialPort.ReadLine();
                                if (commandOutput.Length > 0 && commandOutput[0] == device_address[0])
                                {
                                    commResponse.sdi12Response=commandOutput;    
                                    remoteDeviceTimeoutErrorIndSET_SN=false;   
                                    break;
                                }
                                
                        }
                        catch (Exception ex)
                        {
                            errorMessageSET_SN=  ex.Message;                             
                        }
                    }
                    
                     if(!remoteDeviceTimeoutErrorIndSET_SN)
                        {
                            commResponse.errorText=Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_OK");
                            commResponse.errorCode=0;
                        }
                        else
                        {
                            commResponse.errorText = Properties.ResourcesMTSeries.ResourceManager.GetString("INFO_COMM_FAIL")+ errorMessageSET_SN;                            
                            commResponse.errorCode=-1;
                        }
                        OnMessageSend(this, new MessageEventArgs(commResponse));
                        break;



                }
                
            }
            // Reached when the loop ends after RequestStop. It releases the port so a later
            // session can open it again.
            serialPort.Close();
        }

        /// <summary>
        /// Asks DoWork to finish and returns at once without waiting. The port closes only after
        /// the command in progress, with its retries and event, has completed.
        /// </summary>
        public void RequestStop()
        {
            _shouldStop = true;
        }
    }
}
