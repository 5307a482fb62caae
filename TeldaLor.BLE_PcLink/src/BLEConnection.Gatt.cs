/*
 * Connects the Bluetooth LE meter through the Windows GATT API and disconnects it again.
 * ConnectBLE turns a MAC into a device id using the earlier search results in Device_List. It then
 * opens the service, takes the first bus characteristic, and hooks RXCharacteristic_ValueChanged
 * once notifications are on. The outcome reaches other code in two ways: conn_FLAG, and one
 * BLE_struct appended under ble_struct2DLL_Lock. disconnectBLE undoes the hook and the service and
 * sets conn_FLAG back to none.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Windows.Devices.Bluetooth.GenericAttributeProfile;

namespace TeldaLor.BLE_PcLink.Connection
{
    public partial class BLEConnection
    {
        /// <summary>
        /// Opens the meter found by MAC in Device_List, turns on notifications of its bus
        /// characteristic and queues exactly one connect result into ble_struct2DLL.
        /// </summary>
        private async Task ConnectBLE(string MAC)
        {
            BLE_struct ret = new BLE_struct();
            try
            {
                selectedUID = string.Empty;
                // Loops over an array copy of Device_List, so changes to the list during the loop
                // cannot break the enumeration. MACs are compared exactly and case-sensitively,
                // and the first match wins.
                foreach (BLE_devices device in Device_List.ToArray())
                {
                    if (device.MAC == MAC)
                    {
                        selectedUID = device.UID;
                        break;
                    }
                }
                MeterService = null;
                // When no device matched, the lookup is skipped and MeterService stays null, which
                // is reported as Connect_BLE_FAIL_Device_miss.
                if (selectedUID != string.Empty)
                    MeterService = await GattDeviceService.FromIdAsync(selectedUID);

                if (MeterService == null)
                {
                    ret.CMD = BLE_Result.Connect_BLE_FAIL_Device_miss;
                }
                else
                {
                    IReadOnlyList<GattCharacteristic> characteristics = MeterService.GetCharacteristics(Teldalor_bus_UUID);
                    if (characteristics.Count == 0)
                    {
                        ret.CMD = BLE_Result.Connect_BLE_FAIL;
                    }
                    else
                    {
                        busCharacteristic = characteristics[0];
                        GattCommunicationStatus status = GattCommunicationStatus.Unreachable;
                        // Tries at most itry times and stops at the first Success; if itry is 0 or
                        // less, status stays Unreachable and the result is
                        // Connect_BLE_FAIL_Set_notifications.
                        for (int i = 0; i < itry && status != GattCommunicationStatus.Success; i++)
                        {
                            status = await busCharacteristic.WriteClientCharacteristicConfigurationDescriptorAsync(GattClientCharacteristicConfigurationDescriptorValue.Notify);
                        }
                        if (status == GattCommunicationStatus.Success)
                        {
                            // The handler is attached only after notifications are confirmed on.
                            busCharacteristic.ValueChanged += RXCharacteristic_ValueChanged;
                            ret.CMD = BLE_Result.Connect_BLE_OK;
                        }
                        else
                            ret.CMD = BLE_Result.Connect_BLE_FAIL_Set_notifications;
                    }
                }
            }
            catch (Exception)
            {
                // Any exception, including one from FromIdAsync, ends as Connect_BLE_Exception;
                // the fields set before the throw keep their values.
                ret.CMD = BLE_Result.Connect_BLE_Exception;
            }
            // conn_FLAG is set before the result is queued.
            conn_FLAG = ret.CMD == BLE_Result.Connect_BLE_OK ? ConnectBLE_FLAG.success : ConnectBLE_FLAG.fail;
            lock (ble_struct2DLL_Lock)
            {
                ble_struct2DLL.Add(ret);
            }
        }

        /// <summary>Unhooks the notifications and releases the characteristic and the service.</summary>
        private void disconnectBLE()
        {
            if (busCharacteristic != null)
            {
                // The handler is detached before the reference is dropped, so later notifications
                // no longer reach RXCharacteristic_ValueChanged.
                busCharacteristic.ValueChanged -= RXCharacteristic_ValueChanged;
                busCharacteristic = null;
            }
            if (MeterService != null)
            {
                MeterService.Dispose();
                MeterService = null;
            }
            // Each step checks for null, so calling this with nothing connected only resets
            // conn_FLAG.
            conn_FLAG = ConnectBLE_FLAG.none;
        }
    }
}
