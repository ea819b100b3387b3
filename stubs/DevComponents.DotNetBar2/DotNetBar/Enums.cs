// Stand-in for the enums of DevComponents DotNetBar (DevComponents.DotNetBar2.dll) that DV-B Win's forms set:
// only the values the forms name.
namespace DevComponents.DotNetBar
{
    /// <summary>Visual style of a control (kept, not rendered).</summary>
    public enum eDotNetBarStyle
    {
        StyleManagerControlled,
        OfficeXP,
        Office2010,
        Metro
    }

    /// <summary>Corner shape of an element's background (kept, not rendered).</summary>
    public enum eCornerType
    {
        Square
    }

    /// <summary>How a progress bar shows progress.</summary>
    public enum eProgressItemType
    {
        Standard,
        Marquee
    }

    /// <summary>Keyboard shortcut of an editor's button.</summary>
    public enum eShortcut
    {
        F2
    }

    /// <summary>Border of a panel or title.</summary>
    public enum eBorderType
    {
        SingleLine,
        RaisedInner
    }

    /// <summary>Part of the colour scheme a colour is taken from.</summary>
    public enum eColorSchemePart
    {
        PanelText,
        ItemText,
        PanelBackground,
        PanelBackground2,
        PanelBorder,
        BarDockedBorder
    }

    /// <summary>Colour table of a button.</summary>
    public enum eButtonColor
    {
        Flat
    }

    /// <summary>Look of a grid's scroll bars.</summary>
    public enum eScrollBarAppearance
    {
        Default
    }

    /// <summary>Side of the title the expand button sits on.</summary>
    public enum eTitleButtonAlignment
    {
        Left
    }

    /// <summary>Placement of a title's background image.</summary>
    public enum eBackgroundImagePosition
    {
        Tile
    }

    /// <summary>Direction in which an expandable panel collapses.</summary>
    public enum eCollapseDirection
    {
        TopToBottom,
        LeftToRight,
        RightToLeft
    }

    /// <summary>What caused a change (the user or the code).</summary>
    public enum eEventSource
    {
        Code
    }
}
