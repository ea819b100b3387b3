using System;
using System.IO;
using Xunit;
using ZALRINIA.Komunikacija;
using Link = ZALRINIA.Komunikacija.Komunikacija;

namespace DVBWin.Tests.Komunikacija
{
    // The links keep their state in statics of Komunikacija: these tests put back what they change.
    [Collection("Komunikacija links")]
    public class KomunikacijaTests : IDisposable
    {
        /// <summary>
        /// The link type and port are statics. They are captured when each test starts and put back
        /// in Dispose.
        /// </summary>
        private readonly TipKomunikacije tip = Link.Tip;
        private readonly string port = Link.Port;

        public void Dispose()
        {
            Link.Tip = tip;
            Link.Port = port;
            // This closes any link a test opened.
            Link.Zatvori();
        }

        // Detection over the link list with nothing attached. No link type chosen: the list is empty.
        // USB: the FTDI driver finds no chip, and the link says so with the exception the detection catches.
        [Fact]
        public void LinkListWithNothingAttached()
        {
            Link.Tip = TipKomunikacije.NONE;
            Assert.Empty(Link.ListKomunikacija);

            Link.Tip = TipKomunikacije.USB;
            var ex = Assert.Throws<KomunikacijaException>(() => Link.ListKomunikacija);
            Assert.Equal("No device connected", ex.Message);
            // A scan at the default baud rate fails the same way.
            Assert.Throws<KomunikacijaException>(() => Link.Scan(Link._baudrate));
        }

        // An RS232 port with nothing behind it fails to open as a KomunikacijaException.
        [Fact]
        public void Rs232PortThatCannotOpenFailsAsCommunicationError()
        {
            // A fresh GUID makes a path that cannot exist, so no real port is opened by chance.
            Link.Port = Path.Combine(Path.GetTempPath(), "dvbwin-no-port-" + Guid.NewGuid().ToString("N"));
            Link.Tip = TipKomunikacije.RS232;

            var ex = Assert.Throws<KomunikacijaException>(() => Link.ListKomunikacija);
            Assert.Equal("Communication error!", ex.Message);
        }

        // Bluetooth discovery with nothing in range finds no device, by list and by name;
        // the unconnected link refuses to send or wait for an answer.
        [Fact]
        public void BluetoothWithNothingInRange()
        {
            var bluetooth = new KomunikacijaBluetooth();

            Assert.Empty(bluetooth.StartDiscover());
            // Discovery by name gives an empty string, not null, when nothing is found.
            Assert.Equal("", bluetooth.StartDiscover("BVR"));
            Assert.False(bluetooth.IsConnected());
            Assert.Throws<KomunikacijaException>(() => bluetooth.posalji("ID?"));
            Assert.Throws<KomunikacijaException>(() => bluetooth.WaitForResponse());
        }
    }
}
