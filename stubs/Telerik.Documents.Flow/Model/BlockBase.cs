// Stand-in for Telerik.Documents.Flow.Model.BlockBase (Telerik Document Processing, not served).
namespace Telerik.Documents.Flow.Model;

public abstract class BlockBase
{
}
