// Stand-in for Telerik.Windows.Documents.Model.DocumentElementCollection (Telerik UI for WPF, not served).
using System.Collections.ObjectModel;

namespace Telerik.Windows.Documents.Model;

public class DocumentElementCollection : Collection<DocumentElement>
{
}
