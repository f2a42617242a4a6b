/*
 * Describes one object's schema as an immutable record: flags for which operations it allows, its
 * name, labels and key prefix, a URL map, a field map, child relationships, action overrides and
 * supported scopes. Every property is required, so an object initializer must set each one, and
 * nullable ones must still be given, even as null.
 */
using System.Collections.Immutable;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.SalesForceBase;

/// <summary>
/// As a record it compares by value, but its dictionaries compare by reference, so two schemas
/// built from separate but equal collections are not equal.
/// </summary>
public record SchemaJson : JsonRecord
{
    public required bool Activateable { get; init; }
    public required string AssociateEntityType { get; init; }
    public required string AssociateParentEntity { get; init; }
    public required bool Createable { get; init; }
    public required bool Custom { get; init; }
    public required bool CustomSetting { get; init; }
    public required bool DeepCloneable { get; init; }
    public required bool Deletable { get; init; }
    public required bool DeprecatedAndHidden { get; init; }
    public required bool FeedEnabled { get; init; }
    public required bool HasSubtypes { get; init; }
    public required bool IsInterface { get; init; }
    public required bool IsSubtype { get; init; }
    public required string KeyPrefix { get; init; }
    public required string Label { get; init; }
    public required string LabelPlural { get; init; }
    public required bool Layoutable { get; init; }
    public required bool Mergeable { get; init; }
    public required bool MruEnabled { get; init; }
    public required string Name { get; init; }
    public required bool Queryable { get; init; }
    public required bool Replicateable { get; init; }
    public required bool Retrieveable { get; init; }
    public required bool Searchable { get; init; }
    public required bool Triggerable { get; init; }
    public required bool Undeletable { get; init; }
    public required bool Updateable { get; init; }
    public required ImmutableDictionary<string, string> Urls { get; init; }

    /// <summary>
    /// A null here means the list is absent, which is distinct from an empty array.
    /// </summary>
    public required ImmutableArray<SchemaJsonActionOverride>? ActionOverrides { get; init; }
    public required ImmutableArray<SchemaJsonChildRelationship>? ChildRelationships { get; init; }
    public required bool CompactLayoutable { get; init; }
    public required string? DefaultImplementation { get; init; }
    public required string? ExtendedBy { get; init; }
    public required string? ExtendsInterfaces { get; init; }
    public required ImmutableDictionary<string, FieldJson> Fields { get; init; }
    public required string? ImplementedBy { get; init; }
    public required string? ImplementsInterfaces { get; init; }
    /// <summary>
    /// These object-typed members impose no shape; when System.Text.Json fills an object property,
    /// it stores a JsonElement.
    /// </summary>
    public required object? ListViewable { get; init; }
    public required object? LookupLayoutable { get; init; }
    public required object? RecordTypeInfos { get; init; }
    public required object? NamedLayoutInfos { get; init; }
    public required object? SearchLayoutable { get; init; }
    public required ImmutableDictionary<string, SchemaJsonScope> SupportedScopes { get; init; }

    /// <summary>
    /// Keeps the base display, then adds Label to its Data part and Name to its Postfix part.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Label).Postfix.Add(Name);
}
