/*
 * Enumerations of device kinds, baud rate choices, error kinds, the unit of the first analog input
 * and readout kinds. Each enum starts at an explicit 0, and every later member takes the next
 * integer in declaration order.
 */
namespace ZALRINIA.BLL.Uredjaji
{
    /// <summary>
    /// Values follow member order, so UNKNOWN is 18 and BLU110T is 28. Inserting a member anywhere
    /// but the end shifts every later number, so any value kept as its number would then read as a
    /// different member.
    /// </summary>
    public enum TipUredjajaEnum
    {
        BLU200A = 0,
        BLU200,
        BLU220T,
        BLU100K,
        BLU50K,
        BLU100A,
        BLU200Ademo,
        BLU360V,
        BLU340A,
        BVR,
        BVR20,
        BVR20demo,
        BVR22,
        BVR11,
        BVR11demo,
        BVS,
        IBAR,
        IBARdemo,
        UNKNOWN,
        BVR_ADP,
        BVR200,
        BVR200_LT,
        VRSM_603,
        BVR_A_8_2,
        BVR_B_H2_2_10,
        BA_R_PhoenixOmicron,
        BA_R_PhoenixRohm,
        BVR12,
        BLU110T,
    }

    /// <summary>
    /// all is 0, and the four rates that follow are 1 to 4.
    /// </summary>
    public enum BaudrateType
    {
        all = 0,
        b4800,
        b57600,
        bvs115200,
        bvr115200,
    }

    public enum ErrorType
    {
        Profile = 0,
        Inverted,
        NotConnected,
        Communication,
        None,
        VoltageNotSupported,
        WrongValues,
        BvsLimit,
        NoCommunication,
        NoDataInLoadedSamples,
        NegativeUb,
        VromsNotRead,
        BatteryVoltageTooHigh
    }

    public enum analog1Unit
    {
        V = 0, A
    }

    public enum ReadType
    {
        memoryResults = 0,
        currentResults,
        densityResults
    }
}
