namespace UniversalMigrator.Connectivity.HubSpot;

/// <summary>
/// A filtering structure for <see cref="AssociationDefinitionDataEndpoint"/>.
/// </summary>
public record AssociationDefinitionFilterRequestJson : FilterRequestJson
{
    /// <summary>
    /// The From <see cref="CrmObjectTypeJson.Id"/>.
    /// </summary>
    public string FromType { get; init; }

    /// <summary>
    /// The To <see cref="CrmObjectTypeJson.Id"/>.
    /// </summary>
    public string ToType { get; init; }

    /// <summary>
    /// Shows the from and to types as one mapping in the debugger display, after whatever the base
    /// record adds.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.AddMapping(FromType, ToType);
}
