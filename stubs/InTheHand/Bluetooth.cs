// Stand-in for the InTheHand.Net (32feet.NET) Bluetooth library, which no package registry here
// serves, on a machine with no Bluetooth radio. It holds only the types and members that
// VelmeFen.DeviceIOLibrary.Bluetooth calls. The radio is simulated: JALSAVIO_BLUETOOTH names a
// folder whose subfolders are devices (made by stubs/logger's makelogger, see the README); with
// it unset, BluetoothComponent throws as it does when no radio is present. A device is in range
// while its folder holds the file "present". BluetoothClient connects over loopback TCP to the
// device, which answers through the logger simulator of stubs/logger.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using InTheHand.Net.Bluetooth;

namespace InTheHand.Net
{
    public sealed class BluetoothAddress : ICloneable
    {
        public static readonly BluetoothAddress None = new BluetoothAddress(0);

        private readonly ulong _value;

        public BluetoothAddress(ulong value)
        {
            _value = value;
        }

        public object Clone()
        {
            return new BluetoothAddress(_value);
        }

        public override string ToString()
        {
            return _value.ToString("X12");
        }

        /// <summary>
        /// "C": six bytes separated by colons; otherwise twelve hex digits.
        /// </summary>
        public string ToString(string format)
        {
            string s = ToString();
            return format == "C" ? string.Join(":", Enumerable.Range(0, 6).Select(i => s.Substring(i * 2, 2))) : s;
        }

        public override bool Equals(object obj)
        {
            var other = obj as BluetoothAddress;
            return other != null && other._value == _value;
        }

        public override int GetHashCode()
        {
            return _value.GetHashCode();
        }

        public static bool operator ==(BluetoothAddress a, BluetoothAddress b)
        {
            return ReferenceEquals(a, b) || (!ReferenceEquals(a, null) && a.Equals(b));
        }

        public static bool operator !=(BluetoothAddress a, BluetoothAddress b)
        {
            return !(a == b);
        }
    }

    public class BluetoothEndPoint : EndPoint
    {
        public BluetoothEndPoint(BluetoothAddress address, Guid service, int port)
        {
            Address = address;
            Service = service;
            Port = port;
        }

        public BluetoothAddress Address { get; private set; }

        public Guid Service { get; private set; }

        public int Port { get; private set; }
    }
}

namespace InTheHand.Net.Bluetooth
{
    public enum DeviceClass { }

    [Flags]
    public enum ServiceClass { None = 0 }

    public enum ServiceAttributeId : ushort { }

    public class ClassOfDevice
    {
        public ClassOfDevice(uint value)
        {
            Value = value;
        }

        /// <summary>
        /// The service class bits stand above bit 13, the device class below.
        /// </summary>
        public ClassOfDevice(DeviceClass device, ServiceClass service) : this((uint)device | ((uint)service << 13))
        {
        }

        public uint Value { get; private set; }

        public override bool Equals(object obj)
        {
            var other = obj as ClassOfDevice;
            return other != null && other.Value == Value;
        }

        public override int GetHashCode()
        {
            return (int)Value;
        }

        public override string ToString()
        {
            return Value.ToString("X");
        }
    }

    public static class BluetoothService
    {
        public static readonly Guid Empty = Guid.Empty;

        /// <summary>
        /// The serial port profile's UUID on the Bluetooth base UUID.
        /// </summary>
        public static readonly Guid SerialPort = new Guid("00001101-0000-1000-8000-00805F9B34FB");

        public static string GetName(Guid uuid)
        {
            return uuid == SerialPort ? "SerialPort" : uuid.ToString();
        }
    }

    public class ServiceRecord
    {
        internal ServiceRecord(string name, int channel)
        {
            Name = name;
            Channel = channel;
        }

        internal string Name { get; private set; }

        internal int Channel { get; private set; }

        public string GetPrimaryMultiLanguageStringAttributeById(ServiceAttributeId id)
        {
            return Name;
        }
    }

    public static class ServiceRecordHelper
    {
        public static int GetRfcommChannelNumber(ServiceRecord record)
        {
            return record.Channel;
        }
    }

    public class DiscoverDevicesEventArgs : AsyncCompletedEventArgs
    {
        public DiscoverDevicesEventArgs(Sockets.BluetoothDeviceInfo[] devices, Exception error, object state) : base(error, false, state)
        {
            Devices = devices;
        }

