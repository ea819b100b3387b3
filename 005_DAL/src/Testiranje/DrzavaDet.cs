/*
 * Holds a country's code and name as two string properties. They are filled either by the
 * two-argument constructor or by setters after the parameterless one.
 */
namespace ZALRINIA.DAL.Testiranje
{
    /// <summary>
    /// Klasa DrzavaDet
    /// </summary>
    public class DrzavaDet
    {
        private string _sifraDrzave;
        private string _nazivDrzave;

        public string SifraDrzave { get { return _sifraDrzave; } set { _sifraDrzave = value; } }
        public string NazivDrzave { get { return _nazivDrzave; } set { _nazivDrzave = value; } }

        public DrzavaDet (string sifraDrzave, string nazivDrzave)
        {
            SifraDrzave = sifraDrzave;
            NazivDrzave = nazivDrzave;
        }

        /// <summary>
        /// Both fields start as null, the same value a string field gets by default.
        /// </summary>
        public DrzavaDet()
        {
            _sifraDrzave = null;
            _nazivDrzave = null;
        }
    }
}
