using System;
using System.Collections.Generic;
using ZALRINIA.Komunikacija;

namespace DVBWin.Tests.BLL
{
    // A link for the protocol tests: each line sent gets the reply the test gives for it, read back once.
    internal class TestLink : ZALRINIA.Komunikacija.Komunikacija
    {
        private readonly Func<string, string> _reply;
        /// <summary>
        /// Starts empty so that a read with nothing sent returns "" rather than null.
        /// </summary>
        private string _pending = "";

        /// <summary>
        /// Kept in send order, so tests can compare it with an array of the exact commands
        /// expected.
        /// </summary>
        public readonly List<string> Sent = new List<string>();

        public TestLink(Func<string, string> reply)
        {
            _reply = reply;
        }

        public override void posalji(string komanda)
        {
            Sent.Add(komanda);
            // Appends instead of replacing, so a reply that has not been read yet is not lost when
            // another command goes out.
            _pending += _reply(komanda);
        }

        public override string primi()
        {
            string answer = _pending;
            // Cleared after reading, so each reply is returned only once and a second read without
            // a new send gives "".
            _pending = "";
            return answer;
        }

        public override string primiSimple() { return primi(); }
        public override string primiBVR() { return primi(); }
        public override void otvoriKomunikaciju(uint baudrate, byte parity) { }
        public override void zatvoriKomunikaciju() { }

        public override int getIndA() { throw new NotSupportedException(); }
        public override int getIndB() { throw new NotSupportedException(); }
        public override HardverKomunikacije detektujHardver() { throw new NotSupportedException(); }
        public override List<HardverKomunikacije> detektujHardverList() { throw new NotSupportedException(); }
        public override List<ZALRINIA.Komunikacija.Komunikacija> getListaKomunikacija(List<int> ind) { throw new NotSupportedException(); }
        public override string primiB() { throw new NotSupportedException(); }
        public override byte[] primiBB() { throw new NotSupportedException(); }
        public override byte[] primiBcat(uint brRxBajtova) { throw new NotSupportedException(); }
        public override string primiBHEX() { throw new NotSupportedException(); }
        public override string primiBHEXTWA() { throw new NotSupportedException(); }
        public override string primiVlado() { throw new NotSupportedException(); }
        public override string primiQuick() { throw new NotSupportedException(); }
        public override string posaljiAcat(string komanda) { throw new NotSupportedException(); }
        public override bool posaljiSimple(string komanda) { throw new NotSupportedException(); }
        /// <summary>
        /// Forwarded to posalji, so commands sent this way are recorded in Sent and answered like
        /// any other.
        /// </summary>
        public override void posaljiB(string komanda) { posalji(komanda); }
        public override void setRTS(bool rts) { throw new NotSupportedException(); }
        public override bool brRxOK() { throw new NotSupportedException(); }
        public override string Read() { throw new NotSupportedException(); }
        public override string ReadPortB() { throw new NotSupportedException(); }
        public override void ChangeCommSettings(uint baudRate) { throw new NotSupportedException(); }
        public override string primiBLU(bool tolerate = false) { throw new NotSupportedException(); }
        public override void posaljiBLU(string komanda) { throw new NotSupportedException(); }
        public override byte[] ReadBytes(Predicate<IList<byte>> endOfTransmission) { throw new NotSupportedException(); }
        public override string Read(Predicate<IList<byte>> endOfTransmission) { throw new NotSupportedException(); }
    }
}
