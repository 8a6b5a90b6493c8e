/*
 * Wraps a CommResponse in EventArgs so handlers can receive it through the standard .NET event
 * pattern.
 */
using System;
using Com.DrasaRen.SensorOneSetSDI12.Common;

namespace Com.DrasaRen.SensorOneSetSDI12.GUI.ALS20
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
