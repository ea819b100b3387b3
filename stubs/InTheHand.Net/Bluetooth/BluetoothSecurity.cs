// Stand-in for InTheHand.Net.Bluetooth.BluetoothSecurity of 32feet.NET (InTheHand.Net), which no package registry
// serves: pairing with a device. No Bluetooth device is in range of this machine, so pairing never succeeds and
// there is no pairing to remove.
namespace InTheHand.Net.Bluetooth
{
    public static class BluetoothSecurity
    {
        public static bool PairRequest(BluetoothAddress device, string pin)
        {
            return false;
        }

        public static bool RemoveDevice(BluetoothAddress device)
        {
            return false;
        }
    }
}
