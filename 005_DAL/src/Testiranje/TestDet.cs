namespace ZALRINIA.DAL.Testiranje
{
    using System;

    // Bazna klasa testa
    // Predstavlja bazu iz koje se izvode svi testovi za transformatore
    public class TestDet
    {

        #region Data Members - Informacije o testu

        // Šifra testa - test objekta
        private int _sifraTesta;
        // Datum
        private DateTime _datum;

        // Šifra radnog naloga
        // Kod ove tabele nailazimo na promblem da PK nije propisan nego da se smatra PK
        // kompozit, zbog čega morati ovu zavisnost ispuniti u domenskom sloju
        // Šifra radnog naloga NUMBER(13)
        private string _sifraNaloga;

        // Šifra objekta testiranja
        private int _sifraTestObjekta;

        // Šifra operatora NUMBER(8)
        private string _sifraOperatora;

        // Šifra supervizora NUMBER(8)
        private string _sifraSupervisora;

        // Šifra tipa objekta testiranja NUMBER(2)
        private int _sifraTipaObjekta;

        // Tip uređaja koji je izvršio testiranje
        private string _tipUredjaja;

        // Serijski broj uređaja koji je izvršio testiranje
        private string _serijskiBrUredjaja;
        #endregion

        #region Data Members - Opšti podaci o okolnostima pri testu

        // Temperatura
        private float _temperatura;

        // Vlažnost
        private float _vlaznost;

        // Pritisak
        private float _pritisak;

        // Komentari uz test
        private string _komentar;
        #endregion

        #region Properties - Informacije o testu

        /// <summary>
        /// This is a string because a 13-digit number does not fit in int. The int maximum is
        /// 2,147,483,647, which has only 10 digits.
        /// </summary>
        public string SifraNaloga
        {
            get { return _sifraNaloga; }
            set { _sifraNaloga = value; }
        }

        public int SifraTestObjekta
        {
            get { return _sifraTestObjekta; }
            set { _sifraTestObjekta = value; }
        }

        /// <summary>
        /// Operator and supervisor codes are held as text. Comparisons are therefore textual, so
        /// "00000123" and "123" are not equal.
        /// </summary>
        public string SifraOperatora
        {
            get { return _sifraOperatora; }
            set { _sifraOperatora = value; }
        }

        public string SifraSupervisora
        {
            get { return _sifraSupervisora; }
            set { _sifraSupervisora = value; }
        }

        public int SifraTipaObjekta
        {
            get { return _sifraTipaObjekta; }
            set { _sifraTipaObjekta = value; }
        }

        public string TipUredjaja
        {
            get { return _tipUredjaja; }
            set { _tipUredjaja = value; }
        }

        public string SerijskiBrUredjaja
        {
            get { return _serijskiBrUredjaja; }
            set { _serijskiBrUredjaja = value; }
        }

        public int SifraTesta
        {
            get { return _sifraTesta; }
            set { _sifraTesta = value; }
        }

        public DateTime Datum
        {
            get { return _datum; }
            set { _datum = value; }
        }
        #endregion

        #region Properties - Opšti podaci o okolnostima pri testu
        /// <summary>
        /// This defaults to 0 when it is not set. A default value cannot be told apart from a
        /// reading of 0, and the same is true for Vlaznost and Pritisak.
        /// </summary>
        public float Temperatura
        {
            get { return _temperatura; }
            set { _temperatura = value; }
        }
        public float Vlaznost
        {
            get { return _vlaznost; }
            set { _vlaznost = value; }
        }
        public float Pritisak
        {
            get { return _pritisak; }
            set { _pritisak = value; }
        }
        public string Komentar
        {
            get { return _komentar; }
            set { _komentar = value; }
        }
        #endregion

        #region Constructors


        /// <summary>
        /// RezultatiTRT30's parameterless constructor calls this one. All members keep their
        /// defaults: 0 for numbers, null for strings and DateTime.MinValue for Datum.
        /// </summary>
        public TestDet() { }
        // Konstruktor
        //citanje iz DB
        public TestDet(int sifraTesta, string sifraNaloga, int sifraTestObjekta,
                       string sifraOperatora, string sifraSupervisora,
                       int sifraTipaTestObjekta, DateTime datumTestiranja,
                       string tipUredjaja, string serijskiBrUredjaja,
                       float temperatura, float vlaznost, float pritisak, string komentar)
        {
        }

        // Konstruktor
        //pri generisanju novog testa
        public TestDet(
            string sifraNaloga,
            int sifraTestObjekta,
            string sifraOperatora,
            string sifraSupervisora,
            int sifraTipaTestObjekta,
            DateTime datumTestiranja,
            string tipUredjaja,
            string serijskiBrUredjaja,
            float temperatura,
            float vlaznost,
            float pritisak,
            string komentar)
        {
        }
        #endregion
    }
}
