/*
 * Holds one shared loader per input format, exposed as static properties whose private setters
 * leave the initializers as their only source. HTML loaders sit in nested classes because one
 * produces a RadDocument and the other a RadFlowDocument. Both are fresh instances rather than a
 * Default.
 */
namespace Framework.Documents.Formats;

public static class Load
{
    public static RtfRadDocumentLoader AsRtf { get; private set; } = RtfRadDocumentLoader.Default;

    public static PdfRadFixedDocumentLoader AsPdf { get; private set; } = PdfRadFixedDocumentLoader.Default;

    public static DocxRadDocumentLoader AsDocx { get; private set; } = DocxRadDocumentLoader.Default;

    public static TxtRadDocumentLoader AsTxt { get; private set; } = TxtRadDocumentLoader.Default;

    public static class FromDocument
    {
        public static HtmlRadDocumentLoader AsHtml { get; private set; } = new HtmlRadDocumentLoader();
    }

    public static class FromFlowDocument
    {
        public static HtmlRadFlowDocumentLoader AsHtml { get; private set; } = new HtmlRadFlowDocumentLoader();
    }

    public static XlsxWorkbookLoader AsXlsx { get; private set; } = XlsxWorkbookLoader.Default;

    public static CsvWorkbookLoader AsCsv { get; private set; } = CsvWorkbookLoader.Default;
}
