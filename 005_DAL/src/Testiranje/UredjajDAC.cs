/*
 * An internal subclass of DataAccessComponent that adds only an empty constructor.
 */
namespace ZALRINIA.DAL.Testiranje {
  class UredjajDAC : DataAccessComponent {
    #region Constructors

    public UredjajDAC() {
    }

    #endregion Constructors
  }
}
