// Stand-in for InTheHand.Net.BluetoothAddress of 32feet.NET (InTheHand.Net), which no package registry serves:
// the address of a Bluetooth device, compared by value (ZALRINIA.Komunikacija.KomunikacijaBluetooth, Uredjaj).
namespace InTheHand.Net
{
    public sealed class BluetoothAddress
    {
        private readonly ulong address;

        public BluetoothAddress(ulong address)
        {
            this.address = address;
        }

        public override bool Equals(object obj)
        {
            BluetoothAddress other = obj as BluetoothAddress;
            return other != null && other.address == address;
        }

        public override int GetHashCode()
        {
            return address.GetHashCode();
        }

        public override string ToString()
        {
            return address.ToString("X12");
        }
    }
}
