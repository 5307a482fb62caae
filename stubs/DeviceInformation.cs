// Stand-in for the Windows Bluetooth LE API (Windows.Devices.Enumeration): lists the simulated
// peripherals that offer the service a selector names.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Windows.Devices.Bluetooth;

namespace Windows.Devices.Enumeration
{
    public sealed class DeviceInformation
    {
        internal DeviceInformation(string id, string name)
        {
            Id = id;
            Name = name;
        }

        public string Id { get; }
        public string Name { get; }

        /// <summary>The peripherals offering the service whose UUID the selector ends with; a failed
        /// task while BluetoothLESimulator.ScanError is set.</summary>
        public static Task<DeviceInformationCollection> FindAllAsync(string aqsFilter)
        {
            if (BluetoothLESimulator.ScanError != null)
                return Task.FromException<DeviceInformationCollection>(BluetoothLESimulator.ScanError);
            Guid service = Guid.Parse(aqsFilter.Substring(aqsFilter.LastIndexOf('{')).TrimEnd('"'));
            return Task.FromResult(new DeviceInformationCollection(
                BluetoothLESimulator.Offering(service).Select(p => new DeviceInformation(p.Id, p.Name)).ToList()));
        }
    }

    public sealed class DeviceInformationCollection : ReadOnlyCollection<DeviceInformation>
    {
        internal DeviceInformationCollection(IList<DeviceInformation> list) : base(list) { }
    }
}
