// Stand-in for Telerik.Documents.Common.Model.ThemableColor (Telerik Document Processing, not served):
// only a fixed (non-theme) colour. The channels are kept as bytes, so the format providers never need
// WPF at run time.
using System.Windows.Media;

namespace Telerik.Documents.Common.Model;

public class ThemableColor
{
    public ThemableColor(Color Color)
    {
        (A, R, G, B) = (Color.A, Color.R, Color.G, Color.B);
    }

    internal byte A { get; }

    internal byte R { get; }

    internal byte G { get; }

    internal byte B { get; }
}
