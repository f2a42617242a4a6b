// Stand-in for Telerik.Windows.Documents.Model.Inline (Telerik UI for WPF, not served).
namespace Telerik.Windows.Documents.Model;

public abstract class Inline : DocumentElement
{
}
