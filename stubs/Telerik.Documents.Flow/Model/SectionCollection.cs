// Stand-in for Telerik.Documents.Flow.Model.SectionCollection (Telerik Document Processing, not served).
using System.Collections.ObjectModel;

namespace Telerik.Documents.Flow.Model;

public class SectionCollection : Collection<Section>
{
}
