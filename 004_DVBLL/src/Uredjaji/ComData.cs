namespace ZALRINIA.BLL.Uredjaji
{
    /// <summary>
    /// Serial-port data of a device of the Phoenix family (port number, connected), as the application's
    /// BATForm.btnNextSettings_Click reads it through Uredjaj.ComData. This program's devices don't set it.
    /// </summary>
    public class ComData
    {
        /// <summary>
        /// Plain auto-properties: port 0 and false until a caller assigns them.
        /// </summary>
        public int PortNumber { get; set; }
        public bool Connected { get; set; }
    }
}
