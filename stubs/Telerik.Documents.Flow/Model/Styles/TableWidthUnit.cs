// Stand-in for Telerik.Documents.Flow.Model.Styles.TableWidthUnit (Telerik Document Processing, not
// served). The stand-in model holds no tables.
namespace Telerik.Documents.Flow.Model.Styles;

public class TableWidthUnit
{
    public TableWidthUnit(TableWidthUnitType Type, double Value)
    {
        this.Type = Type;
        this.Value = Value;
    }

    internal TableWidthUnitType Type { get; }

    internal double Value { get; }
}
