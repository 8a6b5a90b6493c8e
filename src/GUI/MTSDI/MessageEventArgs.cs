/*
 * Carries a CommResponse as event data by wrapping it in an EventArgs subclass.
 */
using System;
using Com.DrasaRen.SensorOneSetSDI12.Common;

namespace Com.DrasaRen.SensorOneSetSDI12.GUI.MTSDI
{
    public class MessageEventArgs : EventArgs
    {
        public CommResponse commRespose;
        public MessageEventArgs( CommResponse commRespose)
        {
            // Stored as given, with no null check, so handlers may receive null.
            this.commRespose = commRespose;
        }
    }
}
