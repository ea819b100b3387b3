/*
 * Describes a place by ID, name and postal code, together with its country code and, optionally,
 * its country name.
 */
namespace ZALRINIA.DAL.Testiranje
{
    /// <summary>
    /// Klasa MjestoDet
    /// </summary>
    public class MjestoDet
    {
        private int _ID;
        private string _nazivMjesta;
        private string _postanskiBroj;
        private string _sifraDrzave;
        private string _nazivDrzave;

        public int ID { get { return _ID; } set { _ID = value; } }
        public string NazivMjesta { get { return _nazivMjesta; } set { _nazivMjesta = value; } }
        public string PostanskiBroj { get { return _postanskiBroj; } set { _postanskiBroj = value; } }
        public string SifraDrzave { get { return _sifraDrzave; } set { _sifraDrzave = value; } }
        public string NazivDrzave { get { return _nazivDrzave; } set { _nazivDrzave = value; } }

        public MjestoDet()
        {
            _ID = 0;
            _nazivDrzave = null;
            _nazivMjesta = null;
            _sifraDrzave = null;
            _postanskiBroj = null;
        }

        /// <summary>
        /// Overload resolution picks this constructor for four arguments and the other for five.
        /// Here sifraDrzave is second, while in the five-argument form it is last and nazivDrzave
        /// takes its position.
        /// </summary>
        public MjestoDet(int id, string sifraDrzave, string nazivMjesta, string postanskiBroj) 
        {
            ID = id;
            NazivMjesta = nazivMjesta;
            PostanskiBroj = postanskiBroj;
            SifraDrzave = sifraDrzave;
            // Only the country code is known in this form, so the country name is set to null.
            NazivDrzave = null;
        }

        public MjestoDet(int id, string nazivDrzave, string nazivMjesta, string postanskiBroj, string sifraDrzave)
        {
            ID = id;
            NazivDrzave = nazivDrzave;
            NazivMjesta = nazivMjesta;
            PostanskiBroj = postanskiBroj;
            SifraDrzave = sifraDrzave;
        }

    }
}
