namespace ZALRINIA.CommonLayer.IBAR.Enums
{
    /// <summary>
    /// Enum tiping for the test type
    /// </summary>
    public enum TestTypeEnum
    {
        ModeU,
        ModeUR,
        ModeUG,
    }
}
