// Lets the stand-in graph of NationalInstruments.UI.WindowsForms fit axes to their plots' data.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("NationalInstruments.UI.WindowsForms")]
