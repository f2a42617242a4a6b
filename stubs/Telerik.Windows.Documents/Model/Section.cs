// Stand-in for Telerik.Windows.Documents.Model.Section (Telerik UI for WPF, not served).
namespace Telerik.Windows.Documents.Model;

public class Section : DocumentElement
{
    public BlockCollection Blocks { get; } = new BlockCollection();

    public HeadersFootersBase<Header> Headers { get; } = new HeadersFootersBase<Header>();

    public HeadersFootersBase<Footer> Footers { get; } = new HeadersFootersBase<Footer>();
}
