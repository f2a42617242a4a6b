// Stand-in for Telerik.Documents.Flow.Model.Styles.TableWidthUnitType (Telerik Document Processing, not
// served).
namespace Telerik.Documents.Flow.Model.Styles;

public enum TableWidthUnitType
{
    Auto,
    Percent
}
