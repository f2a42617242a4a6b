/*
 * Turns PDF pages or TIFF files into ImageSharp images. The static constructor builds the provider
 * chain in All: Iron is always first, and Aspose follows only when its license is valid. The
 * last-resort provider is exposed but is not part of the chain. FromPath_Pdf runs the requested
 * pages through each provider in turn, keeps every image it gets, and passes only the failed pages
 * on to the next provider. FromPath_Tif returns a missing or unreadable file as an error value
 * instead of throwing.
 */
namespace UniversalMigrator.Extract.Dorbevio.DocumentGeneration.v3;

internal static class ImageContent
{
    public static PdfImageContentProvider IronProvider { get; } = new PdfImageContentProvider_Iron();

    public static PdfImageContentProvider AsposeProvider { get; } = new PdfImageContentProvider_Aspose();

    public static PdfImageContentProvider LastResortProvider { get; } = new PdfImageContentProvider_LastResort();

    public static ImmutableArray<PdfImageContentProvider> All { get; }

    static ImageContent()
    {
        var Providers = new List<PdfImageContentProvider>
        {
            IronProvider
        };

        if (Aspose.Pdf.Extensions.License.IsValid)
        {
            Providers.Add(AsposeProvider);
        }

        // The array from ToArray is referenced nowhere else, so wrapping it gives an immutable
        // view that cannot change later.
        All = System.Runtime.InteropServices.ImmutableCollectionsMarshal.AsImmutableArray(Providers.ToArray());
    }

    public static void FromPath_Pdf(string Path,
        List<int> PageNumbers,
        out Dictionary<int, Image> ImagesByPageNumber,
        out Dictionary<int, Exception> ErrorsByPageNumber)
    {
        ImagesByPageNumber = new();

        ErrorsByPageNumber = new();

        var NeededPages = PageNumbers.ToList();
        // Each provider's error map replaces the previous one, so on return ErrorsByPageNumber
        // holds only the last provider's failures. For example, if pages [1,2,3] go in and Iron
        // fails page 3, Aspose is asked only for [3].
        foreach (var Provider in All)
        {
            Provider.Convert(Path,
                NeededPages,
                out var ImagesByPage,
                out ErrorsByPageNumber);

            foreach (var (PageNumber, Image) in ImagesByPage)
            {
                // Images are keyed by page number, so a later provider only adds pages that
                // earlier providers failed to produce.
                ImagesByPageNumber[PageNumber] = Image;
            }

            NeededPages = ErrorsByPageNumber.Keys.ToList();
            if (NeededPages.IsEmpty())
            {
                break;
            }
        }
    }

    /// <summary>
    /// At most one of the pair is set: the image on success, otherwise the exception or a
    /// FileNotFoundException.
    /// </summary>
    public static (Image? Image, Exception? ex) FromPath_Tif(string Path)
    {
        Image? Image = null;
        Exception? Error = null;

        try
        {
            if (File.Exists(Path))
            {
                Image = Image_Load(Path);
            }
            else
            {
                Error = new FileNotFoundException("Missing File: " + Path, Path);
            }
        }
        catch (Exception ex)
        {
            Error = ex;
        }

        return (Image, Error);
    }

    private static Image Image_Load(string Path)
    {
        Console.WriteLine("DLL_Load: ImageSharp: " + Path);

        return Image.Load(Path);
    }
}
