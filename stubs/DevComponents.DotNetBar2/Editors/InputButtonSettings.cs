// Stand-in for the settings of DevComponents' editor buttons (DevComponents.DotNetBar2.dll): IntegerInput's and
// DoubleInput's ButtonFreeText; its Shortcut is kept.
using DevComponents.DotNetBar;

namespace DevComponents.Editors
{
    public class InputButtonSettings
    {
        public eShortcut Shortcut { get; set; }
    }
}
