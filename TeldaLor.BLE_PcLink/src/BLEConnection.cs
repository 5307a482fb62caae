/*
 * Links a PC to a meter over Bluetooth LE: it finds devices that expose the meter's GATT service,
 * connects, writes commands and collects replies. The scan, connect and send methods start their
 * work on the thread pool with Task.Run. Find_BLE_Devices, ConnectMeter and Send then poll
 * ble_struct2DLL, where that work posts BLE_struct result entries under ble_struct2DLL_Lock.
 * Incoming notification bytes go from RXCharacteristic_ValueChanged into qrowData and are cut into
 * checksummed packets by the Data_Check thread. The Analyzing_data thread then hands each packet
 * either to the internal events or to ble_struct2DLL_Teldalor for Receive. Those two threads start
 * only after ConnectMeter succeeds, and DisconnectMeter stops them by clearing bRun.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;

using TeldaLor.BLE_PcLink.Meter;
using TeldaLor.BLE_PcLink.Exceptions;

using Windows.Devices.Enumeration;
using Windows.Devices.Bluetooth;
using Windows.Devices.Bluetooth.GenericAttributeProfile;
using Windows.Storage.Streams;


namespace TeldaLor.BLE_PcLink.Connection
{
    public partial class BLEConnection : AbstractConnection
    {
        /// <summary>
        /// Worker threads created on each successful ConnectMeter: this one cuts raw notification
        /// chunks into packets (Data_Check), the next one routes finished packets (Analyzing_data).
        /// Both are background threads and end when bRun goes false.
        /// </summary>
        Thread tRowData;
        Thread tAnalyzing_data;

        /// <summary>
        /// Set true only after ConnectMeter has started both worker threads; cleared at the start
        /// of every connect attempt.
        /// </summary>
        internal bool isConnect = false;
        /// <summary>
        /// Both timeouts are in milliseconds and are compared against DateTime.Now differences in
        /// the polling loops.
        /// </summary>
        private int timeoutForFindDevices = 5000;
        private int timeoutForConnectDevices = 5000;
        public int TimeoutForConnectDevices { get { return timeoutForConnectDevices; } set { timeoutForConnectDevices = value; } }
        public int TimeoutForFindDevices { get { return timeoutForFindDevices; } set { timeoutForFindDevices = value; } }

        /// <summary>
        /// Static, so one lock is shared by every BLEConnection instance even though each instance
        /// has its own ble_struct2DLL.
        /// </summary>
        private static object ble_struct2DLL_Lock = new object();
        /// <summary>
        /// Rebuilt by getDeviceList on each scan; unlike the list Find_BLE_Devices returns, it also
        /// keeps devices whose MAC came out empty.
        /// </summary>
        private List<BLE_devices> Device_List = new List<BLE_devices>();
        /// <summary>
        /// Result queue between the background tasks and the blocking public methods; entries are
        /// always taken from index 0, so it acts as first-in first-out.
        /// </summary>
        private List<BLE_struct> ble_struct2DLL = new List<BLE_struct>();
        /// <summary>
        /// find_flag and update_flag tell Find_BLE_Devices and UpdateBLEDevices, respectively, that
        /// getDeviceList has posted all its entries.
        /// </summary>
        private bool find_flag = false;
        private bool update_flag = false;
        private string selectedUID = string.Empty;

        #region Find BLE Devices

        /// <summary>
        /// Returns the discovered devices that have a non-empty MAC. Queued results are discarded
        /// first, so only this scan's entries are read. When no device is found, the scan posts one
        /// entry with an empty MAC, which is skipped, so the result is an empty list rather than a
        /// timeout. Throws TimeoutException if the scan has not finished within
        /// TimeoutForFindDevices.
        /// </summary>
        public List<BLE_devices> Find_BLE_Devices()
        {
            lock (ble_struct2DLL_Lock)
            {
                ble_struct2DLL.Clear();
            }
            List<BLE_devices> tmpBLE_devices = new List<BLE_devices>();
            try
            {
                // Cleared here, not only in getDeviceList, so a flag left from an earlier search
                // is not taken for this one's.
                find_flag = false;
                // The scan runs on the thread pool; the loop below polls for its result instead of
                // awaiting it.
                Task.Run(() => getDeviceList(true));

                DateTime start = DateTime.Now;
                while (true)
                {
                    // This waits for getDeviceList to finish before draining, so the list is
                    // returned only when all entries are present. A scan that fails or never
                    // finishes runs into the timeout below.
                    if (find_flag == false && (DateTime.Now - start).TotalMilliseconds <= TimeoutForFindDevices)
                    {
                        System.Threading.Thread.Sleep(1);
                        continue;
                    }
                    lock (ble_struct2DLL_Lock)
                    {
                        // Entries are drained one per loop turn, with a 1 ms sleep between turns,
                        // and the list is returned as soon as the queue is empty.
                        if (find_flag && ble_struct2DLL.Count > 0)
                        {
                            BLE_struct tmpStruct = ble_struct2DLL[0];
                            if (tmpStruct.CMD == BLE_Result.Get_BLE_DEVICES_LIST)
                            {
                                // Skips the placeholder entry for an empty scan and devices whose
                                // Id gave no 12-character MAC.
                                if (tmpStruct.device.MAC != string.Empty)
                                {
                                    BLE_devices tmpBLE = new BLE_devices();
                                    tmpBLE.MAC = tmpStruct.device.MAC;
                                    tmpBLE.deviceName = tmpStruct.device.deviceName;
                                    tmpBLE_devices.Add(tmpBLE);
                                }

                            }
                            ble_struct2DLL.RemoveAt(0);

                            if (ble_struct2DLL.Count <= 0)
                            {
                                return tmpBLE_devices;
                            }
                        }
                    }

                    // Reached once the deadline has passed without the queue being drained;
                    // clearing it discards whatever this scan had already posted.
                    if ((DateTime.Now - start).TotalMilliseconds > TimeoutForFindDevices)
                    {
                        lock (ble_struct2DLL_Lock)
                        {
                            ble_struct2DLL.Clear();
                        }
                        throw (new System.TimeoutException("timeout happen / process time(millisec) : " + (DateTime.Now - start).TotalMilliseconds));
                    }

                    System.Threading.Thread.Sleep(1);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Rebuilds Device_List only and returns nothing to the caller. It waits with no timeout
        /// until the scan sets update_flag, so a scan that never completes blocks here.
        /// </summary>
        public bool UpdateBLEDevices()
        {
            // Cleared before the task starts, so the loop below cannot see the flag left by a
            // previous update.
            update_flag = false;
            Device_List.Clear();

            Task.Run(() => getDeviceList(false));

            while (!update_flag)
            {
                System.Threading.Thread.Sleep(1);
            }
            return true;
        }

        /// <summary>
        /// Service UUID passed to GattDeviceService.GetDeviceSelectorFromUuid, so the scan returns
        /// only devices exposing this GATT service.
        /// </summary>
        private Guid Teldalor_device_UUID = new Guid("00001523-1212-efde-1523-785feabcd123");
        private Guid Teldalor_bus_UUID = new Guid("00001524-1212-efde-1523-785feabcd123");

        /// <summary>
        /// Characteristic that SendCMD writes to; while it is null, every Send fails through a
        /// Send_teldalorBus_Null entry.
        /// </summary>
        private GattCharacteristic busCharacteristic = null;

        private int itry = 5;

        /// <summary>
        /// Posts one Get_BLE_DEVICES_LIST entry per device found, or a single entry with an empty
        /// MAC when none are found. It then sets find_flag when bFind is true and update_flag
        /// otherwise. If FindAllAsync throws, the task faults and neither flag is set, so
        /// Find_BLE_Devices times out and UpdateBLEDevices keeps waiting.
        /// </summary>
        private async Task getDeviceList(bool bFind)
        {
            #region device list
            if (bFind)
                find_flag = false;
            else
                update_flag = false;
            var tDevices = await DeviceInformation.FindAllAsync(GattDeviceService.GetDeviceSelectorFromUuid(Teldalor_device_UUID));
            Device_List.Clear();

            if (tDevices.Count == 0)
            {
                BLE_struct ret = new BLE_struct();
                ret.CMD = BLE_Result.Get_BLE_DEVICES_LIST;
                ret.device.MAC = string.Empty;
                lock (ble_struct2DLL_Lock)
                {
                    ble_struct2DLL.Add(ret);
                }
            }
            else
            {
                for (int i = 0; i < tDevices.Count; i++)
                {
                    BLE_struct ret = new BLE_struct();
                    ret.CMD = BLE_Result.Get_BLE_DEVICES_LIST;
                    ret.device.deviceName = tDevices[i].Name;
                    ret.device.UID = tDevices[i].Id;
                    // The MAC is cut out of the device Id string, not read from a Bluetooth
                    // address property, and is upper-cased for the caller.
                    ret.device.MAC = find_MAC_Address(ret.device.UID).ToUpper();
                    lock (ble_struct2DLL_Lock)
                    {
                        ble_struct2DLL.Add(ret);
                    }
                    Device_List.Add(ret.device);
                }
            }
            #endregion
            if (bFind)
                find_flag = true;
            else
                update_flag = true;
        }

        /// <summary>
        /// Returns the first 12-character segment that lies between an underscore and the next '#'
        /// in UID, or an empty string if there is none. For X#Dev_0123456789ab#Y_12#Z, the first
        /// '#' has no underscore before it, the second yields 0123456789ab and the third yields 12,
        /// so 0123456789ab is returned.
        /// </summary>
        private string find_MAC_Address(string UID)
        {
            string ret = string.Empty;
            List<string> MAC_List = new List<string>();

            while (true)
            {
                int x = UID.IndexOf("#");
                if (x == -1)
                {
                    break;
                }
                // LastIndexOf searches backward from the '#', so y is the nearest underscore
                // before it in the remaining text.
                int y = UID.LastIndexOf('_', x);
                if ((x != -1) && (y != -1))
                    MAC_List.Add(UID.Substring(y + 1, x - y - 1));
                // Keeps only the text after this '#', so the next pass finds the following '#'.
                UID = UID.Substring(x + 1);
            }
            foreach (string tmp in MAC_List)
            {
                if (tmp.Length == 12)
                {
                    ret = tmp;
                    break;
                }
            }
            return ret;
        }

        #endregion

        /// <summary> Connect BLE </summary>
        /// <param name="MAC">specific device MAC address</param>
        public override bool ConnectMeter(string MAC)
        {
            // Returns true once a Connect_BLE_OK entry arrives and both worker threads are
            // running, and false after disconnecting on any Connect_BLE_FAIL kind. A
            // Connect_BLE_Exception entry or the timeoutForConnectDevices deadline throws
            // TimeoutException, and the catch below disconnects before rethrowing. Entries of any
            // other kind found in the queue are discarded.
            isConnect = false;
            try
            {
                DateTime start = DateTime.Now;

                // ConnectBLE runs on the thread pool; its outcome is read back from ble_struct2DLL
                // in the loop below.
                Task.Run(() => ConnectBLE(MAC));

                while (true)
                {
                    lock (ble_struct2DLL_Lock)
                    {
                        while (ble_struct2DLL.Count > 0)
                        {
                            BLE_struct tmpStruct = ble_struct2DLL[0];
                            ble_struct2DLL.RemoveAt(0);
                            if (tmpStruct.CMD == BLE_Result.Connect_BLE_OK)
                            {
                                tRowData = new Thread(new ParameterizedThreadStart(Data_Check));
                                tRowData.IsBackground = true;
                                tAnalyzing_data = new Thread(new ParameterizedThreadStart(Analyzing_data));
                                tAnalyzing_data.IsBackground = true;
                                // bRun must be true before the threads start, because each worker
                                // loop exits as soon as it reads it as false.
                                bRun = true;
                                tRowData.Start();
                                tAnalyzing_data.Start();
                                isConnect = true;
                                return true;
                            }
                            else if ((tmpStruct.CMD == BLE_Result.Connect_BLE_FAIL)
                                || (tmpStruct.CMD == BLE_Result.Connect_BLE_FAIL_Device_miss)
                                || (tmpStruct.CMD == BLE_Result.Connect_BLE_FAIL_Set_notifications))
                            {
                                DisconnectMeter();
                                return false;
                            }
                            else if (tmpStruct.CMD == BLE_Result.Connect_BLE_Exception)
                            {
                                throw (new System.TimeoutException("Connect BLE Exception."));
                            }
                        }
                    }

                    if ((DateTime.Now - start).TotalMilliseconds > timeoutForConnectDevices)
                    {
                        throw (new System.TimeoutException("timeout happen / process time(millisec) : " + (DateTime.Now - start).TotalMilliseconds));
                    }

                    System.Threading.Thread.Sleep(1);
                }
            }
            catch (Exception ex)
            {
                DisconnectMeter();
                throw ex;
            }
        }

        /// <summary> Disconnect BLE </summary>
        public override void DisconnectMeter()
        {
            // Clearing bRun makes both worker loops exit after their current turn and empty their
            // queues; the threads are not joined, so they may still be running when this returns.
            bRun = false;

            disconnectBLE();

            GC.Collect(); //回收暫時未釋放資源
        }

        /// <summary>Send data to specified device
        /// </summary>
        /// <param name="txCmd">tx command</param>
        public override void Send(byte[] txCmd)
        {
            // Clears qrowData, writes txCmd on a pool task, then polls ble_struct2DLL without
            // sleeping and without a deadline until a Send_teldalorBus_* entry or a Connect_BLE
            // failure entry arrives; entries of other kinds are dropped. Every failure, including
            // those thrown inside the loop, leaves as the generic exception from the catch below.
            try
            {
                lock (qrowData_Lock)
                {
                    // Drops raw notification chunks not yet cut into packets; bytes already held
                    // in BeforeData, qrcvdata or ble_struct2DLL_Teldalor are left as they are.
                    qrowData.Clear();
                }

                Task.Run(() => SendCMD(txCmd));

                while (true)
                {
                    lock (ble_struct2DLL_Lock)
                    {
                        if (ble_struct2DLL.Count > 0)
                        {
                            BLE_struct tmpStruct = ble_struct2DLL[0];
                            ble_struct2DLL.RemoveAt(0);
                            if (tmpStruct.CMD == BLE_Result.Send_teldalorBus_OK)
                            {
                                return; // return OK
                            }
                            else if (tmpStruct.CMD == BLE_Result.Send_teldalorBus_FAIL)
                            {
                                throw new Exception("call Send(...) method fail");
                            }
                            else if (tmpStruct.CMD == BLE_Result.Send_teldalorBus_Exception)
                            {
                                throw new Exception("call Send(...) method fail");
                            }
                            else if (tmpStruct.CMD == BLE_Result.Send_teldalorBus_Null)
                                throw new Exception("call Send(...) method Exception.");
                            else if ((tmpStruct.CMD == BLE_Result.Connect_BLE_FAIL) ||
                                (tmpStruct.CMD == BLE_Result.Connect_BLE_FAIL_Device_miss) ||
                                (tmpStruct.CMD == BLE_Result.Connect_BLE_FAIL_Set_notifications) ||
                                (tmpStruct.CMD == BLE_Result.Connect_BLE_Exception))
                                throw new Exception("call Send(...) method Exception!");
                        }
                    }
                }
            }
            catch
            {
                throw new Exception("call Send(...) method Exception");
            }
        }

        /// <summary>Receive data in specified device
        ///     1. Blocking call
        ///     2. Invokes thread sleep, custom should used on UI thread env.
        /// </summary>
        /// <returns>data in byte arrays</returns>
        public override byte[] Receive(int rxCmdLength)
        {
            // Uses RxTimeoutInMs as the deadline.
            return Receive(rxCmdLength, RxTimeoutInMs);
        }

        /// <summary>
        /// Waits for the next reply packet that Analyzing_data queued in ble_struct2DLL_Teldalor
        /// and copies it into a buffer of rxCmdLength bytes. A shorter packet leaves trailing
        /// zeros, and a longer one throws ReceiveDataLengthException. On timeout, both
        /// ble_struct2DLL_Teldalor and ble_struct2DLL are emptied before TimeoutException is
        /// thrown.
        /// </summary>
        public override byte[] Receive(int rxCmdLength, int rxTimeoutInMS)
        {
            byte[] tData = new byte[rxCmdLength];
            DateTime start = DateTime.Now;
            while (true)
            {
                lock (ble_TeldalorBus_Lock)
                {
                    if (ble_struct2DLL_Teldalor.Count > 0)
                    {
                        BLE_struct tmpStruct = ble_struct2DLL_Teldalor[0];
                        ble_struct2DLL_Teldalor.RemoveAt(0);
                        if (tmpStruct.CMD == BLE_Result.Receive_teldalorBus)
                        {
                            // A packet starting with Pack_Head followed by 0xF2 sets its own
                            // length: its fourth byte plus 6. A fourth byte of 10 gives a 16-byte
                            // buffer, and rxCmdLength is ignored.
                            if(tmpStruct.teldalor.Data[0] == Pack_Head && tmpStruct.teldalor.Data[1] == 0xf2)
                            {
                                tData = new byte[tmpStruct.teldalor.Data[3] + 6];
                            }
                            if (tData.Length >= tmpStruct.teldalor.Data.Length)
                            {
                                Array.Copy(tmpStruct.teldalor.Data, tData, tmpStruct.teldalor.Data.Length);
                            }
                            else
                                throw new ReceiveDataLengthException();
                            break;
                        }
                    }
                }

                if ((DateTime.Now - start).TotalMilliseconds > rxTimeoutInMS)
                {
                    lock (ble_TeldalorBus_Lock)
                    {
                        ble_struct2DLL_Teldalor.Clear();
                    }
                    lock (ble_struct2DLL_Lock)
                    {
                        ble_struct2DLL.Clear();
                    }
                    throw (new System.TimeoutException("timeout happen / process time(millisec) : " + (DateTime.Now - start).TotalMilliseconds));
                }

                System.Threading.Thread.Sleep(1);
            }
            return tData;
        }

        enum ConnectBLE_FLAG
        {
            success,
            fail,
            none,
        }
        ConnectBLE_FLAG conn_FLAG = ConnectBLE_FLAG.none;
        /// <summary>
        /// Guards ble_struct2DLL_Teldalor, which holds reply packets waiting for Receive.
        /// </summary>
        private static object ble_TeldalorBus_Lock = new object();
        private List<BLE_struct> ble_struct2DLL_Teldalor = new List<BLE_struct>();

        /// <summary>
        /// Run flag for both worker loops; ConnectMeter sets it before starting them and
        /// DisconnectMeter clears it.
        /// </summary>
        private bool bRun = false;
        private object qrowData_Lock = new object();
        /// <summary>
        /// Raw notification chunks in arrival order, filled by RXCharacteristic_ValueChanged and
        /// consumed by Data_Check.
        /// </summary>
        private Queue<byte[]> qrowData = new Queue<byte[]>();
        private object qrcvdata_Lock = new object();
        /// <summary>
        /// Complete packets cut by cutData, taken from index 0 by Analyzing_data.
        /// </summary>
        private List<byte[]> qrcvdata = new List<byte[]>();

        private GattDeviceService MeterService = null;

        /// <summary>
        /// cutData treats Pack_Head as a packet's first byte and MD2GW as the marker one byte
        /// before its last.
        /// </summary>
        private const byte Pack_Head = 0x51;
        private const byte GW2MD = 0xA3;
        private const byte MD2GW = 0xA5;

        /// <summary>
        /// Bytes received but not yet formed into a packet; they carry over between cutData calls,
        /// so a packet split across notifications can be joined.
        /// </summary>
        private List<byte> BeforeData = new List<byte>();

        /// <summary>
        /// Posts exactly one Send_teldalorBus_* entry to ble_struct2DLL on each path, which is what
        /// ends Send's polling loop.
        /// </summary>
        private async Task SendCMD(byte[] bData)
        {
            {
                BLE_struct ret = new BLE_struct();

                try
                {
                    if (busCharacteristic == null)
                    {
                        ret.CMD = BLE_Result.Send_teldalorBus_Null;
                        lock (ble_struct2DLL_Lock)
                        {
                            ble_struct2DLL.Add(ret);
                        }
                        return;
                    }

                    var writer = new DataWriter();
                    writer.WriteBytes(bData);

                    // The status WriteValueAsync returns decides between Send_teldalorBus_OK and
                    // Send_teldalorBus_FAIL; a write that throws is reported as Send_teldalorBus_Exception.
                    GattCommunicationStatus rtstatus = await busCharacteristic.WriteValueAsync(writer.DetachBuffer(), GattWriteOption.WriteWithResponse);

                    if (rtstatus == GattCommunicationStatus.Success)
                    {
                        ret.CMD = BLE_Result.Send_teldalorBus_OK;
                        lock (ble_struct2DLL_Lock)
                        {
                            ble_struct2DLL.Add(ret);
                        }
                    }
                    else {
                        ret.CMD = BLE_Result.Send_teldalorBus_FAIL;
                        lock (ble_struct2DLL_Lock)
                        {
                            ble_struct2DLL.Add(ret);
                        }
                    }
                }
                catch (Exception ex)
                {
                    ret.CMD = BLE_Result.Send_teldalorBus_Exception;
                    lock (ble_struct2DLL_Lock)
                    {
                        ble_struct2DLL.Add(ret);
                    }
                }
            }
        }

        /// <summary>
        /// Runs on the thread that raises the notification and only copies the bytes out and queues
        /// them, so parsing happens on Data_Check's thread. An exception while reading is swallowed
        /// and that chunk is lost.
        /// </summary>
        private void RXCharacteristic_ValueChanged(GattCharacteristic sender, GattValueChangedEventArgs args)
        {
            try
            {
                var data = args.CharacteristicValue;
                byte[] tData = new byte[data.Length];
                using (var reader = DataReader.FromBuffer(data))
                {
                    reader.ReadBytes(tData);
                }

                // qrowData_Lock is shared with Data_Check and Send, which dequeue from and clear
                // this queue.
                lock (qrowData_Lock)
                {
                    qrowData.Enqueue(tData);
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Moves chunks from qrowData into cutData one at a time. bWait skips the 1 ms sleep while
        /// chunks remain, so a backlog is drained without pauses. When bRun goes false the loop
        /// ends and leftover chunks are discarded.
        /// </summary>
        private void Data_Check(object obj)
        {
            int x = 0;
            bool bWait = false;
            while (bRun)
            {
                try
                {
                    if (bWait == false)
                        System.Threading.Thread.Sleep(1);
                }
                catch (Exception)
                { }

                lock (qrowData_Lock)
                {
                    x = qrowData.Count;
                }
                if (x > 0)
                {
                    bWait = true;
                    #region Data Check
                    lock (qrowData_Lock)
                    {
                        // Count is checked again because Send may have cleared the queue between
                        // the two locks; cutData runs while the lock is held.
                        if (qrowData.Count > 0)
                            cutData(qrowData.Dequeue());
                    }
                    #endregion
                }
                else
                {
                    bWait = false;
                }

            }
            lock (qrowData_Lock)
            {
                qrowData.Clear();
            }
        }

        /// <summary>
        /// Returns false only when MeterCmdUtil.IsDoLastByteCheckSumSuccess returns false; if that
        /// call throws, the packet counts as valid.
        /// </summary>
        private bool checkSum(byte[] aTemp)
        {
            try
            {
                if (!MeterCmdUtil.IsDoLastByteCheckSumSuccess(aTemp))
                    return false;
            }
            catch (Exception ex)
            { 

            }
            return true;
        }

        /// <summary>
        /// Appends DT to BeforeData, then repeatedly takes a packet that runs from a Pack_Head byte
        /// to one byte past an MD2GW byte and passes checkSum. Each match removes everything up to
        /// and including its last byte, so bytes before the header are dropped too. When no pair
        /// matches, the rest stays in BeforeData for the next chunk, and the cut packets are queued
        /// in order.
        /// </summary>
        private void cutData(byte[] DT)
        {
            if (DT == null)
            {
                return;
            }

            List<byte[]> cutPack = new List<byte[]>();
            for (int i = 0; i < DT.Length; i++)
            {
                BeforeData.Add(DT[i]);
                  
            }
            // Example: with BeforeData 00 51 10 A5 7C, the header is at 1 and the marker at 3.
            // Index 4 exists, so the candidate is 51 10 A5 7C (3 - 1 + 2 = 4 bytes). If it passes
            // checkSum, RemoveRange(0, 5) empties BeforeData, dropping the leading 00.
            while (BeforeData.Count > 0)
            {
                byte[] rcv = BeforeData.ToArray();

                List<int> HeaderPoints = new List<int>();
                for (int i = 0; i < rcv.Length; i++)
                {
                    if (rcv[i] == Pack_Head)
                        HeaderPoints.Add(i);
                }

                List<int> foundEnd = new List<int>();
                for (int i = 0; i < rcv.Length; i++)
                {
                    if (rcv[i] == MD2GW)
                        foundEnd.Add(i);
                }

                if ((HeaderPoints.Count > 0) && (foundEnd.Count > 0))
                {
                    bool bBreak = false;

                    // Headers are tried in ascending order and, for each, markers in ascending
                    // order, so the earliest header that yields a passing packet is used, with its
                    // nearest passing marker.
                    foreach (int head in HeaderPoints)
                    {
                        foreach (int end in foundEnd)
                        {
                            if (head < end)
                            {
                                // The byte after the marker must already have arrived; otherwise
                                // this marker is skipped and the data waits for more.
                                if (end + 1 < rcv.Length)
                                {
                                    byte[] tmpRcv = new byte[(end - head + 2)];
                                    Array.Copy(rcv, head, tmpRcv, 0, tmpRcv.Length);

                                    if (checkSum(tmpRcv) == true)
                                    {
                                        cutPack.Add(tmpRcv);

                                        BeforeData.RemoveRange(0, (end + 2));
                                        bBreak = true;
                                        break;
                                    }
                                }
                            }
                        }
                        if (bBreak)
                            break;
                    }

                    if (bBreak == false)
                        break;
                }
                else
                    break;
            }

            foreach (byte[] pp in cutPack)
            {
                Queue_data(pp);
            }
        }

        private void Queue_data(byte[] p)
        {
            lock (qrcvdata_Lock)
            {
                qrcvdata.Add(p);
            }
        }

        /// <summary>
        /// Analyzing rx data from engine which has queued by Data_Check
        /// </summary>
        private void Analyzing_data(object obj)
        {
            // bWait skips the sleep while packets are waiting; the sleep runs only on the turn
            // after one that found the list empty.
            bool bWait = false;
            while (bRun)
            {
                try
                {
                    if (bWait == false)
                        System.Threading.Thread.Sleep(1);
                }
                catch (Exception)
                { }

                // Any exception in this block, including one thrown by an event handler, is
                // swallowed and the loop goes on with the next packet.
                try
                {
                    // Count is read without qrcvdata_Lock. Only this thread removes items, so a
                    // nonzero count still holds once the lock is taken.
                    if (qrcvdata.Count > 0)
                    {
                        bWait = true;
                    }
                    else
                    {
                        bWait = false;
                        continue;
                    }

                    byte[] qData = null;
                    lock (qrcvdata_Lock)
                    {
                        qData = qrcvdata[0];
                        qrcvdata.RemoveAt(0);
                    }

                    if (qData == null)
                        continue;

                    // The packet's second byte picks the route: 0x61, 0x60 and 0x64 go to
                    // rtEvent2, rtEvent_IRWave and rtEvent_RWave, raised on this thread. Such a
                    // packet is dropped when no handler is attached. Every other packet is queued
                    // for Receive.
                    if (qData[1] == 0x61)
                    {
                        if (rtEvent2 != null)
                            rtEvent2(qData);
                    }
                    else if (qData[1] == 0x60)
                    {
                        if (rtEvent_IRWave != null)
                            rtEvent_IRWave(qData);
                    }
                    else if (qData[1] == 0x64)
                    {
                        if (rtEvent_RWave != null)
                            rtEvent_RWave(qData);
                    }
                    else
                    {
                        BLE_struct ret = new BLE_struct();
                        ret.CMD = BLE_Result.Receive_teldalorBus;
                        ret.teldalor.Data = qData;
                        lock (ble_TeldalorBus_Lock)
                        {
                            ble_struct2DLL_Teldalor.Add(ret);
                        }
                    }
                }
                catch (Exception ex)
                {
                }
            }
            // Packets still queued when bRun goes false are discarded.
            lock (qrcvdata_Lock)
            {
                qrcvdata.Clear();
            }
        }

        /// <summary>
        /// Handlers receive the whole cut packet, header and final byte included.
        /// </summary>
        internal delegate void returnEvent(byte[] tmp);

        internal event returnEvent rtEvent2;
        internal event returnEvent rtEvent_IRWave;
        internal event returnEvent rtEvent_RWave;

        /// <summary>
        /// MAC is the upper-cased 12-character segment found by find_MAC_Address, or empty; UID
        /// holds the DeviceInformation Id and is not visible outside the assembly.
        /// </summary>
        public struct BLE_devices
        {
            public string MAC; // ex. 6C791900001C
            public string deviceName; // ex. >96-14-25-1D-19-28 <
            internal string UID; // ex. \\?\BTHLE#Dev_6c791900001c#7&7c45fa5&0&BTHLE_LOCALMFG&008FF7#4A4F4166-22FE-46F3-8C95-515A8E637DE0
        }

        /// <summary>
        /// Kinds of BLE_struct entries; each polling method acts only on the kinds it expects and
        /// drops any other entry it takes from the queue.
        /// </summary>
        private enum BLE_Result { Get_BLE_DEVICES_LIST, Connect_BLE_OK, Connect_BLE_FAIL, Connect_BLE_FAIL_Device_miss, Connect_BLE_FAIL_Set_notifications, Connect_BLE_Exception, Send_teldalorBus_OK, Send_teldalorBus_FAIL, Send_teldalorBus_Exception, Receive_teldalorBus, Send_teldalorBus_Null};
        private struct BLE_TeldalorBus
        {
            public byte[] Data;
        }
        /// <summary>
        /// One queue entry: CMD says whether device (scan results) or teldalor (received packets)
        /// carries its data.
        /// </summary>
        private struct BLE_struct
        {
            public BLE_Result CMD;
            public BLE_devices device;
            public BLE_TeldalorBus teldalor;
        }

    }
}
