// Stand-in for Telerik.Documents.Flow.Model.RadFlowDocument (Telerik Document Processing, not served).
namespace Telerik.Documents.Flow.Model;

public class RadFlowDocument
{
    public SectionCollection Sections { get; } = new SectionCollection();
}
