/*
 * Holds a Salesforce record type as an immutable named record and describes it for the debugger by
 * namespace, developer name and object type.
 */
namespace UniversalMigrator.Connectivity.SalesForceBase.Json;

/// <summary>
/// See Also: [SalesForce RecordType REST API](https://developer.salesforce.com/docs/atlas.en-us.object_reference.meta/object_reference/sforce_api_objects_recordtype.htm)
/// </summary>

public record RecordTypeJsonBase : NamedJsonBase
{
    public string BusinessProcessId { get; init; }

    public bool IsActive { get; init; }

    public string Description { get; init; }

    public string DeveloperName { get; init; }

    public string NamespacePrefix { get; init; }

    public string SobjectType { get; init; }

    /// <summary>
    /// NamespacePrefix is used twice: on its own as the prefix, and joined with DeveloperName
    /// through JoinDot(1) for the data part, while SobjectType goes last as the postfix.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Prefix.Add(NamespacePrefix).Data.Add(new[] { NamespacePrefix, DeveloperName }.JoinDot(1)).Postfix.Add(SobjectType);
    }
}
