namespace ZALRINIA.Aplikacija.BATApp.UtilityClasses
{
    /// <summary>
    /// State codes written beside each cell value in the result tables (TestBVR.getColorCode):
    /// 1 under the end limit, 2 under the warning limit, 3 within limits, 4 over the maximum.
    /// </summary>
    public enum CriticalEnum
    {
        /// <summary>
        /// These codes are written as numbers beside cell values, so keep the values fixed.
        /// </summary>
        CRITICAL = 1,
        WARNING = 2,
        WITHINLIMITS = 3,
        OVERMAX = 4
    }
}
