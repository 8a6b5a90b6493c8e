/*
 * Event data that carries one CommResponse, stored exactly as passed, to event handlers.
 */
using System;
using Com.DrasaRen.SensorOneSetSDI12.Common;

namespace Com.DrasaRen.SensorOneSetSDI12.GUI.DigiTEMP
{
    public class MessageEventArgs : EventArgs
    {

        public CommResponse commRespose;

        public MessageEventArgs(CommResponse commRespose)
        {
            this.commRespose = commRespose;
        }
    }
}
