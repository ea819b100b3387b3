namespace CommonLayer.IBAR
{
    /// <summary>
    /// IBAR Available Test Modes.
    /// </summary>
    public enum TestModeIBAR : int
    {
        /// <summary>
        /// Cell shares value 2 with TestModeBVR.Cell; no member equals 0.
        /// </summary>
        Cell = 2,
        UR = 3,
    }
}
