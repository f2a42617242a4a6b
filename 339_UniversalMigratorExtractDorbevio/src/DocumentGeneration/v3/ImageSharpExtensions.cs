/*
 * Adapts between IronPdf bitmaps, ImageSharp images and the PDF image-source type, and applies a
 * legacy page rotation to an image.
 */
namespace UniversalMigrator.Extract.Dorbevio.DocumentGeneration.v3;

internal static class ImageSharpExtensions
{
    public static Image ToImageSharpImage(this AnyBitmap This,
        bool Dispose = true)
    {
        // The conversion happens before the optional Dispose. Callers that keep using the bitmap
        // must pass false.
        Image<Rgb24> Result = This;

        if (Dispose)
        {
            This.Dispose();
        }

        return Result;
    }

    public static void ApplyRotation(this Image This,
        UniversalMigrator.Extract.Dorbevio.Legacy.PageRotation Rotation)
    {
        var Mode = Rotation.GetImageSharpMode();

        This.Mutate(x => x.Rotate(Mode));
    }

    public static IImageSource ToImageSource(this Image This)
    {
        var Result = new ImageSharpImageSource(This);

        return Result;
    }
}
