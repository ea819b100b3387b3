/*
 * Reads and writes the records of a transformer register (countries, manufacturers, owners,
 * places, transformer types and transformers) through statement texts taken from SQLnaredbe and
 * helpers inherited from DataAccessComponent. Each write method fills an IDataParameter array,
 * whose slot indices decide parameter order, and hands it to ExecuteNonQuery or
 * ExecuteInsertAutoNumber. Each read method opens its own connection from
 * DataAccessComponent.ConnectionString, runs a reader and turns rows into detail objects through
 * the FromDataReader mappers, which read columns by ordinal position. Search methods turn empty or
 * out-of-range filters into null, wrap some text filters in "%" for LIKE matching, and pass the
 * values through vratiParametre, which keeps only the non-null ones. The class declares no fields,
 * so calls share no state.
 */
using System;
using System.Data;

using OpenNETCF.ORM;
using System.Collections.Generic;

namespace ZALRINIA.DAL.Testiranje
{
    /// <summary>
    /// Summary description for TransformatorDAC.
    /// </summary>
    internal class TransformatorDAC : DataAccessComponent
    {
       #region metoda ListaFromDataReader
        /// <summary>
        /// Maps the reader's current row, so Read must already have returned true. Column 0 feeds
        /// the first constructor argument and column 1 the second. Neither column is checked for
        /// DBNull before GetString is called.
        /// </summary>
        protected DrzavaDet DrzavaFromDataReader(IDataReader citac)
        {
            return new DrzavaDet(citac.GetString(0), citac.GetString(1));
        }

        /// <summary>
        /// Metoda za dobijanje liste objekata od recordseta koji vraćaju stored procedure
        /// </summary>
        /// <param name="citac"></param>
        /// <returns></returns>
        protected List<DrzavaDet> ListaDrzavaFromDataReader(IDataReader citac)
        {
            // Starts at capacity 0 and grows as rows arrive. A result with no rows gives an empty
            // list, never null.
            List<DrzavaDet> lista = new List<DrzavaDet>(0);
            // Read moves to the next row before each mapping and returns false after the last one.
            // The reader is left exhausted, and its disposal stays with the caller's using block.
            while (citac.Read())
            {
                lista.Add(DrzavaFromDataReader(citac));
            }
            return lista;
        }

        //-------------------PROIZVODJAC---------------------------

        protected ProizvodjacDet ProizvodjacFromDataReader(IDataReader citac)
        {
            // Expects an Int32 at column 0 and strings at columns 1 to 4, in the order the
            // constructor takes them. The statements that feed this mapper must select the columns
            // in that order.
            return new ProizvodjacDet(citac.GetInt32(0), citac.GetString(1), citac.GetString(2),
                citac.GetString(3), citac.GetString(4));
        }
        /// <summary>
        /// Metoda za dobijanje liste objekata od recordseta koji vraćaju stored procedure
        /// </summary>
        /// <param name="citac"></param>
        /// <returns></returns>
        protected List<ProizvodjacDet> ListaProizvodjacaFromDataReader(IDataReader citac)
        {
            List<ProizvodjacDet> lista = new List<ProizvodjacDet>(0);
            while (citac.Read())
            {
                // Each row is mapped with the single-row mapper above, so a row that fails there
                // stops the whole list with the exception.
                lista.Add(ProizvodjacFromDataReader(citac));
            }
            return lista;
        }

        //--------------------------VLASNIK------------------------------
        protected VlasnikDet VlasnikFromDataReader(IDataReader citac)
        {
            // Ten columns are read by position, with Int32 values at columns 0 and 3 and strings
            // at all the others. Any column holding DBNull makes the matching Get call fail,
            // because nothing here checks for it.
            return new VlasnikDet(
                citac.GetInt32(0), 
                citac.GetString(1), 
                citac.GetString(2), 
                citac.GetInt32(3),
                citac.GetString(4), 
                citac.GetString(5),
                citac.GetString(6), 
                citac.GetString(7), 
                citac.GetString(8), 
                citac.GetString(9)
                );

        }
        /// <summary>
        /// Metoda za dobijanje liste objekata od recordseta koji vraćaju stored procedure
        /// </summary>
        /// <param name="citac"></param>
        /// <returns></returns>
        protected List<VlasnikDet> ListaVlasnikaFromDataReader(IDataReader citac)
        {
            List<VlasnikDet> lista = new List<VlasnikDet>(0);
            while (citac.Read()) 
            {
                // Rows are added in the order the reader returns them. Any sorting therefore comes
                // from the statement text, not from this loop.
                lista.Add(VlasnikFromDataReader(citac));
            }
            return lista;
        }

        //--------------------MJESTO----------------------------------------------
        protected MjestoDet MjestoFromDataReader(IDataReader citac)
        {
            // Expects the same shape as the manufacturer row, an Int32 id at column 0 and four
            // strings, but in the argument order of MjestoDet.
            return new MjestoDet(citac.GetInt32(0), citac.GetString(1), citac.GetString(2),
                citac.GetString(3), citac.GetString(4));
        }
        /// <summary>
        /// Metoda za dobijanje liste objekata od recordseta koji vraćaju stored procedure
        /// </summary>
        /// <param name="citac"></param>
        /// <returns></returns>
        protected List<MjestoDet> ListaMjestaFromDataReader(IDataReader citac)
        {
            List<MjestoDet> lista = new List<MjestoDet>(0);
            while (citac.Read())
            {
                // An empty reader gives an empty list, which callers such as VratiMjesta return
                // unchanged.
                lista.Add(MjestoFromDataReader(citac));
            }
            return lista;
        }

        //---------------------TIP TRANSFORMATORA----------------------------------------
        protected TipTransformatoraDet TipTransformatoraFromDataReader(IDataReader citac)
        {
            // These defaults stand in for the three columns that may be DBNull: a missing
            // description becomes null and a missing secondary value becomes 0.
            string opis = null;
            float nazivniNaponSek = 0;
            float nazivnaStrujaSek = 0;
    
            // The indexer returns DBNull.Value for a SQL NULL, so the typed getter is called only
            // when a real value is present.
            if (citac[8] != DBNull.Value)
            {
                opis = citac.GetString(8);
            }
            if (citac[11] != DBNull.Value)
            {
                // GetDouble reads a double, and the cast narrows it to the nearest float, so 0.1
                // becomes 0.1f with a small rounding change. A value beyond the float range
                // becomes infinity.
                nazivniNaponSek = (float)citac.GetDouble(11);
            }
            if (citac[12] != DBNull.Value)
            {
                nazivnaStrujaSek = (float)citac.GetDouble(12);
            }
            // Columns 0 to 12 go to the constructor in ordinal order, with columns 8, 11 and 12
            // replaced by the defaults or checked values above. Every other column must be
            // non-null and of the type its getter expects.
            return new TipTransformatoraDet(citac.GetString(0), citac.GetInt32(1),
                citac.GetString(2), (float)citac.GetDouble(3), (float)citac.GetDouble(4), (float)citac.GetDouble(5), citac.GetString(6),
                (float)citac.GetDouble(7), opis, (float)citac.GetDouble(9), (float)citac.GetDouble(10), nazivniNaponSek, nazivnaStrujaSek);
        }
        /// <summary>
        /// Metoda za dobijanje liste objekata od recordseta koji vraćaju stored procedure
        /// </summary>
        /// <param name="citac"></param>
        /// <returns></returns>
        protected List<TipTransformatoraDet> ListaTipovaTransformatoraFromDataReader(IDataReader citac)
        {
            List<TipTransformatoraDet> lista = new List<TipTransformatoraDet>(0);
            while (citac.Read())
            {
                lista.Add(TipTransformatoraFromDataReader(citac));
            }
            return lista;
        }

