// Stand-in for the Windows Bluetooth LE API, which is not on these machines: the simulated
// peripherals that the stand-in's device search, services and characteristics work on.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Windows.Devices.Bluetooth
{
    /// <summary>A simulated peripheral: its name, MAC, the service it offers with one characteristic,
    /// and what it answers to each frame written to that characteristic, as notification chunks.</summary>
    public class SimulatedPeripheral
    {
        public SimulatedPeripheral(string name, string mac, Guid serviceUuid, Guid characteristicUuid, Func<byte[], IEnumerable<byte[]>> answer)
        {
            Name = name;
            MAC = mac;
            ServiceUuid = serviceUuid;
            CharacteristicUuid = characteristicUuid;
            Answer = answer;
        }

        public string Name { get; }
        /// <summary>Twelve hex digits, for example 6C791900001C.</summary>
        public string MAC { get; }
        public Guid ServiceUuid { get; }
        public Guid CharacteristicUuid { get; }
        public Func<byte[], IEnumerable<byte[]>> Answer { get; }

        /// <summary>The device id in the Windows form, with the MAC after "Dev_".</summary>
        internal string Id { get { return @"\\?\BTHLE#Dev_" + MAC.ToLowerInvariant() + "#{" + ServiceUuid + "}"; } }
    }

    /// <summary>The peripherals in range; a caller adds and removes them.</summary>
    public static class BluetoothLESimulator
    {
        private static readonly List<SimulatedPeripheral> peripherals = new List<SimulatedPeripheral>();

        /// <summary>When set, a device search fails with it, as the system's search does when the
        /// Bluetooth service is not running.</summary>
        public static Exception ScanError { get; set; }

        public static void Add(SimulatedPeripheral peripheral)
        {
            lock (peripherals) peripherals.Add(peripheral);
        }

        public static void Remove(SimulatedPeripheral peripheral)
        {
            lock (peripherals) peripherals.Remove(peripheral);
        }

        public static void Clear()
        {
            lock (peripherals) peripherals.Clear();
            ScanError = null;
        }

        internal static bool InRange(SimulatedPeripheral peripheral)
        {
            lock (peripherals) return peripherals.Contains(peripheral);
        }

        internal static List<SimulatedPeripheral> Offering(Guid serviceUuid)
        {
            lock (peripherals) return peripherals.Where(p => p.ServiceUuid == serviceUuid).ToList();
        }

        internal static SimulatedPeripheral ById(string id)
        {
            lock (peripherals) return peripherals.FirstOrDefault(p => p.Id == id);
        }
    }
}
