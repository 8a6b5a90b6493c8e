/*
 * Event argument that hands a received CommResponse to subscribers through a public field.
 */
using System;
using Com.DrasaRen.SensorOneSetSDI12.Common;

namespace Com.DrasaRen.SensorOneSetSDI12.GUI.DigiTHP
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
