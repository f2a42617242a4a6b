// Stand-in for Telerik.Documents.Flow.Model.Styles.BorderStyle (Telerik Document Processing, not served).
namespace Telerik.Documents.Flow.Model.Styles;

public enum BorderStyle
{
    None,
    Single
}
