// Stand-in for Telerik.Documents.Flow.Model.Footer (Telerik Document Processing, not served).
namespace Telerik.Documents.Flow.Model;

public class Footer
{
    public BlockCollection Blocks { get; } = new BlockCollection();
}
