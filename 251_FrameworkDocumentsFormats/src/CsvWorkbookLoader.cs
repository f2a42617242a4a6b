namespace Framework.Documents.Formats;

/// <summary>
/// The CSV entry of <see cref="Load"/>. It reads nothing: the stand-in Workbook (Telerik Document
/// Processing is not in this repository) holds no worksheets, so a CSV file cannot be imported into
/// it here.
/// </summary>
public class CsvWorkbookLoader
{
    public static CsvWorkbookLoader Default { get; private set; } = new CsvWorkbookLoader();
}
