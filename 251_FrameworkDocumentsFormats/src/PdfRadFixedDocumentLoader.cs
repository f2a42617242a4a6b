namespace Framework.Documents.Formats;

/// <summary>
/// The PDF entry of <see cref="Load"/>. It reads nothing: the stand-in RadFixedDocument (Telerik
/// Document Processing is not in this repository) holds no page content, so a PDF cannot be imported
/// into it here.
/// </summary>
public class PdfRadFixedDocumentLoader
{
    public static PdfRadFixedDocumentLoader Default { get; private set; } = new PdfRadFixedDocumentLoader();
}
