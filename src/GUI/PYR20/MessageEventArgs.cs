/*
 * Carries one communication response from the code raising an event to its handlers through the
 * public commRespose field.
 */
using System;
using System.Windows.Forms;
using Com.DrasaRen.SensorOneSetSDI12.Common;

namespace Com.DrasaRen.SensorOneSetSDI12.GUI.PYR20
{
    public class MessageEventArgs:EventArgs
    {
        public CommResponse commRespose;

        public MessageEventArgs(CommResponse commRespose)
        {
            this.commRespose = commRespose;
        }
    }
}
