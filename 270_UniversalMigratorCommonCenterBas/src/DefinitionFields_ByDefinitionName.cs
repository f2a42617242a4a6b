/*
 * Indexes field definitions by the name of the object definition they belong to, compared without
 * regard to case. It takes every field from the Fields cache and maps each field's
 * ObjectDefinitionId to a name through TableNames.
 */
using UniversalMigrator.Connectivity.CenterBase;
namespace UniversalMigrator.Common.CenterBase;
public class DefinitionFields_ByDefinitionName : LookupApiCache<string, FieldDefinitionJson>
{
    public required DefinitionFields_ByObjectDefinitionId Fields { protected get; init; }
    public required ObjectDefinitions_ByDefinitionId TableNames { protected get; init; }
    protected override IEqualityComparer<string>? GetIdsComparer()
    {
        return StringComparer.InvariantCultureIgnoreCase;
    }
    protected override string? GetId(FieldDefinitionJson Input)
    {
        return TableNames.ById.TryGetValue(Input.ObjectDefinitionId);
    }
    protected override IAsyncEnumerable<FieldDefinitionJson> GetValuesAsync()
    {
        return Fields.Values.ToAsyncEnumerable();
    }
}
