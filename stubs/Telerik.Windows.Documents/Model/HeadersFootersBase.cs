// Stand-in for Telerik.Windows.Documents.Model.HeadersFootersBase<T> (Telerik UI for WPF, not served). Each of the three may be absent (null).
namespace Telerik.Windows.Documents.Model;

public class HeadersFootersBase<T> where T : HeaderFooterBase, new()
{
    public T First { get; set; }

    public T Even { get; set; }

    public T Default { get; set; }
}
