using System;

namespace TeldaLor.BLE_PcLink.Exceptions
{
    /// <summary>Thrown by Receive when the reply is longer than the buffer asked for.</summary>
    public class ReceiveDataLengthException : Exception
    {
        public ReceiveDataLengthException() : base("received data is longer than the receive buffer") { }
    }
}
