using System;
using System.IO.Ports;
using System.Threading;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ZALRINIA.Komunikacija
{
	/// <summary>
	/// Klasa predstavlja RS232 komunikaciju sa PC racunarom tj. mjernom ispravom.
	/// Omogucava komunikaciju po RS232 komunikacionom protokolu.
	/// </summary>
	public class KomunikacijaRS232 : Komunikacija
	{
        public override HardverKomunikacije detektujHardver()
        {
            return HardverKomunikacije.UNKNOWN;
        }
		public override List<Komunikacija> getListaKomunikacija(List<int> ind)
		{
			throw new NotImplementedException();
		}

		public override List<HardverKomunikacije> detektujHardverList()
		{
			throw new NotImplementedException();
		}

		public override int getIndA()
        {
            return 0;
        }
        public override int getIndB()
        {
            return 0;
        }

		/// <summary>
		/// Komunikacioni objekat tipa SerialPort - vezan za system.dll.
		/// Osnovne karakteristike komunikacije, osim brzine komunikacije, definisane su u konstruktoru.
		/// U slucaju potrebe odredjeni parametri komunikacije se na jednostavan nacin mogu promjeniti u konstruktoru.
		/// </summary>
		SerialPort _com;

		/// <summary>
		/// Konstruktor klase.
		/// Definise osnovne karakteristike komunikacije.
		/// Postavlja ime porta, vrijeme cekanja prilikom citanja i pisanja na port.
		/// Definise komunikacioni protokol - bez potrebe za koriscenjem "handshake" komandi.
		/// </summary>
		public KomunikacijaRS232()
		{
			_com = new SerialPort();

			// Ime (broj) porta
			_com.PortName = Port;

			// Filozofija CYTARIO predvidja default brzinu komunikacije od 4800 Baud
			_com.BaudRate = 4800;

			// Default vrijednosti. 
			_com.Parity = System.IO.Ports.Parity.Even;
			_com.DataBits = 8;
			_com.StopBits = System.IO.Ports.StopBits.One;

			// Svakako nema "handshake" - 3 wire otop
			_com.Handshake = System.IO.Ports.Handshake.None;

			// Vrijednosti se po potrebi mogu promjeniti
			_com.NewLine = "\r\n";
			_com.ReadTimeout = 2000;
			_com.WriteTimeout = 2000;
		}



		/// <summary>
		/// Funkcija za otvaranje i inicijalizaciju komunikacije.
		/// </summary>
		/// <param name="baudrate">
		/// Brzina komunikacije. 
		/// Ovdje se zanemaruje; brzina je definisana u konstruktoru.
		/// </param>
        public override void otvoriKomunikaciju(uint baudrate, byte parity)
		{
			try
			{
				_com.Open();
			}
			catch
			{
				throw new KomunikacijaException("Communication error!");
			}
		}

		/// <summary>
		/// Funkcija za zatvaranje komunikacije (ukoliko je ranije otvorena).
		/// </summary>
		public override void zatvoriKomunikaciju()
		{
			if (_com != null)
				_com.Close();
		}

		/// <summary>
		/// Funkcija za prijem podataka.
		/// Funkcija treba da vrati sve sto je ispravno primljeno.
		/// Funkciju ne bi trebbalo da aktivira ni jedan zahtjev na ulazu.
		/// Treba da aktivira zahtjev za vracanje bajtova u prijemnom baferu 
		/// sa punom signalizacijom o izvrsenosti datog zadatka.
		/// </summary>
		/// <returns></returns>
		public override string primi()
		{
			string poruka = "";
			string tmp = "";
			// Brojac pokusaja
			int brojac = 0;
			int countOut = 0;

			// Prvo se ceka da se primi prvi karakter
			// Zatim se prima cijela poruka



			do
			{
				countOut = _com.BytesToRead;
				Thread.Sleep(20);
				brojac++;
			}
			while (countOut < 4 && brojac < 50);

			// Ukoliko nije stiglo dovoljno bajtova prekida se komunikacija
			if (brojac == 50 && countOut < 4)
				throw new KomunikacijaException("Communication error!");



			brojac = 0;

			do
			{
				tmp = _com.ReadExisting();
				poruka += tmp;


				Thread.Sleep(20);
				brojac++;
			}
			while (!poruka.EndsWith("\r\n") && brojac < 50);
			// Ukoliko poruka nije zavrsena prekida se komunikacija
			if (brojac == 50 && !poruka.EndsWith("\r\n"))
				throw new KomunikacijaException("Communication error!");

			// Vracanje poruke
			return poruka;
		}

        public override string primiQuick()
        {
            throw new NotImplementedException();
        }

		/// <summary>
		/// Vraca bez prekida iz prijemnog pristupa
		/// </summary>
		/// <returns></returns>
		public override string primiB()
		{
			string komanda = "";

			try
			{
				komanda = _com.ReadExisting();
			}
			catch
			{
				throw new KomunikacijaException("Communication error!");
			}

			return komanda;
		}

		public override Byte[] primiBB()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public override Byte[] primiBcat(uint brRxBajtova)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// Apstraktni metod.
		/// </summary>
		/// <returns></returns>
		public override string primiSimple()
		{
			return "";
		}

		public override string primiBHEX()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public override string primiBHEXTWA()
		{
			throw new NotImplementedException();
		}

		public override string posaljiAcat(string komanda)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public override bool posaljiSimple(string komanda)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public override string primiVlado()
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Funkcija za slanje podataka.
		/// Komanda se salje sa ESC prefiksom i nul bajtom na kraju.
		/// </summary>
		/// <param name="komanda">Komanda koju treba poslati.</param>
		public override void posalji(string komanda)
		{
			byte kod = 27;
			byte nula = 0;

			int brBajta = 0;

			ASCIIEncoding encoding = new ASCIIEncoding();

			//Nova metoda slanja
			//******************************************
			//1. Kreiranje konacnog niza
			brBajta = komanda.Length + 2;
			byte[] ns = new byte[brBajta];
			byte[] tmp = new byte[komanda.Length];

			//2. Kodiranje komande u bajtove
			byte[] kom = encoding.GetBytes(komanda);

			//3. Spajanje
			ns[0] = kod;
			kom.CopyTo(ns, 1);
			ns[(brBajta - 1)] = nula;
			//********************************************
			try
			{
				_com.Write(ns, 0, brBajta);
			}
			catch
			{
				throw new KomunikacijaException("Communication error!");
			}

		}

		/// <summary>
		/// Funkcija za slanje podataka.
		/// Komanda se salje bez dodatnih bajtova.
		/// </summary>
		/// <param name="komanda">Komanda koju treba poslati.</param>
		public override void posaljiB(string komanda)
		{
			try
			{
				byte[] bajtovi = Encoding.GetEncoding(28591).GetBytes(komanda);
				_com.Write(bajtovi, 0, bajtovi.Length);

			}
			catch
			{
				throw new KomunikacijaException("Communication error!");
			}
		}

		public override void setRTS(bool rts)
		{
			_com.RtsEnable = rts;
		}

		public override bool brRxOK()
		{

			if (_com.BytesToRead > 0)
				return true;
			else
				return false;

		}

		public override string Read()
		{
			throw new NotImplementedException();
		}

		public override string ReadPortB()
		{
			throw new NotImplementedException();
		}

		public override void ChangeCommSettings(uint baudRate)
		{
			throw new NotImplementedException();
		}

		public override string primiBVR()
		{
			throw new NotImplementedException();
		}

		public override string primiBLU(bool tolerate)
		{
			throw new NotImplementedException();
		}

		public override void posaljiBLU(string komanda)
		{
			throw new NotImplementedException();
		}

		public override Byte[] ReadBytes(Predicate<IList<byte>> endOfTransmission)
		{
			List<byte> buffer = new List<byte>();
			byte[] read = new byte[128];

			do
			{
				var recivedBytes = _com.Read(read, 0, read.Length);
				buffer.AddRange(read.Take(recivedBytes));

			} while (!endOfTransmission.Invoke(buffer));


			return buffer.ToArray();
		}

		public override String Read(Predicate<IList<byte>> endOfTransmission)
		{
			var read = ReadBytes(endOfTransmission);

			return System.Text.ASCIIEncoding.ASCII.GetString(read);
		}
	}
}
