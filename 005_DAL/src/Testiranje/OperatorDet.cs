/*
 * Describes an operator by code, first and last name, the supervisor's code and names, and the
 * employing firm's ID and name. None of the constructors sets the supervisor fields, so those are
 * filled only through their setters.
 */
namespace ZALRINIA.DAL.Testiranje
{
    /// <summary>
    /// Klasa OperatorDet
    /// </summary>
    public class OperatorDet
    {
        private string _sifra;
        private string _ime;
        private string _prezime;
        private string _sifraSupervisora;
        private string _imeSupervisora;
        private string _prezimeSupervisora;
        private int _firmaID;
        private string _nazivFirme;

        public string Sifra { get { return _sifra; } set { _sifra = value; } }
        public string Ime { get { return _ime; } set { _ime = value; } }
        public string Prezime { get { return _prezime; } set { _prezime = value; } }
        public string SifraSupervisora { get { return _sifraSupervisora; } set { _sifraSupervisora = value; } }
        public string ImeSupervisora { get { return _imeSupervisora; } set { _imeSupervisora = value; } }
        public string PrezimeSupervisora { get { return _prezimeSupervisora; } set { _prezimeSupervisora = value; } }
        public int FirmaID { get { return _firmaID; } set { _firmaID = value; } }
        public string NazivFirme { get { return _nazivFirme; } set { _nazivFirme = value; } }

        /// <summary>
        /// Leaves every string null and FirmaID at 0.
        /// </summary>
        public OperatorDet() { }

        /// <summary>
        /// Writes the backing fields directly rather than through the properties. The effect is the
        /// same, because the setters only store the value.
        /// </summary>
        public OperatorDet(string sifra, string ime, string prezime) 
        {
            _sifra = sifra;
            _ime = ime;
            _prezime = prezime;
        }

        public OperatorDet(string sifra, string ime, string prezime, int firmaID, string nazivFirme)
        {
            Sifra = sifra;
            Ime = ime;
            Prezime = prezime;
            FirmaID = firmaID;
            NazivFirme = nazivFirme;
        }
    }
}
