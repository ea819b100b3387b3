/*
 * Pairs a language code with its display name, forming one entry of the language list.
 */
namespace ZALRINIA.BLL.Postavke
{
    public class ImplementiraniJezici
    {
        private string _kodJezika;
        public string KodJezika
        {
            get { return _kodJezika; }
            set { _kodJezika = value; }
        }
        private string _nazivJezika;
        public string NazivJezika
        {
            get { return _nazivJezika; }
            set { _nazivJezika = value; }
        }

        /// <summary>
        /// The default entry has an empty code and a display name from the English resource, which
        /// is looked up in the resource culture current at construction.
        /// </summary>
        public ImplementiraniJezici()
        {
            this._kodJezika = "";
            this._nazivJezika = ZALRINIA.BLL.Postavke.ResourceFile.English;//"English"
        }
        public ImplementiraniJezici(string kodJezika, string nazivJezika)
        {
            this.KodJezika = kodJezika;
            this.NazivJezika = nazivJezika;
        }
    }
}
