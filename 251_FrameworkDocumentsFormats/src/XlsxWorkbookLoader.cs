namespace Framework.Documents.Formats;

/// <summary>
/// The XLSX entry of <see cref="Load"/>. It reads nothing: the stand-in Workbook (Telerik Document
/// Processing is not in this repository) holds no worksheets, so a spreadsheet cannot be imported
/// into it here.
/// </summary>
public class XlsxWorkbookLoader
{
    public static XlsxWorkbookLoader Default { get; private set; } = new XlsxWorkbookLoader();
}
