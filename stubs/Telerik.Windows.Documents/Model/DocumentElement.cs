// Stand-in for Telerik.Windows.Documents.Model.DocumentElement (Telerik UI for WPF, not served).
namespace Telerik.Windows.Documents.Model;

public abstract class DocumentElement
{
    public DocumentElementCollection Children { get; } = new DocumentElementCollection();
}
