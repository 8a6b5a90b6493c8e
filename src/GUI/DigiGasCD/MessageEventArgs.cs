/*
 * Carries a CommResponse as event data, so event handlers receive it through a standard EventArgs.
 */
using Com.DrasaRen.SensorOneSetSDI12.Common;
using System;
namespace Com.DrasaRen.SensorOneSetSDI12.GUI.DigiGasCD
{
    public class MessageEventArgs : EventArgs
    {
        public CommResponse commRespose;
       public MessageEventArgs(CommResponse commRespose)
        {
            // Stored as passed, with no null check.
            this.commRespose = commRespose;
        }
    }
}
