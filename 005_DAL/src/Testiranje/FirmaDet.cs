/*
 * Carries one firm's data: its ID and name, its place ID and name, and its country code and name.
 * The parameterless constructor zeroes and nulls everything. The four-argument constructor sets
 * only the keys and the firm name. The six-argument constructor also fills in the place and
 * country names.
 */
namespace ZALRINIA.DAL.Testiranje
{
    /// <summary>
    /// Klasa FirmaDet
    /// </summary>
    public class FirmaDet
    {
        private int _ID;
        private string _nazivFirme;
        private int _mjestoID;
        private string _mjestoNaziv;
        private string _sifraDrzave;
        private string _nazivDrzave;

        public int ID { get { return _ID; } set { _ID = value; } }
        public string NazivFirme { get { return _nazivFirme; } set { _nazivFirme = value; } }
        public int MjestoID { get { return _mjestoID; } set { _mjestoID = value; } }
        public string MjestoNaziv { get { return _mjestoNaziv; } set { _mjestoNaziv = value; } }
        public string SifraDrzave { get { return _sifraDrzave; } set { _sifraDrzave = value; } }
        public string NazivDrzave { get { return _nazivDrzave; } set { _nazivDrzave = value; } }

        public FirmaDet()
        {
            ID = 0;
            NazivFirme = null;
            MjestoID = 0;
            MjestoNaziv = null;
            SifraDrzave = null;
            NazivDrzave = null;
        }

        /// <summary>
        /// MjestoNaziv and NazivDrzave are left null, so reading them from an object built this way
        /// yields null rather than a name.
        /// </summary>
        public FirmaDet(int id, string sifraDrzave, int mjestoID, string nazivFirme)
        {
            ID = id;
            SifraDrzave = sifraDrzave;
            MjestoID = mjestoID;
            NazivFirme = nazivFirme;
            MjestoNaziv = null;
            NazivDrzave = null;
        }

        /// <summary>
        /// nazivDrzave comes before nazivMjesta, the reverse of the property order, so swapping
        /// these two strings compiles but stores each name in the other property.
        /// </summary>
        public FirmaDet(int id, string sifraDrzave, int mjestoID, string nazivFirme, string nazivDrzave, string nazivMjesta)
        {
            ID = id;
            SifraDrzave = sifraDrzave;
            MjestoID = mjestoID;
            NazivFirme = nazivFirme;
            NazivDrzave = nazivDrzave;
            MjestoNaziv = nazivMjesta;
        }
    }
}