        /// <summary>
        /// Maps a transformer row of at least 18 columns. The casts from the indexer unbox
        /// directly, so each column must hold exactly an Int32 or a string, and a DBNull anywhere
        /// except columns 15 and 17 throws InvalidCastException.
        /// </summary>
        protected TransformatorDet TransformatorFromDataReader(IDataReader citac)
        {
            string komentar = null;
            string proizvodjacWeb = null;

            // Columns 15 and 17 are the only optional ones. When either holds DBNull, null is
            // passed in its place.
            if (citac[15] != DBNull.Value)
            {
                komentar = (string)citac[15];
            }
            if (citac[17] != DBNull.Value)
            {
                proizvodjacWeb = (string)citac[17];
            }

            // The arguments follow the column order 0 to 17. Column 12 is read with GetInt32
            // rather than an unboxing cast, and columns 15 and 17 arrive through the checked
            // locals.
            return new TransformatorDet((int)citac[0], (int)citac[1], (string)citac[2], (int)citac[3],
                                       (string)citac[4], (string)citac[5], (string)citac[6], (string)citac[7],
                                       (int)citac[8], (string)citac[9], (int)citac[10], (string)citac[11],
                                       citac.GetInt32(12), (string)citac[13], (string)citac[14], 
                                       komentar, (int)citac[16], proizvodjacWeb);
        }

        protected List<TransformatorDet> ListaTransformatorFromDataReader(IDataReader citac)
        {
            // Builds one TransformatorDet per row in reader order. With no matching rows the
            // result is an empty list.
            List<TransformatorDet> lista = new List<TransformatorDet>(0);
            while (citac.Read())
            {
                lista.Add(TransformatorFromDataReader(citac));
            }
            return lista;
        }
        #endregion
        #region DRZAVA

        /// <summary>
        /// Sends the code with size 3 and the name with size 100 to the NovaDrzava statement.
        /// </summary>
        public void NovaDrzava(string sifraDrzave, string nazivDrzave)
        {
            IDataParameter[] parametri = new IDataParameter[2];
            parametri[0] = CreateDataParameter("sifraDrzave", sifraDrzave, DbType.String, 3);
            parametri[1] = CreateDataParameter("nazivDrzave", nazivDrzave, DbType.String, 100);
            
            ExecuteNonQuery(SQLnaredbe.NovaDrzava, parametri);
        }

        /// <summary>
        /// Builds the same two parameters as the string overload, using the object's SifraDrzave
        /// and NazivDrzave. A change to one overload's names, types or sizes should be made in
        /// both.
        /// </summary>
        public void NovaDrzava(DrzavaDet novaDrzava)
        {
            IDataParameter[] parametri = new IDataParameter[2];
            parametri[0] = CreateDataParameter("sifraDrzave", novaDrzava.SifraDrzave, DbType.String, 3);
            parametri[1] = CreateDataParameter("nazivDrzave", novaDrzava.NazivDrzave, DbType.String, 100);
            
            ExecuteNonQuery(SQLnaredbe.NovaDrzava, parametri);
        }

        /// <summary>
        /// Brise drzavu čija se šifra navodi kao parametar
        /// </summary>
        /// <param name="sifraDrzave"></param>
        public void BrisiDrzavu(string sifraDrzave)
        {
            // The one parameter named sifraDrzave identifies the row for the BrisiDrzavu
            // statement.
            IDataParameter[] parametri = new IDataParameter[1];
            parametri[0] = CreateDataParameter("sifraDrzave", sifraDrzave, DbType.String, 3);

            ExecuteNonQuery(SQLnaredbe.BrisiDrzavu, parametri);
        }
        /// <summary>
        /// Izmjena podataka o državi
        /// </summary>
        /// <param name="sifraDrzaveStara">Šifra države koja se želi izmijeniti</param>
        /// <param name="sifraDrzaveNova">Nova šifra države</param>
        /// <param name="nazviDrzave">Novi naziv države</param>
        public void IzmijeniDrzavu(string sifraDrzaveStara, string sifraDrzaveNova, string nazviDrzave)
        {
            // The slots run new code, name, old code. The old code, which picks the row to change,
            // is last, after the new values.
            IDataParameter[] parametri = new IDataParameter[3];
            parametri[0] = CreateDataParameter("sifraDrzaveNova", sifraDrzaveNova, DbType.String, 3);
            parametri[1] = CreateDataParameter("nazivDrzave", nazviDrzave, DbType.String, 100);
            parametri[2] = CreateDataParameter("sifraDrzaveStara", sifraDrzaveStara, DbType.String, 3);

            ExecuteNonQuery(SQLnaredbe.IzmijeniDrzavu, parametri);
        }

        public void IzmijeniDrzavu(string sifraDrzave, DrzavaDet izmijenjenaDrzava)
        {
            IDataParameter[] parametri = new IDataParameter[3];
            // Slot 2 is filled first, but the array ends up in the same order as in the string
            // overload: new code, name, old code. The slot index, not the order of the statements,
            // decides the position.
            parametri[2] = CreateDataParameter("sifraDrzaveStara", sifraDrzave, DbType.String, 3);
            parametri[0] = CreateDataParameter("sifraDrzaveNova", izmijenjenaDrzava.SifraDrzave, DbType.String, 3);
            parametri[1] = CreateDataParameter("nazivDrzave", izmijenjenaDrzava.NazivDrzave, DbType.String, 100);

            ExecuteNonQuery(SQLnaredbe.IzmijeniDrzavu, parametri);
        }
        /// <summary>
        /// Vrati drzava čija se šifra navodi kao parametar
        /// </summary>
        /// <param name="sifraDrzave"></param>
        /// <returns>Drzava pronadjena po zadanoj šifri</returns>
        public DrzavaDet VratiDrzavu(string sifraDrzave)
        {
            // The lookup key is the country code, built with the same name, type and size as in
            // the delete method.
            IDataParameter[] parametri = new IDataParameter[1];
            parametri[0] = CreateDataParameter("sifraDrzave", sifraDrzave, DbType.String, 3);

            using (IDbConnection dataConnection = CreateDbConnection(DataAccessComponent.ConnectionString))
            {
                using (IDbCommand command = CreateDbCommand(dataConnection, SQLnaredbe.VratiDrzavu, parametri))
                {
                    // The connection is opened only after the command is built and before
                    // ExecuteReader. The nested using blocks dispose the reader, the command and
                    // the connection in that order, even when the return leaves the blocks or the
                    // mapper throws.
                    dataConnection.Open();
                    using (IDataReader citac = command.ExecuteReader())
                    {
                        // Only the first returned row is read and mapped; any further rows are
                        // left unread when the reader is disposed.
                        citac.Read();
                        return DrzavaFromDataReader(citac);
                    }
                }
            }
        }

        /// <summary>
        /// Returns every country with no parameters. The two sort arguments only shape the
        /// statement text that SQLnaredbe.VratiDrzave builds.
        /// </summary>
        public List<DrzavaDet> VratiSveDrzave(string sortSifra, string sortNaziv)
        {
            using (IDbConnection dataConnection = CreateDbConnection(DataAccessComponent.ConnectionString))
            {
                using (IDbCommand command = CreateDbCommand(dataConnection, SQLnaredbe.VratiDrzave(sortSifra, sortNaziv), null))
                {
                    dataConnection.Open();
                    using (IDataReader dataReader = command.ExecuteReader())
                    {
                        return ListaDrzavaFromDataReader(dataReader);
                    }
                }
            }
        }

