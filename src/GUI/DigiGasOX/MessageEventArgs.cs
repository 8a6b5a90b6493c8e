/*
 * Wraps one CommResponse as event data, handed over through a public field that the constructor
 * sets.
 */
using System;

namespace Com.DrasaRen.SensorOneSetSDI12.GUI.DigiGasOX
{
    public class MessageEventArgs : System.EventArgs
    {   
        public Com.DrasaRen.SensorOneSetSDI12.Common.CommResponse commRespose;
        public MessageEventArgs(Com.DrasaRen.SensorOneSetSDI12.Common.CommResponse commRespose)
        {
            // The argument is stored without a null check, so handlers may receive null.
            this.commRespose = commRespose;
        }
    }
}
