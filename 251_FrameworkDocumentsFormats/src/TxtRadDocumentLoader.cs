namespace Framework.Documents.Formats;

/// <summary>
/// The TXT entry of <see cref="Load"/> (a rich-text document). Callers only reach its instance; nothing in this
/// repository reads a document through it.
/// </summary>
public class TxtRadDocumentLoader
{
    public static TxtRadDocumentLoader Default { get; private set; } = new TxtRadDocumentLoader();
}
