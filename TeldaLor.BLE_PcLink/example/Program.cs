using System;
using System.Collections.Generic;
using System.Linq;
using TeldaLor.BLE_PcLink.Connection;
using Windows.Devices.Bluetooth;

namespace Example
{
    /// <summary>
    /// The host's part of a session with a meter: find, connect, send a command, receive the reply,
    /// disconnect. The meters are simulated by the stand-in Bluetooth LE API in stubs/.
    /// </summary>
    static class Program
    {
        static readonly Guid MeterService = new Guid("00001523-1212-efde-1523-785feabcd123");
        static readonly Guid MeterBus = new Guid("00001524-1212-efde-1523-785feabcd123");

        /// <summary>A simulated meter answers a command with the same command, 0xA5 and a checksum, in two chunks.</summary>
        static IEnumerable<byte[]> Answer(byte[] command)
        {
            byte[] reply = (byte[])command.Clone();
            reply[6] = 0xA5;
            reply[7] = (byte)reply.Take(7).Sum(b => b);
            return new[] { reply.Take(3).ToArray(), reply.Skip(3).ToArray() };
        }

        static void Main()
        {
            BluetoothLESimulator.Add(new SimulatedPeripheral("Meter A", "6C791900001C", MeterService, MeterBus, Answer));
            BluetoothLESimulator.Add(new SimulatedPeripheral("Meter B", "6C7919000020", MeterService, MeterBus, Answer));

            Console.WriteLine("Bluetooth adapter: " + new BLEPublicFunction().BluetoothIsOpen());
            BLEConnection connection = new BLEConnection();
            List<BLEConnection.BLE_devices> meters = connection.Find_BLE_Devices();
            foreach (BLEConnection.BLE_devices meter in meters)
                Console.WriteLine("Found " + meter.MAC + " " + meter.deviceName);

            Console.WriteLine("Connect " + meters[0].MAC + ": " + connection.ConnectMeter(meters[0].MAC));
            byte[] command = { 0x51, 0x24, 0x00, 0x00, 0x00, 0x00, 0xA3, 0x18 };
            connection.Send(command);
            Console.WriteLine("Sent     " + BitConverter.ToString(command));
            Console.WriteLine("Received " + BitConverter.ToString(connection.Receive(8)));

            Console.WriteLine("Connect 000000000000: " + connection.ConnectMeter("000000000000"));
            connection.DisconnectMeter();
            Console.WriteLine("Disconnected");
        }
    }
}
