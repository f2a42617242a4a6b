/*
 * Full cabinet detail: the summary fields plus a basket flag and an optional field list.
 */
namespace UniversalMigrator.Connectivity.DocuWare;

public record CabinetJson : CabinetSummaryJson
{
    public Boolean  IsBasket    { get; init; }
    public ImmutableArray<CabinetJsonField>?    Fields  { get; init; }


    #region Debugging


    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // The base display already adds Name, and this override appends it again.
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Name);
    }


    #endregion
}
