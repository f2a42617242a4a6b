// Stand-in for Telerik.Documents.Flow.Model.Editing.RadFlowDocumentEditor (Telerik Document Processing,
// not served). The editor writes at the end of the document: text goes into the last paragraph, a new
// paragraph after it; an empty document gets its first section and paragraph on the first insert.
using Telerik.Documents.Flow.Model.Fields;

namespace Telerik.Documents.Flow.Model.Editing;

public class RadFlowDocumentEditor
{
    readonly RadFlowDocument Document;

    public RadFlowDocumentEditor(RadFlowDocument Document)
    {
        this.Document = Document;
    }

    public Run InsertText(string Text)
    {
        var Result = new Run { Text = Text };
        CurrentParagraph().Inlines.Add(Result);
        return Result;
    }

    /// <summary>Starts a new paragraph after the current one, like pressing Enter at the end.</summary>
    public Paragraph InsertParagraph()
    {
        CurrentParagraph();
        return Document.Sections[^1].Blocks.AddParagraph();
    }

    public Hyperlink InsertHyperlink(string Text, string Uri, bool IsAnchor, string ToolTip)
    {
        var Result = new Hyperlink(Text, Uri, IsAnchor, ToolTip);
        CurrentParagraph().Inlines.Add(Result);
        return Result;
    }

    Paragraph CurrentParagraph()
    {
        if (Document.Sections.Count == 0)
            Document.Sections.Add(new Section());

        var Blocks = Document.Sections[^1].Blocks;
        return Blocks.Count > 0 && Blocks[^1] is Paragraph Last ? Last : Blocks.AddParagraph();
    }
}
