namespace Framework.Documents.Formats;

/// <summary>
/// The DOCX entry of <see cref="Load"/> (a rich-text document). Callers only reach its instance; nothing in this
/// repository reads a document through it.
/// </summary>
public class DocxRadDocumentLoader
{
    public static DocxRadDocumentLoader Default { get; private set; } = new DocxRadDocumentLoader();
}
