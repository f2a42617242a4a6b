// Stand-in for Telerik.Documents.Flow.Model.Styles.Alignment (Telerik Document Processing, not served).
namespace Telerik.Documents.Flow.Model.Styles;

public enum Alignment
{
    Left,
    Center,
    Right
}
