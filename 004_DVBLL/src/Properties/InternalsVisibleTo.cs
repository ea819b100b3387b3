using System.Runtime.CompilerServices;

// The application's start dialog reads the internal ZALRINIA.BLL.Uredjaji.DeviceSettings (the India switch).
[assembly: InternalsVisibleTo("DVBWin")]
