using System;
using System.Collections.Generic;

namespace ZALRINIA.Komunikacija
{
    /// <summary>
    /// Apstraktna klasa koja predstavlja zajedničke osobine komunikacija.
    /// Komunikacija se bazira na Singleton prototip-u. 
    /// </summary>
    public abstract class Komunikacija
    {
        // Postavka za vreme čekanja ChecksumErr provere
		public static int VrijemeCekanjams { get => _vrijemeCekanjams; set => _vrijemeCekanjams = value; }
		/// <summary>
		/// Shared by every caller: one current connection, kept as a static field. Otvori,
		/// OtvoriInstancu and Scan create or replace it, and Zatvori clears it.
		/// </summary>
		private static Komunikacija _komunikacija = null;

        /// <summary>
        /// Holds every connection found by Otvori. Entries are matched by locID in ListKomunikacija
        /// and by locID or COMM_ID in resetList.
        /// </summary>
        private static List<Komunikacija> lista_komunikacija = new List<Komunikacija>();
        /// <summary>
        /// Tip komunikacije
        /// </summary>
        private static TipKomunikacije _tip;
        /// <summary>
        /// Must be set before Otvori, OtvoriInstancu or Scan. A value other than USB or RS232 makes
        /// those methods do nothing.
        /// </summary>
        public static TipKomunikacije Tip
        {
            get { return _tip; }
            set { _tip = value; }
        }
        // Ime(broj) porta
        private static string _port;
        public static string Port { get => _port; set => _port = value; }
        // Standardna brzina komunikacije
        public static uint _baudrate = 115200;

		private static int _vrijemeCekanjams = 500;

		// Int koji sadrzi ID
		public int COMM_ID;
        //Unique location ID.
        public UInt32 locID;
        //Device serial number (if allocated) (up to 16 chars including terminating NULL).
        public string SerialNum;

        public abstract int getIndA();
        public abstract int getIndB();

        public static List<bool> open_connections;
        public static Komunikacija ObjKomunikacija { get { return _komunikacija; } }

        public static bool reNewAll
        {
            get;
            set;
        }

        // Protected konstruktor. Samo derivati klase mogu da instanciraju ovaj objekat.
        protected Komunikacija()
        {
            
        }

        /// <summary>
        /// Reading this property has side effects. It opens, closes or rescans hardware every time
        /// it is read.
        /// </summary>
        public static List<Komunikacija> ListKomunikacija
        {
            get
            {
                // The Zatvori call is needed: Otvori returns at once while _komunikacija is
                // non-null. For RS232 the list stays empty, so every read of the property reopens
                // the port.
                if (lista_komunikacija.Count == 0)
                {
                    Zatvori();
                    Otvori(_baudrate);
                }
                else
                {
                    // Without reNewAll, the old entries stay in the list after resetList closes
                    // them. Scanned entries with the same locID are then discarded, and the old
                    // objects are returned.
                    resetList();

                    List<Komunikacija> list = Scan(_baudrate);

                    for (int i = 0; i < list.Count; i++)
                    {
                        bool dodaj = false;
                        // Despite its name, dodaj becomes true when the locID is already listed,
                        // and then the entry is not added.
                        for (int j = 0; j < lista_komunikacija.Count; j++)
                        {
                            if (lista_komunikacija[j].locID == list[i].locID)
                                dodaj = true;
                        }

                        if (!dodaj)
                            lista_komunikacija.Add(list[i]);
                    }

                }
                return lista_komunikacija;
            }
        }

        public void setInstance(int id)
        {
            COMM_ID = id;
        }

        public int getInstance()
        {
            return COMM_ID;
        }

