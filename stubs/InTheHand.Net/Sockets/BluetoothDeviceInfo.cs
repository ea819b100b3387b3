// Stand-in for InTheHand.Net.Sockets.BluetoothDeviceInfo of 32feet.NET (InTheHand.Net), which no package registry
// serves: what discovery tells of a device (name, address, whether it is paired).
namespace InTheHand.Net.Sockets
{
    public class BluetoothDeviceInfo
    {
        public BluetoothDeviceInfo(BluetoothAddress address, string name)
        {
            DeviceAddress = address;
            DeviceName = name;
        }

        public BluetoothAddress DeviceAddress { get; private set; }

        public string DeviceName { get; private set; }

        /// <summary>
        /// Settable here, read-only in 32feet.NET.
        /// </summary>
        public bool Authenticated { get; set; }
    }
}
