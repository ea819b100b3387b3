using System;
using System.Runtime.InteropServices;


/// <summary>
/// Keeps the system awake through SetThreadExecutionState. The return value is the previous state;
/// on Windows it is 0 on failure.
/// </summary>
static class NativeMethods
{
    public static class EXECUTION_STATE
    {
    /// <summary>
    /// Flags are ORed together. With ES_CONTINUOUS the state holds until the next call.
    /// </summary>
    public const uint ES_CONTINUOUS = 0x80000000,
                      ES_SYSTEM_REQUIRED = 0x00000001,
                      ES_AWAYMODE_REQUIRED = 0x00000040;
    }

    // kernel32 is there only on Windows; elsewhere (Mono on Linux) the state asked for is kept and the previous one returned, as Windows does.
    static uint executionState = EXECUTION_STATE.ES_CONTINUOUS;
    public static uint SetThreadExecutionState(uint esFlags)
    {
        if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            return SetThreadExecutionStateKernel32(esFlags);
        uint previous = executionState;
        executionState = esFlags;
        return previous;
    }
    [DllImport("kernel32.dll", EntryPoint = "SetThreadExecutionState")]
    static extern uint SetThreadExecutionStateKernel32(uint esFlags);
}
