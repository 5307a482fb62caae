/*
 * Tests BLEConnection against simulated Bluetooth LE peripherals. Every test starts and ends with
 * an empty simulator and a disconnected connection. A registered meter answers each written frame
 * through a delegate. Connected registers one meter under a lower-case MAC, searches, connects by
 * the upper-case MAC, and makes the meter answer every frame with the given chunks. The facts
 * cover searching, the connect and disconnect lifecycle, reassembly and checking of received
 * frames, receive buffer sizes, and routing of event frames to events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using TeldaLor.BLE_PcLink.Connection;
using TeldaLor.BLE_PcLink.Exceptions;
using Windows.Devices.Bluetooth;
using Xunit;

public class BLEConnectionTests : IDisposable
{
    static readonly Guid Service = new Guid("00001523-1212-efde-1523-785feabcd123");
    static readonly Guid Bus = new Guid("00001524-1212-efde-1523-785feabcd123");
    static readonly byte[] Command = { 0x51, 0x24, 0x00, 0x00, 0x00, 0x00, 0xA3, 0x18 };
    readonly BLEConnection connection = new BLEConnection();

    public BLEConnectionTests()
    {
        BluetoothLESimulator.Clear();
    }

    public void Dispose()
    {
        // Disconnecting here ends the reader threads even when an assertion failed partway.
        connection.DisconnectMeter();
        BluetoothLESimulator.Clear();
    }

    /// <summary>A meter reply to a command: byte 1 set to cmd, 0xA5, checksum (+ fix).</summary>
    static byte[] Reply(byte cmd, byte data3 = 0, int fix = 0)
    {
        byte[] reply = { 0x51, cmd, 0x01, data3, 0x03, 0x04, 0xA5, 0 };
        // The checksum is the low byte of the sum of the first seven bytes: for Reply(0x24),
        // 0x51+0x24+0x01+0x00+0x03+0x04+0xA5 = 290, and 290 - 256 = 34 = 0x22. A fix of 1 gives
        // 0x23, a wrong checksum.
        reply[7] = (byte)(reply.Take(7).Sum(b => b) + fix);
        return reply;
    }

    static SimulatedPeripheral Meter(string mac, Func<byte[], IEnumerable<byte[]>> answer)
    {
        SimulatedPeripheral meter = new SimulatedPeripheral("Meter " + mac, mac, Service, Bus, answer);
        BluetoothLESimulator.Add(meter);
        return meter;
    }

    SimulatedPeripheral Connected(params byte[][] chunks)
    {
        // The meter is registered under a lower-case MAC but connected by an upper-case one;
        // connecting works only because the search reports MACs in upper case.
        SimulatedPeripheral meter = Meter("6c791900001c", frame => chunks);
        connection.Find_BLE_Devices();
        Assert.True(connection.ConnectMeter("6C791900001C"));
        return meter;
    }

    [Fact]
    public void FindGivesUpperCaseMacsAndNames()
    {
        Assert.Empty(connection.Find_BLE_Devices());
        Meter("6c791900001c", f => null);
        Meter("a0b1c2d3e4f5", f => null);
        List<BLEConnection.BLE_devices> found = connection.Find_BLE_Devices();
        Assert.Equal(new[] { "6C791900001C Meter 6c791900001c", "A0B1C2D3E4F5 Meter a0b1c2d3e4f5" },
            found.Select(d => d.MAC + " " + d.deviceName));
    }

    [Fact]
    public async Task FailedSearchTimesOut()
    {
        BluetoothLESimulator.ScanError = new InvalidOperationException("Bluetooth service stopped");
        connection.TimeoutForFindDevices = 200;
        Task search = Task.Run(() => connection.Find_BLE_Devices());
        // The search must end within five seconds even though scanning throws, and it must end
        // with TimeoutException after the 200 ms limit.
        Assert.Same(search, await Task.WhenAny(search, Task.Delay(5000)));
        await Assert.ThrowsAsync<TimeoutException>(() => search);
    }

    [Fact]
    public void ConnectFoundMacStartsReadersAndDisconnectEndsThem()
    {
        Connected();
        // Reads the private reader-thread fields by reflection, so renaming them breaks this test.
        Thread[] readers = new[] { "tRowData", "tAnalyzing_data" }.Select(name =>
            (Thread)typeof(BLEConnection).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(connection)).ToArray();
        Assert.True(connection.isConnect && readers.All(t => t.IsAlive));
        connection.DisconnectMeter();
        Assert.True(readers.All(t => t.Join(1000)));
        // After disconnecting, Send throws a plain Exception and connecting to an unknown MAC
        // answers false.
        Assert.Throws<Exception>(() => connection.Send(Command));
        Assert.False(connection.ConnectMeter("000000000000"));
        Assert.False(connection.isConnect);
    }

    [Fact]
    public void SendThenReceiveGivesReply()
    {
        Connected(Reply(0x24));
        connection.Send(Command);
        Assert.Equal(Reply(0x24), connection.Receive(8));
    }

    [Fact]
    public void FrameSplitOverNotificationsIsJoined()
    {
        byte[] reply = Reply(0x24);
        // One 8-byte frame arrives as 2, 5 and 1 bytes in three notifications.
        Connected(reply.Take(2).ToArray(), reply.Skip(2).Take(5).ToArray(), reply.Skip(7).ToArray());
        connection.Send(Command);
        Assert.Equal(reply, connection.Receive(8));
    }

    [Fact]
    public void FrameWithWrongChecksumNeverArrives()
    {
        Connected(Reply(0x24, 0, 1));
        connection.Send(Command);
        // A frame whose checksum is off by one is dropped, so Receive times out after 300 ms.
        Assert.Throws<TimeoutException>(() => connection.Receive(8, 300));
    }

    [Fact]
    public void F2FrameSizesItsBufferFromByte3()
    {
        // Byte 3 of 10 makes Receive return 16 bytes even though only 4 were asked for, with the
        // frame in the first 8.
        Connected(Reply(0xF2, 10));
        connection.Send(Command);
        byte[] got = connection.Receive(4);
        Assert.Equal(16, got.Length);
        Assert.Equal(Reply(0xF2, 10), got.Take(8));
    }

    [Fact]
    public void FrameLongerThanBufferThrows()
    {
        Connected(Reply(0x24));
        connection.Send(Command);
        // An 8-byte frame does not fit a 7-byte request.
        Assert.Throws<ReceiveDataLengthException>(() => connection.Receive(7));
    }

    [Theory]
    [InlineData(0x60)]
    [InlineData(0x61)]
    [InlineData(0x64)]
    public void EventFramesGoToTheirEvents(byte cmd)
    {
        var got = new List<string>();
        connection.rtEvent_IRWave += f => got.Add("IRWave " + f[1]);
        connection.rtEvent2 += f => got.Add("Event2 " + f[1]);
        connection.rtEvent_RWave += f => got.Add("RWave " + f[1]);
        Connected(Reply(cmd));
        connection.Send(Command);
        // Event frames never reach Receive; each one goes to exactly one event: 0x60 to IRWave,
        // 0x61 to Event2 and 0x64 to RWave.
        Assert.Throws<TimeoutException>(() => connection.Receive(8, 300));
        string expected = cmd == 0x60 ? "IRWave" : cmd == 0x61 ? "Event2" : "RWave";
        Assert.Equal(new[] { expected + " " + cmd }, got);
    }

    [Fact]
    public void SendWithoutConnectionOrToRemovedMeterThrows()
    {
        Assert.Throws<Exception>(() => connection.Send(Command));
        // After the meter leaves the simulator, writes report Unreachable and Send throws.
        BluetoothLESimulator.Remove(Connected(Reply(0x24)));
        Assert.Throws<Exception>(() => connection.Send(Command));
    }

    [Fact]
    public void BluetoothIsOpenAnswersFromAdapters()
    {
        // The expected value comes from the same adapter list, so the test holds whether or not a
        // Bluetooth adapter is present.
        bool expected = NetworkInterface.GetAllNetworkInterfaces().Any(a => a.Description.ToLower().Contains("bluetooth"));
        Assert.Equal(expected, new BLEPublicFunction().BluetoothIsOpen());
    }
}