        public Sockets.BluetoothDeviceInfo[] Devices { get; private set; }
    }

    public class BluetoothComponent : Component
    {
        public BluetoothComponent()
        {
            if (SimulatedRadio.Folder == null)
                throw new PlatformNotSupportedException("No supported Bluetooth protocol stack found.");
        }

        public event EventHandler<DiscoverDevicesEventArgs> DiscoverDevicesComplete;

        /// <summary>
        /// Completes on another thread after a short inquiry, with the devices in range.
        /// </summary>
        public void DiscoverDevicesAsync(int maxDevices, bool authenticated, bool remembered, bool unknown, bool discoverableOnly, object state)
        {
            ThreadPool.QueueUserWorkItem(_ =>
            {
                Thread.Sleep(500);
                Sockets.BluetoothDeviceInfo[] devices = null;
                Exception error = null;
                try
                {
                    devices = SimulatedRadio.Addresses().Take(maxDevices).Select(a => new Sockets.BluetoothDeviceInfo(a)).ToArray();
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                DiscoverDevicesComplete?.Invoke(this, new DiscoverDevicesEventArgs(devices, error, state));
            });
        }
    }

    /// <summary>
    /// The devices in range: the subfolders of JALSAVIO_BLUETOOTH that hold "present". A
    /// device's address is taken from its serial number.
    /// </summary>
    internal static class SimulatedRadio
    {
        internal const string ServiceName = "GENEAir";
        internal const int Channel = 1;
        internal const uint ClassOfDevice = 0x002900;

        internal static string Folder
        {
            get
            {
                string folder = Environment.GetEnvironmentVariable("JALSAVIO_BLUETOOTH");
                return string.IsNullOrEmpty(folder) || !Directory.Exists(folder) ? null : folder;
            }
        }

        internal static IEnumerable<BluetoothAddress> Addresses()
        {
            string folder = Folder;
            if (folder == null)
                return new BluetoothAddress[0];
            return Directory.GetDirectories(folder).Where(d => File.Exists(Path.Combine(d, "present")))
                .Select(d => AddressOf(Path.GetFileName(d))).Where(a => a != null).ToList();
        }

        internal static BluetoothAddress AddressOf(string serial)
        {
            ulong number;
            return ulong.TryParse(serial, out number) ? new BluetoothAddress(0x00A0500000000000UL | number) : null;
        }

        /// <summary>
        /// The device folder of an address in range, or null.
        /// </summary>
        internal static string DeviceFolder(BluetoothAddress address)
        {
            string folder = Folder;
            if (folder == null)
                return null;
            return Directory.GetDirectories(folder).FirstOrDefault(d => address.Equals(AddressOf(Path.GetFileName(d))) && File.Exists(Path.Combine(d, "present")));
        }
    }
}

namespace InTheHand.Net.Bluetooth.AttributeIds
{
    public static class UniversalAttributeId
    {
        /// <summary>
        /// The service name at the primary language base.
        /// </summary>
        public const ServiceAttributeId ServiceName = (ServiceAttributeId)0x0100;
    }
}

namespace InTheHand.Net.Sockets
{
    public class BluetoothDeviceInfo
    {
        public BluetoothDeviceInfo(BluetoothAddress address)
        {
            DeviceAddress = address;
            Refresh();
        }

        public BluetoothAddress DeviceAddress { get; private set; }

        /// <summary>
        /// Until the name is read the address stands in for it, as with a real inquiry.
        /// </summary>
        public string DeviceName { get; private set; }

        public ClassOfDevice ClassOfDevice { get; private set; }

        public void Refresh()
        {
            string folder = SimulatedRadio.DeviceFolder(DeviceAddress);
            DeviceName = folder != null ? "VelmeFene " + Path.GetFileName(folder) : DeviceAddress.ToString("C");
            ClassOfDevice = new ClassOfDevice(folder != null ? SimulatedRadio.ClassOfDevice : 0);
        }

        public void Update()
        {
        }

        public ServiceRecord[] GetServiceRecords(Guid service)
        {
            if (service != BluetoothService.SerialPort || SimulatedRadio.DeviceFolder(DeviceAddress) == null)
                return new ServiceRecord[0];
            return new[] { new ServiceRecord(SimulatedRadio.ServiceName, SimulatedRadio.Channel) };
        }
    }

