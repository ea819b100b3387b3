/*
 * Holds one transformer manufacturer as plain mutable data: an integer ID, a name, a website, a
 * country code and an optional country name. A caller either uses the parameterless constructor
 * and fills the setters, or builds the record in one step with one of the two argument
 * constructors. The four-argument constructor leaves NazivDrzave null, and the five-argument one
 * fills it as well.
 */
namespace ZALRINIA.DAL.Testiranje
{
    // Klasa za Proizvođače transformatora - napojni tabela
    public class ProizvodjacDet
    {

        #region Data Members

        // Šifra proizvođača
        private int _ID;
        // Naziv proizvođača
        private string _naziv;
        // Web sajt proizvođača
        private string _web;
        // Šifra države porijekla
        private string _sifraDrzave;
        // Naziv države
        private string _nazivDrzave;
        #endregion

        #region Prroperties

        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        public string Naziv
        {
            get { return _naziv; }
            set { _naziv = value; }
        }
        public string Web
        {
            get { return _web; }
            set { _web = value; }
        }
        public string SifraDrzave
        {
            get { return _sifraDrzave; }
            set { _sifraDrzave = value; }
        }
        public string NazivDrzave
        {
            get { return _nazivDrzave; }
            set { _nazivDrzave = value; }
        }
        #endregion

        #region Constructors

        // Konstruktor
        public ProizvodjacDet()
        {
            // Each field gets the value it would already have by default, so a new instance has ID
            // 0 and every string null.
            _ID = 0;
            _naziv = null;
            _web = null;
            _sifraDrzave = null;
            _nazivDrzave = null;
        }

        // Konstruktor
        public ProizvodjacDet(int id, string naziv, string sifraDrzave, string web)
        {
            // The parameters run id, name, country code, web, but the body assigns them in a
            // different order, so a caller must pass the website fourth; a website passed third
            // would be stored as SifraDrzave.
            ID = id;
            Naziv = naziv;
            Web = web;
            SifraDrzave = sifraDrzave;
            // Only the country code is known here, so NazivDrzave stays null until a setter fills
            // it.
            NazivDrzave = null;
        }

        // Konstruktor
        public ProizvodjacDet(int id, string naziv, string sifraDrzave, string nazivDrzave, string web)
        {
            ID = id;
            Naziv = naziv;
            Web = web;
            SifraDrzave = sifraDrzave;
            NazivDrzave = nazivDrzave;
        }
        #endregion
    }
}
