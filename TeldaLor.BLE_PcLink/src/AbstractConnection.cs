namespace TeldaLor.BLE_PcLink.Connection
{
    /// <summary>
    /// Base of the meter connections: connect by address, send a command frame and receive the
    /// reply frame.
    /// </summary>
    public abstract class AbstractConnection
    {
        private int rxTimeoutInMs = 5000;
        /// <summary>How long Receive(int) waits for a reply.</summary>
        public int RxTimeoutInMs { get { return rxTimeoutInMs; } set { rxTimeoutInMs = value; } }

        public abstract bool ConnectMeter(string MAC);
        public abstract void DisconnectMeter();
        public abstract void Send(byte[] txCmd);
        public abstract byte[] Receive(int rxCmdLength);
        public abstract byte[] Receive(int rxCmdLength, int rxTimeoutInMS);
    }
}
