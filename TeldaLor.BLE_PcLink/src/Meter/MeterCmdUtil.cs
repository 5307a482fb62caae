namespace TeldaLor.BLE_PcLink.Meter
{
    /// <summary>
    /// A meter frame: 0x51, command, four data bytes, 0xA3 (host to meter) or 0xA5 (meter to
    /// host), checksum.
    /// </summary>
    public static class MeterCmdUtil
    {
        /// <summary>True when the last byte is the low byte of the sum of all the bytes before it.</summary>
        public static bool IsDoLastByteCheckSumSuccess(byte[] data)
        {
            int sum = 0;
            for (int i = 0; i < data.Length - 1; i++)
                sum += data[i];
            return (byte)sum == data[data.Length - 1];
        }
    }
}
