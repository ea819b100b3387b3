/*
 * Holds four integer values behind plain get/set properties over backing fields, with no checks or
 * behaviour of its own.
 */
namespace ZALRINIA.DAL.Testiranje {
  /// <summary>
  /// Declared without an access modifier, so the class is internal to this assembly.
  /// </summary>
  class TRTtapPodesenja {
    #region Private fields

    private int _id;
    private int _ukupanBr;
    private int _brStartTapa;
    private int _brNomTapa;

    #endregion Private fields

    #region Public properties

    public int Id {
      get { return _id; }
      set { _id = value; }
    }

    public int UkupanBr {
      get { return _ukupanBr; }
      set { _ukupanBr = value; }
    }

    public int BrStartTapa {
      get { return _brStartTapa; }
      set { _brStartTapa = value; }
    }

    public int BrNomTapa {
      get { return _brNomTapa; }
      set { _brNomTapa = value; }
    }

    #endregion Public properties
  }
}
