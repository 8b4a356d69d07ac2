// Stands in for 32feet.NET (InTheHand.Net.Personal): Bluetooth addresses, end points, the serial-port
// service id, device info and the client. This machine has no Bluetooth radio, so no device is ever in
// range: Connect fails as a connection to an absent device does, and the client never becomes connected.
using System;
using System.IO;
using System.Net.Sockets;

namespace InTheHand.Net
{
    public class BluetoothAddress
    {
        public BluetoothAddress(long address) { Address = address; }
        public long Address { get; private set; }
        public override string ToString() { return Address.ToString("X12"); }
    }

    public class BluetoothEndPoint
    {
        public BluetoothEndPoint(BluetoothAddress address, Guid service) { Address = address; Service = service; }
        public BluetoothAddress Address { get; private set; }
        public Guid Service { get; private set; }
    }
}

namespace InTheHand.Net.Bluetooth
{
    public static class BluetoothService
    {
        /// <summary>The Serial Port Profile service class id.</summary>
        public static readonly Guid SerialPort = new Guid("00001101-0000-1000-8000-00805F9B34FB");
    }
}

namespace InTheHand.Net.Sockets
{
    public class BluetoothDeviceInfo
    {
        public BluetoothDeviceInfo(BluetoothAddress address) { DeviceAddress = address; DeviceName = address.ToString(); }
        public BluetoothAddress DeviceAddress { get; private set; }
        public string DeviceName { get; set; }
    }

    public class BluetoothClient : IDisposable
    {
        public bool Connected { get; private set; }

        public void Connect(BluetoothEndPoint remoteEP)
        {
            if (remoteEP == null) throw new ArgumentNullException("remoteEP");
            throw new SocketException((int)SocketError.HostUnreachable);
        }

        public Stream GetStream()
        {
            if (!Connected) throw new InvalidOperationException("The client is not connected.");
            return Stream.Null;
        }

        public void Dispose() { Connected = false; }
    }
}
