/*
 * Holds one order: its code, issue and completion dates, the firm's ID and name, and a
 * description. The dates are non-nullable DateTime, so the parameterless constructor marks them
 * unset with DateTime.MinValue instead of null.
 */
using System;

namespace ZALRINIA.DAL.Testiranje
{
    /// <summary>
    /// Klasa NalogDet
    /// </summary>
    public class NalogDet
    {
        private string _sifra;
        private DateTime _datumIzdavanja;
        private DateTime _datumIzvrsenja;
        private int _firmaID;
        private string _firmaNaziv;
        private string _opis;

        public string Sifra { get { return _sifra; } set { _sifra = value; } }
        public DateTime DatumIzdavanja { get { return _datumIzdavanja; } set { _datumIzdavanja = value; } }
        public DateTime DatumIzvrsenja { get { return _datumIzvrsenja; } set { _datumIzvrsenja = value; } }
        public int FirmaID { get { return _firmaID; } set { _firmaID = value; } }
        public string FirmaNaziv { get { return _firmaNaziv; } set { _firmaNaziv = value; } }
        public string Opis { get { return _opis; } set { _opis = value; } }

        /// <summary>
        /// FirmaNaziv is not assigned here and keeps its default of null; use the six-argument
        /// overload when the firm name is known.
        /// </summary>
        public NalogDet (string sifra, int firmaID, DateTime datumIzdavanja, DateTime datumIzvrsenja, string opis)
        {
            Sifra = sifra;
            FirmaID = firmaID;
            DatumIzdavanja = datumIzdavanja;
            DatumIzvrsenja = datumIzvrsenja;
            Opis = opis;
        }

        /// <summary>
        /// Differs from the five-argument form only by firmaNaziv, inserted third, right after
        /// firmaID.
        /// </summary>
        public NalogDet(string sifra, int firmaID, string firmaNaziv, DateTime datumIzdavanja, DateTime datumIzvrsenja, string opis)
        {
            Sifra = sifra;
            FirmaID = firmaID;
            FirmaNaziv = firmaNaziv;
            DatumIzdavanja = datumIzdavanja;
            DatumIzvrsenja = datumIzvrsenja;
            Opis = opis;
        }

        public NalogDet()
        {
            // Strings are reset to null and FirmaID to 0, the same values the fields would get by
            // default.
            Sifra = null;
            FirmaID = 0;
            FirmaNaziv = null;
            DatumIzdavanja = DateTime.MinValue;
            DatumIzvrsenja = DateTime.MinValue;
            Opis = null;
        }

    }
}
