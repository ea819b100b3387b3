/*
 * Carries one TRT30 test result for a transformer. It holds the HV, LV and TV tap positions, the
 * phase letter, the measured ratio and its error, the magnetising current, the phase-shift error,
 * polarity, test and winding voltages, winding and oil temperatures and the time of the test. It
 * also holds the vector group and three tap ordinal numbers. It extends TestDet, and each argument
 * constructor hands the shared order, object, operator, supervisor, device, ambient and comment
 * values to a TestDet constructor before setting its own fields. There are three constructors: an
 * empty one for filling through setters, one for a new entry that leaves ID at 0, and one for an
 * existing entry that also takes the test code and the result ID.
 */
using ZALRINIA.DAL.Testiranje;
using System;

namespace ZALRINIA.DAL.Testiranje
{
    /// <summary>
    /// Adds only the values of a single TRT reading on top of the test context that TestDet
    /// carries.
    /// </summary>
    public class RezultatiTRT30 : TestDet
    {
        #region Data Members

        // ID rezultata TRT testa
        private int _iD;
        // HV tapp
        private int _hvTap;
        // LV tap
        private int _lvTap;
        // TV tap
        private int _tvTap;
        //Slovna oznaka faze
        private char _faza;
        // Prenosni odnos
        private float _prenosniOdnos;
        // Greška prenosnog odnosa
        private float _greskaPrenosnogOdnosa;
        // Struja magnećenja
        private float _strujaMagnecenja;
        // Greška faznog pomaka
        private float _greskaFaznogPomaka;
        // Polaritet
        private char _polaritet;
        // Testni napon
        private float _testniNapon;
        // Tip testa
        private string _tipTesta;
        // Napon na primaru
        private float _naponNaPrimaru;
        // Napon na sekundaru
        private float _naponNaSekundaru;
        // Napon na tercijalu
        private float _naponNaTercijalu;
        // Temperatura namotaja
        private float _temperaturaNamotaja;
        // Temperatura ulja
        private float _temperaturaUlja;
        // Vrijeme testiranja
        private DateTime _vrijemeTestiranja;

        //sifre za tabele
        //Definisanje vektorske grupe na trafo n
        private string _vektorGrupa;
        //rbr HVRDtapa
        private int _redniBrHVtapa;
        //rbr LVRDtapa
        private int _redniBrLVtapa;
        //rbr TVRDtapa
        private int _redniBrTVtapa;

        #endregion

        #region Properties

