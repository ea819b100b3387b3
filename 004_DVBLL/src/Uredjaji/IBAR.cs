/*
 * Holds the IBAR command prefixes. The three query prefixes get two-digit numbers appended, and
 * the remote-control prefixes are sent bare.
 */
using ZALRINIA.CommonLayer.IBAR.Enums;

namespace ZALRINIA.BLL.Uredjaji
{
    internal class IBARCommands
    {
        public static string GetAllTestsForAString = "MMT";
        public static string GetAllCellsForATest = "MMS";
        public static string GetlimitsAndReferencevalue = "MML";
        public static string RemoteEnable = "RE";
        public static string RemoteDisable = "RD";
        public static string RemoteCheck = "RC";
    }
}
