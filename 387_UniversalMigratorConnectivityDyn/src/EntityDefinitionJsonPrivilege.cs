/*
 * Describes one security privilege read from JSON: its identifier, privilege type and name, plus
 * flags saying which scopes and reference kinds it may take. The identifier is stored in the
 * inherited Id, which is bound here to the JSON name PrivilegeId, and the debugger view shows Id,
 * type and name together.
 */
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.DynamicsBase;

[PublicAPI]
public record EntityDefinitionJsonPrivilege : JsonRecord<string>
{
    /// <summary>
    /// Overridden only to attach the PrivilegeId JSON name; the getter and init setter both pass
    /// straight through to the base Id, so the record keeps one stored identifier.
    /// </summary>
    [JsonInclude]
    [JsonPropertyName("PrivilegeId")]
    // ReSharper disable once RedundantOverriddenMember
    public override string Id
    {
        get => base.Id;
        [UsedImplicitly] [JsonConstructorOnly] init => base.Id = value;
    }

    [JsonInclude]
    [JsonPropertyName("PrivilegeType")]
    public required string Type { get; [UsedImplicitly] [JsonConstructorOnly] init; }
        
    [JsonInclude]
    [JsonPropertyName("Name")]
    public required string? Name { get; [UsedImplicitly] [JsonConstructorOnly] init; }

    /// <summary>
    /// Each CanBe flag is required and non-nullable, so every flag must be given a value when the
    /// record is built.
    /// </summary>
    [JsonInclude]
    [JsonPropertyName("CanBeBasic")]
    public required bool CanBeBasic { get; [UsedImplicitly] [JsonConstructorOnly] init; }

    [JsonInclude]
    [JsonPropertyName("CanBeDeep")]
    public required bool CanBeDeep { get; [UsedImplicitly] [JsonConstructorOnly] init; }

    [JsonInclude]
    [JsonPropertyName("CanBeGlobal")]
    public required bool CanBeGlobal { get; [UsedImplicitly] [JsonConstructorOnly] init; }

    [JsonInclude]
    [JsonPropertyName("CanBeLocal")]
    public required bool CanBeLocal { get; [UsedImplicitly] [JsonConstructorOnly] init; }

    [JsonInclude]
    [JsonPropertyName("CanBeEntityReference")]
    public required bool CanBeEntityReference { get; [UsedImplicitly] [JsonConstructorOnly] init; }
    
    [JsonInclude]
    [JsonPropertyName("CanBeParentEntityReference")]
    public required bool CanBeParentEntityReference { get; [UsedImplicitly] [JsonConstructorOnly] init; }

    [JsonInclude]
    [JsonPropertyName("CanBeRecordFilter")]
    public required bool CanBeRecordFilter { get; [UsedImplicitly] [JsonConstructorOnly] init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
                .Id.Add(Id)
                .Type.Add(Type)
                .Data.Add(Name);
}
