/*
 * Tests the transformer-test data layer through its static facades (TransformatorDAL,
 * TestiranjeDAL, TestObjekatDAL) against a fresh database file. xUnit creates the
 * TransformerDataDirectory fixture once for the collection, and its constructor points the
 * DataDirectory placeholder at an empty temp folder before any test reaches the data layer. Each
 * test first builds its records through the facades, then reads them back through the facades' own
 * lookups or through raw SQL in Rows, which uses the same connection string. NewProfileTests runs
 * the program in a separate AppDomain with redirected XDG folders and checks that the autosave
 * file and the database file are created.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.IO;
using Xunit;
using ZALRINIA.DAL;
using ZALRINIA.DAL.Testiranje;
using ZALRINIA.Aplikacija.BATApp.ResultExport;
using ZALRINIA.Aplikacija.BATApp.ResultExport.BVR;
using ZALRINIA.Aplikacija.Resume;

namespace DVBWin.Tests.DAL
{
    // |DataDirectory| of CYTARIOConnectionString (the tests' App.config) pointed at a temp folder of this run, so that
    // the database file is new and gets the schema shipped with the DAL. Test classes that reach DataAccessComponent
    // join the collection below and share the file.
    public sealed class TransformerDataDirectory : IDisposable
    {
        /// <summary>
        /// One folder per test run. Because the name carries a GUID, data left by an earlier run
        /// can never be found here.
        /// </summary>
        private readonly string directory = Path.Combine(Path.GetTempPath(), "dvbwin-dal-" + Guid.NewGuid().ToString("N"));

        public TransformerDataDirectory()
        {
            Directory.CreateDirectory(directory);
            // |DataDirectory| in a connection string is resolved from this AppDomain data slot, so
            // it must be set before the first connection opens, or the database file would be
            // looked for elsewhere.
            AppDomain.CurrentDomain.SetData("DataDirectory", directory);
        }

        /// <summary>
        /// Deletes the folder and everything in it, including the database file, after the last
        /// test of the collection.
        /// </summary>
        public void Dispose()
        {
            Directory.Delete(directory, true);
        }
    }

    /// <summary>
    /// ICollectionFixture makes xUnit create one TransformerDataDirectory for all classes in this
    /// collection and keeps those classes from running in parallel on the shared file.
    /// </summary>
    [CollectionDefinition(Collection)]
    public class TransformerDatabaseCollection : ICollectionFixture<TransformerDataDirectory>
    {
        /// <summary>
        /// The same constant names the collection here and in the [Collection] attribute of the
        /// test classes, so the two cannot drift apart.
        /// </summary>
        public const string Collection = "Transformer-test database (CYTARIOConnectionString)";
    }

    // The transformer-test data layer through its static facades on that file. Each test uses its own country.
    [Collection(TransformerDatabaseCollection.Collection)]
    public class TransformerDataTests
    {
        // Country, place, manufacturer, owner and transformer type, then a test object with its transformer.
        private static int NewTransformer(string country, string place, string owner, string serial, int year, out int ownerID)
        {
            // The records are created in dependency order. Each later call refers to earlier
            // records by the country code, place ID, manufacturer ID, owner ID, type code
            // "TS-1000" or object ID returned before it.
            TransformatorDAL.NovaDrzava(country, "Drzava " + country);
            int placeID = TransformatorDAL.NovoMjesto(country, place, "71000");
            int manufacturerID = TransformatorDAL.NoviProizvodjac("Energoinvest " + country, "www.energoinvest.ba", country);
            ownerID = TransformatorDAL.NoviVlasnik("Vilsonovo setaliste 15", "+387 33 751 000", "info@ep.ba", "www.ep.ba", owner, country, placeID);
            // The type is stored under the code "TS-1000" for this country's manufacturer;
            // NoviTransformator below refers to it by that code and the same manufacturer ID.
            TransformatorDAL.NoviTipTransformatora("TS-1000", manufacturerID, 10000, 57.7f, 400, 1443, 0, 0, 6, "Dyn5", 1000, "distributivni");
            int objectID = TestObjekatDAL.NoviTestObjekat(1, "BAR-" + serial, manufacturerID, ownerID, placeID, country);
            TransformatorDAL.NoviTransformator(objectID, serial, "TS-1000", manufacturerID, "INV-" + serial, year, "trafostanica");
            return objectID;
        }

        /// <summary>
        /// Wraps the search, which takes positional filters; the callers set only the four filters
        /// this helper exposes.
        /// </summary>
        private static TransformatorDet[] FindTransformers(int? objectID, int? ownerID, string placeName, string sortSerial)
        {
            // Of the 18 arguments, only the 1st (object ID), 6th (owner ID), 10th (place name) and
            // 12th (serial-number sort) are set; every other argument is null and so applies no
            // filter.
            return TransformatorDAL.VratiTransformatore(objectID, null, null, null, null, ownerID, null, null, null, placeName, null,
                sortSerial, null, null, null, null, null, null).ToArray();
        }

        [Fact]
        public void CountryPlaceManufacturerOwnerTypeAndTransformerAreAddedAndFound()
        {
            int ownerID;
            // Uses country code "BA", which no other test in the class uses. Records from the
            // other tests in the shared file therefore cannot show up in these single-row lookups.
            int objectID = NewTransformer("BA", "Sarajevo", "Elektroprivreda BiH", "SN-0001", 2010, out ownerID);

            Assert.Equal("Drzava BA", TransformatorDAL.VratiDrzavu("BA").NazivDrzave);
            // Assert.Single holds only because this test's country has exactly one place. The
            // joined country name proves the place is linked to its country.
            MjestoDet place = Assert.Single(TransformatorDAL.VratiMjesta("BA"));
            Assert.Equal("Sarajevo", place.NazivMjesta);
            Assert.Equal("Drzava BA", place.NazivDrzave);
            ProizvodjacDet manufacturer = Assert.Single(TransformatorDAL.VratiProizvodjace("Energoinvest BA", null, null, null, null, null));
            Assert.Equal("Drzava BA", TransformatorDAL.VratiProizvodjaca(manufacturer.ID).NazivDrzave);
            VlasnikDet owner = TransformatorDAL.VratiVlasnika(ownerID);
            Assert.Equal("Elektroprivreda BiH", owner.Naziv);
            Assert.Equal("Sarajevo", owner.NazivMjesta);
            // The search filters on type code and manufacturer ID. Every country adds a type with
            // the same code, so the manufacturer ID is what narrows this to one row.
            TipTransformatoraDet type = Assert.Single(TransformatorDAL.VratiTipoveTransformatora("TS-1000", manufacturer.ID,
                null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null));
            Assert.Equal(10000f, type.NazivniNaponPrim);
            Assert.Equal(400f, type.NazivniNaponSek);
            Assert.Equal("Dyn5", type.Sprega);
            Assert.Equal("Energoinvest BA", type.NazivProizvodjaca);

            // The object ID is the only filter here; the joined names below show that the
            // transformer's owner, manufacturer and place links were all stored.
            TransformatorDet transformer = Assert.Single(FindTransformers(objectID, null, null, null));
            Assert.Equal("SN-0001", transformer.SerijskiBroj);
            Assert.Equal("TS-1000", transformer.SifraTipaTransformatora);
            // The test passes no type name. "Transformator" is the name expected for the object
            // made with first argument 1 in NoviTestObjekat.
            Assert.Equal("Transformator", transformer.NazivTipa);
            // The bar code and the inventory number come from the prefixes NewTransformer adds to
            // the serial number: "BAR-" and "INV-".
            Assert.Equal("BAR-SN-0001", transformer.BarKod);
            Assert.Equal("INV-SN-0001", transformer.InventarniBroj);
            Assert.Equal(2010, transformer.GodinaProizvodnje);
            Assert.Equal("trafostanica", transformer.Komentar);
            Assert.Equal("Elektroprivreda BiH", transformer.NazivVlasnika);
            Assert.Equal("Energoinvest BA", transformer.NazivProizvodjaca);
            Assert.Equal("Sarajevo", transformer.NazivMjesta);
        }

        [Fact]
        public void OperatorFirmAndWorkOrderAreAddedAndFound()
        {
            TransformatorDAL.NovaDrzava("HR", "Hrvatska");
            int placeID = TransformatorDAL.NovoMjesto("HR", "Zagreb", "10000");
            // The firm is tied to the place and country created just above. The lookup below
            // expects those names joined back in.
            int firmID = TestiranjeDAL.NovaFirma("Koncar", placeID, "HR");
            TestiranjeDAL.NoviOperator("OP01", "Marko", "Maric");
            TestiranjeDAL.NovoZaposlenje("OP01", firmID);
            // The order is saved with a start date, an execution date and a firm ID. The asserts
            // check the execution date and the firm name joined from the firm ID.
            TestiranjeDAL.NoviNalog("RN-2024-01", new DateTime(2024, 3, 1), new DateTime(2024, 3, 15), firmID, "ispitivanje");

            FirmaDet firm = Assert.Single(TestiranjeDAL.VratiFirme(firmID, null, null, null, null, null, null));
            Assert.Equal("Koncar", firm.NazivFirme);
            Assert.Equal("Zagreb", firm.MjestoNaziv);
            Assert.Equal("Hrvatska", firm.NazivDrzave);
            // The operator is looked up by code. Its firm ID and firm name come from the
            // employment record added by NovoZaposlenje.
            OperatorDet employed = TestiranjeDAL.VratiOperatora("OP01");
            Assert.Equal("Maric", employed.Prezime);
            Assert.Equal(firmID, employed.FirmaID);
            Assert.Equal("Koncar", employed.NazivFirme);
            NalogDet order = Assert.Single(TestiranjeDAL.VratiNaloge("RN-2024-01", null, null, null, null, null, null, null));
            Assert.Equal("Koncar", order.FirmaNaziv);
            Assert.Equal(new DateTime(2024, 3, 15), order.DatumIzvrsenja);
            Assert.Equal("ispitivanje", order.Opis);

            // An operator without a firm is found without one.
            TestiranjeDAL.NoviOperator("OP02", "Ana", "Anic");
            // OP02 gets no NovoZaposlenje call.
            OperatorDet alone = TestiranjeDAL.VratiOperatora("OP02");
            Assert.Equal("Ana", alone.Ime);
            // A missing employment comes back as firm ID 0 and a null firm name. The operator is
            // still returned, not dropped from the lookup.
            Assert.Equal(0, alone.FirmaID);
            Assert.Null(alone.NazivFirme);
        }

        [Fact]
        public void TestWithTrtResultAndTapSettingIsStoredReadAndDeleted()
        {
            TestiranjeDAL.NoviOperator("OP03", "Ivo", "Ivic");
            // Operator OP03 must exist before NoviTest refers to it by code. The returned test ID
            // then links the TRT result created below.
            int testID = TestiranjeDAL.NoviTest(null, null, "OP03", null, 1, new DateTime(2024, 4, 2), "TRT 30", "TRT-123",
                21.5f, 45f, null, "ispitivanje odnosa");
            // The returned tap-setting ID becomes the second argument of NoviTRTTest; the SQL
            // below joins it as TAP_POD_ID_HV.
            int tapID = TestiranjeDAL.NovoTRTTapPodesenje(17, 1, 9);
            int resultID = TestiranjeDAL.NoviTRTTest(testID, tapID, null, null, "A", 25.01f, 0.04f, 0.5f, 0.02f, 10f, "TRT",
                10f, 0.4f, null, null, null, new DateTime(2024, 4, 2, 10, 30, 0), "Dyn5", 9, null, null);

            // Raw SQL reads the stored columns directly, bypassing the facades. The two inner
            // joins return a row only if the result is linked to both the test and the tap
            // setting.
            string read = "select Test.TEST_TIP_UREDJAJA, Test.TEST_VLAZNOST, RezultatiTRT.REZTRT_FAZA, RezultatiTRT.REZTRT_PR_ODNOS, " +
                "RezultatiTRT.REZTRT_POLARITET, RezultatiTRT.REZTRT_VRIJEME_TESTIRANJA, Tap_podesenja.TAP_POD_UKUPAN_BR, " +
                "Tap_podesenja.TAP_POD_NOMINALNI from (Test inner join RezultatiTRT on Test.TEST_SIFRA = RezultatiTRT.TEST_SIFRA) " +
                "inner join Tap_podesenja on RezultatiTRT.TAP_POD_ID_HV = Tap_podesenja.TAP_POD_ID where RezultatiTRT.REZTRT_ID = " + resultID;
            // Exactly one row must match the new result ID.
            object[] row = Assert.Single(Rows(read));
            Assert.Equal("TRT 30", row[0]);
            Assert.Equal(45.0, Convert.ToDouble(row[1]));
            Assert.Equal("A", row[2]);
            // Converting back to float makes 25.01f match exactly, even if the column widened it
            // to a double with extra trailing digits.
            Assert.Equal(25.01f, Convert.ToSingle(row[3]));
            // None of the string arguments passed to NoviTRTTest is "+". The polarity value is
            // expected to be filled in by the data layer.
            Assert.Equal("+", row[4]);
            Assert.Equal(new DateTime(2024, 4, 2, 10, 30, 0), row[5]);
            Assert.Equal(17, Convert.ToInt32(row[6]));
            Assert.Equal(9, Convert.ToInt32(row[7]));

            // Deletes in the reverse order of creation. The result row points at both the tap
            // setting and the test through the join columns above.
            TestiranjeDAL.BrisiTRTTest(testID, resultID);
            TestiranjeDAL.BrisiTRTTapPodesenje(tapID);
            TestiranjeDAL.BrisiTest(testID);
            // Each of the three rows is checked by its own ID, so other tests' rows in the shared
            // file do not affect these asserts.
            Assert.Empty(Rows("select REZTRT_ID from RezultatiTRT where REZTRT_ID = " + resultID));
            Assert.Empty(Rows("select TAP_POD_ID from Tap_podesenja where TAP_POD_ID = " + tapID));
            Assert.Empty(Rows("select TEST_SIFRA from Test where TEST_SIFRA = " + testID));
        }

        // The search takes only the filters given (owner, part of the place name) and sorts as asked.
        [Fact]
        public void TransformerSearchFiltersAndSorts()
        {
            int owner1, owner2;
            NewTransformer("RS", "Banja Luka", "Elektrokrajina", "SN-0100", 2001, out owner1);
            // Index 0 is this test's place, because RS is used by no other test and has only one
            // place.
            int place1 = TransformatorDAL.VratiMjesta("RS")[0].ID;
            int manufacturer1 = TransformatorDAL.VratiProizvodjace("Energoinvest RS", null, null, null, null, null)[0].ID;
            // A second object and transformer for the same owner and place. The owner filter then
            // has two rows to sort.
            int second = TestObjekatDAL.NoviTestObjekat(1, "BAR-SN-0300", manufacturer1, owner1, place1, "RS");
            TransformatorDAL.NoviTransformator(second, "SN-0300", "TS-1000", manufacturer1, "INV-SN-0300", 2015, null);
            NewTransformer("ME", "Podgorica", "Elektroprivreda CG", "SN-0200", 2005, out owner2);

            // DESC sorts by serial number from high to low, so SN-0300 comes before SN-0100.
            Assert.Equal(new[] { "SN-0300", "SN-0100" }, Array.ConvertAll(FindTransformers(null, owner1, null, "DESC"), t => t.SerijskiBroj));
            // The lower-case "asc" is accepted, and "Banja" matches the start of "Banja Luka".
            Assert.Equal(new[] { "SN-0100", "SN-0300" }, Array.ConvertAll(FindTransformers(null, owner1, "Banja", "asc"), t => t.SerijskiBroj));
            // The owner and place filters combine: owner1 has no transformer in Podgorica, so the
            // result is empty.
            Assert.Empty(FindTransformers(null, owner1, "Podgorica", null));
            // "gorica" matches inside "Podgorica", so the place filter matches part of a name, not
            // only its start.
            Assert.Equal("SN-0200", Assert.Single(FindTransformers(null, owner2, "gorica", null)).SerijskiBroj);
        }

        /// <summary>
        /// Runs a query on the same connection string and provider the data layer uses, so the SQL
        /// sees the file the facades wrote.
        /// </summary>
        private static List<object[]> Rows(string sql)
        {
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings["CYTARIOConnectionString"];
            DbProviderFactory factory = DbProviderFactories.GetFactory(settings.ProviderName);
            var rows = new List<object[]>();
            using (DbConnection connection = factory.CreateConnection())
            {
                connection.ConnectionString = settings.ConnectionString;
                connection.Open();
                using (DbCommand command = connection.CreateCommand())
                {
                    command.CommandText = sql;
                    using (IDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var row = new object[reader.FieldCount];
                            // GetValues fills the array in select-list order, so row[i] is the
                            // i-th selected column.
                            reader.GetValues(row);
                            rows.Add(row);
                        }
                    }
                }
            }
            return rows;
        }
    }

    // On a new Linux profile (no ~/.local/share, no ~/.config): the program, started in a domain of its
    // own, makes the autosave's and the transformer-test database's folders before it writes into them.
    public class NewProfileTests
    {
        [Fact]
        public void On_a_new_profile_the_autosave_and_the_transformer_database_are_written_into_folders_made_for_them()
        {
            string profile = Path.Combine(Path.GetTempPath(), "dvbwin-profile-" + Guid.NewGuid().ToString("N"));
            // Keeps the current values so the finally block can restore them for the other tests
            // in this process.
            string data = Environment.GetEnvironmentVariable("XDG_DATA_HOME"), config = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(profile, "share"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(profile, "config"));
            // The new domain shares this domain's setup but starts with fresh static state.
            // Nothing the program set up in this domain is reused.
            AppDomain program = AppDomain.CreateDomain("new profile", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                // DoCallBack runs a static method with no captured state, so nothing from this
                // domain has to cross into the other one.
                program.DoCallBack(AutosaveAndAddCountry);
                // The autosave file is expected under the redirected data home, and the database
                // file under the redirected config home.
                Assert.True(File.Exists(Path.Combine(profile, "share", "TempDCDVVB")));
                Assert.True(File.Exists(Path.Combine(profile, "config", "CYTARIO.db")));
            }
            finally
            {
                // Unloads the program's domain before the folder is deleted, so nothing running
                // there still uses the files.
                AppDomain.Unload(program);
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", data);
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
                // The profile folder exists only if the program created something in it, so the
                // check avoids a DirectoryNotFoundException.
                if (Directory.Exists(profile))
                    Directory.Delete(profile, true);
            }
        }

        private static void AutosaveAndAddCountry()
        {
            // Writes an autosave with every result list empty to TempFile.TempPathFile.
            DVVB.SaveResults(new List<TestBVR>(), new List<TestIBAR>(), new List<SampleBLU>(), new List<CurrentCharge>(), new List<VoltageCharge>(),
                new List<byte[]>(), new TestInfo(), new TestSettings2(), new TestSettings(), TempFile.TempPathFile);
            // The first transformer-data call in this domain, so the database file is created
            // here. The lookup then proves the write landed.
            TransformatorDAL.NovaDrzava("NP", "Drzava NP");
            Assert.Equal("Drzava NP", TransformatorDAL.VratiDrzavu("NP").NazivDrzave);
        }
    }
}