        /// <summary>
        /// Pomocna privatna metoda koja izračunava koliko nam parametara bude potrebno za proslijediti u našem SQL stringu
        /// </summary>
        /// <param name="nizVrijednosti"></param>
        /// <returns></returns>
        private int brojParametara(object[] nizVrijednosti)
        {
            // Counts non-null entries. For example, { "abc", null, 5 } gives 2. A boxed nullable
            // with no value is a null reference, so an empty int? or float? is not counted either.
            // A null array makes the foreach throw.
            int brojac = 0;
            foreach (Object u in nizVrijednosti)
            {
                if (u != null)
                {
                    brojac++;
                }
            }
            return brojac;
        }
        /// <summary>
        /// pomoćna metoda koja na osnovu komplelnog niza parametara i vrijednosti izdvaja samo one parametre koji imaju zadatu vrijednost, što nam služi u metodama nađi... gdje se koristi LIKE operator
        /// gdje je moguće koristiti samo dio stringa u potrazi za nekim objektom.
        /// </summary>
        /// <param name="naziv"></param>
        /// <param name="vrijednosti"></param>
        /// <param name="tipovi"></param>
        /// <param name="velicine"></param>
        /// <returns></returns>
        private IDataParameter[] vratiParametre(string[] naziv, object[] vrijednosti, DbType[] tipovi, int[] velicine)
        {
            // The four arrays are parallel by index, and naziv, tipovi and velicine need at least
            // as many entries as vrijednosti. Otherwise the loop below goes out of range on a
            // non-null value.
            int brojac = brojParametara(vrijednosti);
            int p = 0;
            IDataParameter[] parametri = null;
            
            // When every value is null the method returns null, not an empty array, and callers
            // pass that null on to CreateDbCommand.
            if (brojac > 0)
            {
                parametri = new IDataParameter[brojac];
                for (int i = 0; i < vrijednosti.Length; i++)
                {
                    if (vrijednosti[i] != null)
                    {
                        // p moves only when a parameter is created, which packs the kept
                        // parameters together in input order. For example, names { a, b, c } with
                        // values { null, "x", 3 } give a two-slot array holding b and then c.
                        parametri[p++] = CreateDataParameter(naziv[i], vrijednosti[i], tipovi[i], velicine[i]);
                    }
                }
            }
            return parametri;
        }
       /// <summary>
       /// Pretrazivanje liste država po zadanim parametrima, pretraga se vrši preko šifre države ili naziva države.
       /// </summary>
       /// <param name="sifra"></param>
       /// <param name="naziv"></param>
       /// <param name="sortSifra"></param>
       /// <param name="sortNaziv"></param>
       /// <returns></returns>
        public List<DrzavaDet> VratiDrzave(string sifra, string naziv, string sortSifra, string sortNaziv)
        {            
            // Wraps the name for a LIKE substring match, so "bos" becomes "%bos%". The code is
            // passed on unchanged and so is matched as given.
            string nazivProsiren = "%" + naziv + "%";
            //poziv pomoćnoj metodi koja nam baca izvan sve null parametre
            IDataParameter[] parametri = vratiParametre(
                new string[] { "sifra", "naziv"},
                new object[] { sifra, nazivProsiren},
                new DbType[] { DbType.String, DbType.String },
                new int[] { 3, 100 }
                );

            using (IDbConnection dataConnection = CreateDbConnection(DataAccessComponent.ConnectionString))
            {
                // The statement text comes from NadjiDrzave, built from the raw filter and sort
                // arguments, while the parameters come from vratiParametre above.
                using (IDbCommand command = CreateDbCommand(dataConnection, SQLnaredbe.NadjiDrzave(sifra, naziv, sortSifra, sortNaziv), parametri))
                {
                    dataConnection.Open();
                    using (IDataReader citac = command.ExecuteReader())
                    {
                        // Maps every returned row, so a search with no hits gives an empty list.
                        return ListaDrzavaFromDataReader(citac);
                    }
                }
            }
        }
        #endregion
        #region PROIZVODJAC

        /// <summary>
        /// The Int32 id is created with size Int32.MaxValue, as every Int32 key parameter in this
        /// class is except in VratiProizvodjaca and the object-based IzmijeniProizvodjaca.
        /// </summary>
        public void BrisiProizvodjaca(int id)
        {
            IDataParameter[] parametri = new IDataParameter[1];
            parametri[0] = CreateDataParameter("id", id, DbType.Int32, Int32.MaxValue);

            ExecuteNonQuery(SQLnaredbe.BrisiProizvodjaca, parametri);
        }

        /// <summary>
        /// Creates the parameters in slots country code, name, web. The value
        /// ExecuteInsertAutoNumber returns is cast to int and handed back to the caller.
        /// </summary>
        public int NoviProizvodjac(string naziv, string web, string sifraDrzave)
        {
            IDataParameter[] parametri = new IDataParameter[3];
            parametri[0] = CreateDataParameter("sifraDrzave", sifraDrzave, DbType.String, 3);
            parametri[1] = CreateDataParameter("naziv", naziv, DbType.String, 100);
            parametri[2] = CreateDataParameter("web", web, DbType.String, 100);
            return (int)ExecuteInsertAutoNumber(SQLnaredbe.NoviProizvodjac, parametri);
        }

        /// <summary>
        /// Uses the same statement and slot order as the string overload, but with size 0 for every
        /// string and through ExecuteNonQuery. No value is returned.
        /// </summary>
        public void NoviProizvodjac(ProizvodjacDet noviProizvodjac)
        {
            IDataParameter[] parametri = new IDataParameter[3];
            parametri[0] = CreateDataParameter("sifraDrzave", noviProizvodjac.SifraDrzave, DbType.String, 0);
            parametri[1] = CreateDataParameter("naziv", noviProizvodjac.Naziv, DbType.String, 0);
            parametri[2] = CreateDataParameter("web", noviProizvodjac.Web, DbType.String, 0);
            ExecuteNonQuery(SQLnaredbe.NoviProizvodjac, parametri);
        }

        /// <summary>
        /// Slots 0 to 2 hold country code, name and web, and the id that selects the row goes last
        /// in slot 3, even though it is created first.
        /// </summary>
        public void IzmijeniProizvodjaca(int id, string naziv, string web, string sifraDrzave)
        {
            IDataParameter[] parametri = new IDataParameter[4];
            parametri[3] = CreateDataParameter("id", id, DbType.Int32, Int32.MaxValue);
            parametri[0] = CreateDataParameter("sifraDrzave", sifraDrzave, DbType.String, 3);
            parametri[1] = CreateDataParameter("naziv", naziv, DbType.String, 100);
            parametri[2] = CreateDataParameter("web", web, DbType.String, 100);
            ExecuteNonQuery(SQLnaredbe.IzmijeniProizvdjaca, parametri);
        }

        /// <summary>
        /// Matches the slot order of the overload above, with the new values taken from the object
        /// and the id still in slot 3, but with size 0 for every parameter.
        /// </summary>
        public void IzmijeniProizvodjaca(int id, ProizvodjacDet izmijenjeniProizvodjac)
        {
            IDataParameter[] parametri = new IDataParameter[4];
            parametri[3] = CreateDataParameter("id", id, DbType.Int32, 0);
            parametri[0] = CreateDataParameter("sifraDrzave", izmijenjeniProizvodjac.SifraDrzave, DbType.String, 0);
            parametri[1] = CreateDataParameter("naziv", izmijenjeniProizvodjac.Naziv, DbType.String, 0);
            parametri[2] = CreateDataParameter("web", izmijenjeniProizvodjac.Web, DbType.String, 0);
            ExecuteNonQuery(SQLnaredbe.IzmijeniProizvdjaca, parametri);
        }

        /// <summary>
        /// The id is the only key, sent with size 0. The reader is then treated like the other
        /// single-row lookups.
        /// </summary>
        public ProizvodjacDet VratiProizvodjaca(int id)
        {
            IDataParameter[] parametri = new IDataParameter[1];
            parametri[0] = CreateDataParameter("id", id, DbType.Int32, 0);

            using (IDbConnection dataConnection = CreateDbConnection(DataAccessComponent.ConnectionString))
            {
                using (IDbCommand command = CreateDbCommand(dataConnection, SQLnaredbe.VratiProizvodjaca, parametri))
                {
                    dataConnection.Open();

                    using (IDataReader citac = command.ExecuteReader())
                    {
                        // Only the first row is read and mapped; any further rows stay unread.
                        citac.Read();
                        return ProizvodjacFromDataReader(citac);
                    }
                }
            }
        }

        public List<ProizvodjacDet> VratiProizvodjace(string sortNaziv, string sortSifraDrzave, string sortNazivDrzave)
        {
            // A zero-length array rather than null. The three sort arguments play no part in the
            // statement or its parameters.
            IDataParameter[] parametri = new IDataParameter[0];
            using (IDbConnection dataConnection = CreateDbConnection(DataAccessComponent.ConnectionString))
            {
                using (IDbCommand command = CreateDbCommand(dataConnection, SQLnaredbe.VratiSveProizvodjace, parametri))
                {
                    dataConnection.Open();
                    using (IDataReader citac = command.ExecuteReader())
                    {
                        return ListaProizvodjacaFromDataReader(citac);
                    }
                }
            }
        }

