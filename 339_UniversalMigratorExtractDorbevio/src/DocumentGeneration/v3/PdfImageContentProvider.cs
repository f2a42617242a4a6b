/*
 * Defines the contract every PDF renderer follows: render the requested 1-based page numbers and
 * report a map of images and a map of errors.
 */
namespace UniversalMigrator.Extract.Dorbevio.DocumentGeneration.v3;

internal abstract class PdfImageContentProvider : DisplayClass
{
    public abstract void Convert(string Path,
        List<int> PageNumbers,
        out Dictionary<int, Image> ImagesByPageNumber,
        out Dictionary<int, Exception> ErrorsByPageNumber);
}
