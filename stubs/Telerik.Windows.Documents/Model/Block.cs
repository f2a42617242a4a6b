// Stand-in for Telerik.Windows.Documents.Model.Block (Telerik UI for WPF, not served).
namespace Telerik.Windows.Documents.Model;

public abstract class Block : DocumentElement
{
}