        public List<ProizvodjacDet> VratiProizvodjace(string naziv, string sifraDrzave, string web,
            string sorNaziv, string sortWeb, string sortNazivDrzave)
        {
            //iskreiranje pomocnih varijabli zbog upotrebljivosti LIKE operatora u našim SP-ijima
            string nazivProsiren = null, sifraDrzaveProsirena = null, webProsiren = null;
            // An empty or null name is left as null, so vratiParametre drops it. A name such as
            // "sim" becomes "%sim%".
            if (!String.IsNullOrEmpty(naziv))
            {
                nazivProsiren = "%" + naziv + "%";
            }
            if (!String.IsNullOrEmpty(sifraDrzave))
            {
                // The country code is not wrapped in "%" and keeps its exact value. Only name and
                // web are turned into substring patterns.
                sifraDrzaveProsirena = sifraDrzave;
            }
            if (!String.IsNullOrEmpty(web))
            {
                // The web filter gets the same treatment as the name: "abc" becomes "%abc%", and
                // an empty string is dropped.
                webProsiren = "%" + web + "%";
            }

            //varijabla koja nam vraća niz parametara koji su doista upotrebljeni od maksimalnog niza. 
            IDataParameter[] parametri = vratiParametre(new string[] {"naziv", "sifraDrzave", "web"},
                new object[]{nazivProsiren, sifraDrzaveProsirena, webProsiren},
                new DbType[]{DbType.String, DbType.String,DbType.String},
                new int[]{100, 3, 100});

            // The parameter array holds between zero and three entries, or is null when all
            // filters are empty. The statement text comes from NadjiProizvodjace, built from the
            // raw filters and sort arguments.
            using (IDbConnection dataConnection = CreateDbConnection(DataAccessComponent.ConnectionString))
            {
                using (IDbCommand command = CreateDbCommand(dataConnection,
                    SQLnaredbe.NadjiProizvodjace(naziv, sifraDrzave, web, sorNaziv, sortNazivDrzave, sortWeb), parametri))
                {
                    dataConnection.Open();
                    using (IDataReader citac = command.ExecuteReader())
                    {
                        return ListaProizvodjacaFromDataReader(citac);
                    }
                }
            }
        }
        #endregion
        #region TIP TRANSFORMATORA

        /// <summary>
        /// Inserts a type whose key is the type code together with the manufacturer id, the same
        /// pair used by BrisiTipTransformatora and VratiTipTransformatora.
        /// </summary>
        public void NoviTipTransformatora(string sifraTipa, int proizvodjacID, float nazivniNaponPrim, float nazivnaStrujaPrim, float naponKratkogSpoja, string sprega, float snaga, string opis,
            float nazinvniNaponSek, float nazivnaStrujaSek, float nazivniNaponTer, float nazivnaStrujaTer)
        {
            // A null or empty description is sent as an empty string, never as DBNull.
            string komentar = "";
            if (!String.IsNullOrEmpty(opis))
            {
                komentar = opis;
            }

            // The manufacturer id takes slot 0 and the type code slot 1, the reverse of the update
            // method. The numeric values follow in slots 2 to 11.
            IDataParameter[] parametri = new IDataParameter[12];
            parametri[1] = CreateDataParameter("sifraTipa", sifraTipa, DbType.String, 20);
            parametri[0] = CreateDataParameter("proizvodjacID", proizvodjacID, DbType.Int32, Int32.MaxValue);
            // The electrical values are sent as DbType.Single with size 0 on insert. The update
            // method sends the same values as DbType.Double with sizes 7 to 9.
            parametri[2] = CreateDataParameter("nazivniNaponPrim", nazivniNaponPrim, DbType.Single, 0);
            parametri[3] = CreateDataParameter("nazivnaStrujaPrim", nazivnaStrujaPrim, DbType.Single, 0);
            parametri[4] = CreateDataParameter("naponKratSpoja", naponKratkogSpoja, DbType.Single, 0);
            parametri[5] = CreateDataParameter("sprega", sprega, DbType.String, 6);
            parametri[6] = CreateDataParameter("snaga", snaga, DbType.Single, 0);
            parametri[7] = CreateDataParameter("opis", komentar, DbType.String, 250);
            parametri[8] = CreateDataParameter("nazivniNaponSek", nazinvniNaponSek, DbType.Single, 0);
            parametri[9] = CreateDataParameter("nazivnaStrujaSek", nazivnaStrujaSek, DbType.Single, 0);
            parametri[10] = CreateDataParameter("nazivniNaponTer", nazivniNaponTer, DbType.Single, 0);
            parametri[11] = CreateDataParameter("nazivnaStrujaTer", nazivnaStrujaTer, DbType.Single, 0);
            ExecuteNonQuery(SQLnaredbe.NoviTipTransformatora, parametri);
        }

        /// <summary>
        /// Both parts of the composite key are needed to pick out the row to delete.
        /// </summary>
        public void BrisiTipTransformatora(string sifraTipa, int proizvodjacID)
        {
            IDataParameter[] parametri = new IDataParameter[2];
            parametri[0] = CreateDataParameter("sifraTipa", sifraTipa, DbType.String, 20);
            parametri[1] = CreateDataParameter("proizvodjacID", proizvodjacID, DbType.Int32, Int32.MaxValue);
            ExecuteNonQuery(SQLnaredbe.BrisiTipTransformatora, parametri);
        }

        /// <summary>
        /// The first two arguments pick out the existing row, and the other twelve are its new
        /// values, so the type code and manufacturer of a type can change.
        /// </summary>
        public void IzmijeniTipTransformatora(string sifraTipaStara, int proizvodjacIDStari, string sifraTipa, int proizvodjacID, float nazivniNaponPrim, float nazivnaStrujaPrim, float naponKratkogSpoja, string sprega, float snaga, string opis,
            float nazinvniNaponSek, float nazivnaStrujaSek, float nazivniNaponTer, float nazivnaStrujaTer)
        {
            // Only null is replaced here, but an empty description already stays an empty string.
            // Either way the result matches the insert, which also sends "" for a missing
            // description.
            string komentarTT = "";
            if (opis != null)
            {
                komentarTT = opis;
            }
             
            // Slots 0 to 11 carry the new values, with the type code first. The old key pair sits
            // in slots 12 and 13 at the end.
            IDataParameter[] parametri = new IDataParameter[14];
            parametri[0] = CreateDataParameter("sifraTipa", sifraTipa, DbType.String, 20);
            parametri[1] = CreateDataParameter("proizvodjacID", proizvodjacID, DbType.Int32, Int32.MaxValue);
            // The float arguments are widened to double by the language when boxed as the value
            // here. The sizes are the ones given in this method.
            parametri[2] = CreateDataParameter("nazivniNaponPrim", nazivniNaponPrim, DbType.Double, 8);
            parametri[3] = CreateDataParameter("nazivnaStrujaPrim", nazivnaStrujaPrim, DbType.Double, 9);
            parametri[4] = CreateDataParameter("naponKratSpoja", naponKratkogSpoja, DbType.Double, 8);
            parametri[5] = CreateDataParameter("sprega", sprega, DbType.String, 6);
            parametri[6] = CreateDataParameter("snaga", snaga, DbType.Double, 7);
            parametri[7] = CreateDataParameter("opis", komentarTT, DbType.String, 250);
            parametri[8] = CreateDataParameter("nazivniNaponSek", nazinvniNaponSek, DbType.Double, 8);
            parametri[9] = CreateDataParameter("nazivnaStrujaSek", nazivnaStrujaSek, DbType.Double, 9);
            parametri[10] = CreateDataParameter("nazivniNaponTer", nazivniNaponTer, DbType.Double, 8);
            parametri[11] = CreateDataParameter("nazivnaStrujaTer", nazivnaStrujaTer, DbType.Double, 9);
            parametri[12] = CreateDataParameter("sifraTipaStara", sifraTipaStara, DbType.String, 20);
            parametri[13] = CreateDataParameter("proizvodjacIDStari", proizvodjacIDStari, DbType.Int32, Int32.MaxValue);
            ExecuteNonQuery(SQLnaredbe.IzmijeniTipTransformatora, parametri);
        }

