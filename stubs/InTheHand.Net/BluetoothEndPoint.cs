// Stand-in for InTheHand.Net.BluetoothEndPoint of 32feet.NET (InTheHand.Net), which no package registry serves:
// a device address and the service to reach on it, as KomunikacijaBluetooth builds it before connecting.
using System;

namespace InTheHand.Net
{
    public class BluetoothEndPoint
    {
        public BluetoothEndPoint(BluetoothAddress address, Guid service)
        {
            Address = address;
            Service = service;
        }

        public BluetoothAddress Address { get; private set; }

        public Guid Service { get; private set; }
    }
}
