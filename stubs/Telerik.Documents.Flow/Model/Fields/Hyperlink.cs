// Stand-in for Telerik.Documents.Flow.Model.Fields.Hyperlink (Telerik Document Processing, not served):
// here a single inline that holds the link text, target and tooltip (the library builds a field).
namespace Telerik.Documents.Flow.Model.Fields;

public class Hyperlink : InlineBase
{
    internal Hyperlink(string Text, string Uri, bool IsAnchor, string? ToolTip)
    {
        this.Text = Text;
        this.Uri = Uri;
        this.IsAnchor = IsAnchor;
        this.ToolTip = ToolTip;
    }

    internal string Text { get; }

    /// <summary>An address, or a bookmark name when <see cref="IsAnchor"/> is set.</summary>
    internal string Uri { get; }

    internal bool IsAnchor { get; }

    internal string? ToolTip { get; }
}
