// Stand-in for Telerik.Documents.Flow.Model.Shapes.ImageInline (Telerik Document Processing, not served).
using Telerik.Documents.Model.Drawing.Shapes;

namespace Telerik.Documents.Flow.Model.Shapes;

public class ImageInline : InlineBase
{
    public Image Image { get; } = new Image();
}