        /// <summary>
        /// Holds the result row's own ID, which is separate from the base test code SifraTesta.
        /// Only the constructor that takes rezTRTID, or the setter, changes it from 0.
        /// </summary>
        public int ID
        {
            get { return _iD; }
            set { _iD = value; }
        }
        /// <summary>
        /// HvTap, LvTap and TvTap hold tap positions exactly as given. Nothing compares them with
        /// RedniBrHVtapa, RedniBrLVtapa or RedniBrTVtapa, which are stored separately.
        /// </summary>
        public int HvTap
        {
            get { return _hvTap; }
            set { _hvTap = value; }
        }
        public int LvTap
        {
            get { return _lvTap; }
            set { _lvTap = value; }
        }
        public int TvTap
        {
            get { return _tvTap; }
            set { _tvTap = value; }
        }
        /// <summary>
        /// Faza is one char, so after the parameterless constructor it is '\0' until set, and
        /// readers must not assume a letter is present.
        /// </summary>
        public char Faza
        {
            get { return _faza; }
            set { _faza = value; }
        }
        /// <summary>
        /// The ratio and every other measured value here is a float with about seven significant
        /// digits. A reading such as 0.1 is stored only approximately, so comparing for exact
        /// equality can fail.
        /// </summary>
        public float PrenosniOdnos
        {
            get { return _prenosniOdnos; }
            set { _prenosniOdnos = value; }
        }
        public float GreskaPrenosnogOdnosa
        {
            get { return _greskaPrenosnogOdnosa; }
            set { _greskaPrenosnogOdnosa = value; }
        }
        public float StrujaMagnecenja
        {
            get { return _strujaMagnecenja; }
            set { _strujaMagnecenja = value; }
        }
        public float GreskaFaznogPomaka
        {
            get { return _greskaFaznogPomaka; }
            set { _greskaFaznogPomaka = value; }
        }
        /// <summary>
        /// Polaritet, like Faza, is a single char whose default is '\0'.
        /// </summary>
        public char Polaritet
        {
            get { return _polaritet; }
            set { _polaritet = value; }
        }
        public float TestniNapon
        {
            get { return _testniNapon; }
            set { _testniNapon = value; }
        }
        /// <summary>
        /// TipTesta is a free string with no check against a list of allowed values, and it is null
        /// unless supplied.
        /// </summary>
        public string TipTesta
        {
            get { return _tipTesta; }
            set { _tipTesta = value; }
        }
        /// <summary>
        /// The primary, secondary and tertiary voltages are independent floats. A reading with no
        /// tertiary winding value simply leaves NaponNaTercijalu at 0, which cannot be told apart
        /// from a measured zero.
        /// </summary>
        public float NaponNaPrimaru
        {
            get { return _naponNaPrimaru; }
            set { _naponNaPrimaru = value; }
        }
        public float NaponNaSekundaru
        {
            get { return _naponNaSekundaru; }
            set { _naponNaSekundaru = value; }
        }
        public float NaponNaTercijalu
        {
            get { return _naponNaTercijalu; }
            set { _naponNaTercijalu = value; }
        }
        public float TemperaturaNamotaja
        {
            get { return _temperaturaNamotaja; }
            set { _temperaturaNamotaja = value; }
        }
        public float TemperaturaUlja
        {
            get { return _temperaturaUlja; }
            set { _temperaturaUlja = value; }
        }
        /// <summary>
        /// VrijemeTestiranja is kept apart from the date given to the base constructor. When it is
        /// never set it holds default(DateTime), which is DateTime.MinValue.
        /// </summary>
        public DateTime VrijemeTestiranja
        {
            get { return _vrijemeTestiranja; }
            set { _vrijemeTestiranja = value; }
        }
        //tabele
        public string VektorGrupa
        {
            get { return _vektorGrupa; }
            set { _vektorGrupa = value; }
        }
        /// <summary>
        /// VektorGrupa and the three ordinal numbers are grouped as table codes. Each is stored as
        /// given, with null or 0 when not supplied.
        /// </summary>
        public int RedniBrHVtapa
        {
            get { return _redniBrHVtapa; }
            set { _redniBrHVtapa = value; }
        }
        public int RedniBrLVtapa
        {
            get { return _redniBrLVtapa; }
            set { _redniBrLVtapa = value; }
        }
        public int RedniBrTVtapa
        {
            get { return _redniBrTVtapa; }
            set { _redniBrTVtapa = value; }
        }
        #endregion


        #region Constructors

        // Konstruktor
        public RezultatiTRT30()
        {

        }



        // Konstruktor
        // pri generisanju novog unosa
        public RezultatiTRT30(string sifraNaloga,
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
                              string komentar,
                              int tapHV,
                              int tapLV,
                              int tapTV,
                              char faza,
                              float prenosniOdnos,
                              float greskaPrenosnogOdnosa,
                              float strujaMagnecenja,
                              float greskaFaznogPomaka,
                              char polaritet,
                              float testniNapon,
                              string tipTesta,
                              float naponNaPrimaru,
                              float naponNaSekundaru,
                              float naponNaTercijalu,
                              float temperaturaNamotaja,
                              float temperaturaUlja,
                              DateTime vrijemeTestiranja,
                              string vektorGrupa,
                              int redniBrHVtapa,
                              int redniBrLVtapa,
                              int redniBrTVtapa
            )
                 : base(sifraNaloga, sifraTestObjekta, sifraOperatora,
                        sifraSupervisora, sifraTipaTestObjekta,
                        datumTestiranja, tipUredjaja, serijskiBrUredjaja,
                        temperatura, vlaznost, pritisak, komentar)
        {
            // Only this class's own values are set here. ID is never assigned, so a result built
            // for a new entry keeps ID 0.
            HvTap = tapHV;
            LvTap = tapLV;
            TvTap = tapTV;
            Faza = faza;
            PrenosniOdnos = prenosniOdnos;
            GreskaPrenosnogOdnosa = greskaPrenosnogOdnosa;
            StrujaMagnecenja = strujaMagnecenja;
            GreskaFaznogPomaka = greskaFaznogPomaka;
            Polaritet = polaritet;
            TestniNapon = testniNapon;
            TipTesta = tipTesta;
            NaponNaPrimaru = naponNaPrimaru;
            NaponNaSekundaru = naponNaSekundaru;
            NaponNaTercijalu = naponNaTercijalu;
            // Oil temperature is set before winding temperature here, the reverse of the other
            // constructor. Each setter writes only its own field, so the order has no effect.
            TemperaturaUlja = temperaturaUlja;
            TemperaturaNamotaja = temperaturaNamotaja;
            // This value comes from vrijemeTestiranja, not from datumTestiranja, which went to the
            // base constructor, so the two times may differ.
            VrijemeTestiranja = vrijemeTestiranja;
            //tabele
            VektorGrupa = vektorGrupa;
            RedniBrHVtapa = redniBrHVtapa;
            RedniBrLVtapa = redniBrLVtapa;
            RedniBrTVtapa = redniBrTVtapa;
        }

