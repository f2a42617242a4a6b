// Stand-in for Telerik.Documents.Flow.Model.Section (Telerik Document Processing, not served). The page
// is fixed: Letter (8.5 x 11 in) with 1 in margins, as the format providers lay it out.
namespace Telerik.Documents.Flow.Model;

public class Section
{
    public Footers Footers { get; } = new Footers();

    internal BlockCollection Blocks { get; } = new BlockCollection();
}
