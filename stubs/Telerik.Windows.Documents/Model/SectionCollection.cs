// Stand-in for Telerik.Windows.Documents.Model.SectionCollection (Telerik UI for WPF, not served).
using System.Collections.ObjectModel;

namespace Telerik.Windows.Documents.Model;

public class SectionCollection : Collection<Section>
{
}
