/*
 * Renders PDF pages with IronPdf at PdfPpi, in chunks of up to 100 pages, and converts each bitmap
 * to an ImageSharp image. Out-of-range numbers get an error entry. An exception while opening or
 * rendering marks every requested page as failed, so one bad page sends the whole list on to the
 * next provider.
 */
using IronPdf.Extensions;

namespace UniversalMigrator.Extract.Dorbevio.DocumentGeneration.v3;

internal class PdfImageContentProvider_Iron : PdfImageContentProvider
{
    public override void Convert(string Path,
        List<int> PageNumbers,
        out Dictionary<int, Image> ImagesByPageNumber,
        out Dictionary<int, Exception> ErrorsByPageNumber)
    {
        ImagesByPageNumber = new();

        ErrorsByPageNumber = new();

        int Dpi = DorbevioSettings.PdfPpi;

        try
        {
            Console.WriteLine($"DLL_Load: Iron: {Path}");

            using var PdfDoc = new IronPdf.PdfDocument(Path);

            var Min = 1;
            var Max = PdfDoc.PageCount;

            List<int> Invalid = PageNumbers.Where(x => (x < Min) || (x > Max)).ToList();
            if (Invalid.Any())
            {
                foreach (int PageNumber in Invalid)
                {
                    ErrorsByPageNumber[PageNumber] = new ArgumentOutOfRangeException($"Invalid PageNumber '{PageNumber}'");
                }
            }

            var Valid = PageNumbers.Where(x => (x >= Min) && (x <= Max)).ToList();

            var ChunkSize = 100;
            const int IronIndexOffset = 1;

            var Chunks = Valid.Chunk(ChunkSize);
            foreach (var pagenumbers in Chunks)
            {
                // IronPdf page indices are zero-based, so page 1 becomes index 0.
                var Indices = pagenumbers.Select(x => x - IronIndexOffset).ToArray();

                foreach (var (Index, Bitmap) in PdfDoc.ToBitmapSafe(Indices,
                    Dpi).WithIndexes())
                {
                    var Image = Bitmap.ToImageSharpImage();

                    // Index is the position within the current chunk, and it maps back to the page
                    // number on the assumption that bitmaps come back in the order of Indices. For
                    // example, in the chunk [101..200], Index 0 is page 101.
                    var PageNumber = pagenumbers[Index];

                    ImagesByPageNumber[PageNumber] = Image;
                }
            }
        }
        catch (Exception ex)
        {
            ex.Ignore();

            // Images that were already stored are removed, so no page ends up with both an image
            // and an error.
            foreach (int PageNumber in PageNumbers)
            {
                ErrorsByPageNumber[PageNumber] = ex;

                ImagesByPageNumber.Remove(PageNumber);
            }
        }
    }
}
