// Stand-in for InTheHand.Net.Bluetooth.BluetoothService of 32feet.NET (InTheHand.Net), which no package registry
// serves: the service class ids that KomunikacijaBluetooth connects to (the serial port profile).
using System;

namespace InTheHand.Net.Bluetooth
{
    public static class BluetoothService
    {
        // Serial Port Profile: short id 0x1101 on the Bluetooth base UUID.
        public static readonly Guid SerialPort = new Guid("00001101-0000-1000-8000-00805F9B34FB");
    }
}
