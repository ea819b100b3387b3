// Stand-in for the enums of DevComponents' editors (DevComponents.DotNetBar2.dll) that DV-B Win's forms set.
namespace DevComponents.Editors
{
    /// <summary>Alignment of the text in an input box.</summary>
    public enum eHorizontalAlignment
    {
        Left
    }
}
