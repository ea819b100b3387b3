using System;

namespace ZALRINIA.Komunikacija
{
    /// <summary>
    /// Izuzetak (exception) koji se diže prilikom otvaranja komunikacije.
    /// </summary>
    public class KomunikacijaException : Exception
    {
        /// <summary>
        /// Wraps the cause with an empty message; details stay in InnerException.
        /// </summary>
        public KomunikacijaException(Exception ex) : base("", ex) { }
        public KomunikacijaException(string poruka) : base(poruka) { }
        public KomunikacijaException() { }
    }
}
