namespace CommonLayer.Database.ResultExport.Enums
{
    /// <summary>
    /// Discharge types as the BLU numbers them in TestSettings.Discharge_type.
    /// </summary>
    public enum DischargeType
    {
        /// <summary>
        /// Numbering starts at 1. A Discharge_type of 0 has no member here.
        /// </summary>
        Current = 1,
        Power = 2,
        Resistance = 3
    }
}
