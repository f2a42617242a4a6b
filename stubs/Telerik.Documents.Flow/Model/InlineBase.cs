// Stand-in for Telerik.Documents.Flow.Model.InlineBase (Telerik Document Processing, not served).
namespace Telerik.Documents.Flow.Model;

public abstract class InlineBase
{
    /// <summary>The paragraph whose inlines hold this element.</summary>
    public Paragraph Paragraph { get; internal set; }
}
