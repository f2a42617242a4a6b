// Stand-in for Telerik.Windows.Documents.Model.BlockCollection (Telerik UI for WPF, not served).
using System.Collections.ObjectModel;

namespace Telerik.Windows.Documents.Model;

public class BlockCollection : Collection<Block>
{
}