        /// <summary>
        /// Passes null parameters because the statement that lists all types takes none. Every
        /// returned row is mapped by TipTransformatoraFromDataReader.
        /// </summary>
        public List<TipTransformatoraDet> VratiTipoveTransformatora()
        {
            using (IDbConnection dataConnection = CreateDbConnection(DataAccessComponent.ConnectionString))
            {
                using (IDbCommand command = CreateDbCommand(dataConnection, SQLnaredbe.VratiSveTipoveTransformatora, null))
                {
                    dataConnection.Open();
                    using (IDataReader citac = command.ExecuteReader())
                    {
                        return ListaTipovaTransformatoraFromDataReader(citac);
                    }
                }
            }
        }

        /// <summary>
        /// ComboBoxParametri...
        /// 
        /// Ovo se koristi za sorttiranje rezultata do kojih može doći ova metoda
        /// </summary>
        /// <param name="sifraTipa"></param>
        /// <param name="proizvodjacID"></param>
        /// <param name="nazivniNaponPrim"></param>
        /// <param name="nazivnaStrujaPrim"></param>
        /// <param name="naponaKratkogSpoja"></param>
        /// <param name="sprega"></param>
        /// <param name="snaga"></param>
        /// <param name="nazivniNaponSek"></param>
        /// <param name="nazivnaStrujaSek"></param>
        /// <param name="nazivniNaponTer"></param>
        /// <param name="nazivnaStrujaTer"></param>
        /// <param name="sortProizvodjac"></param>
        /// <param name="sortSifraTipa"></param>
        /// <param name="sortNazivniNapon"></param>
        /// <param name="sortNazivnaStruja"></param>
        /// <param name="sortNaponKratkogSpoja"></param>
        /// <param name="sortSprega"></param>
        /// <param name="sortSnaga"></param>
        /// <returns></returns>
        public List<TipTransformatoraDet> VratiTipoveTransformatora(string sifraTipa, int? proizvodjacID, float? nazivniNaponPrim, float? nazivnaStrujaPrim, float? naponaKratkogSpoja, string sprega, float? snaga,
            float? nazivniNaponSek, float? nazivnaStrujaSek, float? nazivniNaponTer, float? nazivnaStrujaTer, string sortProizvodjac, string sortSifraTipa, string sortNazivniNapon, string sortNazivnaStruja, string sortNaponKratkogSpoja, string sortSprega, string sortSnaga)
        {
            // The nullable numbers box to null when they have no value, so vratiParametre leaves
            // them out. Strings are kept even when empty, and nothing is wrapped in "%", so these
            // filters go through as given. For example, passing only sifraTipa "T1" and snaga 400
            // gives two parameters, sifraTipa and snaga.
            IDataParameter[] parametri = vratiParametre(new string[] { "sifraTipa","proizvodjacID", "nazivniNaponPrim",
            "nazivnaStrujaPrim","naponKratSpoja","sprega","snaga","nazivniNaponSek","nazivnaStrujaSek","nazivniNaponTer","nazivnaStrujaTer"},
            new object[] { sifraTipa, proizvodjacID, nazivniNaponPrim, nazivnaStrujaPrim,
            naponaKratkogSpoja, sprega, snaga, nazivniNaponSek, nazivnaStrujaSek, nazivniNaponTer, nazivnaStrujaTer },
            new DbType[] { DbType.String, DbType.Int32, DbType.Decimal, DbType.Decimal, DbType.Decimal,DbType.String,
            DbType.Decimal, DbType.Decimal, DbType.Decimal, DbType.Decimal, DbType.Decimal},
            new int[] { 20, Int32.MaxValue, 8, 9, 8, 6, 7, 8, 9, 8, 9 });

            using (IDbConnection dataConnection = CreateDbConnection(DataAccessComponent.ConnectionString))
            {
                // The same filter values, including the empty ones, and the seven sort arguments
                // go to NadjiTipoveTransformatora to build the statement text.
                using (IDbCommand command = CreateDbCommand(dataConnection, SQLnaredbe.NadjiTipoveTransformatora(sifraTipa,
                    proizvodjacID, nazivniNaponPrim, nazivnaStrujaPrim, naponaKratkogSpoja, sprega, snaga, nazivniNaponSek,
                     nazivnaStrujaSek, nazivniNaponTer, nazivnaStrujaTer, sortProizvodjac, sortSifraTipa, sortNazivniNapon, sortNazivnaStruja, sortNaponKratkogSpoja, sortSprega, sortSnaga), parametri))
                {
                    dataConnection.Open();
                    using (IDataReader citac = command.ExecuteReader())
                    {
                        return ListaTipovaTransformatoraFromDataReader(citac);
                    }
                }
            }
        }

        /// <summary>
        /// Looks up one type by its composite key, type code and manufacturer id, built exactly as
        /// in the delete method.
        /// </summary>
        internal TipTransformatoraDet VratiTipTransformatora(string sifraTipa, int proizvodjacID)
        {
            IDataParameter[] parametri = new IDataParameter[2];
            parametri[0] = CreateDataParameter("sifraTipa", sifraTipa, DbType.String, 20);
            parametri[1] = CreateDataParameter("proizvodjacID", proizvodjacID, DbType.Int32, Int32.MaxValue);

            using (IDbConnection dataConnection = CreateDbConnection(DataAccessComponent.ConnectionString))
            {
                using (IDbCommand command = CreateDbCommand(dataConnection, SQLnaredbe.VratiTipTransformatora, parametri))
                {
                    dataConnection.Open();
                    using (IDataReader citac = command.ExecuteReader())
                    {
                        // Only the first row is read and mapped, with the same column layout as
                        // the list queries.
                        citac.Read();
                        return TipTransformatoraFromDataReader(citac);
                    }
                }
            }
        }
        #endregion
        #region VLASNIK
        /// <summary>
        /// Slot order is country code, place id, address, telephone, mail, web, name, which differs
        /// from the order of the method's arguments. The cast result of ExecuteInsertAutoNumber is
        /// returned.
        /// </summary>
        public int NoviVlasnik(string adresa, string telefon, string mail, string web, string nazivVlasnika, string sifraDrzave, int idMjesta)
        {
            IDataParameter[] parametri = new IDataParameter[7];
            parametri[2] = CreateDataParameter("adresa", adresa, DbType.String, 100);
            parametri[3] = CreateDataParameter("telefon", telefon, DbType.String, 30);
            parametri[4] = CreateDataParameter("mail", mail, DbType.String, 100);
            parametri[5] = CreateDataParameter("web", web, DbType.String, 100);
            parametri[6] = CreateDataParameter("naziv", nazivVlasnika, DbType.String, 100);
            parametri[0] = CreateDataParameter("sifraDrzave", sifraDrzave, DbType.String, 3);
            parametri[1] = CreateDataParameter("idMjesta", idMjesta, DbType.Int32, Int32.MaxValue);
            return (int)ExecuteInsertAutoNumber(SQLnaredbe.NoviVlasnik, parametri);
        }

        /// <summary>
        /// Uses the same slots 0 to 6 as NoviVlasnik, with the owner id that picks the row added
        /// last in slot 7.
        /// </summary>
        public void IzmijeniVlasnika(int id, string adresa, string telefon, string mail, string web, string naziv, int idMjesta, string sifraDrzave)
        {
            IDataParameter[] parametri = new IDataParameter[8];
            parametri[7] = CreateDataParameter("id", id, DbType.Int32, Int32.MaxValue);
            parametri[2] = CreateDataParameter("adresa", adresa, DbType.String, 100);
            parametri[3] = CreateDataParameter("telefon", telefon, DbType.String, 30);
            parametri[4] = CreateDataParameter("mail", mail, DbType.String, 100);
            parametri[5] = CreateDataParameter("web", web, DbType.String, 100);
            parametri[6] = CreateDataParameter("naziv", naziv, DbType.String, 100);
            parametri[0] = CreateDataParameter("sifraDrzave", sifraDrzave, DbType.String, 3);
            parametri[1] = CreateDataParameter("idMjesta", idMjesta, DbType.Int32, Int32.MaxValue);
            ExecuteNonQuery(SQLnaredbe.IzmijeniVlasnika, parametri);
        }

