// Stand-in for Telerik.Windows.Documents.Model.BlockContainerBase (Telerik UI for WPF, not served).
namespace Telerik.Windows.Documents.Model;

public abstract class BlockContainerBase : Block
{
    public BlockCollection Blocks { get; } = new BlockCollection();
}
