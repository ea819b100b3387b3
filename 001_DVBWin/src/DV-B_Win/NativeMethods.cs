using System.Runtime.InteropServices;


static class NativeMethods
{
    public const uint ES_CONTINUOUS = 0x80000000,
                      ES_SYSTEM_REQUIRED = 0x00000001,
                      ES_AWAYMODE_REQUIRED = 0x00000040;
    [DllImport("kernel32.dll")]
    public static extern uint SetThreadExecutionState(uint esFlags);
}
