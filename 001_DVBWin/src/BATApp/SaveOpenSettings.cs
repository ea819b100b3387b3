using System.Data;

namespace ZALRINIA.Aplikacija.BATApp
{
    /// <summary>
    /// Otvaranje rezultata sacuvanih u starom formatu (XML DataSet).
    /// </summary>
    public static class SaveOpenSettings
    {
        /// <summary>
        /// ReadXml infers the table schema from the file when it holds none.
        /// </summary>
        public static DataSet OpenResult(string fileName)
        {
            DataSet ds = new DataSet();
            ds.ReadXml(fileName);
            return ds;
        }
    }
}
