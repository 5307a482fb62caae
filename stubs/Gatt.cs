// Stand-in for the Windows Bluetooth LE API (Windows.Devices.Bluetooth.GenericAttributeProfile):
// a simulated peripheral's service and characteristic. A write hands the frame to the peripheral
// and, while notifications are on, raises ValueChanged once for each chunk it answers with.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Windows.Devices.Bluetooth;
using Windows.Foundation;
using Windows.Storage.Streams;

namespace Windows.Devices.Bluetooth.GenericAttributeProfile
{
    public enum GattCommunicationStatus { Success, Unreachable }

    public enum GattWriteOption { WriteWithResponse, WriteWithoutResponse }

    public enum GattClientCharacteristicConfigurationDescriptorValue { None, Notify, Indicate }

    public sealed class GattDeviceService : IDisposable
    {
        private readonly SimulatedPeripheral peripheral;
        private readonly GattCharacteristic characteristic;

        private GattDeviceService(SimulatedPeripheral peripheral)
        {
            this.peripheral = peripheral;
            characteristic = new GattCharacteristic(peripheral);
        }

        public static string GetDeviceSelectorFromUuid(Guid serviceUuid)
        {
            return "System.DeviceInterface.Bluetooth.ServiceGuid:=\"{" + serviceUuid + "}\"";
        }

        /// <summary>The service of the peripheral with that device id, or null when none is in range.</summary>
        public static Task<GattDeviceService> FromIdAsync(string deviceId)
        {
            SimulatedPeripheral peripheral = BluetoothLESimulator.ById(deviceId);
            return Task.FromResult(peripheral == null ? null : new GattDeviceService(peripheral));
        }

        public IReadOnlyList<GattCharacteristic> GetCharacteristics(Guid characteristicUuid)
        {
            return characteristicUuid == peripheral.CharacteristicUuid ? new[] { characteristic } : new GattCharacteristic[0];
        }

        /// <summary>
        /// Dispose does nothing in this stub, while the real GattDeviceService releases its
        /// connection to the device.
        /// </summary>
        public void Dispose() { }
    }

    public sealed class GattCharacteristic
    {
        private readonly SimulatedPeripheral peripheral;
        private bool notifying;

        internal GattCharacteristic(SimulatedPeripheral peripheral)
        {
            this.peripheral = peripheral;
        }

        public event TypedEventHandler<GattCharacteristic, GattValueChangedEventArgs> ValueChanged;

        public Task<GattCommunicationStatus> WriteClientCharacteristicConfigurationDescriptorAsync(GattClientCharacteristicConfigurationDescriptorValue clientCharacteristicConfigurationDescriptorValue)
        {
            if (!BluetoothLESimulator.InRange(peripheral))
                return Task.FromResult(GattCommunicationStatus.Unreachable);
            notifying = clientCharacteristicConfigurationDescriptorValue == GattClientCharacteristicConfigurationDescriptorValue.Notify;
            return Task.FromResult(GattCommunicationStatus.Success);
        }

        /// <summary>
        /// This stub ignores writeOption and raises ValueChanged synchronously on the caller's
        /// thread before the write completes; the real API raises notifications asynchronously as
        /// the device sends them.
        /// </summary>
        public Task<GattCommunicationStatus> WriteValueAsync(IBuffer value, GattWriteOption writeOption)
        {
            if (!BluetoothLESimulator.InRange(peripheral))
                return Task.FromResult(GattCommunicationStatus.Unreachable);
            IEnumerable<byte[]> chunks = peripheral.Answer(((ByteBuffer)value).Data) ?? new byte[0][];
            foreach (byte[] chunk in chunks)
            {
                TypedEventHandler<GattCharacteristic, GattValueChangedEventArgs> handler = ValueChanged;
                if (notifying && handler != null)
                    handler(this, new GattValueChangedEventArgs(new ByteBuffer(chunk)));
            }
            return Task.FromResult(GattCommunicationStatus.Success);
        }
    }

    public sealed class GattValueChangedEventArgs
    {
        internal GattValueChangedEventArgs(IBuffer characteristicValue)
        {
            CharacteristicValue = characteristicValue;
        }

        public IBuffer CharacteristicValue { get; }
    }
}
