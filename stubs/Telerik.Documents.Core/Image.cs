// Stand-in for Telerik.Documents.Model.Drawing.Shapes.Image (Telerik Document Processing, not served).
using Telerik.Documents.Media;

namespace Telerik.Documents.Model.Drawing.Shapes;

/// <summary>
/// Setting the source sizes the image to the source's natural size (in device-independent pixels).
/// </summary>
public class Image
{
    ImageSource? Source;

    public ImageSource ImageSource
    {
        get => Source!;
        set
        {
            Source = value;
            Width = value.Width;
            Height = value.Height;
        }
    }

    public double Width { get; set; }

    public double Height { get; set; }
}
