namespace Framework.Documents.Formats;

/// <summary>
/// The HTML entry of <see cref="Load"/> (a flow document). Callers only reach its instance; nothing in this
/// repository reads a document through it.
/// </summary>
public class HtmlRadFlowDocumentLoader
{
}
