namespace ZALRINIA.Aplikacija.BATApp.TestPlan
{
    /// <summary>
    /// The localised texts of DataSetExport, named.
    /// </summary>
    public static class DataSetExportLocalizable
    {
        public static string ImportBLUFile
        {
            // Looked up by key on each read; nothing is cached here.
            get { return DataSetExport.getLocalizableString("ImportBLUFile"); }
        }
    }
}
