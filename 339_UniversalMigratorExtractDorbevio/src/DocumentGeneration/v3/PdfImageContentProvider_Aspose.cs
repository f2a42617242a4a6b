/*
 * Renders PDF pages through Aspose.Pdf. Each page is written as a JPEG at ImageDpi to a temporary
 * file and loaded back with ImageSharp. Out-of-range page numbers get an
 * ArgumentOutOfRangeException entry. Each valid page is tried on its own, so one failing page does
 * not stop the rest. If opening the document fails, every requested page gets that exception.
 */
using Aspose.Pdf;
using Aspose.Pdf.Devices;

namespace UniversalMigrator.Extract.Dorbevio.DocumentGeneration.v3;

internal class PdfImageContentProvider_Aspose : PdfImageContentProvider
{
    public override void Convert(string Path,
        List<int> PageNumbers,
        out Dictionary<int, Image> ImagesByPageNumber,
        out Dictionary<int, Exception> ErrorsByPageNumber)
    {
        ImagesByPageNumber = [];

        ErrorsByPageNumber = [];

        try
        {
            int Dpi = DorbevioSettings.PdfPpi;

            Console.WriteLine("DLL_Load: Aspose: " + Path);

            using var PdfDoc = new Document(Path);

            var Min = 1;
            var Max = PdfDoc.Pages.Count;

            // For example, with a 5-page document and a request for [0,3,7], pages 0 and 7 are
            // recorded as invalid and only 3 is rendered.
            List<int> Invalid = PageNumbers.Where(x => (x < Min) || (x > Max)).ToList();
            if (Invalid.Any())
            {
                foreach (int PageNumber in Invalid)
                {
                    ErrorsByPageNumber[PageNumber] = new ArgumentOutOfRangeException($"Invalid PageNumber '{PageNumber}'");
                }
            }

            var Valid = PageNumbers.Where(x => (x >= Min) && (x <= Max)).ToList();

            foreach (int PageNumber in Valid.ToList())
            {
                try
                {
                    using var X = TemporaryFile.Create();

                    var Device = new JpegDevice(new Resolution(DorbevioSettings.ImageDpi));

                    // Aspose's Pages collection is 1-based, so the page number is used as the
                    // index directly.
                    Page Page = PdfDoc.Pages[PageNumber];

                    Device.Process(Page,
                        X.FullPath);

                    var Image = SixLabors.ImageSharp.Image.Load(X.FullPath);

                    ImagesByPageNumber[PageNumber] = Image;
                }
                catch (Exception ex)
                {
                    ex.Ignore();

                    ErrorsByPageNumber[PageNumber] = ex;

                    ImagesByPageNumber.Remove(PageNumber);
                }
            }
        }
        catch (Exception ex)
        {
            ex.Ignore();

            // Pages that were already rendered are also marked failed, and their images are
            // removed.
            foreach (int PageNumber in PageNumbers)
            {
                ErrorsByPageNumber[PageNumber] = ex;

                ImagesByPageNumber.Remove(PageNumber);
            }
        }
    }
}
