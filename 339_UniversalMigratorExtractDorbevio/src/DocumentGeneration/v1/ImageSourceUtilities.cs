/*
 * Turns scanned TIFF files and PDF pages into ImageSharp images keyed by page id, and collects a
 * per-page exception wherever loading fails. FromPages drives the work: it resolves file paths,
 * loads TIFFs one file per page and renders PDF pages in batches, then folds each partial result
 * into one image map and one error map through Merge. The caller owns every image returned and
 * must dispose it. The extension class then rotates images, rescales them from their stored
 * resolution to PDF points, and wraps them as MigraDoc image sources, using the resolution
 * constants from DorbevioSettings.
 */
#nullable disable
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.IO;
using System.Linq;
using IronPdf.Extensions;
using IronSoftware.Drawing;
using static MigraDocCore.DocumentObjectModel.MigraDoc.DocumentObjectModel.Shapes.ImageSource;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.PixelFormats;
using SixLabors.ImageSharp.Processing;

namespace UniversalMigrator.Extract.Dorbevio.DocumentGeneration.v1;

internal static class ImageContent
{
    /// <summary>
    /// Builds new dictionaries from shallow copies of the existing ones, so the same variable can
    /// be passed as both input and output. Existing images win: an added image whose id already has
    /// one is disposed when DisposeUnNeeded is true, otherwise left to the caller. A newly added
    /// image clears any earlier error for its id. Added errors are kept only for ids with no image,
    /// and they replace an older error for the same id.
    /// </summary>
    public static void Merge(Dictionary<long, Image> ExistingImages, Dictionary<long, Exception> ExistingErrors, Dictionary<long, Image> AddImages, Dictionary<long, Exception> AddErrors, out Dictionary<long, Image> NewImages, out Dictionary<long, Exception> NewErrors, bool DisposeUnNeeded = true)
    {
        NewImages = ExistingImages == null
            ? new Dictionary<long, Image>()
            : ExistingImages.ToDictionary(x => x.Key, x => x.Value);
        NewErrors = ExistingErrors == null
            ? new Dictionary<long, Exception>()
            : ExistingErrors.ToDictionary(x => x.Key, x => x.Value);
        long Id;
        Image Image;
        foreach ((long I1, Image X1) in AddImages)
        {
            (Id, Image) = (I1, X1);
            if (!NewImages.ContainsKey(Id))
            {
                NewImages[Id] = Image;
                NewErrors.Remove(Id);
            }
            else if (DisposeUnNeeded)
            {
                Image.Dispose();
            }
        }

        long Key;
        Exception Value;
        foreach ((long I2, Exception X2) in AddErrors)
        {
            (Key, Value) = (I2, X2);
            if (!NewImages.ContainsKey(Key))
            {
                NewErrors[Key] = Value;
            }
        }
    }
    /// <summary>
    /// Returns true only if every step succeeded, no error was recorded, and there is one image per
    /// listed page. For example, 3 TIFF pages plus 2 PDF pages need exactly 5 images.
    /// </summary>
    public static bool FromPages(
        bool RequireAllFiles
        , Framework.ILogger Logger
        , ImmutableArray<Legacy.Page_Tif> Tif_Pages
        , ImmutableArray<Legacy.Page_Pdf> Pdf_Pages
        , string Tif_Root
        , string Pdf_Root
        , out Dictionary<long, Image> ImagesByPageId
        , out Dictionary<long, Exception> ErrorsByPageId
    )
    {
        var Valid = true;
        ImagesByPageId = new Dictionary<long, Image>();
        ErrorsByPageId = new Dictionary<long, Exception>();
        if (!Tif_Pages.IsEmpty)
        {
            var TifPathsByTifId = Agents.PagePaths.Get(Tif_Pages, Tif_Root);
            var ValidateTifs = FromPath_Tif(TifPathsByTifId, Logger, RequireAllFiles, out var TifImagesByPageId, out var TifErrorsByPageId);
            Valid &= ValidateTifs;
            Merge(ImagesByPageId, ErrorsByPageId, TifImagesByPageId, TifErrorsByPageId, out ImagesByPageId, out ErrorsByPageId);
        }

        // Only pages that share the first PDF page's document id are rendered, from the single
        // file resolved for that first page.
        var FirstPage = Pdf_Pages.FirstOrDefault();
        if (FirstPage != null)
        {
            var PdfPath = Agents.PagePaths.Get(FirstPage, Pdf_Root);
            var PdfPageNumbers = Pdf_Pages.Where(x => x.DocumentPage.DocumentId == FirstPage.DocumentPage.DocumentId).Select(x => x.PageNumber).Distinct().Order().ToList();
            var ValidatePdfs = FromPath_Pdf(PdfPath, Logger
                , PdfPageNumbers
                , out var PdfImagesByNumber, out var PdfErrorsByNumber
            );
            Valid &= ValidatePdfs;

            Dictionary<long, Image> PdfImagesByPageId = new Dictionary<long, Image>();
            Dictionary<long, Exception> PdfErrorsByPageId = new Dictionary<long, Exception>();
            HashSet<long> UsedPages = new HashSet<long>();
            // Page numbers are mapped back to page ids. Two page records with the same number
            // share one Image instance.
            foreach (var Add in Pdf_Pages.Where(x => x.DocumentPage.DocumentId == FirstPage.DocumentPage.DocumentId))
            {
                if (PdfImagesByNumber.TryGetValue(Add.PageNumber, out var IronImage))
                {
                    PdfImagesByPageId[Add.DocumentPage.PageId] = IronImage;
                    UsedPages.Add(Add.PageNumber);
                }
                if (PdfErrorsByNumber.TryGetValue(Add.PageNumber, out var Error))
                {
                    PdfErrorsByPageId[Add.DocumentPage.PageId] = Error;
                }
            }
            // An image no page claimed is referenced nowhere else, so it is disposed here.
            foreach (var (Number, Image) in PdfImagesByNumber)
            {
                if (!UsedPages.Contains(Number))
                {
                    Image.Dispose();
                }
            }

            Merge(ImagesByPageId, ErrorsByPageId, PdfImagesByPageId, PdfErrorsByPageId, out ImagesByPageId, out ErrorsByPageId);
        }

        Valid &= ErrorsByPageId.IsEmpty();
        Valid &= ImagesByPageId.Count == Pdf_Pages.Length + Tif_Pages.Length;
        return Valid;
    }
    public static bool FromPath_Pdf(string Path, Framework.ILogger Logger
        , IEnumerable<int> PageNumbers
        , out Dictionary<int, Image> ImagesByPageNumber, out Dictionary<int, Exception> ErrorsByPageNumber
    )
    {
        return FromPath_Pdf_Iron(Path, Logger, PageNumbers, out ImagesByPageNumber, out ErrorsByPageNumber);
    }
    /// <summary>
    /// A null PageNumbers renders every page in the file. Any exception, whether it comes from
    /// opening or rendering, is ignored and turns the result false. Images converted before the
    /// failure stay in ImagesByPageNumber.
    /// </summary>
    static bool FromPath_Pdf_Iron(string Path, Framework.ILogger Logger
        , IEnumerable<int> PageNumbers
        , out Dictionary<int, Image> ImagesByPageNumber, out Dictionary<int, Exception> ErrorsByPageNumber
    )
    {
        ImagesByPageNumber = new Dictionary<int, Image>();
        ErrorsByPageNumber = new Dictionary<int, Exception>();
        bool Valid = true;
        int DPI;
        List<int> PagesToConvert;
        int ChunkSize;
        int[] PageIndexes;
        int Index;
        AnyBitmap Bitmap;
        try
        {
            DPI = DorbevioSettings.ImageDpi;
            Logger?.Information("[Iron] Load PDF: " + Path);
            using (var Pdf = new IronPdf.PdfDocument(Path, null, null, IronPdf.Rendering.ChangeTrackingModes.None))
            {
                PagesToConvert = new List<int>();
                if (PageNumbers == null)
                {
                    PagesToConvert.AddRange(Enumerable.Range(1, Pdf.PageCount));
                }
                else
                {
                    PagesToConvert.AddRange(PageNumbers);
                }

                ChunkSize = 100;
                // Renders at most 100 pages per call to bound how many bitmaps exist at once.
                foreach (int[] Chunk in Enumerable.Chunk(PagesToConvert, ChunkSize))
                {
                    // Page numbers are 1-based, but the renderer takes 0-based indexes.
                    PageIndexes = Chunk.Select(x => x - 1).ToArray();
                    foreach (var (Index_, Bitmap_) in Pdf.ToBitmapSafe(PageIndexes, DPI).WithIndexes())
                    {
                        (Index, Bitmap) = (Index_, Bitmap_);
                        var Image = Bitmap.ToImageSharpImage();

                        // Index is a position inside the chunk. For example, chunk [5, 7] is sent
                        // as [4, 6], and result index 1 maps back to page 7.
                        var ActualPageNumber = Chunk[Index];
                        ImagesByPageNumber[ActualPageNumber] = Image;
                    }
                }
            }
        }
        catch (Exception Exception)
        {
            Exception.Ignore();
            Valid = false;
        }

        return Valid;
    }
    /// <summary>
    /// Never throws: a failure while reading the buffer, or any exception from the stream overload,
    /// comes back as (null, exception).
    /// </summary>
    public static (SixLabors.ImageSharp.Image Image, Exception Exception) FromPath_Tif(string Path, FileBuffer FileBuffer, Framework.ILogger Logger)
    {
        (Image, Exception) Output = default;
        try
        {
            var File = FileBuffer.GetFile(Path);
            Output = FromPath_Tif(File, Logger);
        }
        catch (Exception Exception)
        {
            Output = (null, Exception);
        }

        return Output;
    }
    /// <summary>
    /// Returns (image, null) on success. It returns (null, FileNotFoundException) when the path is
    /// absent and (null, the exception) when loading fails.
    /// </summary>
    public static (SixLabors.ImageSharp.Image Image, Exception Exception) FromPath_Tif(string Path, Framework.ILogger Logger)
    {
        Image Image = null;
        Exception Exception = null;
        try
        {
            if (File.Exists(Path))
            {
                Image = Image_Load(Path, Logger);
            }
            else
            {
                Exception = new FileNotFoundException("File not found: " + Path, Path);
            }
        }
        catch (Exception Exception_)
        {
            Exception = Exception_;
        }

        return (Image, Exception);
    }
    /// <summary>
    /// Checks that every file exists before loading any of them. When RequireAllFiles is true, a
    /// missing file means nothing is loaded, and the first load error stops the loop. Images loaded
    /// before that point remain in ImagesById. When RequireAllFiles is false, every existing file
    /// is tried, and the result is false if any id has an error.
    /// </summary>
    public static bool FromPath_Tif(
        Dictionary<long, string> Paths
        , Framework.ILogger Logger
        , bool RequireAllFiles
        , out Dictionary<long, Image> ImagesById, out Dictionary<long, Exception> ErrorsById
    )
    {
        bool Valid = true;
        ImagesById = new Dictionary<long, Image>();
        ErrorsById = new Dictionary<long, Exception>();

        long Id;
        string Path;
        foreach (var (Id1, Path1) in Paths)
        {
            (Id, Path) = (Id1, Path1);
            if (!File.Exists(Path))
            {
                // Missing files are recorded here, and the loading pass below skips them by
                // checking for this key.
                ErrorsById[Id] = new FileNotFoundException(null, Path);
            }
        }

        if (Valid && RequireAllFiles && ErrorsById.Any())
        {
            Valid = false;
        }

        if (Valid)
        {
            foreach (var (Id1, Path1) in Paths)
            {
                (Id, Path) = (Id1, Path1);
                if (!ErrorsById.ContainsKey(Id))
                {
                    try
                    {
                        var Image = Image_Load(Path, Logger);
                        ImagesById[Id] = Image;
                    }
                    catch (Exception Exception)
                    {
                        ErrorsById[Id] = Exception;
                    }

                    if (Valid && RequireAllFiles && ErrorsById.Any())
                    {
                        Valid = false;
                        break;
                    }
                }
            }
        }

        if (Valid)
        {
            Valid = ErrorsById.IsEmpty();
        }
        return Valid;
    }
    static Image Image_Load(string Path, Framework.ILogger Logger)
    {
        Logger?.Information("[Image Load] " + Path);
        // ImageSharp detects the format from the file content, not from the extension.
        return Image.Load(Path);
    }
    static Image Image_Load(Stream Input, Framework.ILogger Logger)
    {
        Logger?.Information("[Image Load] Stream");
        return Image.Load(Input);
    }
}
internal static class ImageSharpExtensions
{
    /// <summary>
    /// The conversion happens before the bitmap is disposed, so the source is released only once
    /// the ImageSharp image exists. Pass false to keep using the bitmap afterwards.
    /// </summary>
    public static Image ToImageSharpImage(this AnyBitmap This, bool Dispose = true)
    {
        var Output = (Image<Rgb24>)This;
        if (Dispose)
        {
            This.Dispose();
        }

        return Output;
    }
    static ImmutableArray<Image> ToImageSharpImage(this IEnumerable<AnyBitmap> This, bool Dispose = true)
    {
        return This.Select(x => x.ToImageSharpImage(Dispose)).ToImmutableArray();
    }
    public static void ApplyRotation(this Image This, Legacy.PageRotation Rotation)
    {
        // Only the four listed rotations are mapped. Any other enum value makes the switch
        // expression throw.
        RotateMode Mode = Rotation switch
        {
              Legacy.PageRotation.Zero => RotateMode.None
            , Legacy.PageRotation.Ninety => RotateMode.Rotate90
            , Legacy.PageRotation.OneEighty => RotateMode.Rotate180
            , Legacy.PageRotation.TwoSeventy => RotateMode.Rotate270
        };

        // Rotates in place. A 90 or 270 degree turn swaps width and height.
        This.Mutate(x =>
        {
            x.Rotate(Mode);
        });
    }
    /// <summary>
    /// Rescales pixels so that one pixel equals one PDF point. For example, a 2550-pixel-wide scan
    /// at 300 pixels per inch becomes 2550 * 72 / 300 = 612 pixels. With unknown units or no
    /// metadata, the size is kept.
    /// </summary>
    public static Image ResizeDpiPoints(this Image This)
    {
        var H = This.Width;
        var V = This.Height;

        //Width inches * Points per inch      
        double NewH = H;
        double NewV = V;
        var Metadata = This.Metadata;
        if (Metadata != null)
        {
            if (Metadata.ResolutionUnits == SixLabors.ImageSharp.Metadata.PixelResolutionUnit.PixelsPerInch)
            {
                NewH = H * DorbevioSettings.PdfPpi / Metadata.HorizontalResolution;
                NewV = V * DorbevioSettings.PdfPpi / Metadata.VerticalResolution;
            }
            else if (Metadata.ResolutionUnits == SixLabors.ImageSharp.Metadata.PixelResolutionUnit.PixelsPerCentimeter)
            {
                // Multiplying by 2.54 turns pixels per centimetre into pixels per inch, and 0.0254
                // does the same for pixels per metre below.
                NewH = H * DorbevioSettings.PdfPpi / (Metadata.HorizontalResolution * 2.54);
                NewV = V * DorbevioSettings.PdfPpi / (Metadata.VerticalResolution * 2.54);
            }
            else if (Metadata.ResolutionUnits == SixLabors.ImageSharp.Metadata.PixelResolutionUnit.PixelsPerMeter)
            {
                NewH = H * DorbevioSettings.PdfPpi / (Metadata.HorizontalResolution * 0.0254);
                NewV = V * DorbevioSettings.PdfPpi / (Metadata.VerticalResolution * 0.0254);
            }
        }

        // Returns a new resized image, truncating fractional sizes. The original is untouched and
        // still needs disposing by the caller.
        return This.Clone(x =>
        {
            x.Resize((int)NewH, (int)NewV);
        });
    }
    /// <summary>
    /// Wraps the image for MigraDoc without copying or disposing it, so the image must stay alive
    /// while the document uses it.
    /// </summary>
    public static IImageSource ToImageSource(this Image This)
    {
        return new ImageSharpImageSource(This);
    }
}
public static class DorbevioSettings
{
    /// <summary>
    /// The resolution at which PDF pages are rendered to bitmaps.
    /// </summary>
    public static int ImageDpi { get; }
    /// <summary>
    /// Pixels Per Inch.  
    /// It's 96
    /// But converting between DPI and Points (pixels represent points)
    /// </summary>
    public static int ImagePpi { get; }
    /// <summary>
    /// The number of PDF points per inch.
    /// </summary>
    public static int PdfPpi { get; }
    /// <summary>
    /// Scales by the ratio of points to render resolution. For example, 300 gives 300 * 72 / 300 =
    /// 72.
    /// </summary>
    public static double DpiToPpi(double DPI)
    {
        return DPI * PdfPpi / ImageDpi;
    }
    /// <summary>
    /// Converts screen pixels to points. For example, 96 pixels gives 96 * 72 / 96 = 72 points.
    /// </summary>
    public static double PixelToPoint(long Pixels)
    {
        return (double)Pixels * PdfPpi / ImagePpi;
    }
    static DorbevioSettings()
    {
        ImageDpi = 300;
        ImagePpi = 96;
        PdfPpi = 72;
    }
}
