/*
 * Holds one test run as plain data: a decimal ID, the testing date and a free-text note, each
 * exposed through a get/set property with no checks. A new instance has ID 0, DatumTestiranja at
 * DateTime.MinValue and Napomena null.
 */
using System;

namespace ZALRINIA.DAL.Testiranje
{
    public class TestiranjaDet
    {
        #region Data Members - Informacije o testu

        // Šifra izvođenja testa
        private decimal _ID;

        // Datum testiranja
        private DateTime _datumTestiranja;
        private string _napomena;
        #endregion

        #region Properties - Informacije o testu

        public decimal ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public DateTime DatumTestiranja
        {
            get { return _datumTestiranja; }
            set { _datumTestiranja = value; }
        }
        public string Napomena
        {
            get { return _napomena; }
            set { _napomena = value; }
        }

        #endregion
    }
}
