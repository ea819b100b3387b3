/*
 * Plain data holder with an integer key, several text fields, two foreign-key values and two
 * joined name fields, all exposed through get/set properties with no validation. Three
 * constructors fill it: an empty one, one that takes the eight stored columns, and one that also
 * takes the two joined names.
 */
namespace ZALRINIA.DAL.Testiranje {
  /// <summary>
  /// Klasa za detaljan prikaz podataka o vlasniku uredjaja vezanih za lokaciju
  /// </summary>
  public class VlasnikDet {

    #region Private fields

    private int _ID; //kljuc
    private string _adresa;
    private string _telefon;
    private string _eMail;
    private string _web;
    private string _naziv;
    private int _idMjesta; //id Foreign key
    private string _sifraDrzave; //sifra Foreign key

    private string _nazivMjesta; //join polja
    private string _nazivDrzave; //join polja

    #endregion Private fields

    #region Public properties

    public int ID {
      get { return _ID; }
      set { _ID = value; }
    }

    public string Adresa {
      get { return _adresa; }
      set { _adresa = value; }
    }

    public string Telefon {
      get { return _telefon; }
      set { _telefon = value; }
    }

    public string EMail {
      get { return _eMail; }
      set { _eMail = value; }
    }

    public string Web {
      get { return _web; }
      set { _web = value; }
    }

    public string Naziv {
      get { return _naziv; }
      set { _naziv = value; }
    }

    public int IdMjesta {
      get { return _idMjesta; }
      set { _idMjesta = value; }
    }

    public string SifraDrzave {
      get { return _sifraDrzave; }
      set { _sifraDrzave = value; }
    }

    public string NazivMjesta {
      get { return _nazivMjesta; }
      set { _nazivMjesta = value; }
    }

    public string NazivDrzave {
      get { return _nazivDrzave; }
      set { _nazivDrzave = value; }
    }

    #endregion Public properties

    #region Constructors

    /// <summary>
    /// Leaves NazivMjesta and NazivDrzave null; only the ten-argument constructor sets them. The
    /// parameter order also differs from that constructor, and most parameters are strings, so
    /// check positions when calling either one.
    /// </summary>
    public VlasnikDet(string adresa, string eMail, int id, int idMjesta, string naziv, string sifraDrzave, string telefon, string web) {
      this.ID = id; this.Adresa = adresa; this.Telefon = telefon; this.EMail = eMail; this.Web = web; this.Naziv = naziv;
      this.IdMjesta = idMjesta; this.SifraDrzave = sifraDrzave;
    }

    public VlasnikDet() {
      // Writes the backing fields directly. The result is the same as using the properties,
      // because the setters only store the value. The two joined name fields keep their default
      // null.
      this._ID = 0; this._adresa = null; this._telefon = null; this._eMail = null; this._web = null; this._naziv = null; this._idMjesta = 0; this._sifraDrzave = null;
    }

    /// <summary>
    /// Sets all ten fields, including both joined names, through the properties.
    /// </summary>
    public VlasnikDet(int id, string sifraDrzave, string nazivDrzave, int idMjesta, string nazivMjesta, string adresa, string telefon, string email, string web, string naziv) {
      this.ID = id; this.Adresa = adresa; this.Telefon = telefon; this.EMail = email; this.Web = web; this.Naziv = naziv;
      this.IdMjesta = idMjesta; this.SifraDrzave = sifraDrzave; this.NazivMjesta = nazivMjesta; this.NazivDrzave = nazivDrzave;
    }

    #endregion Constructors
  }
}
