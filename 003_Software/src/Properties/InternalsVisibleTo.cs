using System.Runtime.CompilerServices;

// The application reads the internal CommonLayer.Database.ResultExport.Settings2.
[assembly: InternalsVisibleTo("DVBWin")]
