// Part of the Telerik.Documents.Flow stand-in (Telerik Document Processing, not served): the RGB text
// that the DOCX and HTML providers write for a colour.
using Telerik.Documents.Common.Model;

namespace Telerik.Documents.Flow.FormatProviders;

static class ColorHex
{
    /// <summary>"RRGGBB"; null (no colour set) gives black.</summary>
    internal static string Of(ThemableColor? Color)
    {
        return Color == null ? "000000" : $"{Color.R:X2}{Color.G:X2}{Color.B:X2}";
    }
}
