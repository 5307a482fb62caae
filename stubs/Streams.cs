// Stand-in for the Windows Bluetooth LE API (Windows.Storage.Streams): byte buffers to write and
// to read notifications from.
using System;
using System.Collections.Generic;

namespace Windows.Storage.Streams
{
    public interface IBuffer
    {
        uint Length { get; }
    }

    internal sealed class ByteBuffer : IBuffer
    {
        internal ByteBuffer(byte[] data)
        {
            Data = data;
        }

        internal byte[] Data { get; }
        public uint Length { get { return (uint)Data.Length; } }
    }

    public sealed class DataWriter
    {
        private readonly List<byte> bytes = new List<byte>();

        public void WriteBytes(byte[] value)
        {
            bytes.AddRange(value);
        }

        /// <summary>Hands over what was written and starts empty again.</summary>
        public IBuffer DetachBuffer()
        {
            IBuffer buffer = new ByteBuffer(bytes.ToArray());
            bytes.Clear();
            return buffer;
        }
    }

    public sealed class DataReader : IDisposable
    {
        private readonly byte[] data;
        private int position;

        private DataReader(byte[] data)
        {
            this.data = data;
        }

        public static DataReader FromBuffer(IBuffer buffer)
        {
            return new DataReader(((ByteBuffer)buffer).Data);
        }

        /// <summary>Fills value with the next bytes of the buffer.</summary>
        public void ReadBytes(byte[] value)
        {
            Array.Copy(data, position, value, 0, value.Length);
            position += value.Length;
        }

        public void Dispose() { }
    }
}
