using System.Reflection;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("DV-B Win")]
[assembly: AssemblyCompany("ZALRINIA")]
[assembly: AssemblyProduct("DV-B Win")]
[assembly: AssemblyCopyright("Copyright © ZALRINIA")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("2.2.27.0")]
[assembly: AssemblyFileVersion("2.2.27.0")]