        public void IzmijeniVlasnika(int id, VlasnikDet izmijenjeniVlasnik)
        {
            // Passes the object's EMail as the mail argument and keeps the id separate, so every
            // change to the string overload also applies here.
            IzmijeniVlasnika(id, izmijenjeniVlasnik.Adresa, izmijenjeniVlasnik.Telefon, izmijenjeniVlasnik.EMail, izmijenjeniVlasnik.Web,
                izmijenjeniVlasnik.Naziv, izmijenjeniVlasnik.IdMjesta, izmijenjeniVlasnik.SifraDrzave);
        }

        public void BrisiVlasnika(int id)
        {
            IDataParameter[] parametri = new IDataParameter[1];
            // The id is the only parameter, so the delete acts on exactly the rows the
            // BrisiVlasnika statement matches by id.
            parametri[0] = CreateDataParameter("id", id, DbType.Int32, Int32.MaxValue);
            ExecuteNonQuery(SQLnaredbe.BrisiVlasnika, parametri);
        }

        public VlasnikDet VratiVlasnika(int id)
        {
            IDataParameter[] parametri = new IDataParameter[1];
            parametri[0] = CreateDataParameter("id", id, DbType.Int32, Int32.MaxValue);

            using (IDbConnection dataConnection = CreateDbConnection(DataAccessComponent.ConnectionString))
            {
                using (IDbCommand command = CreateDbCommand(dataConnection, SQLnaredbe.VratiVlasnika, parametri))
                {
                    dataConnection.Open();

                    using (IDataReader citac = command.ExecuteReader())
                    {
                        // Only the first row is read; the ten-column layout must match
                        // VlasnikFromDataReader.
                        citac.Read();
                        return VlasnikFromDataReader(citac);
                    }
                }
            }
        }



        /// <summary>
        /// ova metoda koristiti kao pomoć u prikazu pretraženog transformatora. Na sljedeći način:
        /// - sort po poziciji u kombo boksu dati kao paramtar trećem parametru ove metode
        /// </summary>
        /// <param name="naziv"></param>
        /// <param name="adresa"></param>
        /// <param name="sifraDrzave"></param>
        /// <param name="mjestoID"></param>
        /// <param name="sortAdresa"></param>
        /// <param name="sortEmail"></param>
        /// <param name="sortNaziv"></param>
        /// <param name="sortNazivDrzave"></param>
        /// <param name="sortNazivMjesta"></param>
        /// <param name="sortTelefon"></param>
        /// <param name="sortWeb"></param>
        /// <returns></returns>
        public List<VlasnikDet> VratiVlasnike(string naziv, string adresa, string sifraDrzave, int? mjestoID,
            string sortAdresa, string sortEmail, string sortNaziv, string sortNazivDrzave, string sortNazivMjesta, string sortTelefon, string sortWeb)
        {

            // These hold the normalised filters. Each stays null unless its input has content, and
            // null ones are later left out of the parameters.
            string nazivEx = null, adresaEx = null, sifraDrzaveEx = null;
            int? mjestoIDEx = null;
            if (!String.IsNullOrEmpty(naziv))
            {
                // The name becomes a LIKE pattern, so "elek" becomes "%elek%". The address below
                // gets the same wrapping, while the country code stays exact.
                nazivEx = "%" + naziv + "%";
            }
            if (!String.IsNullOrEmpty(sifraDrzave))
            {
                sifraDrzaveEx = sifraDrzave;
            }
            if (!String.IsNullOrEmpty(adresa))
            {
                adresaEx = "%" + adresa + "%";
            }
            // A place id of 0 or less counts as no filter. For example, mjestoID 0 leaves
            // mjestoIDEx null, and no idMjesta parameter is sent.
            if (mjestoID != null && mjestoID.Value > 0)
            {
                mjestoIDEx = mjestoID;
            }

            //uzme nam samo parametre koji nisu null vraća nam niz parametara kojima će se posalti SP
            IDataParameter[] parametri = vratiParametre(
                new string[] { "naziv", "adresa", "sifraDrzave", "idMjesta" },
                new object[] {nazivEx, adresaEx, sifraDrzaveEx, mjestoIDEx},
                new DbType[] {DbType.String, DbType.String, DbType.String, DbType.Int32},
                new int[] {100, 100, 3, Int32.MaxValue});

            // Here NadjiVlasnike gets the normalised values rather than the raw arguments, so the
            // statement text and the parameter array are built from the same filters.
            using (IDbConnection dataConnection = CreateDbConnection(DataAccessComponent.ConnectionString))
            {
                using (IDbCommand command = CreateDbCommand(dataConnection, 
                    SQLnaredbe.NadjiVlasnike(nazivEx, adresaEx, sifraDrzaveEx, mjestoIDEx, sortAdresa, sortEmail, sortNaziv, sortNazivDrzave, sortNazivMjesta, sortTelefon, sortWeb), parametri))
                {
                    dataConnection.Open();

                    using (IDataReader citac = command.ExecuteReader())
                    {
                        // All matching owners are mapped in reader order, and no match gives an
                        // empty list.
                        return ListaVlasnikaFromDataReader(citac);
                    }
                }
            }
        }

        public List<VlasnikDet> VratiVlasnike()
        {
            using (IDbConnection dataConnection = CreateDbConnection(DataAccessComponent.ConnectionString))
            {

                // Passes null parameters because the statement for listing all owners takes none.
                using (IDbCommand command = CreateDbCommand(dataConnection, SQLnaredbe.VratiSveVlasnike, null))
                {
                    dataConnection.Open();
                    using (IDataReader citac = command.ExecuteReader())
                    {
                        return ListaVlasnikaFromDataReader(citac);
                    }
                }
            }
        }
        #endregion
        /// <summary>
        /// Runs the VratiAutoNumber statement through ExecuteScalar and casts its result to int. If
        /// the result is not an int the cast throws.
        /// </summary>
        public int VratiAutoNumber()
        {
            return (int)ExecuteScalar(SQLnaredbe.VratiAutoNumber, null);
        }
        #region MJESTO
        /// <summary>
        /// Inserts a place under a country code and returns the cast result of
        /// ExecuteInsertAutoNumber.
        /// </summary>
        public int NovoMjesto(string sifraDrzave, string nazivMjesta, string postanskiBroj)
        {
            IDataParameter[] parametri = new IDataParameter[3];
            parametri[0] = CreateDataParameter("sifraDrzave", sifraDrzave, DbType.String, 3);
            parametri[1] = CreateDataParameter("naziv", nazivMjesta, DbType.String, 100);
            parametri[2] = CreateDataParameter("postanskiBr", postanskiBroj, DbType.String, 20);
            return (int)ExecuteInsertAutoNumber(SQLnaredbe.NovoMjesto, parametri);
        }

        /// <summary>
        /// A place is picked out by both the country code and its id.
        /// </summary>
        public void BrisiMjesto(string sifraDrzave, int idMjesta)
        {
            IDataParameter[] parametri = new IDataParameter[2];
            parametri[0] = CreateDataParameter("sifraDrzave", sifraDrzave, DbType.String, 3);
            parametri[1] = CreateDataParameter("idMjesta", idMjesta, DbType.Int32, Int32.MaxValue);
            ExecuteNonQuery(SQLnaredbe.BrisiMjesto, parametri);
        }

        /// <summary>
        /// The slots run new country code, name, postal code, old country code, place id. The two
        /// values that pick the row are last, after the new values.
        /// </summary>
        public void IzmijeniMjesto(int idMjesta, string sifraDrzaveStara, string sifraDrzaveNova, string nazivMjesta, string postanskiBroj)
        {
            IDataParameter[] parametri = new IDataParameter[5];
            parametri[4] = CreateDataParameter("idMjesta", idMjesta, DbType.Int32, Int32.MaxValue);
            parametri[3] = CreateDataParameter("sifraDrzaveStara", sifraDrzaveStara, DbType.String, 3);
            parametri[0] = CreateDataParameter("sifraDrzaveNova", sifraDrzaveNova, DbType.String, 3);
            parametri[1] = CreateDataParameter("naziv", nazivMjesta, DbType.String, 100);
            parametri[2] = CreateDataParameter("postanskiBr", postanskiBroj, DbType.String, 20);
            ExecuteNonQuery(SQLnaredbe.IzmijeniMjesto, parametri);
        }

