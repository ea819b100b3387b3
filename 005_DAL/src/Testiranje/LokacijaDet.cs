/*
 * Combines a country (code and name) with a place (ID, name and postal code) in one object. Values
 * are set through the five-argument constructor or through setters after the parameterless one.
 */
namespace ZALRINIA.DAL.Testiranje
{
    /// <summary>
    /// Klasa LokacijaDet
    /// </summary>
    public class LokacijaDet
    {
        private string _sifraDrzave;
        private string _nazivDrzave;
        private int _IdMjesta;
        private string _nazivMjesta;
        private string _postanskiBrojMjesta;

        public string SifraDrzave { get { return _sifraDrzave; } set { _sifraDrzave = value; } }
        public string NazivDrzave { get { return _nazivDrzave; } set { _nazivDrzave = value; } }
        public int IDMjesta { get { return _IdMjesta; } set { _IdMjesta = value; } }
        public string NazivMjesta { get { return _nazivMjesta; } set { _nazivMjesta = value; } }
        public string PostanskiBrojMjesta { get { return _postanskiBrojMjesta; } set { _postanskiBrojMjesta = value; } }


        /// <summary>
        /// sifraDrzave is the last parameter even though SifraDrzave is the first property. Since
        /// four of the arguments are strings, passing them out of order compiles and silently mixes
        /// up the values.
        /// </summary>
        public LokacijaDet(int idMjesta, string nazivDrzave, string nazivMjesta, string postanskiBroj, string sifraDrzave)
        {
            SifraDrzave = sifraDrzave;
            NazivDrzave = nazivDrzave;
            IDMjesta = idMjesta;
            NazivMjesta = nazivMjesta;
            PostanskiBrojMjesta = postanskiBroj;
        }

        public LokacijaDet()
        {
            _sifraDrzave = null;
            _nazivDrzave = null;
            _IdMjesta = 0;
            _nazivMjesta = null;
            _postanskiBrojMjesta = null;
        }
    }
}
