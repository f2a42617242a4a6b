// Stand-in for Telerik.Documents.Flow.Model.Styles.Border (Telerik Document Processing, not served).
using Telerik.Documents.Common.Model;

namespace Telerik.Documents.Flow.Model.Styles;

public class Border
{
    public Border(double Thickness, BorderStyle Style, ThemableColor Color)
    {
        this.Thickness = Thickness;
        this.Style = Style;
        this.Color = Color;
    }

    internal double Thickness { get; }

    internal BorderStyle Style { get; }

    internal ThemableColor Color { get; }
}
