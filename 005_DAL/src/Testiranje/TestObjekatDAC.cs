/*
 * Builds database parameters and runs reads and writes through helpers inherited from
 * DataAccessComponent, taking command text from SQLnaredbe, and declares plain holder classes for
 * the values involved. On the lookup path, optional inputs are normalized, only the non-null ones
 * become parameters, a connection is opened, and each reader row is mapped into a TipObjektaDet.
 * The insert, update and delete methods build a fixed parameter array and pass it with the command
 * text to ExecuteInsertAutoNumber or ExecuteNonQuery without opening a connection themselves. The
 * holder classes only store what their constructors or setters give them, and TransformatorDet
 * extends TestObjekatDet with five extra fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using OpenNETCF.ORM;
using CommonLayer;

namespace ZALRINIA.DAL.Testiranje
{
    /// <summary>
    /// Internal data access class; CreateDataParameter, CreateDbConnection, CreateDbCommand,
    /// ConnectionString and the Execute helpers it calls are inherited through DataAccessComponent.
    /// </summary>
    internal class TestObjekatDAC : DataAccessComponent
    {
        /// <summary>
        /// Counts the non-null entries so vratiParametre can size its array exactly; for { 5, null
        /// } it returns 1, for an empty array 0, and a null array throws NullReferenceException in
        /// the foreach.
        /// </summary>
        private int brojParametara(object[] nizVrijednosti)
        {
            int brParas = 0;
            foreach (object vrednost in nizVrijednosti)
            {
                if (vrednost != null)
                    brParas++;
            }
            return brParas;
        }
        /// <summary>
        /// The four arrays are parallel and read with the same index i, so naziv, tipovi and
        /// velicine must be at least as long as vrijednosti or an IndexOutOfRangeException follows.
        /// Null values are skipped, keeping the original order of the rest: names { "id", "naziv" }
        /// with values { null, "abc" } give a one-element array holding only the "naziv" parameter.
        /// </summary>
        private IDataParameter[] vratiParametre(string[] naziv, object[] vrijednosti, DbType[] tipovi, int[] velicine)
        {
            int brParametara = brojParametara(vrijednosti);
            int brojac = 0;
            // Stays null rather than becoming an empty array when every value is null, so callers
            // pass null on to CreateDbCommand in that case.
            IDataParameter[] parametri = null;
            if (brParametara > 0)
            {
                parametri = new IDataParameter[brParametara];
                // brojac advances only for non-null values, so it ends equal to brParametara and
                // no slot in parametri is left unset.
                for (int i = 0; i < vrijednosti.Length; i++)
                    if (vrijednosti[i] != null)
                        parametri[brojac++] = CreateDataParameter(naziv[i], vrijednosti[i], tipovi[i], velicine[i]);
            }
            return parametri;
        }

        /// <summary>
        /// Reads column 0 by a direct cast to int and column 1 to string; a DBNull or a differently
        /// typed value in either column throws InvalidCastException.
        /// </summary>
        private TipObjektaDet TipFromDataReader(IDataReader citac)
        { return new TipObjektaDet((int)citac[0], (string)citac[1]); }

        /// <summary>
        /// Reads until Read returns false, so an empty result set yields an empty list rather than
        /// null.
        /// </summary>
        private List<TipObjektaDet> ListaTipovaFromDataReader(IDataReader citac)
        {
            List<TipObjektaDet> lista = new List<TipObjektaDet>(0);
            while (citac.Read())
                lista.Add(TipFromDataReader(citac));
            return lista;
        }

        /// <summary>
        /// Both filters are optional: id counts only when it has a value above zero and naziv only
        /// when it is non-empty. With id = 0 and naziv = "", ID and Naziv both stay null,
        /// vratiParametre returns null, and NadjiTipoveObjekata receives (null, null).
        /// </summary>
        internal List<TipObjektaDet> VratiTipoveObjekata(int? id, string naziv)
        {
            int? ID = null;
            string Naziv = null;
            if ((id.HasValue) && (id.Value > 0))
                ID = id;
            if (!String.IsNullOrEmpty(naziv))
                Naziv = naziv;
            // The normalized ID and Naziv go both to this call and to NadjiTipoveObjekata, so the
            // choice of command text and the set of parameters are decided by the same values;
            // sizes are int.MaxValue for the integer and 20 for the string.
            IDataParameter[] prms = vratiParametre(
                new string[] { "id", "naziv" },
                new object[] { ID, Naziv },
                new DbType[] { DbType.Int32, DbType.String },
                new int[] { int.MaxValue, 20 });
            // The list is built completely inside the using blocks, because the reader, command
            // and connection are disposed as soon as the return leaves them; returning the reader
            // itself would hand back a closed one.
            using (IDbConnection con = CreateDbConnection(ConnectionString))
            using (IDbCommand cmd = CreateDbCommand(con, SQLnaredbe.NadjiTipoveObjekata(ID, Naziv), prms))
            {
                con.Open();
                using (IDataReader citac = cmd.ExecuteReader())
                    return ListaTipovaFromDataReader(citac);
            }
        }

        /// <summary>
        /// Insert path: all seven parameters are always created, brMjerenja is fixed at 0 for a new
        /// row, and sifraDrzave is sized 3 while barKod is sized 20. The unboxing cast requires
        /// ExecuteInsertAutoNumber to return a boxed int, otherwise it throws InvalidCastException.
        /// </summary>
        internal int NoviTestObjekat(int sifraTipaObjekta, string barKod, int proizvodjacID, int vlasnikID, int mjestoID, string sifraDrzave)
        {
            IDataParameter[] prms = new IDataParameter[7];
            prms[0] = CreateDataParameter("sifraDrzave", sifraDrzave, DbType.String, 3);
            prms[1] = CreateDataParameter("mjestoID", mjestoID, DbType.Int32, int.MaxValue);
            prms[2] = CreateDataParameter("vlasnikID", vlasnikID, DbType.Int32, int.MaxValue);
            prms[3] = CreateDataParameter("proizvodjacID", proizvodjacID, DbType.Int32, int.MaxValue);
            prms[4] = CreateDataParameter("sifraTipaObjekta", sifraTipaObjekta, DbType.Int32, int.MaxValue);
            prms[5] = CreateDataParameter("barKod", barKod, DbType.String, 20);
            prms[6] = CreateDataParameter("brMjerenja", 0, DbType.Int32, int.MaxValue);
            return (int)ExecuteInsertAutoNumber(SQLnaredbe.NoviTestObjekat, prms);
        }

        /// <summary>
        /// Update path: the type parameter is named "sifraTipa" here but "sifraTipaObjekta" in
        /// NoviTestObjekat, and the row is identified by "sifra", so parameter code copied between
        /// the two methods needs its names checked against each command text. BrMjerenja is not
        /// among the parameters here.
        /// </summary>
        internal void IzmijeniTestObjekat(int sifraObjekta, int sifraTipaObjekta, string barKod, int proizvodjacID, int vlasnikID, int mjestoID, string sifraDrzave)
        {
            IDataParameter[] prms = new IDataParameter[7];
            prms[0] = CreateDataParameter("sifraDrzave", sifraDrzave, DbType.String, 3);
            prms[1] = CreateDataParameter("mjestoID", mjestoID, DbType.Int32, int.MaxValue);
            prms[2] = CreateDataParameter("vlasnikID", vlasnikID, DbType.Int32, int.MaxValue);
            prms[3] = CreateDataParameter("proizvodjacID", proizvodjacID, DbType.Int32, int.MaxValue);
            prms[4] = CreateDataParameter("sifraTipa", sifraTipaObjekta, DbType.Int32, int.MaxValue);
            prms[5] = CreateDataParameter("barKod", barKod, DbType.String, 20);
            prms[6] = CreateDataParameter("sifra", sifraObjekta, DbType.Int32, int.MaxValue);
            ExecuteNonQuery(SQLnaredbe.IzmijeniTestObjekat, prms);
        }

        /// <summary>
        /// Delete path with a single "sifra" parameter identifying the row.
        /// </summary>
        internal void BrisiTestObjekat(int sifraObjekta)
        {
            IDataParameter[] prms = new IDataParameter[1];
            prms[0] = CreateDataParameter("sifra", sifraObjekta, DbType.Int32, int.MaxValue);
            ExecuteNonQuery(SQLnaredbe.BrisiTestObjekat, prms);
        }

        internal List<TestObjekatDet> VratiTestObjekte(int? sifra, int? sifraTipa, int? proizvodjacID, int? vlasnikID, int? mjestoID, string sifraDrzave)
        {
            return null;
        }
    }

    /// <summary>
    /// Holder whose Sifra and Id fields carry keys and whose Naziv fields carry display text; only
    /// the thirteen-argument constructor fills the Naziv fields.
    /// </summary>
    public class TestObjekatDet
    {
        private int _sifra;
        public int Sifra
        {
            get { return _sifra; }
            set { _sifra = value; }
        }

        private int _sifraTipa;
        public int SifraTipa
        {
            get { return _sifraTipa; }
            set { _sifraTipa = value; }
        }

        private string _barKod;
        public string BarKod
        {
            get { return _barKod; }
            set { _barKod = value; }
        }

        private int _brMjerenja;
        public int BrMjerenja
        {
            get { return _brMjerenja; }
            set { _brMjerenja = value; }
        }

        private string _nazivTipa;
        public string NazivTipa
        {
            get { return _nazivTipa; }
            set { _nazivTipa = value; }
        }

        private string _sifraDrzave;
        public string SifraDrzave
        {
            get { return _sifraDrzave; }
            set { _sifraDrzave = value; }
        }

        private int _idMjesta;
        public int IdMjesta
        {
            get { return _idMjesta; }
            set { _idMjesta = value; }
        }

        private int _idVlasnika;
        public int IdVlasnika
        {
            get { return _idVlasnika; }
            set { _idVlasnika = value; }
        }

        private int _idProizvodjaca;
        public int IdProizvodjaca
        {
            get { return _idProizvodjaca; }
            set { _idProizvodjaca = value; }
        }

        private string _nazivProizvodjaca;
        public string NazivProizvodjaca
        {
            get { return _nazivProizvodjaca; }
            set { _nazivProizvodjaca = value; }
        }

        private string _nazivVlasnika;
        public string NazivVlasnika
        {
            get { return _nazivVlasnika; }
            set { _nazivVlasnika = value; }
        }

        private string _nazivDrzave;
        public string NazivDrzave
        {
            get { return _nazivDrzave; }
            set { _nazivDrzave = value; }
        }

        private string _nazivMjesta;
        public string NazivMjesta
        {
            get { return _nazivMjesta; }
            set { _nazivMjesta = value; }
        }

        /// <summary>
        /// Sets the same values the fields already default to: zero for ints and null for strings.
        /// </summary>
        public TestObjekatDet()
        {
            Sifra = 0; SifraTipa = 0; BarKod = null;
            BrMjerenja = 0; NazivTipa = null; SifraDrzave = null;
            IdMjesta = 0; IdVlasnika = 0; IdProizvodjaca = 0;
            NazivProizvodjaca = null; NazivVlasnika = null;
            NazivDrzave = null; NazivMjesta = null;
        }
        /// <summary>
        /// Leaves NazivTipa, NazivProizvodjaca, NazivVlasnika, NazivDrzave and NazivMjesta null;
        /// only keys, barKod and brMjerenja are set.
        /// </summary>
        public TestObjekatDet(int sifra, int sifraTipa, string sifraDrzave, int idMjesta, int idVlasnika, int idProizvodjaca, string barKod, int brMjerenja)
        {
            Sifra = sifra; SifraTipa = sifraTipa; SifraDrzave = sifraDrzave;
            IdMjesta = idMjesta; IdVlasnika = idVlasnika; IdProizvodjaca = idProizvodjaca;
            BarKod = barKod; BrMjerenja = brMjerenja;
        }
        /// <summary>
        /// Arguments are positional, with sifraDrzave before the three ids and barKod and
        /// brMjerenja ahead of the four names, so callers must follow this exact order.
        /// </summary>
        public TestObjekatDet(int sifra, int sifraTipa, string nazivTipa,
            string sifraDrzave, int idMjesta, int idVlasnika, int idProizvodjaca,
            string barKod, int brMjerenja,
            string nazivProizvodjaca,
            string nazivVlasnika, string nazivDrzave, string nazivMjesta)
        {
            Sifra = sifra; SifraTipa = sifraTipa; NazivTipa = nazivTipa;
            SifraDrzave = sifraDrzave; IdMjesta = idMjesta;
            IdVlasnika = idVlasnika; IdProizvodjaca = idProizvodjaca;
            BarKod = barKod; BrMjerenja = brMjerenja;
            NazivProizvodjaca = nazivProizvodjaca;
            NazivVlasnika = nazivVlasnika;
            NazivDrzave = nazivDrzave; NazivMjesta = nazivMjesta;
        }
    }

    /// <summary>
    /// Read-only use in this file comes from TipFromDataReader, which fills Sifra from column 0 and
    /// Naziv from column 1.
    /// </summary>
    public class TipObjektaDet
    {
        private int _sifra;
        public int Sifra
        {
            get { return _sifra; }
            set { _sifra = value; }
        }

        private string _naziv;
        public string Naziv
        {
            get { return _naziv; }
            set { _naziv = value; }
        }

        public TipObjektaDet(int sifra, string naziv)
        { Sifra = sifra; Naziv = naziv; }
    }

    /// <summary>
    /// Holds three sets of rated values with the suffixes Prim, Sek and Ter, plus manufacturer key
    /// and name; the constructors leave different defaults in the fields they do not set.
    /// </summary>
    public class TipTransformatoraDet
    {
        private string _sifra;
        public string Sifra
        {
            get { return _sifra; }
            set { _sifra = value; }
        }

        private float _nazivniNaponPrim;
        public float NazivniNaponPrim
        {
            get { return _nazivniNaponPrim; }
            set { _nazivniNaponPrim = value; }
        }

        private float _nazivnaStrujaPrim;
        public float NazivnaStrujaPrim
        {
            get { return _nazivnaStrujaPrim; }
            set { _nazivnaStrujaPrim = value; }
        }

        private float _naponKratkogSpoja;
        public float NaponKratkogSpoja
        {
            get { return _naponKratkogSpoja; }
            set { _naponKratkogSpoja = value; }
        }

        private string _sprega;
        public string Sprega
        {
            get { return _sprega; }
            set { _sprega = value; }
        }

        private float _snaga;
        public float Snaga
        {
            get { return _snaga; }
            set { _snaga = value; }
        }

        private string _opis;
        public string Opis
        {
            get { return _opis; }
            set { _opis = value; }
        }

        private int _proizvodjacID;
        public int ProizvodjacID
        {
            get { return _proizvodjacID; }
            set { _proizvodjacID = value; }
        }

        private string _nazivProizvodjaca;
        public string NazivProizvodjaca
        {
            get { return _nazivProizvodjaca; }
            set { _nazivProizvodjaca = value; }
        }

        private float _nazivniNaponSek;
        public float NazivniNaponSek
        {
            get { return _nazivniNaponSek; }
            set { _nazivniNaponSek = value; }
        }
        private float _nazivnaStrujaSek;
        public float NazivnaStrujaSek
        {
            get { return _nazivnaStrujaSek; }
            set { _nazivnaStrujaSek = value; }
        }
        private float _nazivniNaponTer;
        public float NazivniNaponTer
        {
            get { return _nazivniNaponTer; }
            set { _nazivniNaponTer = value; }
        }
        private float _nazivnaStrujaTer;
        public float NazivnaStrujaTer
        {
            get { return _nazivnaStrujaTer; }
            set { _nazivnaStrujaTer = value; }
        }

        /// <summary>
        /// Parameter order differs from the assignment order (naponKratkogSpoja first, sprega
        /// last), so positional callers must match it. Only the Prim values and shared fields are
        /// set; the Sek and Ter fields stay at float's default 0 rather than float.MinValue, and
        /// ProizvodjacID stays 0.
        /// </summary>
        public TipTransformatoraDet(float naponKratkogSpoja, float nazivnaStruja, float nazivniNapon, string opis, string sifra, float snaga, string sprega)
        { Sifra = sifra; NazivniNaponPrim = nazivniNapon; NazivnaStrujaPrim = nazivnaStruja; NaponKratkogSpoja = naponKratkogSpoja; Sprega = sprega; Snaga = snaga; Opis = opis; }
        /// <summary>
        /// Sets every field, including the manufacturer key and name and all Sek and Ter values.
        /// </summary>
        public TipTransformatoraDet(string sifraTipa, int proizvodjacID, string proizvodjacNaziv,
            float nazivniNaponPrim, float nazivnaStrujaPrim, float naponKratkogSpoja,
            string sprega, float snaga, string opis,
            float nazivniNaponSek, float nazivnaStrujaSek,
            float nazivniNaponTer, float nazivnaStrujaTer)
        {
            Sifra = sifraTipa; ProizvodjacID = proizvodjacID; NazivProizvodjaca = proizvodjacNaziv;
            NazivniNaponPrim = nazivniNaponPrim; NazivnaStrujaPrim = nazivnaStrujaPrim;
            NaponKratkogSpoja = naponKratkogSpoja; Sprega = sprega; Snaga = snaga; Opis = opis;
            NazivniNaponSek = nazivniNaponSek; NazivnaStrujaSek = nazivnaStrujaSek;
            NazivniNaponTer = nazivniNaponTer; NazivnaStrujaTer = nazivnaStrujaTer;
        }
        /// <summary>
        /// Marks unset numeric fields with float.MinValue, so a float.MinValue check only
        /// identifies unset values on objects from this constructor; ProizvodjacID stays 0 and
        /// NazivProizvodjaca null.
        /// </summary>
        public TipTransformatoraDet()
        {
            _sifra = null;
            _nazivniNaponPrim = float.MinValue;
            _nazivnaStrujaPrim = float.MinValue;
            _naponKratkogSpoja = float.MinValue;
            _sprega = null;
            _snaga = float.MinValue;
            _opis = null;
            _nazivniNaponSek = float.MinValue;
            _nazivnaStrujaSek = float.MinValue;
            _nazivniNaponTer = float.MinValue;
            _nazivnaStrujaTer = float.MinValue;
        }
    }

    /// <summary>
    /// Adds transformer-specific fields on top of the TestObjekatDet keys and names it inherits.
    /// </summary>
    public class TransformatorDet : TestObjekatDet
    {
        private string _sifraTipaTransformatora;
        public string SifraTipaTransformatora
        {
            get { return _sifraTipaTransformatora; }
            set { _sifraTipaTransformatora = value; }
        }

        private string _serijskiBroj;
        public string SerijskiBroj
        {
            get { return _serijskiBroj; }
            set { _serijskiBroj = value; }
        }

        private string _inventarniBroj;
        public string InventarniBroj
        {
            get { return _inventarniBroj; }
            set { _inventarniBroj = value; }
        }

        private int _godinaProizvodnje;
        public int GodinaProizvodnje
        {
            get { return _godinaProizvodnje; }
            set { _godinaProizvodnje = value; }
        }

        private string _komentar;
        public string Komentar
        {
            get { return _komentar; }
            set { _komentar = value; }
        }

        /// <summary>
        /// Argument order here differs from the base constructor's: serBroj and sifraTipaTransf
        /// come before sifraDrzave, and each name follows its id. The call to base reorders them
        /// into the thirteen-argument form, so all names are filled.
        /// </summary>
        public TransformatorDet(int sifraObjekta, int sifraTipaObjekta, string nazivTipaObjekta,
            int brMjerenja,
            string serBroj, string sifraTipaTransf,
            string sifraDrzave, string nazivDrzave,
            int idMjesta, string nazivMjesta,
            int idVlasnika, string nazivVlasnika,
            int idProizvodjaca, string nazivProizvodjaca,            
            string inventarniBroj, string barKod,
            int godinaProizvodnje, string komentar)
            : base(sifraObjekta, sifraTipaObjekta, nazivTipaObjekta,
                sifraDrzave, idMjesta, idVlasnika, idProizvodjaca,
                barKod, brMjerenja, nazivProizvodjaca,
                nazivVlasnika, nazivDrzave, nazivMjesta)
        {
            _godinaProizvodnje = godinaProizvodnje;
            _inventarniBroj = inventarniBroj;
            _serijskiBroj = serBroj;
            _sifraTipaTransformatora = sifraTipaTransf;
            _komentar = komentar;
        }
        /// <summary>
        /// Uses the eight-argument base constructor, so all inherited Naziv fields stay null.
        /// </summary>
        public TransformatorDet(int sifraObjekta, int sifraTipaObjekta,
            int brMjerenja,
            string serBroj, string sifraTipaTransf,
            string sifraDrzave, 
            int idMjesta, 
            int idVlasnika, 
            int idProizvodjaca,            
            string inventarniBroj, string barKod,
            int godinaProizvodnje, string komentar)
            : base(sifraObjekta, sifraTipaObjekta,
                sifraDrzave, idMjesta, idVlasnika, idProizvodjaca,
                barKod, brMjerenja)
        {
            _godinaProizvodnje = godinaProizvodnje;
            _inventarniBroj = inventarniBroj;
            _serijskiBroj = serBroj;
            _sifraTipaTransformatora = sifraTipaTransf;
            _komentar = komentar;
        }
        /// <summary>
        /// The parameterless base constructor runs first, so inherited fields end at zero or null
        /// as well.
        /// </summary>
        public TransformatorDet()
        {
            _serijskiBroj = null;
            _sifraTipaTransformatora = null;
            _inventarniBroj = null;
            _godinaProizvodnje = 0;
            _komentar = null;
        }
    }
}