		/// <summary>
		/// Otvara instancu komunikacije. 
		/// Funkcija stvara udaljeni objekat - instancu u serverskoj upravljačkoj aplikaciji.
		/// </summary>
		/// <param name="baudrate">Brzina komunikacije</param>
		public static void OtvoriInstancu(uint baudrate)
        {
            // Only the first call has an effect. A later call must be preceded by Zatvori.
            if (_komunikacija != null)
                return;

            switch (_tip)
            {
                case TipKomunikacije.USB:

                    _komunikacija = new KomunikacijaUSB();
                    switch (_komunikacija.detektujHardver())
                    {
                        // The parity argument passed to otvoriKomunikaciju is always 2 in this
                        // class.
                        case HardverKomunikacije.FT_232R:
                            _komunikacija.otvoriKomunikaciju(baudrate,2);
                            break;
                        case HardverKomunikacije.FT_2232:
                            // A two-channel chip needs KomunikacijaUSB2kan, so the probing USB
                            // object is replaced before opening.
                            _komunikacija = null;
                            _komunikacija = new KomunikacijaUSB2kan();
                            _komunikacija.otvoriKomunikaciju(baudrate,2);
                            break;
                        // Unknown hardware leaves an unopened KomunikacijaUSB in _komunikacija.
                        // Later calls then return early.
                        default:

                            break;
                    }
                    break;
                case TipKomunikacije.RS232:
                    _komunikacija = new KomunikacijaRS232();
                    _komunikacija.otvoriKomunikaciju(baudrate,2);
                    break;

                default:
                    break;
            }

        }

