/*
 * Runs one blocking loop that owns a serial port and exchanges SDI-12 style text commands with one
 * sensor. Callers queue work on two locked lists: one-shot user requests, which DoWork takes
 * first, and recurring common requests, which it cycles round-robin when no user request waits.
 * For each request it clears pending input, writes the command with CR LF, waits, reads one line,
 * and retries up to the configured count until a reply passes that command's check. Each handled
 * command raises MessageSend with the sent text, the reply and an error code of 0 or -1.
 * RequestStop ends the loop between requests.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO.Ports;
using System.Threading;
using Com.DrasaRen.SensorOneSetSDI12.Common;
using Com.DrasaRen.SensorOneSetSDI12.Properties;

namespace Com.DrasaRen.SensorOneSetSDI12.GUI.DigiGasCD
{
    /// <summary>
    /// The code supports this order of use: construct with port settings, subscribe to MessageSend
    /// before requests are handled (otherwise responses are dropped), run DoWork on a thread of its
    /// own because it blocks, queue work with the Add methods at any time, and call RequestStop to
    /// end the loop. The Add and Remove methods may run on any thread because they lock the same
    /// SyncRoot objects that DoWork locks. The port itself is touched only inside DoWork.
    /// </summary>
    public class CommSrviceDigiGasCD
    {
        /// <summary>
        /// Public slot for a thread reference. Nothing in this class reads, assigns or starts it,
        /// so whoever owns the instance decides how DoWork gets its thread.
        /// </summary>
        public Thread sendthread;
        /// <summary>
        /// Set by RequestStop from another thread and read once per loop iteration in DoWork.
        /// Because the field is volatile, the loop cannot keep a stale false value, so the write is
        /// seen without a lock.
        /// </summary>
        private volatile bool _shouldStop;
        //通信参数
        DeviceCommParams deviceCommParams = null;
        //请求的消息队列
        List<CommRequest> listUserRequest = new List<CommRequest>();//用户操作请求
        /// <summary>
        /// Unlike the user list above, DoWork reads entries here by index and never removes them.
        /// Each entry keeps being sent until RemoveCommonRequest drops it. AddCommonRequest keeps
        /// at most one entry per command number.
        /// </summary>
        List<CommRequest> listCommonRequest = new List<CommRequest>();//通用周期请求



        /// <summary>
        /// Only stores the reference; no port is opened until DoWork runs. DoWork reads the port
        /// settings, retry count and address from this object once, when it starts.
        /// </summary>
        public CommSrviceDigiGasCD(DeviceCommParams deviceCommParams)
        {
            this.deviceCommParams = deviceCommParams;
        }
        /// <summary>
        /// 添加用户请求的命令
        /// </summary>
        /// <param name="commRequest"></param>
        public void AddUserRequest(CommRequest commRequest)
        {
            // Takes the same SyncRoot lock that DoWork holds while it reads and removes the head
            // entry. An add therefore never lands between that read and that remove.
            lock (((ICollection)listUserRequest).SyncRoot)
            {
                // Appended at the tail, so user requests are served first in, first out.
                // Duplicates are kept, and each one is sent separately.
                listUserRequest.Add(commRequest);
            }
        }
        /// <summary>
        /// 添加通用的周期的命令
        /// </summary>
        /// <param name="commRequest"></param>
        public void AddCommonRequest(CommRequest commRequest)
        {
            lock (((ICollection)listCommonRequest).SyncRoot)
            {
                // Matches on the command number only; parameters and timeout are not compared.
                // Example: if a request for command 5 with sdi12Timeout 0 is already queued, a
                // later request for command 5 with sdi12Timeout 2000 is dropped and the first one
                // stays in rotation.
                List<CommRequest> sameCommand = listCommonRequest.Where(p => p.command == commRequest.command).ToList() as List<CommRequest>;
                // ToList produces a list, so the Count test decides. No matching entry means the
                // command is not yet in rotation.
                if (sameCommand == null || sameCommand.Count == 0)
                {
                    // New entries go to the tail, so they join the rotation after the entries
                    // already present.
                    listCommonRequest.Add(commRequest);
                }
            }

        }
        /// <summary>
        /// 删除通用的周期的命令
        /// </summary>
        /// <param name="commRequest"></param>
        public void RemoveCommonRequest(CommRequest commRequest)
        {
            lock (((ICollection)listCommonRequest).SyncRoot)
            {
                CommRequest findRequest = null;

                CommRequest item = null;
                // Linear scan for the first entry with the same command number. The object passed
                // in need not be the stored one; only its command has to match.
                for (int itemIndex = 0; itemIndex < listCommonRequest.Count; itemIndex++)
                {
                    item = listCommonRequest[itemIndex];
                    if (item.command == commRequest.command)
                    {
                        findRequest = item;
                        break;
                    }
                }

                // When nothing matches, the call does nothing, so removing an absent command is
                // harmless.
                if (findRequest != null)
                {
                    // Removing shifts later entries down by one, and DoWork's rotation index is
                    // not adjusted. The entry that moves into the current slot may be passed over
                    // once, and the bounds check in DoWork resets an index that now lies past the
                    // end.
                    listCommonRequest.Remove(findRequest);
                }
            }
        }

        public delegate void MessageEventHandler(object sender, MessageEventArgs e);
        /// <summary>
        /// Raised once per handled request on the thread running DoWork. A Windows Forms subscriber
        /// must marshal to its UI thread, for example with Control.Invoke, before touching
        /// controls.
        /// </summary>
        public event MessageEventHandler MessageSend;
        public void OnMessageSend(object sender, MessageEventArgs e)
        {
            // With no subscriber the response object is simply dropped; nothing here keeps it.
            if (MessageSend != null) MessageSend(sender, e);
        }

        /// <summary>
        /// Blocks for its whole lifetime: it opens the port, loops until RequestStop, then closes
        /// the port. It must run on a thread other than the UI thread, or the interface freezes
        /// during every wait and read.
        /// </summary>
        public void DoWork()
        {
            SerialPort _serialPort = null;
            // The port settings are copied from deviceCommParams once, here. Later changes to that
            // object only take effect the next time DoWork is called.
            _serialPort = new SerialPort(deviceCommParams.commPort);
            _serialPort.BaudRate = deviceCommParams.commBaudrate;
            _serialPort.DataBits = deviceCommParams.commDatabits;
            _serialPort.Parity = deviceCommParams.commParity;
            _serialPort.StopBits = deviceCommParams.commStopbits;
            // ReadTimeout bounds each ReadLine call. If no complete line arrives in time, ReadLine
            // throws TimeoutException, which each retry loop catches as a failed attempt. It is
            // also the default pre-read wait in cases that honour sdi12Timeout.
            _serialPort.ReadTimeout = deviceCommParams.commTimeout;
            // With NewLine set to CR LF, WriteLine appends CR LF to every command. ReadLine
            // returns the text up to the next CR LF, without the terminator.
            _serialPort.NewLine = "\r\n";
            // Open runs outside any try. A missing or busy port throws out of DoWork before the
            // loop starts, and no response event is raised.
            _serialPort.Open();
            // This is the total number of attempts, not extra retries: 3 means at most three
            // writes. Zero or a negative value skips the loop entirely, so every request fails at
            // once with an empty error message and nothing is written.
            int maxSendCount = deviceCommParams.commRetryCount;

            // Round-robin cursor into listCommonRequest. It persists across iterations and is only
            // read or changed under that list's lock.
            int commonRequestIndex = 0;
            // Working copy of the address that every command is built from. Only a successful
            // SET_ADDRESS changes it, and that change lasts only for this DoWork call because
            // deviceCommParams is not updated.
            string sdi12Address = deviceCommParams.sdi12Address;
            // The stop flag is checked only here, between requests, so a stop requested
            // mid-exchange waits for the current attempts to finish. Example: 3 attempts with a
            // 500 ms pause and a ReadTimeout of 1000 can delay the stop by about 4.5 s.
            while (!_shouldStop)
            {
                CommRequest request = null;
                lock (((ICollection)listUserRequest).SyncRoot)
                {
                    //用户请求发送
                    if (listUserRequest.Count > 0)
                    {
                        // Read and remove happen under one lock, so the head entry is taken
                        // exactly once. Each user request is sent once whatever its outcome, and a
                        // failure is not re-queued.
                        request = listUserRequest[0];
                        listUserRequest.RemoveAt(0);
                    }
                }
                // Common requests are considered only when no user request was waiting. A
                // continuous stream of user requests therefore holds back the periodic rotation.
                if (request == null)
                {
                    //通用请求发送
                    lock (((ICollection)listCommonRequest).SyncRoot)
                    {
                        if (listCommonRequest.Count > 0)
                        {
                            // Handles a list that shrank since the last pick. Example: index 2
                            // left over from a three-entry list is out of range once an entry is
                            // removed, so the pick restarts at 0.
                            if (commonRequestIndex >= listCommonRequest.Count)
                            {
                                commonRequestIndex = 0;
                            }
                            // Example with entries A, B and C: index 0 picks A and becomes 1, then
                            // B is picked and the index becomes 2, then C is picked and the index
                            // becomes 3, which is reset to 0 below, then A again.
                            request = listCommonRequest[commonRequestIndex++];
                            // Wrapping immediately after the pick keeps the stored index inside
                            // the list while the list is unchanged, so the next iteration starts
                            // from a valid slot.
                            if (commonRequestIndex >= listCommonRequest.Count)
                            {
                                commonRequestIndex = 0;
                            }
                        }
                    }
                }
                if (request == null)
                {
                    // Idle poll. With both lists empty, the loop sleeps 100 ms and then rechecks
                    // the stop flag and both lists, so a new request waits about that long at most
                    // before it is picked up.
                    System.Threading.Thread.Sleep(100);
                    // Skips the switch, so the stop flag is checked again right after the idle
                    // sleep.
                    continue;
                }

                CommResponse responseMessage = new CommResponse();
                // The command number is copied to the response so subscribers can tell which
                // request a reply belongs to; every case raises the same event.
                responseMessage.command = request.command;
                // Starts as failure. Only a case whose reply passes its check sets this to 0.
                responseMessage.errorCode = -1;
                string sendContent = "";
                string receiveContent = "";
                // Drops bytes already waiting from earlier exchanges, so the first read sees only
                // what arrives after this write. It runs once per request, not once per attempt,
                // so a late reply to one attempt can be read by the next attempt.
                _serialPort.DiscardInBuffer();
                // request.command is an int cast to the enum. A value with no matching case falls
                // out of the switch without raising MessageSend, so its requester never gets a
                // response.
                switch ((ENUM_COMMAND_DigiGasCD)request.command)
                {
                    case ENUM_COMMAND_DigiGasCD.GET_R9:
                        {
                            // SDI-12 commands begin with the sensor address and end with "!". With
                            // address "0" this writes "0R9!" followed by CR LF.
                            sendContent = string.Format("{0}R9!", sdi12Address);
                            // The pre-read wait is resolved here. It is the port's ReadTimeout by
                            // default, or the request's sdi12Timeout when that is not zero.
                            // Example: ReadTimeout 1000 and sdi12Timeout 3000 give a 3000 ms
                            // sleep, while sdi12Timeout 0 gives 1000 ms.
                            int sdi12_tiemout = _serialPort.ReadTimeout;
                            if (request.sdi12Timeout != 0)
                            {
                                sdi12_tiemout = request.sdi12Timeout;
                            }

                            // Starts as failed. Only a reply that passes the address check clears
                            // it, so exceptions and mismatching lines both leave the request
                            // marked failed.
                            bool isSendErr = true;
                            // Recorded before any write, so a failure response still shows the
                            // exact text that was sent.
                            responseMessage.sdi12Request = sendContent;
                            //发送直到成功或超出重发次数
                            string errmsg = "";
                            // Each pass is one full attempt: write, sleep, read. The worst case
                            // here is about maxSendCount × (wait + ReadTimeout). For example, 3
                            // attempts with both values at 1000 ms block the loop, and any pending
                            // stop, for roughly 6 s.
                            for (int i = 0; i < maxSendCount; i++)
                            {
                                try
                                {
                                    _serialPort.WriteLine(sendContent);
                                    //等待超时时间
                                    System.Threading.Thread.Sleep(sdi12_tiemout);
                                    // After the sleep, ReadLine returns a line that is already
                                    // buffered or waits up to ReadTimeout more. A timeout throws
                                    // into the catch below, and the next pass writes the command
                                    // again.
                                    receiveContent = _serialPort.ReadLine();
                                    // The line is accepted only if it is non-empty and starts with
                                    // the same character as the address, for example any line
                                    // beginning with "0" for address "0". Only the first character
                                    // of the address is compared.
                                    if (receiveContent.Length > 0 && receiveContent[0] == sdi12Address[0])
                                    {
                                        // Only the accepted line is kept. Lines rejected on
                                        // earlier passes are overwritten in receiveContent and
                                        // never reported.
                                        responseMessage.sdi12Response = receiveContent;
                                        isSendErr = false;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Keeps only the latest exception message. If later passes got
                                    // mismatching lines without throwing, the message comes from
                                    // an earlier pass. If no pass threw at all, it stays empty and
                                    // the failure text is the bare resource string.
                                    errmsg = ex.Message;
                                }
                            }//for
                            if (!isSendErr)
                            {
                                //正常的处理方式
                                responseMessage.errorText = Properties.ResourcesMTSeries.INFO_COMM_OK;
                                // 0 marks success for subscribers; the failure branch below sets
                                // -1 again explicitly.
                                responseMessage.errorCode = 0;
                            }
                            else
                            {
                                //退出处理方式
                                responseMessage.errorText = Properties.ResourcesMTSeries.INFO_COMM_FAIL + errmsg;
                                responseMessage.errorCode = -1;
                            }
                            // Raised on this worker thread before the next request is taken, so a
                            // slow subscriber delays every later exchange.
                            OnMessageSend(this, new MessageEventArgs(responseMessage));
                        }
                        break;
                    case ENUM_COMMAND_DigiGasCD.GET_ID:
                        {
                            // Identification request: with address "0" it writes "0I!" followed by
                            // CR LF.
                            sendContent = string.Format("{0}I!", sdi12Address);
                            // sdi12Timeout is resolved the same way as in the R9 case, but this
                            // case sleeps a fixed 1000 ms below, so the request's timeout does not
                            // change the wait here.
                            int sdi12_tiemout = _serialPort.ReadTimeout;
                            if (request.sdi12Timeout != 0)
                            {
                                sdi12_tiemout = request.sdi12Timeout;
                            }

                            bool isSendErr = true;
                            responseMessage.sdi12Request = sendContent;
                            //发送直到成功或超出重发次数
                            string errmsg = "";
                            for (int i = 0; i < maxSendCount; i++)
                            {
                                try
                                {
                                    _serialPort.WriteLine(sendContent);
                                    // Fixed one-second pause between write and read. With a
                                    // ReadTimeout of 500, one attempt can take up to about 1.5 s.
                                    System.Threading.Thread.Sleep(1000);
                                    receiveContent = _serialPort.ReadLine();
                                    // Same first-character address check as the R9 case. A reply
                                    // from another address is treated like no reply and leads to
                                    // another write.
                                    if (receiveContent.Length > 0 && receiveContent[0] == sdi12Address[0])
                                    {
                                        responseMessage.sdi12Response = receiveContent;
                                        isSendErr = false;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    errmsg = ex.Message;
                                }
                            }//for
                            if (!isSendErr)
                            {
                                //正常的处理方式
                                responseMessage.errorText = Properties.ResourcesMTSeries.INFO_COMM_OK;
                                responseMessage.errorCode = 0;
                            }
                            else
                            {
                                //退出处理方式
                                responseMessage.errorText = Properties.ResourcesMTSeries.INFO_COMM_FAIL + errmsg;
                                responseMessage.errorCode = -1;
                            }
                            // A failed identification still raises the event, with errorCode -1;
                            // this code does not assign sdi12Response on that path.
                            OnMessageSend(this, new MessageEventArgs(responseMessage));
                        }
                        break;
                    case ENUM_COMMAND_DigiGasCD.GET_TEMPUNIT:
                        {
                            // Extended commands put X right after the address. The read commands
                            // here use an XR_ name with no parameter, for example "0XR_TUNIT!" for
                            // address "0".
                            sendContent = string.Format("{0}XR_TUNIT!", sdi12Address);
                            int sdi12_tiemout = _serialPort.ReadTimeout;
                            if (request.sdi12Timeout != 0)
                            {
                                sdi12_tiemout = request.sdi12Timeout;
                            }

                            bool isSendErr = true;
                            responseMessage.sdi12Request = sendContent;
                            //发送直到成功或超出重发次数
                            string errmsg = "";
                            for (int i = 0; i < maxSendCount; i++)
                            {
                                try
                                {
                                    _serialPort.WriteLine(sendContent);
                                    //等待500ms
                                    System.Threading.Thread.Sleep(500);
                                    // Most of the remaining cases use this fixed 500 ms pause
                                    // before the read. A device that takes longer than 500 ms plus
                                    // ReadTimeout to answer makes the attempt time out.
                                    receiveContent = _serialPort.ReadLine();
                                    if (receiveContent.Length > 0 && receiveContent[0] == sdi12Address[0])
                                    {
                                        responseMessage.sdi12Response = receiveContent;
                                        isSendErr = false;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    errmsg = ex.Message;
                                }
                            }//for
                            if (!isSendErr)
                            {
                                //正常的处理方式
                                responseMessage.errorText = Properties.ResourcesMTSeries.INFO_COMM_OK;
                                responseMessage.errorCode = 0;
                            }
                            else
                            {
                                //退出处理方式
                                responseMessage.errorText = Properties.ResourcesMTSeries.INFO_COMM_FAIL + errmsg;
                                responseMessage.errorCode = -1;
                            }
                            // Subscribers can distinguish this reply from the others only by
                            // responseMessage.command.
                            OnMessageSend(this, new MessageEventArgs(responseMessage));
                        }
                        break;
                    case ENUM_COMMAND_DigiGasCD.SET_TEMPUNIT:
                        {
                            // Trim runs before the retry loop and outside any try, so
                            // sdi12CommandParams must not be null for this and the other
                            // parameter-taking commands. A null throws out of DoWork and ends the
                            // loop. Leading and trailing spaces are removed; inner spaces are
                            // kept.
                            string temptype = request.sdi12CommandParams.Trim();
                            // Write commands use an XW_ name, an underscore and the value. For
                            // address "0", params " 1 " become "0XW_TUNIT_1!". The value is
                            // inserted as text, with no check of its content.
                            sendContent = string.Format("{0}XW_TUNIT_{1}!", sdi12Address, temptype);
                            int sdi12_tiemout = _serialPort.ReadTimeout;
                            if (request.sdi12Timeout != 0)
                            {
                                sdi12_tiemout = request.sdi12Timeout;
                            }

                            bool isSendErr = true;
                            responseMessage.sdi12Request = sendContent;
                            //发送直到成功或超出重发次数
                            string errmsg = "";
                            for (int i = 0; i < maxSendCount; i++)
                            {
                                try
                                {
                                    _serialPort.WriteLine(sendContent);
                                    //等待500ms
                                    System.Threading.Thread.Sleep(500);
                                    receiveContent = _serialPort.ReadLine();
                                    if (receiveContent.Length > 0 && receiveContent[0] == sdi12Address[0])
                                    {
                                        responseMessage.sdi12Response = receiveContent;
                                        isSendErr = false;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    errmsg = ex.Message;
                                }
                            }//for
                            if (!isSendErr)
                            {
                                //正常的处理方式
                                responseMessage.errorText = Properties.ResourcesMTSeries.INFO_COMM_OK;
                                responseMessage.errorCode = 0;
                            }
                            else
                            {
                                //退出处理方式
                                responseMessage.errorText = Properties.ResourcesMTSeries.INFO_COMM_FAIL + errmsg;
                                responseMessage.errorCode = -1;
                            }
                            // sdi12Request carries the exact text written, including the trimmed
                            // value, so a subscriber can confirm what was sent to the sensor.
                            OnMessageSend(this, new MessageEventArgs(responseMessage));
                        }
                        break;
                    case ENUM_COMMAND_DigiGasCD.GET_TEMPOFFSET:
                        {
                            // Writes "0XR_TOFFSET!" for address "0". The name in the command text
                            // is TOFFSET, which differs from the enum's spelling.
                            sendContent = string.Format("{0}XR_TOFFSET!", sdi12Address);
                            int sdi12_tiemout = _serialPort.ReadTimeout;
                            if (request.sdi12Timeout != 0)
                            {
                                sdi12_tiemout = request.sdi12Timeout;
                            }

                            bool isSendErr = true;
                            responseMessage.sdi12Request = sendContent;
                            //发送直到成功或超出重发次数
                            string errmsg = "";
                            for (int i = 0; i < maxSendCount; i++)
                            {
                                try
                                {
                                    _serialPort.WriteLine(sendContent);
                                    //等待500ms
                                    System.Threading.Thread.Sleep(500);
                                    receiveContent = _serialPort.ReadLine();
                                    // A sensor that answers with a different first character is
                                    // retried until the attempts run out. With maxSendCount 2,
                                    // that means two writes and then a -1 response.
                                    if (receiveContent.Length > 0 && receiveContent[0] == sdi12Address[0])
                                    {
                                        responseMessage.sdi12Response = receiveContent;
                                        isSendErr = false;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    errmsg = ex.Message;
                                }
                            }//for
                            if (!isSendErr)
                            {
                                //正常的处理方式
                                responseMessage.errorText = Properties.ResourcesMTSeries.INFO_COMM_OK;
                                responseMessage.errorCode = 0;
                            }
                            else
                            {
                                //退出处理方式
                                responseMessage.errorText = Properties.ResourcesMTSeries.INFO_COMM_FAIL + errmsg;
                                responseMessage.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(responseMessage));
                        }
                        break;
                    case ENUM_COMMAND_DigiGasCD.SET_TEMPOFFSET:
                        {
                            // The trimmed value is stored in a local named temptype, as in the
                            // unit case; here it holds the offset text.
                            string temptype = request.sdi12CommandParams.Trim();
                            // Example: address "0" and params "-0.5 " produce "0XW_TOFFSET_-0.5!".
                            // Signs and decimal points pass through unchanged because the value is
                            // handled as text.
                            sendContent = string.Format("{0}XW_TOFFSET_{1}!", sdi12Address, temptype);
                            int sdi12_tiemout = _serialPort.ReadTimeout;
                            if (request.sdi12Timeout != 0)
                            {
                                sdi12_tiemout = request.sdi12Timeout;
                            }

                            bool isSendErr = true;
                            responseMessage.sdi12Request = sendContent;
                            //发送直到成功或超出重发次数
                            string errmsg = "";
                            for (int i = 0; i < maxSendCount; i++)
                            {
                                try
                                {
                                    _serialPort.WriteLine(sendContent);
                                    //等待500ms
                                    System.Threading.Thread.Sleep(500);
                                    receiveContent = _serialPort.ReadLine();
                                    if (receiveContent.Length > 0 && receiveContent[0] == sdi12Address[0])
                                    {
                                        responseMessage.sdi12Response = receiveContent;
                                        isSendErr = false;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    errmsg = ex.Message;
                                }
                            }//for
                            if (!isSendErr)
                            {
                                //正常的处理方式
                                responseMessage.errorText = Properties.ResourcesMTSeries.INFO_COMM_OK;
                                responseMessage.errorCode = 0;
                            }
                            else
                            {
                                //退出处理方式
                                responseMessage.errorText = Properties.ResourcesMTSeries.INFO_COMM_FAIL + errmsg;
                                responseMessage.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(responseMessage));
                        }
                        break;
                    case ENUM_COMMAND_DigiGasCD.GET_HUMIOFFSET:
                        {
                            // Writes "0XR_HUMIOFFSET!" for address "0". Like the other read
                            // commands, it sends no parameter and ignores sdi12CommandParams.
                            sendContent = string.Format("{0}XR_HUMIOFFSET!", sdi12Address);
                            int sdi12_tiemout = _serialPort.ReadTimeout;
                            if (request.sdi12Timeout != 0)
                            {
                                sdi12_tiemout = request.sdi12Timeout;
                            }

                            bool isSendErr = true;
                            responseMessage.sdi12Request = sendContent;
                            //发送直到成功或超出重发次数
                            string errmsg = "";
                            for (int i = 0; i < maxSendCount; i++)
                            {
                                try
                                {
                                    _serialPort.WriteLine(sendContent);
                                    //等待500ms
                                    System.Threading.Thread.Sleep(500);
                                    // Per attempt: 500 ms of sleep, then up to ReadTimeout for the
                                    // line. With a ReadTimeout of 800 and 4 attempts, a silent
                                    // sensor holds the loop for about 5.2 s.
                                    receiveContent = _serialPort.ReadLine();
                                    if (receiveContent.Length > 0 && receiveContent[0] == sdi12Address[0])
                                    {
                                        responseMessage.sdi12Response = receiveContent;
                                        isSendErr = false;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    errmsg = ex.Message;
                                }
                            }//for
                            if (!isSendErr)
                            {
                                //正常的处理方式
                                responseMessage.errorText = Properties.ResourcesMTSeries.INFO_COMM_OK;
                                responseMessage.errorCode = 0;
                            }
                            else
                            {
                                //退出处理方式
                                responseMessage.errorText = Properties.ResourcesMTSeries.INFO_COMM_FAIL + errmsg;
                                responseMessage.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(responseMessage));
                        }
                        break;
                    case ENUM_COMMAND_DigiGasCD.SET_HUMIOFFSET:
                        {
                            // Same trim rule and non-null precondition as the other write
                            // commands.
                            string humioffset = request.sdi12CommandParams.Trim();
                            // Example: params "2" with address "0" produce "0XW_HUMIOFFSET_2!".
                            sendContent = string.Format("{0}XW_HUMIOFFSET_{1}!", sdi12Address, humioffset);
                            int sdi12_tiemout = _serialPort.ReadTimeout;
                            if (request.sdi12Timeout != 0)
                            {
                                sdi12_tiemout = request.sdi12Timeout;
                            }

                            bool isSendErr = true;
                            responseMessage.sdi12Request = sendContent;
                            //发送直到成功或超出重发次数
                            string errmsg = "";
                            for (int i = 0; i < maxSendCount; i++)
                            {
                                try
                                {
                                    _serialPort.WriteLine(sendContent);
                                    //等待500ms
                                    System.Threading.Thread.Sleep(500);
                                    receiveContent = _serialPort.ReadLine();
                                    if (receiveContent.Length > 0 && receiveContent[0] == sdi12Address[0])
                                    {
                                        responseMessage.sdi12Response = receiveContent;
                                        isSendErr = false;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    errmsg = ex.Message;
                                }
                            }//for
                            if (!isSendErr)
                            {
                                //正常的处理方式
                                responseMessage.errorText = Properties.ResourcesMTSeries.INFO_COMM_OK;
                                responseMessage.errorCode = 0;
                            }
                            else
                            {
                                //退出处理方式
                                responseMessage.errorText = Properties.ResourcesMTSeries.INFO_COMM_FAIL + errmsg;
                                responseMessage.errorCode = -1;
                            }
                            // The response does not echo the parameter in sdi12CommandParams; only
                            // SET_ADDRESS and GET_ADDRESS fill that field.
                            OnMessageSend(this, new MessageEventArgs(responseMessage));
                        }
                        break;
                    case ENUM_COMMAND_DigiGasCD.GET_CO2OFFSET:
                        {
                            // Writes "0XR_CO2OFFSET!" for address "0". A read is a single line
                            // exchange; any data is returned raw in sdi12Response for the
                            // subscriber to parse.
                            sendContent = string.Format("{0}XR_CO2OFFSET!", sdi12Address);
                            int sdi12_tiemout = _serialPort.ReadTimeout;
                            if (request.sdi12Timeout != 0)
                            {
                                sdi12_tiemout = request.sdi12Timeout;
                            }

                            bool isSendErr = true;
                            responseMessage.sdi12Request = sendContent;
                            //发送直到成功或超出重发次数
                            string errmsg = "";
                            for (int i = 0; i < maxSendCount; i++)
                            {
                                try
                                {
                                    _serialPort.WriteLine(sendContent);
                                    //等待500ms
                                    System.Threading.Thread.Sleep(500);
                                    receiveContent = _serialPort.ReadLine();
                                    // The reply is not parsed here. Any line starting with the
                                    // address character counts as success, whatever follows it.
                                    if (receiveContent.Length > 0 && receiveContent[0] == sdi12Address[0])
                                    {
                                        responseMessage.sdi12Response = receiveContent;
                                        isSendErr = false;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    errmsg = ex.Message;
                                }
                            }//for
                            if (!isSendErr)
                            {
                                //正常的处理方式
                                responseMessage.errorText = Properties.ResourcesMTSeries.INFO_COMM_OK;
                                responseMessage.errorCode = 0;
                            }
                            else
                            {
                                //退出处理方式
                                responseMessage.errorText = Properties.ResourcesMTSeries.INFO_COMM_FAIL + errmsg;
                                responseMessage.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(responseMessage));
                        }
                        break;
                    case ENUM_COMMAND_DigiGasCD.SET_CO2OFFSET:
                        {
                            // The value is trimmed but not validated; whatever text remains is
                            // embedded in the command.
                            string co2offset = request.sdi12CommandParams.Trim();
                            // Example: params "10" with address "0" produce "0XW_CO2OFFSET_10!".
                            sendContent = string.Format("{0}XW_CO2OFFSET_{1}!", sdi12Address, co2offset);
                            int sdi12_tiemout = _serialPort.ReadTimeout;
                            if (request.sdi12Timeout != 0)
                            {
                                sdi12_tiemout = request.sdi12Timeout;
                            }

                            bool isSendErr = true;
                            responseMessage.sdi12Request = sendContent;
                            //发送直到成功或超出重发次数
                            string errmsg = "";
                            for (int i = 0; i < maxSendCount; i++)
                            {
                                try
                                {
                                    _serialPort.WriteLine(sendContent);
                                    //等待500ms
                                    System.Threading.Thread.Sleep(500);
                                    receiveContent = _serialPort.ReadLine();
                                    if (receiveContent.Length > 0 && receiveContent[0] == sdi12Address[0])
                                    {
                                        responseMessage.sdi12Response = receiveContent;
                                        isSendErr = false;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    errmsg = ex.Message;
                                }
                            }//for
                            if (!isSendErr)
                            {
                                //正常的处理方式
                                responseMessage.errorText = Properties.ResourcesMTSeries.INFO_COMM_OK;
                                responseMessage.errorCode = 0;
                            }
                            else
                            {
                                //退出处理方式
                                responseMessage.errorText = Properties.ResourcesMTSeries.INFO_COMM_FAIL + errmsg;
                                responseMessage.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(responseMessage));
                        }
                        break;
                    case ENUM_COMMAND_DigiGasCD.GET_WUT:
                        {
                            // Writes "0XR_WUT!" for address "0". The command name is all the
                            // sensor receives, since no parameter follows it.
                            sendContent = string.Format("{0}XR_WUT!", sdi12Address);
                            int sdi12_tiemout = _serialPort.ReadTimeout;
                            if (request.sdi12Timeout != 0)
                            {
                                sdi12_tiemout = request.sdi12Timeout;
                            }

                            bool isSendErr = true;
                            responseMessage.sdi12Request = sendContent;
                            //发送直到成功或超出重发次数
                            string errmsg = "";
                            // Timing example: three attempts, each with a 500 ms pause and a 2000
                            // ms ReadTimeout, can hold the loop for about 7.5 s before the failure
                            // response is raised.
                            for (int i = 0; i < maxSendCount; i++)
                            {
                                try
                                {
                                    _serialPort.WriteLine(sendContent);
                                    //等待500ms
                                    System.Threading.Thread.Sleep(500);
                                    receiveContent = _serialPort.ReadLine();
                                    if (receiveContent.Length > 0 && receiveContent[0] == sdi12Address[0])
                                    {
                                        responseMessage.sdi12Response = receiveContent;
                                        isSendErr = false;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    errmsg = ex.Message;
                                }
                            }//for
                            if (!isSendErr)
                            {
                                //正常的处理方式
                                responseMessage.errorText = Properties.ResourcesMTSeries.INFO_COMM_OK;
                                responseMessage.errorCode = 0;
                            }
                            else
                            {
                                //退出处理方式
                                responseMessage.errorText = Properties.ResourcesMTSeries.INFO_COMM_FAIL + errmsg;
                                responseMessage.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(responseMessage));
                        }
                        break;
                    case ENUM_COMMAND_DigiGasCD.SET_WUT:
                        {
                            // Same trim rule and non-null precondition as the other write
                            // commands.
                            string wutvalue = request.sdi12CommandParams.Trim();
                            // Example: params " 30" with address "0" produce "0XW_WUT_30!".
                            sendContent = string.Format("{0}XW_WUT_{1}!", sdi12Address, wutvalue);
                            int sdi12_tiemout = _serialPort.ReadTimeout;
                            if (request.sdi12Timeout != 0)
                            {
                                sdi12_tiemout = request.sdi12Timeout;
                            }

                            bool isSendErr = true;
                            responseMessage.sdi12Request = sendContent;
                            //发送直到成功或超出重发次数
                            string errmsg = "";
                            for (int i = 0; i < maxSendCount; i++)
                            {
                                try
                                {
                                    _serialPort.WriteLine(sendContent);
                                    //等待500ms
                                    System.Threading.Thread.Sleep(500);
                                    receiveContent = _serialPort.ReadLine();
                                    if (receiveContent.Length > 0 && receiveContent[0] == sdi12Address[0])
                                    {
                                        responseMessage.sdi12Response = receiveContent;
                                        isSendErr = false;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    errmsg = ex.Message;
                                }
                            }//for
                            if (!isSendErr)
                            {
                                //正常的处理方式
                                responseMessage.errorText = Properties.ResourcesMTSeries.INFO_COMM_OK;
                                responseMessage.errorCode = 0;
                            }
                            else
                            {
                                //退出处理方式
                                responseMessage.errorText = Properties.ResourcesMTSeries.INFO_COMM_FAIL + errmsg;
                                responseMessage.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(responseMessage));
                        }
                        break;
                    case ENUM_COMMAND_DigiGasCD.GET_AUTOCALIB:
                        {
                            // Writes "0XR_AUTOCALIB!" for address "0", with the usual 500 ms pause
                            // and first-character check.
                            sendContent = string.Format("{0}XR_AUTOCALIB!", sdi12Address);
                            int sdi12_tiemout = _serialPort.ReadTimeout;
                            if (request.sdi12Timeout != 0)
                            {
                                sdi12_tiemout = request.sdi12Timeout;
                            }

                            bool isSendErr = true;
                            responseMessage.sdi12Request = sendContent;
                            //发送直到成功或超出重发次数
                            string errmsg = "";
                            for (int i = 0; i < maxSendCount; i++)
                            {
                                try
                                {
                                    _serialPort.WriteLine(sendContent);
                                    //等待500ms
                                    System.Threading.Thread.Sleep(500);
                                    receiveContent = _serialPort.ReadLine();
                                    if (receiveContent.Length > 0 && receiveContent[0] == sdi12Address[0])
                                    {
                                        responseMessage.sdi12Response = receiveContent;
                                        isSendErr = false;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    errmsg = ex.Message;
                                }
                            }//for
                            if (!isSendErr)
                            {
                                //正常的处理方式
                                responseMessage.errorText = Properties.ResourcesMTSeries.INFO_COMM_OK;
                                responseMessage.errorCode = 0;
                            }
                            else
                            {
                                //退出处理方式
                                responseMessage.errorText = Properties.ResourcesMTSeries.INFO_COMM_FAIL + errmsg;
                                responseMessage.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(responseMessage));
                        }
                        break;
                    case ENUM_COMMAND_DigiGasCD.SET_AUTOCALIB:
                        {
                            // Trimmed value for the automatic-calibration write; it must not be
                            // null.
                            string autocalibvalue = request.sdi12CommandParams.Trim();
                            // Example: params "1" with address "0" produce "0XW_AUTOCALIB_1!".
                            sendContent = string.Format("{0}XW_AUTOCALIB_{1}!", sdi12Address, autocalibvalue);
                            int sdi12_tiemout = _serialPort.ReadTimeout;
                            if (request.sdi12Timeout != 0)
                            {
                                sdi12_tiemout = request.sdi12Timeout;
                            }

                            bool isSendErr = true;
                            responseMessage.sdi12Request = sendContent;
                            //发送直到成功或超出重发次数
                            string errmsg = "";
                            for (int i = 0; i < maxSendCount; i++)
                            {
                                try
                                {
                                    _serialPort.WriteLine(sendContent);
                                    //等待500ms
                                    System.Threading.Thread.Sleep(500);
                                    receiveContent = _serialPort.ReadLine();
                                    if (receiveContent.Length > 0 && receiveContent[0] == sdi12Address[0])
                                    {
                                        responseMessage.sdi12Response = receiveContent;
                                        isSendErr = false;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    errmsg = ex.Message;
                                }
                            }//for
                            if (!isSendErr)
                            {
                                //正常的处理方式
                                responseMessage.errorText = Properties.ResourcesMTSeries.INFO_COMM_OK;
                                responseMessage.errorCode = 0;
                            }
                            else
                            {
                                //退出处理方式
                                responseMessage.errorText = Properties.ResourcesMTSeries.INFO_COMM_FAIL + errmsg;
                                responseMessage.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(responseMessage));
                        }
                        break;
                    // Two enum values share one body. The branch below picks the command name from
                    // request.command, so both commands follow the same retry and reply rules.
                    case ENUM_COMMAND_DigiGasCD.SET_FORCECALIB:
                    case ENUM_COMMAND_DigiGasCD.SET_FORCECALIBEX:
                        {
                            // Trimmed before the branch, so both variants carry the same value
                            // text and share the non-null requirement.
                            string calibvalue = request.sdi12CommandParams.Trim();
                            // request.command is an int, so it is compared with the enum value
                            // cast to int. Only the two case labels above can reach this point.
                            if (request.command == (int)ENUM_COMMAND_DigiGasCD.SET_FORCECALIB)
                            {
                                sendContent = string.Format("{0}XW_FORCECALIB_{1}!", sdi12Address, calibvalue);
                            }
                            else
                            {
                                // Example: SET_FORCECALIBEX with params "400" and address "0"
                                // writes "0XW_FORCECALIBEX_400!".
                                sendContent = string.Format("{0}XW_FORCECALIBEX_{1}!", sdi12Address, calibvalue);
                            }

                            int sdi12_tiemout = _serialPort.ReadTimeout;
                            if (request.sdi12Timeout != 0)
                            {
                                sdi12_tiemout = request.sdi12Timeout;
                            }

                            bool isSendErr = true;
                            responseMessage.sdi12Request = sendContent;
                            //发送直到成功或超出重发次数
                            string errmsg = "";
                            for (int i = 0; i < maxSendCount; i++)
                            {
                                try
                                {
                                    _serialPort.WriteLine(sendContent);
                                    //等待500ms
                                    System.Threading.Thread.Sleep(500);
                                    receiveContent = _serialPort.ReadLine();
                                    if (receiveContent.Length > 0 && receiveContent[0] == sdi12Address[0])
                                    {
                                        responseMessage.sdi12Response = receiveContent;
                                        isSendErr = false;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    errmsg = ex.Message;
                                }
                            }//for
                            if (!isSendErr)
                            {
                                //正常的处理方式
                                responseMessage.errorText = Properties.ResourcesMTSeries.INFO_COMM_OK;
                                responseMessage.errorCode = 0;
                            }
                            else
                            {
                                //退出处理方式
                                responseMessage.errorText = Properties.ResourcesMTSeries.INFO_COMM_FAIL + errmsg;
                                responseMessage.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(responseMessage));
                        }
                        break;
                    // Like the force pair, two enum values share one body. These writes take no
                    // parameter, so sdi12CommandParams is never read and may be null here.
                    case ENUM_COMMAND_DigiGasCD.SET_RESETCALIB:
                    case ENUM_COMMAND_DigiGasCD.SET_RESETCALIBEX:
                        {
                            if (request.command == (int)ENUM_COMMAND_DigiGasCD.SET_RESETCALIB)
                            {
                                // Example: with address "0" this writes "0XW_RESETCALIB!". The EX
                                // branch below differs only in the command name.
                                sendContent = string.Format("{0}XW_RESETCALIB!", sdi12Address);
                            }
                            else
                            {
                                sendContent = string.Format("{0}XW_RESETCALIBEX!", sdi12Address);
                            }

                            int sdi12_tiemout = _serialPort.ReadTimeout;
                            if (request.sdi12Timeout != 0)
                            {
                                sdi12_tiemout = request.sdi12Timeout;
                            }

                            bool isSendErr = true;
                            responseMessage.sdi12Request = sendContent;
                            //发送直到成功或超出重发次数
                            string errmsg = "";
                            for (int i = 0; i < maxSendCount; i++)
                            {
                                try
                                {
                                    _serialPort.WriteLine(sendContent);
                                    //等待500ms
                                    System.Threading.Thread.Sleep(500);
                                    receiveContent = _serialPort.ReadLine();
                                    if (receiveContent.Length > 0 && receiveContent[0] == sdi12Address[0])
                                    {
                                        responseMessage.sdi12Response = receiveContent;
                                        isSendErr = false;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    errmsg = ex.Message;
                                }
                            }//for
                            if (!isSendErr)
                            {
                                //正常的处理方式
                                responseMessage.errorText = Properties.ResourcesMTSeries.INFO_COMM_OK;
                                responseMessage.errorCode = 0;
                            }
                            else
                            {
                                //退出处理方式
                                responseMessage.errorText = Properties.ResourcesMTSeries.INFO_COMM_FAIL + errmsg;
                                responseMessage.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(responseMessage));
                        }
                        break;
                    case ENUM_COMMAND_DigiGasCD.GET_SENSORTYPE:
                        {
                            // Writes "0XR_SENSORTYPE!" for address "0"; the reply is passed on
                            // unparsed.
                            sendContent = string.Format("{0}XR_SENSORTYPE!", sdi12Address);
                            int sdi12_tiemout = _serialPort.ReadTimeout;
                            if (request.sdi12Timeout != 0)
                            {
                                sdi12_tiemout = request.sdi12Timeout;
                            }

                            bool isSendErr = true;
                            responseMessage.sdi12Request = sendContent;
                            //发送直到成功或超出重发次数
                            string errmsg = "";
                            for (int i = 0; i < maxSendCount; i++)
                            {
                                try
                                {
                                    _serialPort.WriteLine(sendContent);
                                    //等待500ms
                                    System.Threading.Thread.Sleep(500);
                                    receiveContent = _serialPort.ReadLine();
                                    if (receiveContent.Length > 0 && receiveContent[0] == sdi12Address[0])
                                    {
                                        responseMessage.sdi12Response = receiveContent;
                                        isSendErr = false;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    errmsg = ex.Message;
                                }
                            }//for
                            if (!isSendErr)
                            {
                                //正常的处理方式
                                responseMessage.errorText = Properties.ResourcesMTSeries.INFO_COMM_OK;
                                responseMessage.errorCode = 0;
                            }
                            else
                            {
                                //退出处理方式
                                responseMessage.errorText = Properties.ResourcesMTSeries.INFO_COMM_FAIL + errmsg;
                                responseMessage.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(responseMessage));
                        }
                        break;
                    case ENUM_COMMAND_DigiGasCD.SET_SENSORTYPE:
                        {
                            // Same trim rule and non-null precondition as the other write
                            // commands.
                            string sensortype = request.sdi12CommandParams.Trim();
                            // Example: params "2" with address "0" produce "0XW_SENSORTYPE_2!".
                            sendContent = string.Format("{0}XW_SENSORTYPE_{1}!", sdi12Address, sensortype);
                            int sdi12_tiemout = _serialPort.ReadTimeout;
                            if (request.sdi12Timeout != 0)
                            {
                                sdi12_tiemout = request.sdi12Timeout;
                            }

                            bool isSendErr = true;
                            responseMessage.sdi12Request = sendContent;
                            //发送直到成功或超出重发次数
                            string errmsg = "";
                            for (int i = 0; i < maxSendCount; i++)
                            {
                                try
                                {
                                    _serialPort.WriteLine(sendContent);
                                    //等待500ms
                                    System.Threading.Thread.Sleep(500);
                                    receiveContent = _serialPort.ReadLine();
                                    if (receiveContent.Length > 0 && receiveContent[0] == sdi12Address[0])
                                    {
                                        responseMessage.sdi12Response = receiveContent;
                                        isSendErr = false;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    errmsg = ex.Message;
                                }
                            }//for
                            if (!isSendErr)
                            {
                                //正常的处理方式
                                responseMessage.errorText = Properties.ResourcesMTSeries.INFO_COMM_OK;
                                responseMessage.errorCode = 0;
                            }
                            else
                            {
                                //退出处理方式
                                responseMessage.errorText = Properties.ResourcesMTSeries.INFO_COMM_FAIL + errmsg;
                                responseMessage.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(responseMessage));
                        }
                        break;
                    case ENUM_COMMAND_DigiGasCD.GET_TEMPSENSOR:
                        {
                            // The text sent uses TSENSOR, not the enum's TEMPSENSOR spelling. For
                            // address "0" it is "0XR_TSENSOR!".
                            sendContent = string.Format("{0}XR_TSENSOR!", sdi12Address);
                            int sdi12_tiemout = _serialPort.ReadTimeout;
                            if (request.sdi12Timeout != 0)
                            {
                                sdi12_tiemout = request.sdi12Timeout;
                            }

                            bool isSendErr = true;
                            responseMessage.sdi12Request = sendContent;
                            //发送直到成功或超出重发次数
                            string errmsg = "";
                            for (int i = 0; i < maxSendCount; i++)
                            {
                                try
                                {
                                    _serialPort.WriteLine(sendContent);
                                    //等待500ms
                                    System.Threading.Thread.Sleep(500);
                                    receiveContent = _serialPort.ReadLine();
                                    if (receiveContent.Length > 0 && receiveContent[0] == sdi12Address[0])
                                    {
                                        responseMessage.sdi12Response = receiveContent;
                                        isSendErr = false;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    errmsg = ex.Message;
                                }
                            }//for
                            if (!isSendErr)
                            {
                                //正常的处理方式
                                responseMessage.errorText = Properties.ResourcesMTSeries.INFO_COMM_OK;
                                responseMessage.errorCode = 0;
                            }
                            else
                            {
                                //退出处理方式
                                responseMessage.errorText = Properties.ResourcesMTSeries.INFO_COMM_FAIL + errmsg;
                                responseMessage.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(responseMessage));
                        }
                        break;
                    case ENUM_COMMAND_DigiGasCD.SET_TEMPSENSOR:
                        {
                            string tempsensor = request.sdi12CommandParams.Trim();
                            // Example: params "1" with address "0" produce "0XW_TSENSOR_1!".
                            sendContent = string.Format("{0}XW_TSENSOR_{1}!", sdi12Address, tempsensor);
                            int sdi12_tiemout = _serialPort.ReadTimeout;
                            if (request.sdi12Timeout != 0)
                            {
                                sdi12_tiemout = request.sdi12Timeout;
                            }

                            bool isSendErr = true;
                            responseMessage.sdi12Request = sendContent;
                            //发送直到成功或超出重发次数
                            string errmsg = "";
                            for (int i = 0; i < maxSendCount; i++)
                            {
                                try
                                {
                                    _serialPort.WriteLine(sendContent);
                                    //等待500ms
                                    System.Threading.Thread.Sleep(500);
                                    receiveContent = _serialPort.ReadLine();
                                    if (receiveContent.Length > 0 && receiveContent[0] == sdi12Address[0])
                                    {
                                        responseMessage.sdi12Response = receiveContent;
                                        isSendErr = false;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    errmsg = ex.Message;
                                }
                            }//for
                            if (!isSendErr)
                            {
                                //正常的处理方式
                                responseMessage.errorText = Properties.ResourcesMTSeries.INFO_COMM_OK;
                                responseMessage.errorCode = 0;
                            }
                            else
                            {
                                //退出处理方式
                                responseMessage.errorText = Properties.ResourcesMTSeries.INFO_COMM_FAIL + errmsg;
                                responseMessage.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(responseMessage));
                        }
                        break;
                    case ENUM_COMMAND_DigiGasCD.GET_ADIEN:
                        {
                            // Writes "0XR_ADIEN!" for address "0", with the 500 ms pause and the
                            // usual reply check.
                            sendContent = string.Format("{0}XR_ADIEN!", sdi12Address);
                            int sdi12_tiemout = _serialPort.ReadTimeout;
                            if (request.sdi12Timeout != 0)
                            {
                                sdi12_tiemout = request.sdi12Timeout;
                            }

                            bool isSendErr = true;
                            responseMessage.sdi12Request = sendContent;
                            //发送直到成功或超出重发次数
                            string errmsg = "";
                            for (int i = 0; i < maxSendCount; i++)
                            {
                                try
                                {
                                    _serialPort.WriteLine(sendContent);
                                    //等待500ms
                                    System.Threading.Thread.Sleep(500);
                                    receiveContent = _serialPort.ReadLine();
                                    if (receiveContent.Length > 0 && receiveContent[0] == sdi12Address[0])
                                    {
                                        responseMessage.sdi12Response = receiveContent;
                                        isSendErr = false;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    errmsg = ex.Message;
                                }
                            }//for
                            if (!isSendErr)
                            {
                                //正常的处理方式
                                responseMessage.errorText = Properties.ResourcesMTSeries.INFO_COMM_OK;
                                responseMessage.errorCode = 0;
                            }
                            else
                            {
                                //退出处理方式
                                responseMessage.errorText = Properties.ResourcesMTSeries.INFO_COMM_FAIL + errmsg;
                                responseMessage.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(responseMessage));
                        }
                        break;
                    case ENUM_COMMAND_DigiGasCD.SET_ADIEN:
                        {
                            // The trimmed value is stored in adVal and must not be null.
                            string adVal = request.sdi12CommandParams.Trim();
                            // Example: params "0" with address "0" produce "0XW_ADIEN_0!".
                            sendContent = string.Format("{0}XW_ADIEN_{1}!", sdi12Address, adVal);
                            int sdi12_tiemout = _serialPort.ReadTimeout;
                            if (request.sdi12Timeout != 0)
                            {
                                sdi12_tiemout = request.sdi12Timeout;
                            }

                            bool isSendErr = true;
                            responseMessage.sdi12Request = sendContent;
                            //发送直到成功或超出重发次数
                            string errmsg = "";
                            for (int i = 0; i < maxSendCount; i++)
                            {
                                try
                                {
                                    _serialPort.WriteLine(sendContent);
                                    //等待500ms
                                    System.Threading.Thread.Sleep(500);
                                    receiveContent = _serialPort.ReadLine();
                                    if (receiveContent.Length > 0 && receiveContent[0] == sdi12Address[0])
                                    {
                                        responseMessage.sdi12Response = receiveContent;
                                        isSendErr = false;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    errmsg = ex.Message;
                                }
                            }//for
                            if (!isSendErr)
                            {
                                //正常的处理方式
                                responseMessage.errorText = Properties.ResourcesMTSeries.INFO_COMM_OK;
                                responseMessage.errorCode = 0;
                            }
                            else
                            {
                                //退出处理方式
                                responseMessage.errorText = Properties.ResourcesMTSeries.INFO_COMM_FAIL + errmsg;
                                responseMessage.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(responseMessage));
                        }
                        break;
                    case ENUM_COMMAND_DigiGasCD.SET_ADDRESS:
                        {
                            // The trimmed new address is used twice: in the command text and as
                            // the expected first character of the reply.
                            string newAddresss = request.sdi12CommandParams.Trim();
                            // SDI-12 change-address form: current address, A, new address, "!".
                            // For example, "0A1!" asks the sensor at 0 to move to 1.
                            sendContent = string.Format("{0}A{1}!", sdi12Address, newAddresss);
                            int sdi12_tiemout = _serialPort.ReadTimeout;
                            if (request.sdi12Timeout != 0)
                            {
                                sdi12_tiemout = request.sdi12Timeout;
                            }

                            bool isSendErr = true;
                            responseMessage.sdi12Request = sendContent;
                            // The target address is echoed in sdi12CommandParams, so a subscriber
                            // knows which address was requested even when the change fails.
                            responseMessage.sdi12CommandParams = newAddresss;
                            //发送直到成功或超出重发次数
                            string errmsg = "";
                            for (int i = 0; i < maxSendCount; i++)
                            {
                                try
                                {
                                    _serialPort.WriteLine(sendContent);
                                    //等待1000ms
                                    System.Threading.Thread.Sleep(1000);
                                    receiveContent = _serialPort.ReadLine();
                                    // The reply must start with the new address, not the old one.
                                    // Changing "0" to "1" expects a line beginning with "1"; a
                                    // line beginning with "0" counts as a failed attempt.
                                    if (receiveContent.Length > 0 && receiveContent[0] == newAddresss[0])
                                    {
                                        responseMessage.sdi12Response = receiveContent;
                                        // On success the working address becomes the new one for
                                        // every later request in this DoWork run, including common
                                        // requests already queued. On failure the old address
                                        // stays.
                                        isSendErr = false;
                                        //修改当前的地址
                                        sdi12Address = newAddresss;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    errmsg = ex.Message;
                                }
                            }//for
                            if (!isSendErr)
                            {
                                //正常的处理方式
                                responseMessage.errorText = Properties.ResourcesMTSeries.INFO_COMM_OK;
                                responseMessage.errorCode = 0;
                            }
                            else
                            {
                                //退出处理方式
                                responseMessage.errorText = Properties.ResourcesMTSeries.INFO_COMM_FAIL + errmsg;
                                responseMessage.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(responseMessage));
                        }
                        break;
                    case ENUM_COMMAND_DigiGasCD.GET_ADDRESS:
                        {
                            // The trimmed parameter is only echoed back through sdi12CommandParams
                            // and plays no part in the text sent. Because Trim runs outside the
                            // try, the parameter still must not be null.
                            string newAddresss = request.sdi12CommandParams.Trim();
                            // Sends "?!" with no address prefix, the SDI-12 address query, so it
                            // can reach a sensor whose address is unknown. sdi12Address is neither
                            // used nor changed here.
                            sendContent = string.Format("?!");
                            int sdi12_tiemout = _serialPort.ReadTimeout;
                            if (request.sdi12Timeout != 0)
                            {
                                sdi12_tiemout = request.sdi12Timeout;
                            }

                            bool isSendErr = true;
                            responseMessage.sdi12Request = sendContent;
                            responseMessage.sdi12CommandParams = newAddresss;
                            //发送直到成功或超出重发次数
                            string errmsg = "";
                            for (int i = 0; i < maxSendCount; i++)
                            {
                                try
                                {
                                    _serialPort.WriteLine(sendContent);
                                    //等待1000ms
                                    System.Threading.Thread.Sleep(1000);
                                    receiveContent = _serialPort.ReadLine();
                                    // Any non-empty line counts as success, because the answering
                                    // address is not known in advance. The line is returned as
                                    // read, and extracting the address from it is left to the
                                    // subscriber.
                                    if (receiveContent.Length > 0)
                                    {
                                        responseMessage.sdi12Response = receiveContent;
                                        isSendErr = false;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    errmsg = ex.Message;
                                }
                            }//for
                            if (!isSendErr)
                            {
                                //正常的处理方式
                                responseMessage.errorText = Properties.ResourcesMTSeries.INFO_COMM_OK;
                                responseMessage.errorCode = 0;
                            }
                            else
                            {
                                //退出处理方式
                                responseMessage.errorText = Properties.ResourcesMTSeries.INFO_COMM_FAIL + errmsg;
                                responseMessage.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(responseMessage));
                        }
                        break;
                    case ENUM_COMMAND_DigiGasCD.SET_SENSORINFO:
                        {
                            // Trimmed sensor information text, embedded as-is. It must not be
                            // null.
                            string sensorinfo = request.sdi12CommandParams.Trim();
                            // Example: params "abc" with address "0" produce
                            // "0XW_SENSORINFO_abc!". This write waits 1000 ms per attempt rather
                            // than 500 ms.
                            sendContent = string.Format("{0}XW_SENSORINFO_{1}!", sdi12Address, sensorinfo);
                            int sdi12_tiemout = _serialPort.ReadTimeout;
                            if (request.sdi12Timeout != 0)
                            {
                                sdi12_tiemout = request.sdi12Timeout;
                            }

                            bool isSendErr = true;
                            responseMessage.sdi12Request = sendContent;
                            //发送直到成功或超出重发次数
                            string errmsg = "";
                            for (int i = 0; i < maxSendCount; i++)
                            {
                                try
                                {
                                    _serialPort.WriteLine(sendContent);
                                    //等待1000ms
                                    System.Threading.Thread.Sleep(1000);
                                    receiveContent = _serialPort.ReadLine();
                                    // The success check is the usual first-character match against
                                    // the current working address.
                                    if (receiveContent.Length > 0 && receiveContent[0] == sdi12Address[0])
                                    {
                                        responseMessage.sdi12Response = receiveContent;
                                        isSendErr = false;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    errmsg = ex.Message;
                                }
                            }//for
                            if (!isSendErr)
                            {
                                //正常的处理方式
                                responseMessage.errorText = Properties.ResourcesMTSeries.INFO_COMM_OK;
                                responseMessage.errorCode = 0;
                            }
                            else
                            {
                                //退出处理方式
                                responseMessage.errorText = Properties.ResourcesMTSeries.INFO_COMM_FAIL + errmsg;
                                responseMessage.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(responseMessage));
                        }
                        break;
                    case ENUM_COMMAND_DigiGasCD.SET_DEBUGEABLE:
                        { //XSPwDdBg!
                            // Takes no parameter: the fixed command text is placed after the
                            // address, and sdi12CommandParams is not read. Each attempt waits 1000
                            // ms, and a reply is accepted only under the usual first-character
                            // check.
                            sendContent = string.Format("{0}XSPwDdBg!", sdi12Address);
                            int sdi12_tiemout = _serialPort.ReadTimeout;
                            if (request.sdi12Timeout != 0)
                            {
                                sdi12_tiemout = request.sdi12Timeout;
                            }

                            bool isSendErr = true;
                            responseMessage.sdi12Request = sendContent;
                            //发送直到成功或超出重发次数
                            string errmsg = "";
                            for (int i = 0; i < maxSendCount; i++)
                            {
                                try
                                {
                                    _serialPort.WriteLine(sendContent);
                                    //等待1000ms
                                    System.Threading.Thread.Sleep(1000);
                                    receiveContent = _serialPort.ReadLine();
                                    if (receiveContent.Length > 0 && receiveContent[0] == sdi12Address[0])
                                    {
                                        responseMessage.sdi12Response = receiveContent;
                                        isSendErr = false;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    errmsg = ex.Message;
                                }
                            }//for
                            if (!isSendErr)
                            {
                                //正常的处理方式
                                responseMessage.errorText = Properties.ResourcesMTSeries.INFO_COMM_OK;
                                responseMessage.errorCode = 0;
                            }
                            else
                            {
                                //退出处理方式
                                responseMessage.errorText = Properties.ResourcesMTSeries.INFO_COMM_FAIL + errmsg;
                                responseMessage.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(responseMessage));
                        }
                        break;
                    case ENUM_COMMAND_DigiGasCD.GET_SN:
                        {
                            // Writes "0XR_SN!" for address "0"; the reply is passed on unparsed in
                            // sdi12Response.
                            sendContent = string.Format("{0}XR_SN!", sdi12Address);
                            int sdi12_tiemout = _serialPort.ReadTimeout;
                            if (request.sdi12Timeout != 0)
                            {
                                sdi12_tiemout = request.sdi12Timeout;
                            }

                            bool isSendErr = true;
                            responseMessage.sdi12Request = sendContent;
                            //发送直到成功或超出重发次数
                            string errmsg = "";
                            for (int i = 0; i < maxSendCount; i++)
                            {
                                try
                                {
                                    _serialPort.WriteLine(sendContent);
                                    //等待500ms
                                    System.Threading.Thread.Sleep(500);
                                    receiveContent = _serialPort.ReadLine();
                                    if (receiveContent.Length > 0 && receiveContent[0] == sdi12Address[0])
                                    {
                                        responseMessage.sdi12Response = receiveContent;
                                        isSendErr = false;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    errmsg = ex.Message;
                                }
                            }//for
                            if (!isSendErr)
                            {
                                //正常的处理方式
                                responseMessage.errorText = Properties.ResourcesMTSeries.INFO_COMM_OK;
                                responseMessage.errorCode = 0;
                            }
                            else
                            {
                                //退出处理方式
                                responseMessage.errorText = Properties.ResourcesMTSeries.INFO_COMM_FAIL + errmsg;
                                responseMessage.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(responseMessage));
                        }
                        break;
                    case ENUM_COMMAND_DigiGasCD.SET_SN:
                        {
                            // Unlike the other write commands, the value is not trimmed, so any
                            // leading or trailing spaces are sent inside the command. A null
                            // parameter does not throw here; string.Format inserts nothing in its
                            // place.
                            string sn = request.sdi12CommandParams;
                            // Example: params "A12" with address "0" produce "0XW_SN_A12!".
                            sendContent = string.Format("{0}XW_SN_{1}!", sdi12Address, sn);
                            int sdi12_tiemout = _serialPort.ReadTimeout;
                            if (request.sdi12Timeout != 0)
                            {
                                sdi12_tiemout = request.sdi12Timeout;
                            }

                            bool isSendErr = true;
                            responseMessage.sdi12Request = sendContent;
                            //发送直到成功或超出重发次数
                            string errmsg = "";
                            for (int i = 0; i < maxSendCount; i++)
                            {
                                try
                                {
                                    _serialPort.WriteLine(sendContent);
                                    //等待500ms
                                    System.Threading.Thread.Sleep(500);
                                    receiveContent = _serialPort.ReadLine();
                                    if (receiveContent.Length > 0 && receiveContent[0] == sdi12Address[0])
                                    {
                                        responseMessage.sdi12Response = receiveContent;
                                        isSendErr = false;
                                        break;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    errmsg = ex.Message;
                                }
                            }//for
                            if (!isSendErr)
                            {
                                //正常的处理方式
                                responseMessage.errorText = Properties.ResourcesMTSeries.INFO_COMM_OK;
                                responseMessage.errorCode = 0;
                            }
                            else
                            {
                                //退出处理方式
                                responseMessage.errorText = Properties.ResourcesMTSeries.INFO_COMM_FAIL + errmsg;
                                responseMessage.errorCode = -1;
                            }
                            OnMessageSend(this, new MessageEventArgs(responseMessage));
                        }
                        break;
                }//switch

            }//while
            // Reached only when the loop ends through the stop flag. Closing releases the port so
            // a later DoWork call, or another program, can open it.
            _serialPort.Close();
        }
        /// <summary>
        /// Only sets the flag. It does not wait for DoWork or interrupt a sleep or read in
        /// progress, so the port may still be open when this method returns.
        /// </summary>
        public void RequestStop()
        {
            _shouldStop = true;
        }
    }
}