    public class BluetoothClient : IDisposable
    {
        private TcpClient _client;

        /// <summary>
        /// Connects over loopback TCP to the simulated device, which serves the link on its own
        /// thread until either end closes it.
        /// </summary>
        public void Connect(BluetoothEndPoint remoteEP)
        {
            string folder = SimulatedRadio.DeviceFolder(remoteEP.Address);
            if (folder == null || remoteEP.Port != SimulatedRadio.Channel)
                throw new SocketException((int)SocketError.HostUnreachable);

            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                _client = new TcpClient();
                _client.Connect(IPAddress.Loopback, ((IPEndPoint)listener.LocalEndpoint).Port);
                var device = new SimulatedDevice(folder, listener.AcceptTcpClient());
                new Thread(device.Serve) { IsBackground = true, Name = "Simulated Bluetooth device" }.Start();
            }
            finally
            {
                listener.Stop();
            }
        }

        public LingerOption LingerState
        {
            set { _client.LingerState = value; }
        }

        public NetworkStream GetStream()
        {
            return _client.GetStream();
        }

        public void Close()
        {
            _client?.Close();
        }

        public void Dispose()
        {
            Close();
        }
    }

    /// <summary>
    /// One end of a link: reads each command and its payload, answers through the logger
    /// simulator, and while live streaming is on sends data pages at the recording rate.
    /// </summary>
    internal class SimulatedDevice
    {
        private const byte BeginStream = 0x32, EndStream = 0x33;
        private const int PageBytes = 22 + 300 * 6;

        private readonly string _folder;
        private readonly TcpClient _client;
        private volatile bool _streaming;
        private readonly object _sendLock = new object();

        public SimulatedDevice(string folder, TcpClient client)
        {
            _folder = folder;
            _client = client;
        }

        public void Serve()
        {
            try
            {
                var stream = _client.GetStream();
                var command = new byte[1];
                while (stream.Read(command, 0, 1) == 1 && File.Exists(Path.Combine(_folder, "present")))
                {
                    int length = NativeMethods.logger_payload_length(command[0]);
                    var message = new byte[1 + Math.Max(0, length)];
                    message[0] = command[0];
                    for (int read = 1; read < message.Length;)
                    {
                        int n = stream.Read(message, read, message.Length - read);
                        if (n <= 0)
                            return;
                        read += n;
                    }
                    if (command[0] == EndStream)
                    {
                        _streaming = false;
                        continue;
                    }
                    var reply = new byte[PageBytes * 64];
                    int replyLength = NativeMethods.logger_command(_folder, message, message.Length, reply, reply.Length);
                    Send(stream, reply, replyLength);
                    if (command[0] == BeginStream && replyLength >= 2 && reply[0] == 'O')
                    {
                        _streaming = true;
                        new Thread(() => Stream(stream)) { IsBackground = true }.Start();
                    }
                }
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            finally
            {
                _streaming = false;
                _client.Close();
            }
        }

        private void Send(NetworkStream stream, byte[] data, int length)
        {
            lock (_sendLock)
                stream.Write(data, 0, length);
        }

        /// <summary>
        /// Pages follow each other with rising sequence numbers; each point is sent when its
        /// time comes at the configured frequency.
        /// </summary>
        private void Stream(NetworkStream stream)
        {
            var page = new byte[PageBytes];
            try
            {
                for (uint sequence = 0; _streaming; sequence++)
                {
                    float frequency = NativeMethods.logger_live_page(_folder, sequence, page);
                    Send(stream, page, 22);
                    for (int point = 0; point < 300 && _streaming; point++)
                    {
                        Thread.Sleep((int)(1000 / Math.Max(1f, frequency)));
                        Send(stream, page.Skip(22 + point * 6).Take(6).ToArray(), 6);
                    }
                }
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        }
    }

    internal static class NativeMethods
    {
        [DllImport("jalsaviologger")]
        internal static extern int logger_payload_length(byte command);

        [DllImport("jalsaviologger")]
        internal static extern int logger_command(string folder, byte[] message, int length, byte[] reply, int capacity);

        [DllImport("jalsaviologger")]
        internal static extern float logger_live_page(string folder, uint sequence, byte[] page);
    }
}
