using System.Collections.Generic;
using System.IO.Ports;
using System.Threading;
using Com.DrasaRen.SensorOneSetSDI12.Common;
using Com.DrasaRen.SensorOneSetSDI12.GUI.ALS20;
using Xunit;

namespace Com.DrasaRen.SensorOneSetSDI12.Tests
{
    /// <summary>
    /// The ALS20 worker against the stand-in, joined as the screen joins it: MessageSend handler,
    /// DoWork on its own thread, requests queued with AddUserRequest.
    /// </summary>
    public class SensorStandInTests : IClassFixture<StandInALS20>
    {
        readonly StandInALS20 standIn;

        public SensorStandInTests(StandInALS20 standIn)
        {
            this.standIn = standIn;
        }

        /// <summary>
        /// Polls every 100 ms for at most 200 rounds, about 20 s, until the expected number of
        /// responses is collected. It then stops the worker and allows 3.5 s plus a join of up to 8
        /// s for the worker to finish.
        /// </summary>
        List<CommResponse> Run(string address, int expected, params CommRequest[] requests)
        {
            DeviceCommParams p = new DeviceCommParams();
            p.commPort = standIn.Port;
            p.sdi12Address = address;
            p.commBaudrate = 9600;
            p.commDatabits = 8;
            p.commParity = Parity.None;
            p.commStopbits = StopBits.One;
            p.commTimeout = 100;
            p.commRetryCount = 2;
            List<CommResponse> responses = new List<CommResponse>();
            CommSrviceALS20 service = new CommSrviceALS20(p);
            // The event is raised on the worker thread, so the list is locked both here and in the
            // polling loop.
            service.MessageSend += (sender, e) => { lock (responses) responses.Add(e.commRespose); };
            foreach (CommRequest r in requests)
                service.AddUserRequest(r);
            Thread th = new Thread(service.DoWork);
            th.Start();
            for (int i = 0; i < 200; i++)
            {
                lock (responses)
                    if (responses.Count >= expected)
                        break;
                Thread.Sleep(100);
            }
            service.RequestStop();
            Thread.Sleep(3500);
            th.Join(8000);
            return responses;
        }

        static CommRequest Request(ENUM_COMMAND_ALS20 command, string param)
        {
            CommRequest r = new CommRequest();
            r.command = (int)command;
            r.sdi12CommandParams = param;
            return r;
        }

        [Fact]
        public void IdentificationAndASetThenItsGetRoundTrip()
        {
            List<CommResponse> r = Run("0", 3,
                Request(ENUM_COMMAND_ALS20.GET_ID, ""),
                Request(ENUM_COMMAND_ALS20.SET_TEMPUNIT, "F"),
                Request(ENUM_COMMAND_ALS20.GET_TEMPUNIT, ""));
            Assert.Equal(0, r[0].errorCode);
            // An SDI-12 identification reply holds the address, two version characters and eight
            // vendor characters before the six-character model, so the model starts at index 11.
            Assert.Equal("ALS20", r[0].sdi12Response.Substring(11, 6).Trim());
            Assert.Equal(0, r[1].errorCode);
            Assert.Equal("0TUNIT=F", r[2].sdi12Response);
        }

        [Fact]
        public void AWrongAddressIsReportedOnceAsAFailureAfterTheRetries()
        {
            // No device answers address 5. With two retries configured, the single response shows
            // that the failure is reported once, not once per attempt.
            List<CommResponse> r = Run("5", 1, Request(ENUM_COMMAND_ALS20.GET_SN, ""));
            Assert.Single(r);
            Assert.Equal(-1, r[0].errorCode);
            Assert.Null(r[0].sdi12Response);
        }
    }
}
