/*
 * Declares the records that GetJsonAsync fills from the sobjects response. The internal
 * TableJsonContainer wraps the response and carries its encoding, its batch size and the SObjects
 * array. Only the TableJson entries leave the endpoint. Each TableJson describes one table through
 * capability flags, naming strings and a URL map. Every flag is false unless the JSON sets it.
 */
using System.Collections.Immutable;
using System.ComponentModel;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.SalesForceBase;

[AutoConstructor]
internal partial record TableJsonContainer : DisplayRecord
{
    public string? Encoding { get; init; }

    public long MaxBatchSize { get; init; }

    /// <summary>
    /// This stays null when the response has no such array, and TableEndpoint turns that null into
    /// an empty array.
    /// </summary>
    public ImmutableArray<TableJson>? SObjects { get; init; }
}

[AutoConstructor]
public partial record TableJson : JsonRecord
{
    [DefaultValue(false)]
    public bool Activateable { get; init; } = default;
    public string? AssociateEntityType { get; init; }
    public string? AssociateParentEntity { get; init; }
    [DefaultValue(false)]
    public bool Createable { get; init; } = default;
    [DefaultValue(false)]
    public bool Custom { get; init; } = default;
    [DefaultValue(false)]
    public bool CustomSetting { get; init; } = default;
    [DefaultValue(false)]
    public bool DeepCloneable { get; init; } = default;
    [DefaultValue(false)]
    public bool Deletable { get; init; } = default;
    [DefaultValue(false)]
    public bool DeprecatedAndHidden { get; init; } = default;
    [DefaultValue(false)]
    public bool FeedEnabled { get; init; } = default;
    [DefaultValue(false)]
    public bool HasSubtypes { get; init; } = default;
    [DefaultValue(false)]
    public bool IsInterface { get; init; } = default;
    [DefaultValue(false)]
    public bool IsSubtype { get; init; } = default;
    public string? KeyPrefix { get; init; }
    public string? Label { get; init; }
    public string? LabelPlural { get; init; }
    [DefaultValue(false)]
    public bool Layoutable { get; init; } = default;
    [DefaultValue(false)]
    public bool Mergeable { get; init; } = default;
    [DefaultValue(false)]
    public bool MruEnabled { get; init; } = default;
    /// <summary>
    /// API name of the table, which the debugger display shows together with KeyPrefix.
    /// </summary>
    public string? Name { get; init; }
    [DefaultValue(false)]
    public bool Queryable { get; init; } = default;
    [DefaultValue(false)]
    public bool Replicateable { get; init; } = default;
    [DefaultValue(false)]
    public bool Retrieveable { get; init; } = default;
    [DefaultValue(false)]
    public bool Searchable { get; init; } = default;
    [DefaultValue(false)]
    public bool Triggerable { get; init; } = default;
    [DefaultValue(false)]
    public bool Undeletable { get; init; } = default;
    [DefaultValue(false)]
    public bool Updateable { get; init; } = default;
    /// <summary>
    /// Maps string keys to URL strings, and it stays null when the JSON omits it.
    /// </summary>
    public System.Collections.Immutable.ImmutableDictionary<string, string>? Urls { get; init; }

    /// <summary>
    /// Adds Name to the data part and KeyPrefix to the postfix part of whatever the base record
    /// already builds, so a table with KeyPrefix "001" shows both values in the debugger.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
      => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name).Postfix.AddExpression(KeyPrefix);
}
