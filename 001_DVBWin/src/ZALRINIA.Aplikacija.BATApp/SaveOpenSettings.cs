using System.Data;

namespace ZALRINIA.Aplikacija.BATApp
{
    /// <summary>
    /// Opens a result saved in the old XML DataSet format.
    /// </summary>
    public static class SaveOpenSettings
    {
        public static DataSet OpenResult(string path)
        {
            DataSet ds = new DataSet();
            ds.ReadXml(path);
            return ds;
        }
    }
}
