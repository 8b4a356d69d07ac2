/*
 * Reads raw ASCII text from a paired Bluetooth device over the serial-port profile on a background
 * thread. OpenGps creates the client and starts ServerConnectThread only when no client exists, so
 * PeerDeviceInfo has to be set before it is called. CloseGps disposes and clears the client, then
 * aborts the thread, after which OpenGps can start again. The thread connects to the peer's
 * address, replaces GpsSource with the peer's device name, then reads up to 1024 bytes per pass
 * into a fresh text buffer.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using InTheHand.Net;
using InTheHand.Net.Bluetooth;
using InTheHand.Net.Sockets;

namespace SYDAFEN.Mobile.UI.GPS
{    
    public class GpsExternalSource : ISelectGpsSource
    {
        /// <summary>
        /// GpsSource starts as a fixed label and is replaced by the peer's device name once the
        /// reading thread runs.
        /// </summary>
        public GpsExternalSource()
        {
            GpsSource = "External";
        }

        public BluetoothDeviceInfo PeerDeviceInfo { get; set; }

        public void CloseGps()
        {
            if (_client != null)
            {                
                // Clearing _client is what lets a later OpenGps create a new client, since OpenGps
                // acts only while _client is null.
                _client.Dispose();
                _client = null;
                _bluetoothServerThread.Abort();
                GC.Collect();
            }
        }

        private Thread _bluetoothServerThread;
        /// <summary>
        /// Combined with the peer's address to form the endpoint the client connects to.
        /// </summary>
        private readonly Guid _serviceClass = BluetoothService.SerialPort;
        private BluetoothClient _client;

        public string GpsSource { get; private set; }
        
        public string GpsState { get; set; }
        
        /// <summary>
        /// Does nothing while a client exists, so repeated calls don't start a second reading
        /// thread.
        /// </summary>
        public void OpenGps()
        {
            if (_client == null)
            {
                _client = new BluetoothClient();                
                _bluetoothServerThread = new Thread(ServerConnectThread);
                _bluetoothServerThread.Start();
            }  
        }
                       
        public GpsPostionOverride Position { get; set; }

        public string ServiceState { get; set; }

        public EventHandler UpdateDataHandler { get; set; }

        public void PopulatePosition()
        {
            
        }

        /// <summary>
        /// Runs on the thread started by OpenGps. Any exception, such as a null PeerDeviceInfo or a
        /// failed Connect, ends the thread through the empty catch and leaves _client set, so
        /// OpenGps won't start it again until CloseGps runs.
        /// </summary>
        public void ServerConnectThread()
        {
            try
            {
                BluetoothAddress serverAddress = PeerDeviceInfo.DeviceAddress;
                GpsSource = PeerDeviceInfo.DeviceName;
                var serverBluetoothEndPoint = new BluetoothEndPoint(serverAddress, _serviceClass);

                if (!_client.Connected)
                {
                    _client.Connect(serverBluetoothEndPoint);
                }

                Stream peerStream = null;
                StringBuilder nmeaBuffer = null;

                // The loop has no exit condition of its own; it ends only when an exception leaves
                // the try block.
                while (true)
                {
                    if (_client.Connected)
                    {                        
                        // The stream and the text buffer are fetched anew on each pass, so text
                        // from one read isn't carried into the next.
                        peerStream = _client.GetStream();
                        nmeaBuffer = new StringBuilder();
                        
                            var buffer = new Byte[1024];
                            var bytesRead = peerStream.Read(buffer, 0, buffer.Length);

                            // A zero-byte read means the peer closed the stream; the message is
                            // written and the loop goes on.
                            if (bytesRead == 0)
                            {
                                Console.WriteLine("Connection is closed");
                            }
                            else
                            {
                                // Each byte becomes one ASCII character, e.g. a 70-byte read
                                // appends 70 characters.
                                nmeaBuffer.AppendFormat("{0}",
                                    Encoding.ASCII.GetString(buffer, 0,
                                                             bytesRead));

                                // After any non-empty read the thread pauses 100 ms before the
                                // next pass.
                                if (!(nmeaBuffer.ToString() == string.Empty))
                                {
                                    Thread.Sleep(100);
                                }
                            }
                    }
                }
            }
            catch
            {
            }            
        }        

        /// <summary>
        /// Shaped as a click handler; it only calls OpenGps.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            OpenGps();
        }
    }
}