        public MjestoDet VratiMjesto(int idMjesta, string sifraDrzave)
        {
            IDataParameter[] parametri = new IDataParameter[2];
            // This lookup names its id parameter "id", whereas the delete and update methods use
            // "idMjesta", so the VratiMjesto statement must use that name.
            parametri[0] = CreateDataParameter("id", idMjesta, DbType.Int32, Int32.MaxValue);
            parametri[1] = CreateDataParameter("sifraDrzave", sifraDrzave, DbType.String, 3);
            
            using (IDbConnection dataConnection = CreateDbConnection(DataAccessComponent.ConnectionString))
            {
                using (IDbCommand command = CreateDbCommand(dataConnection, SQLnaredbe.VratiMjesto, parametri))
                {
                    dataConnection.Open();
                    using (IDataReader citac = command.ExecuteReader())
                    {
                        // Only the first row is read and mapped with the five-column place layout.
                        citac.Read();
                        return MjestoFromDataReader(citac);
                    }
                }
            }
        }
        //////////////////////////////////////////////////////////////////////////////////
        //----------------Nevezano za tekuću situaciju------------------------------------//
        //////////////////////////////////////////////////////////////////////////////////
        public List<MjestoDet> VratiMjesta()
        {
            using (IDbConnection dataConnection = CreateDbConnection(DataAccessComponent.ConnectionString))
            {
                // Lists every place with no parameters.
                using (IDbCommand command = CreateDbCommand(dataConnection, SQLnaredbe.VratiSvaMjesta, null))
                {
                    dataConnection.Open();
                    using (IDataReader citac = command.ExecuteReader())
                    {
                        return ListaMjestaFromDataReader(citac);
                    }
                }
            }
        }

        public List<MjestoDet> VratiMjesta(string sifraDrzave)
        {

            // The single country parameter is always created, even for a null or empty code,
            // unlike the filtered overload below, which drops empty filters. Its size is 0.
            IDataParameter[] parametri = new IDataParameter[1];
            parametri[0] = CreateDataParameter("sifraDrzave", sifraDrzave, DbType.String, 0);
            using (IDbConnection dataConnection = CreateDbConnection(DataAccessComponent.ConnectionString))
            {
                using (IDbCommand command = CreateDbCommand(dataConnection,
                        SQLnaredbe.NadjiMjesta(sifraDrzave, null, null, null, null, null, null, null), parametri))
                {
                    dataConnection.Open();
                    using (IDataReader citac = command.ExecuteReader())
                    {
                        return ListaMjestaFromDataReader(citac);
                    }
                }
            }
        }

        internal List<MjestoDet> VratiMjesta(string sifraDrzave, string nazivMjesta, string postanskiBr,
            string sortNazivMjesta, string sortNazivDrzave, string sortPostanskiBr)
        {
            // The name and postal-code filters become "%...%" patterns, while the country code
            // stays exact. Empty inputs remain null and are dropped.
            string sifraDrzaveEx = null, nazivDrzaveEx = null, postanskiBrEx = null;
            if (!String.IsNullOrEmpty(sifraDrzave))
            {
                sifraDrzaveEx = sifraDrzave;
            }
            if (!String.IsNullOrEmpty(nazivMjesta))
            {
                nazivDrzaveEx = "%" + nazivMjesta + "%";
            }
            if (!String.IsNullOrEmpty(postanskiBr))
            {
                postanskiBrEx = "%" + postanskiBr + "%";
            }
            // The kept parameters come out in the order place name, postal code, country code,
            // which skips any that are null.
            IDataParameter[] parametri = vratiParametre(
                new string[] { "nazivMjesta", "postanskiBroj", "sifraDrzave" },
                new object[] { nazivDrzaveEx, postanskiBrEx, sifraDrzaveEx }, 
                new DbType[] {DbType.String, DbType.String, DbType.String}, 
                new int[] {100, 20, 3});

            using (IDbConnection dataConnection = CreateDbConnection(DataAccessComponent.ConnectionString))
            {
                // The statement text is built from the raw filters and the three sort arguments,
                // with the other two positions passed as null.
                using (IDbCommand command = CreateDbCommand(dataConnection, 
                    SQLnaredbe.NadjiMjesta(sifraDrzave, null, nazivMjesta, null, postanskiBr, sortNazivMjesta, sortNazivDrzave, sortPostanskiBr), parametri))
                {
                    dataConnection.Open();

                    using (IDataReader citac = command.ExecuteReader())
                    {
                        return ListaMjestaFromDataReader(citac);
                    }
                }
            }
        }
        #endregion
        #region TRANSFORMATOR

        /// <summary>
        /// A transformer is inserted under an object code together with its manufacturer, type,
        /// serial and inventory numbers, and year of manufacture.
        /// </summary>
        public void NoviTransformator(int sifraObjekta, int proizvodjacID, string SerBroj, string sifraTipaTransformatora, string inventarniBroj, int godinaProizvodnje, string komentar)
        {
            // A missing comment is sent as DBNull.Value rather than an empty string. This differs
            // from the type description, which is sent as "".
            object komntr = DBNull.Value;
            if (!String.IsNullOrEmpty(komentar))
            {
                komntr = komentar;
            }

            // Slots run object code, manufacturer id, type code, serial number, inventory number,
            // year, comment. The statements fill them out of order, but the indices fix the final
            // layout.
            IDataParameter[] parametri = new IDataParameter[7];
            parametri[0] = CreateDataParameter("sifraObjekta", sifraObjekta, DbType.Int32, Int32.MaxValue);
            parametri[3] = CreateDataParameter("serBr", SerBroj, DbType.String, 15);
            parametri[2] = CreateDataParameter("sifraTipa", sifraTipaTransformatora, DbType.String, 20);
            parametri[1] = CreateDataParameter("idProizvodjaca", proizvodjacID, DbType.Int32, Int32.MaxValue);
            parametri[4] = CreateDataParameter("inventarniBr", inventarniBroj, DbType.String, 15);
            // The year goes as Int32 with size 4 here. The update method sends it as Decimal with
            // the same size.
            parametri[5] = CreateDataParameter("godProizvodnje", godinaProizvodnje, DbType.Int32, 4);
            parametri[6] = CreateDataParameter("komentar", komntr, DbType.String, 250);
            ExecuteNonQuery(SQLnaredbe.NoviTransformator, parametri);
        }

        public void NoviTransformator(TransformatorDet noviTransformator)
        {
        }

        public void BrisiTransformator(int sifraObjekta)
        {
            IDataParameter[] parametri = new IDataParameter[1];
            // The object code is sent under the parameter name "sifra", the same name used by the
            // update statement.
            parametri[0] = CreateDataParameter("sifra", sifraObjekta, DbType.Int32, Int32.MaxValue);
            ExecuteNonQuery(SQLnaredbe.BrisiTransformator, parametri);
        }

        /// <summary>
        /// A missing comment becomes DBNull exactly as on insert, so clearing the text in an edit
        /// stores no comment.
        /// </summary>
        public void IzmijeniTransformator(int sifraObjekta, string serBroj, string sifraTipaTransf, int proizvodjacID, string inventarniBroj, int godinaProizvodnje, string komentar)
        {
            object komntr = DBNull.Value;
            if (!String.IsNullOrEmpty(komentar))
            {
                komntr = komentar;
            };

            // The new values fill slots 0 to 5, and the object code that picks the row goes last
            // in slot 6.
            IDataParameter[] parametri = new IDataParameter[7];
            parametri[0] = CreateDataParameter("serBr", serBroj, DbType.String, 15);
            parametri[1] = CreateDataParameter("sifraTipa", sifraTipaTransf, DbType.String, 20);
            parametri[2] = CreateDataParameter("proizvodjacID", proizvodjacID, DbType.Int32, Int32.MaxValue);
            parametri[3] = CreateDataParameter("inventarniBr", inventarniBroj, DbType.String, 15);
            parametri[4] = CreateDataParameter("godProizvodnje", godinaProizvodnje, DbType.Decimal, 4);
            parametri[5] = CreateDataParameter("komentar", komntr, DbType.String, 250);
            parametri[6] = CreateDataParameter("sifra", sifraObjekta, DbType.Int32, Int32.MaxValue);
            
            ExecuteNonQuery(SQLnaredbe.IzmijeniTransformator, parametri);
        }

