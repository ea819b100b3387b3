// Stand-in for InTheHand.Net.Sockets.BluetoothClient of 32feet.NET (InTheHand.Net), which no package registry
// serves: discovery of devices in range and an RFCOMM connection to one. It is a device link: no Bluetooth device
// is in range of this machine, so discovery finds none and a connection cannot be made.
using System;
using System.Net.Sockets;

namespace InTheHand.Net.Sockets
{
    public class BluetoothClient
    {
        // The devices in range of this machine: none.
        private static readonly BluetoothDeviceInfo[] inRange = new BluetoothDeviceInfo[0];

        public BluetoothDeviceInfo[] DiscoverDevicesInRange()
        {
            return (BluetoothDeviceInfo[])inRange.Clone();
        }

        public bool Connected
        {
            get { return false; }
        }

        public int Available
        {
            get { return 0; }
        }

        public void SetPin(BluetoothAddress device, string pin)
        {
        }

        public void Connect(BluetoothEndPoint remoteEP)
        {
            // No device is in range to answer.
            throw new SocketException((int)SocketError.HostNotFound);
        }

        public NetworkStream GetStream()
        {
            throw new InvalidOperationException("The client is not connected.");
        }

        public void Close()
        {
        }
    }
}
