/*
 * Renders pages one at a time. Each page is copied into a new single-page document with PdfSharp,
 * saved to a temporary file, and page 0 of that file is rasterized with IronPdf at PdfPpi.
 * Exceptions are ignored and never written to ErrorsByPageNumber, so that map stays empty. A page
 * missing from the image map is the only sign that it failed. Out-of-range page numbers are
 * skipped the same way.
 */
namespace UniversalMigrator.Extract.Dorbevio.DocumentGeneration.v3;

internal class PdfImageContentProvider_LastResort : PdfImageContentProvider
{
    public override void Convert(string Path,
        List<int> PageNumbers,
        out Dictionary<int, Image> ImagesByPageNumber,
        out Dictionary<int, Exception> ErrorsByPageNumber)
    {
        ImagesByPageNumber = [];

        ErrorsByPageNumber = [];

        int Dpi = DorbevioSettings.PdfPpi;

        try
        {
            // PdfSharp requires Import mode for pages that will be added to another document.
            using var SourceDoc = PdfReader.Open(Path,
                PdfDocumentOpenMode.Import,
                PdfReadAccuracy.Moderate);

            foreach (int PageNumber in PageNumbers)
            {
                // Converts the 1-based page number to PdfSharp's zero-based index.
                var SourcePageIndex = PageNumber - 1;

                if ((SourcePageIndex >= 0) &&
                    (SourcePageIndex < SourceDoc.PageCount))
                {
                    try
                    {
                        using var NewDoc = new PdfDocument();

                        NewDoc.AddPage(SourceDoc.Pages[SourcePageIndex]);

                        using var TempPdfFile = TemporaryFile.Create();

                        NewDoc.Save(TempPdfFile.FullPath);

                        using var PageDoc = new IronPdf.PdfDocument(TempPdfFile.FullPath);

                        if (PageDoc.PageCount > 0)
                        {
                            using var Bitmap = PageDoc.PageToBitmap(0,
                                Dpi);

                            var ImageSharpImage = Bitmap.ToImageSharpImage();

                            ImagesByPageNumber[PageNumber] = ImageSharpImage;

                            ErrorsByPageNumber.Remove(PageNumber);
                        }
                    }
                    catch (Exception ex)
                    {
                        ex.Ignore();
                    }
                }
            }
        }
        catch (Exception ex)
        {
            ex.Ignore();
        }
    }
}