        public void IzmijeniTransformator(string serBroj, int proizvodjacID, string sifraTipa, TransformatorDet izmijenjeniTransformator)
        {
        }

        /// <summary>
        /// The transformer is found by serial number, manufacturer id and type code, not by the
        /// object code used for delete and update.
        /// </summary>
        public TransformatorDet VratiTransformator(string serBroj, int proizvodjacID, string sifraTipa)
        {
            IDataParameter[] parametri = new IDataParameter[3];
            parametri[0] = CreateDataParameter("serBroj", serBroj, DbType.String, 15);
            parametri[1] = CreateDataParameter("proizvodjacID", proizvodjacID, DbType.Int32, Int32.MaxValue);
            parametri[2] = CreateDataParameter("sifraTipa", sifraTipa, DbType.String, 20);

            using (IDbConnection dataConnection = CreateDbConnection(DataAccessComponent.ConnectionString))
            {
                using (IDbCommand command = CreateDbCommand(dataConnection, SQLnaredbe.VratiTransformator, parametri))
                {
                    dataConnection.Open();
                    using (IDataReader citac = command.ExecuteReader())
                    {
                        // Only the first row is read and mapped, using the 18-column layout of
                        // TransformatorFromDataReader.
                        citac.Read();
                        return TransformatorFromDataReader(citac);
                    }
                }
            }
        }

        public List<TransformatorDet> VratiTransformatore()
        {
            using (IDbConnection dataConnection = CreateDbConnection(DataAccessComponent.ConnectionString))
            {
                // Lists every transformer with no parameters. Each row must satisfy the non-null
                // rules of the row mapper.
                using (IDbCommand command = CreateDbCommand(dataConnection, SQLnaredbe.VratiSveTransformatore, null))
                {
                    dataConnection.Open();
                    using (IDataReader citac = command.ExecuteReader())
                    {
                        return ListaTransformatorFromDataReader(citac);
                    }
                }
            }
        }
        /// <summary>
        /// Mnogo sličnih parametara, ovo je zato što je max Duzina string parametra rezervirana za određeni set parametra u tabeli
        /// </summary>
        /// <param name="sifraObjekta"></param>
        /// <param name="serijskiBr"></param>
        /// <param name="inventarniBr"></param>
        /// <param name="barKod"></param>
        /// <param name="godProizvodnje"></param>
        /// <param name="vlasnikID"></param>
        /// <param name="proizvodjacID"></param>
        /// <param name="sifraDrzave"></param>
        /// <param name="mjestoID"></param>
        /// <param name="nazivMjesta"></param>
        /// <param name="sifraTipa"></param>
        /// <returns></returns>
        public List<TransformatorDet> VratiTransformatore(int? sifraObjekta, string serijskiBr, string inventarniBr, string barKod, int? godProizvodnje, int? vlasnikID, int? proizvodjacID, string sifraDrzave, int? mjestoID, string nazivMjesta, string sifraTipa, string sortSerijskiBr, string sortBarKod, string sortInventarniBr, string sortSifraTipa, string sortGodinaProizvodnje, string sortPoizvodjacNaziv, string sortVlasnikNaziv)
        {
            #region Priprema string parametara za pretragu koja u sebe uključuje LIKE operator (odnosno kao kada je %parametar%)

            // These locals hold the filters that will be sent. Each stays null unless its input
            // passes the check below, and null ones are later left out of the parameters.
            int? sifraObjektaEx = null; 
            string serijsakiBrEx = null, inventarniBrEx=null, barKodEx=null; 
            int? godProizvodnjeEx = null, vlasnikIDEx = null, proizvodjacIDEx=null; 
            string sifraDrzaveEx=null; 
            int? mjestoIDEx=null; 
            string nazivMjestaEx=null, sifraTipaEx=null; 

            //priprema parametara koji su nam potebni za SP
            if (sifraObjekta != null && sifraObjekta.Value > 0)
            {
                // An object code of 0 or less counts as no filter. The manufacturer, owner and
                // place ids below use the same rule.
                sifraObjektaEx = sifraObjekta;
            }
            if (!String.IsNullOrEmpty(serijskiBr))
            {
                // Serial number, inventory number, bar code, country code and type code are passed
                // as exact values when non-empty, with no "%" wrapping.
                serijsakiBrEx = serijskiBr;
            }
            if (!String.IsNullOrEmpty(inventarniBr))
            {
                inventarniBrEx = inventarniBr;
            }
            if (!String.IsNullOrEmpty(barKod))
            {
                barKodEx = barKod;
            }
            // Only years after 1900 are kept. 1900 itself and anything lower is treated as no
            // filter, while 1901 is kept.
            if (godProizvodnje != null && godProizvodnje > 1900)
            {
                godProizvodnjeEx = godProizvodnje;
            }
            if (vlasnikID != null && vlasnikID > 0)
            {
                vlasnikIDEx = vlasnikID;
            }
            if (proizvodjacID != null && proizvodjacID > 0)
            {
                proizvodjacIDEx = proizvodjacID;
            }
            if (!String.IsNullOrEmpty(sifraDrzave))
            {
                sifraDrzaveEx = sifraDrzave;
            }
            if (mjestoID != null && mjestoID > 0)
            {
                mjestoIDEx = mjestoID;
            }
            if (!String.IsNullOrEmpty(nazivMjesta))
            {
                // The place name is the only filter wrapped for LIKE matching, so "mos" becomes
                // "%mos%".
                nazivMjestaEx = "%" + nazivMjesta + "%";
            }
            if (!String.IsNullOrEmpty(sifraTipa))
            {
                sifraTipaEx = sifraTipa;
            }
            #endregion

            // The eleven names, types and sizes line up by index with the eleven values. The year
            // is typed Decimal with size 4, and the place name is the only pattern value.
            IDataParameter[] parametri = vratiParametre(new string[] { "sifra", "serijskiBroj", "inventarniBr", "barKod", 
                "godProizvodnje", "vlasnikID", "proizvodjacID", "sifraDrzave", "mjestoID", "mjestoNaziv", "sifraTipa" },
            new object[] { sifraObjektaEx, serijsakiBrEx, inventarniBrEx, barKodEx, godProizvodnjeEx, vlasnikIDEx, proizvodjacIDEx,
            sifraDrzaveEx, mjestoIDEx, nazivMjestaEx, sifraTipaEx},
            new DbType[] {DbType.Int32, DbType.String, DbType.String, DbType.String, DbType.Decimal, DbType.Int32,
            DbType.Int32, DbType.String, DbType.Int32, DbType.String, DbType.String },
            new int[]{Int32.MaxValue, 15, 15 , 20, 4, Int32.MaxValue, Int32.MaxValue, 3, Int32.MaxValue, 100, 20 });

            using (IDbConnection dataConnection = CreateDbConnection(DataAccessComponent.ConnectionString))
            {
                // The statement text comes from NadjiTransformatore with the filters and the seven
                // sort arguments, while the parameters hold only the filters that passed the
                // checks above.
                using (IDbCommand command = CreateDbCommand(dataConnection,
                    SQLnaredbe.NadjiTransformatore(sifraObjektaEx, serijskiBr, inventarniBr, barKod, godProizvodnje, vlasnikID, proizvodjacID, sifraDrzave, mjestoID, nazivMjesta, sifraTipa, sortSerijskiBr, sortBarKod, sortInventarniBr, sortSifraTipa, sortGodinaProizvodnje, sortPoizvodjacNaziv, sortVlasnikNaziv), parametri))
                {
                    dataConnection.Open();

                    using (IDataReader citac = command.ExecuteReader())
                    {
                        // Every matching transformer is mapped in reader order, and no match gives
                        // an empty list.
                        return ListaTransformatorFromDataReader(citac);
                    }
                }
            }
        }
        #endregion

    }
}
