/*
 * Plain data holder with a decimal and two string properties over backing fields, with no
 * validation or behaviour.
 */
namespace ZALRINIA.DAL.Testiranje {

  /// <summary>
  /// Klasa za detaljan prikaz podataka o uredjaju
  /// </summary>
  public class UredjajDet {

    #region Private fields

    /// <summary>
    /// Kept as a decimal, so any text form of the value, such as leading zeros, is not preserved.
    /// </summary>
    private decimal _serijskiBroj;
    private string _tip;
    private string _karakteristike;

    #endregion Private fields

    #region Public properties

    public decimal SerijskiBroj {
      get { return _serijskiBroj; }
      set { _serijskiBroj = value; }
    }

    public string Tip {
      get { return _tip; }
      set { _tip = value; }
    }

    public string Karakteristike {
      get { return _karakteristike; }
      set { _karakteristike = value; }
    }

    #endregion Public properties
  }
}
