using Com.DrasaRen.SensorOneSetSDI12.Common;

namespace Com.DrasaRen.SensorOneSetSDI12.GUI.SlabSense
{
    /// <summary>
    /// Used to fire an event and send a message (class) to receiver
    /// </summary>
    public class MessageEventArgs : System.EventArgs
    {
        public CommResponse commRespose;
        /// <summary>
        /// Stores the given response reference as passed; a null response is accepted without a
        /// check.
        /// </summary>
        public MessageEventArgs(CommResponse commRespose)
        {
            this.commRespose = commRespose;
        }

    }
}
