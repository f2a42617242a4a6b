// Stand-in for Telerik.Documents.Flow.Model.Paragraph (Telerik Document Processing, not served).
using Telerik.Documents.Flow.Model.Styles;

namespace Telerik.Documents.Flow.Model;

public class Paragraph : BlockBase
{
    public Paragraph()
    {
        Inlines = new InlineCollection(this);
    }

    public Alignment TextAlignment { get; set; }

    public ParagraphSpacing Spacing { get; } = new ParagraphSpacing();

    public InlineCollection Inlines { get; }
}
