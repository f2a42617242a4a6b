// Stand-in for Telerik.Documents.Media.ImageSource (Telerik Document Processing, not served): the
// encoded image bytes and their format; the natural size is read with SixLabors.ImageSharp.
namespace Telerik.Documents.Media;

public class ImageSource
{
    public ImageSource(byte[] Data, string Extension)
    {
        this.Data = Data;
        this.Extension = Extension.TrimStart('.').ToLowerInvariant();
        // Pixels count as device-independent pixels (96 per inch); an unknown format gives 0 x 0.
        var Info = SixLabors.ImageSharp.Image.Identify(Data);
        Width = Info?.Width ?? 0;
        Height = Info?.Height ?? 0;
    }

    internal byte[] Data { get; }

    /// <summary>Lower case, without the dot: "png", "jpg" …</summary>
    internal string Extension { get; }

    internal double Width { get; }

    internal double Height { get; }
}