        // Konstruktor
        // pri unosu izmjene u DB
        public RezultatiTRT30(int sifraTesta,
                              int rezTRTID,
                              string sifraNaloga,
                              int sifraObjekta,
                              string sifraOperatora,
                              string sifraSupervisora,
                              int sifraTipaObjekta,
                              DateTime datumTestiranja,
                              string tipUredjaja,
                              string serijskiBrUredjaja,
                              float temperatura,
                              float vlaznost,
                              float pritisak,
                              string komentar,
                              int tapHV,
                              int tapLV,
                              int tapTV,
                              char faza,
                              float prenosniOdnos,
                              float greskaPrenosnogOdnosa,
                              float strujaMagnecenja,
                              float greskaFaznogPomaka,
                              char polaritet,
                              float testniNapon,
                              string tipTesta,
                              float naponNaPrimaru,
                              float naponNaSekundaru,
                              float naponNaTercijalu,
                              float temperaturaNamotaja,
                              float temperaturaUlja,
                              DateTime vrijemeTestiranja,
                              string vektorGrupa,
                              int redniBrHVtapa,
                              int redniBrLVtapa,
                              int redniBrTVtapa
            )
            : base(sifraTesta, sifraNaloga, sifraObjekta, sifraOperatora,
                   sifraSupervisora, sifraTipaObjekta, datumTestiranja, tipUredjaja, serijskiBrUredjaja,
                   temperatura, vlaznost, pritisak, komentar)
        {
            // Unlike the new-entry constructor, this one receives both sifraTesta, which goes to
            // the base constructor, and rezTRTID, which becomes this result's ID.
            ID = rezTRTID;
            HvTap = tapHV;
            LvTap = tapLV;
            TvTap = tapTV;
            Faza = faza;
            PrenosniOdnos = prenosniOdnos;
            GreskaPrenosnogOdnosa = greskaPrenosnogOdnosa;
            StrujaMagnecenja = strujaMagnecenja;
            GreskaFaznogPomaka = greskaFaznogPomaka;
            Polaritet = polaritet;
            TestniNapon = testniNapon;
            TipTesta = tipTesta;
            NaponNaPrimaru = naponNaPrimaru;
            NaponNaSekundaru = naponNaSekundaru;
            NaponNaTercijalu = naponNaTercijalu;
            TemperaturaNamotaja = temperaturaNamotaja;
            TemperaturaUlja = temperaturaUlja;
            // The remaining assignments match the new-entry constructor one for one, so the two
            // constructors differ only in how ID and the base test code are supplied.
            VrijemeTestiranja = vrijemeTestiranja;
            //tabele
            VektorGrupa = vektorGrupa;
            RedniBrHVtapa = redniBrHVtapa;
            RedniBrLVtapa = redniBrLVtapa;
            RedniBrTVtapa = redniBrTVtapa;
        }
        #endregion
    }
}
