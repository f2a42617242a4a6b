// Stand-in for Telerik.Documents.Flow.Model.Run (Telerik Document Processing, not served). Sizes are in
// device-independent pixels (1/96 in); the default is 11 pt in black.
using Telerik.Documents.Common.Model;

namespace Telerik.Documents.Flow.Model;

public class Run : InlineBase
{
    internal const double DefaultFontSize = 11 * 96 / 72.0;

    public double FontSize { get; set; } = DefaultFontSize;

    /// <summary>Null means black.</summary>
    public ThemableColor ForegroundColor { get; set; }

    internal string Text { get; set; } = "";
}
