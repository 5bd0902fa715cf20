/*
 * Stands in for a real device in tests. Byte chunks queued by AddReadData are handed out in order
 * by DataRead, split by maxBytes, and Open rewinds to the first chunk so the queue can be
 * replayed. Writes are discarded and report their full length, and the open, connected and
 * data-active properties are fixed at true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VelmeFen.DotNetLibrary;

namespace VelmeFen.DeviceIOLibrary
{
    public class MockDeviceIO : DeviceIO
    {
        private int _dataInactivityTimeout = 5000;
        /// <summary>
        /// Chunks are never removed on reading, which is what lets Open replay them.
        /// </summary>
        private List<byte[]> _mockReadData = new List<byte[]>();
        private DeviceIOTransport _transport;
        private int _readTimeout;
        /// <summary>
        /// Index of the chunk being read; _nextReadIndex is the byte offset within it.
        /// </summary>
        private int _nextReadData;
        private int _nextReadIndex;

        public override DeviceIOTransport Transport
        {
            get { return _transport; }
        }
        public override int ReadTimeout
        {
            get { return _readTimeout; }
            set { _readTimeout = value; }
        }
        public override int DataInactivityTimeout
        {
            get { return _dataInactivityTimeout; }
            set { _dataInactivityTimeout = value; }
        }
        public override bool IsDataActive
        {
            get { return true; }
        }

        public override bool IsOpen
        {
            get { return true; }
        }

        public override bool IsConnected
        {
            get { return true; }
        }

        //constructor
        public MockDeviceIO(string deviceName, DeviceIOTransport transport) : base(deviceName)
        {
            _transport = transport;
        }

        //adds byte data to an internal read queue
        public void AddReadData(byte[] data)
        {
            _mockReadData.Add(data);
        }

        //adds byte data to an internal read queue as a hex string
        public void AddReadData(string data)
        {
            // The string is parsed by ToByteArrayFromHex before being queued as one chunk.
            _mockReadData.Add(data.ToByteArrayFromHex());
        }

        public override void Remove() { }
        public override void Open(int readTimeout = -1, int writeTimeout = -1)
        {
            // Timeouts are ignored; opening only rewinds the read cursor.
            _nextReadData = 0;
            _nextReadIndex = 0;
        }
        public override void Close() { }
        public override byte[] DataRead(int maxBytes = 0)
        {
            // After the last chunk, this returns null rather than an empty array.
            if (_nextReadData >= _mockReadData.Count)
            {
                return null;
            }
            var data = _mockReadData[_nextReadData];
            int numBytes = data.Length - _nextReadIndex;
            // A read never spans two chunks: a 10-byte chunk read with maxBytes 4 yields 4, 4,
            // then 2 bytes. A maxBytes of 0 or less returns the rest of the chunk.
            if (maxBytes > 0 && numBytes > maxBytes)
            {
                numBytes = maxBytes;
            }
            var result = data.Slice(_nextReadIndex, numBytes);
            _nextReadIndex += numBytes;
            // When the chunk is used up, the cursor moves to the next one. A zero-length chunk
            // gives one zero-length read and is then passed over.
            if (_nextReadIndex >= data.Length)
            {
                _nextReadData++;
                _nextReadIndex = 0;
            }
            return result;
        }
        public override uint DataWrite(byte[] data)
        {
            return (uint)data.Length;
        }
        public override int FlushDataRead(int maxFlushTime = 1000, int readTimeout = 100)
        {
            return 0;
        }
    }
}
