namespace Framework.Documents.Formats;

/// <summary>
/// The RTF entry of <see cref="Load"/> (a rich-text document). Callers only reach its instance; nothing in this
/// repository reads a document through it.
/// </summary>
public class RtfRadDocumentLoader
{
    public static RtfRadDocumentLoader Default { get; private set; } = new RtfRadDocumentLoader();
}
