namespace ZALRINIA.CommonLayer.IBAR.Enums
{
    /// <summary>
    /// Enum tiping for the test type
    /// </summary>
    public enum TestTypeEnum
    {
        /// <summary>
        /// The aliases below reuse these three values, so Voltage and VoltageMeasurement both equal
        /// ModeU.
        /// </summary>
        ModeU,
        ModeUR,
        ModeUG,
        Voltage = ModeU,
        VoltageMeasurement = ModeU,
        Resistance = ModeUR,
        Conductance = ModeUG,
    }
}
