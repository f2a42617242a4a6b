/*
 * Holds a named custom field template that groups field definitions by the kind of parent record
 * they belong to.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.LegalServer;

public record CustomFieldDefinitionLoadJson : JsonBase<string>
{
    public string? Name { get; set; }
    public ImmutableDictionary<CustomFieldDefinitionJsonParentType, ImmutableArray<CustomFieldDefinitionJson?>?>? Template { get; init; } = null;
}
