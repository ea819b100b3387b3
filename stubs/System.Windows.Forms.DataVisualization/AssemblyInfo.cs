// Stand-in for System.Windows.Forms.DataVisualization: its identity (name, public key of the framework assembly,
// version 4.0.0.99 that the App.config files redirect to).
using System.Reflection;

[assembly: AssemblyVersion("4.0.0.99")]
[assembly: AssemblyFileVersion("4.0.0.99")]
