namespace UniversalMigrator.Connectivity.DocuWare;

/// <summary>
/// The minimal cabinet entry returned in list results, keyed by a String id.
/// </summary>
public record CabinetSummaryJson : JsonRecord<String>
{
    public String   Name    { get; init; }
    public Boolean  Usable  { get; init; }


    #region Debugging


    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Usable is shown as an enabled or disabled status.
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.Name).Status.IsEnabled(Usable);
    }


    #endregion
}