        /// <summary>
        /// Otvara komunikaciju.
        /// </summary>
        /// <param name="baudrate">Brzina komunikacije</param>
        public static void Otvori(uint baudrate)
        {
            // Returns early while a current connection exists. Call Zatvori first to force a fresh
            // open.
            if (_komunikacija != null)
                return;

            switch (_tip)
            {
                case TipKomunikacije.USB:

                    _komunikacija = new KomunikacijaUSB();
                    List<HardverKomunikacije> listaHK = _komunikacija.detektujHardverList();

                    List<HardverKomunikacije> fT_232Rs = new List<HardverKomunikacije>();
                    List<HardverKomunikacije> fT_2232s = new List<HardverKomunikacije>();

                    List<int> intsA = new List<int>();
                    List<int> intsB = new List<int>();

                    List<Komunikacija> tmpsB = new List<Komunikacija>();

                    // Indices point into the detektujHardverList result and are handed to
                    // getListaKomunikacija. Here FT_2232 positions go to intsA and FT_232R
                    // positions go to intsB.
                    for (int i = 0; i < listaHK.Count; i++)
                    {
                            if (listaHK[i] == HardverKomunikacije.FT_232R)
                        {
                            fT_232Rs.Add(listaHK[i]);
                            intsB.Add(i);
                        }
                        else if (listaHK[i] == HardverKomunikacije.FT_2232)
							{
                            fT_2232s.Add(listaHK[i]);
                            intsA.Add(i);
                        }
                    }

                    // Order matters. The FT_2232 result replaces lista_komunikacija, and FT_232R
                    // entries are appended after it. With only FT_232R present, the entries are
                    // appended to whatever the list already held.
                    if (fT_2232s.Count > 0)
                    {
                        _komunikacija = null;
                        _komunikacija = new KomunikacijaUSB2kan();
                        lista_komunikacija = _komunikacija.getListaKomunikacija(intsA);
                    }

                    // After this block _komunikacija is the last type created, not an opened
                    // connection.
                    if (fT_232Rs.Count > 0)
                    {
                        _komunikacija = null;
                        _komunikacija = new KomunikacijaUSB();
                        tmpsB = _komunikacija.getListaKomunikacija(intsB);

                        lista_komunikacija.AddRange(tmpsB);
                    }

                    
                    break;

                case TipKomunikacije.RS232:
                    _komunikacija = new KomunikacijaRS232();
                    _komunikacija.otvoriKomunikaciju(baudrate, 2);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Funkcija vraca informacije o svim dostupnim komunikacijama
        /// </summary>
        /// <param name="baudrate"></param>
        /// <returns></returns>
        public static List<Komunikacija> Scan(uint baudrate)
        {

            // Stays empty for RS232. That branch opens the port but returns no entries.
            List<Komunikacija> tmp = new List<Komunikacija>();
            switch (_tip)
            {
                case TipKomunikacije.USB:

                    // Overwrites _komunikacija without closing the previous instance.
                    _komunikacija = new KomunikacijaUSB();
                    List<HardverKomunikacije> listaHK = _komunikacija.detektujHardverList();

                    List<HardverKomunikacije> fT_232Rs = new List<HardverKomunikacije>();
                    List<HardverKomunikacije> fT_2232s = new List<HardverKomunikacije>();

                    List<int> intsA = new List<int>();
                    List<int> intsB = new List<int>();

                    List<Komunikacija> tmpsB = new List<Komunikacija>();

                    // In Scan the index lists are the other way round from Otvori: FT_232R
                    // positions go to intsA and FT_2232 positions go to intsB.
                    for (int i = 0; i < listaHK.Count; i++)
                    {
                        if (listaHK[i] == HardverKomunikacije.FT_232R)
                        {
                            fT_232Rs.Add(listaHK[i]);
                            intsA.Add(i);
                        }
                        else if (listaHK[i] == HardverKomunikacije.FT_2232)
                        {
                            fT_2232s.Add(listaHK[i]);
                            intsB.Add(i);
                        }
                    }

                    // The returned list holds FT_2232 entries first, then FT_232R entries.
                    if (fT_2232s.Count > 0)
                    {
                        _komunikacija = null;
                        _komunikacija = new KomunikacijaUSB2kan();
                        tmp = _komunikacija.getListaKomunikacija(intsB);
                    }

                    if (fT_232Rs.Count > 0)
                    {
                        _komunikacija = null;
                        _komunikacija = new KomunikacijaUSB();

                        List<Komunikacija> listadd = _komunikacija.getListaKomunikacija(intsA);

                        tmp.AddRange(listadd);
                    }
                    break;

                case TipKomunikacije.RS232:
                    // The serial port is closed first so the new RS232 object can open it.
                    Zatvori();
                    _komunikacija = new KomunikacijaRS232();
                    _komunikacija.otvoriKomunikaciju(baudrate, 2);
                    break;

                default:
                    break;
            }

            return tmp;
        }

        private static Komunikacija except_comm;
        public static Komunikacija Except
        {
            set { except_comm = value; }
        }

        /// <summary>
        /// Funkcija resetuje sve otvorene komunikacije
        /// </summary>
        public static void resetList()
        {
            // reNewAll overrides Except: it clears except_comm, so every entry is closed.
            // except_comm stays null after this call.
            for (int i = 0; i < lista_komunikacija.Count; i++)
            {
                if (reNewAll == true)
                    except_comm = null;

                if (except_comm != null)
                {
                    // An entry is left open if either its locID or its COMM_ID matches
                    // except_comm.
                    if (lista_komunikacija[i].locID != except_comm.locID && lista_komunikacija[i].COMM_ID != except_comm.COMM_ID)
                    {
                        lista_komunikacija[i].zatvoriKomunikaciju();
                    }
                }
                else
                {
                    lista_komunikacija[i].zatvoriKomunikaciju();
                }

            }

            // The list and the current connection are dropped only with reNewAll. Otherwise the
            // closed objects remain listed.
            if (reNewAll == true)
            {
                lista_komunikacija.Clear();
                _komunikacija = null;
            }
        }


        /// <summary>
        /// Zatvara komunikaciju.
        /// </summary>
        public static void Zatvori()
        {
            // Closes only the current connection. Entries in lista_komunikacija are left as they
            // are.
            if (_komunikacija != null)
            {
                _komunikacija.zatvoriKomunikaciju();
                _komunikacija = null;
            }
        }

		/// <summary>
		/// Apstraktni metod koji detektuje hardver koji se nalazi na serijskom kolu - rjedje se koristi.
		/// </summary>
		/// <returns>Tip hardvera</returns>
		public abstract HardverKomunikacije detektujHardver();

		/// <summary>
		/// Apstraktni metod koji detektuje hardver koji se nalazi na serijskom kolu.
		/// </summary>
		/// <returns>Lista tipova hardvera</returns>
		public abstract List<HardverKomunikacije> detektujHardverList();

		/// <summary>
		/// Apstraktni metod za dobijanje liste komunikacija - svi uredjaji moraju koristiti ovu.
		/// </summary>
		/// <returns>Lista objekata tipa Komunikacija - svi tipovi komunikacija sa PC</returns>
		public abstract List<Komunikacija> getListaKomunikacija(List<int> ind);
		 

        /// <summary>
		/// Otvara komunikacije. 
		/// </summary>
		/// <param name="baudrate">Brzina komunikacije</param>
        public abstract void otvoriKomunikaciju(uint baudrate, byte parity);

		/// <summary>
		/// Apstraktni metod. Treba osposobiti da zatvori komunikacije
		/// </summary>
		public abstract void zatvoriKomunikaciju();




        public static List<bool> Open_connections
        {
            set { open_connections = value; }
        }

        /// <summary>
        /// Apstraktni metod za primanje podataka.
        /// </summary>
        /// <returns></returns>
        public abstract string primi();

		/// <summary>
		/// Vraca bez prekida iz prijemnog pristupa
		/// </summary>
		/// <returns></returns>
		public abstract string primiB();

		/// <summary>
		/// Vraca bez prekida iz prijemnog pristupa
		/// </summary>
		/// <returns></returns>
		public abstract Byte[] primiBB();

		/// <summary>
		/// Prima zadati broj bajtova.
		/// </summary>
		/// <returns></returns>
		public abstract Byte[] primiBcat(uint brRxBajtova);

		/// <summary>
		/// Apstraktni metod.
		/// </summary>
		/// <returns></returns>
		public abstract string primiSimple();

		/// <summary>
		/// Apstraktni metod za komunikaciju u sekvencijali
		/// </summary>
		/// <returns></returns>
		public abstract string primiBHEX();

		/// <summary>
		/// Apstraktni metod za komunikaciju u sekvencijali
		/// </summary>
		/// <returns></returns>
		public abstract string primiBHEXTWA();

		/// <summary>
		/// Apstraktni metod za primanje podataka do zvezdice.
		/// </summary>
		/// <returns></returns>
		public abstract string primiVlado();

		/// <summary>
		/// Ubrzano primanje.
		/// </summary>
		/// <returns></returns>
		public abstract string primiQuick();

		/// <summary>
		/// Apstraktni metod za slanje podataka.
		/// </summary>
		/// <param name="komanda"></param>
		public abstract string posaljiAcat(string komanda);

		/// <summary>
		/// Apstraktni metod.
		/// </summary>
		/// <param name="komanda"></param>
		public abstract bool posaljiSimple(string komanda);

		/// <summary>
		/// Apstraktni metod za slanje podataka.
		/// </summary>
		/// <param name="komanda"></param>
		public abstract void posalji(string komanda);



		/// <summary>
		/// Apstraktni metod za slanje podataka.
		/// </summary>
		/// <param name="komanda"></param>
		public abstract void posaljiB(string komanda);



		// Postavlja RTS liniju
		public abstract void setRTS(bool rts);


		// Provera da li u prijemnom baferu ima bajtova
		public abstract bool brRxOK();


		public abstract string Read();



		public abstract string ReadPortB();


		public abstract void ChangeCommSettings(uint baudRate);

		public abstract string primiBVR();
		public abstract string primiBLU(bool tolerate = false);
		public abstract void posaljiBLU(string komanda);
		public abstract Byte[] ReadBytes(Predicate<IList<byte>> endOfTransmission);
		public abstract String Read(Predicate<IList<byte>> endOfTransmission);



	}
}
