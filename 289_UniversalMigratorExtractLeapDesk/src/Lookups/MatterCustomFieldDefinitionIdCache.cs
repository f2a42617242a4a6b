/*
 * Gathers the distinct table and field id pairs defined in the cached matter packages.
 */
using System.Linq;

namespace UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;

internal class MatterCustomFieldDefinitionIdCache : AsyncDictionary<string, MatterCustomFieldDefinitionIdCacheEntry>
{
    public required MatterPackageCache Cache { protected get; init; }
    /// <summary>
    /// Each package is deserialized and flattened to its definable tables, then to their fields.
    /// Missing collections add nothing, and null ids become empty strings. A table T1 with fields
    /// F1 and F2 yields two entries, with ids from AggregateId(T1, F1) and AggregateId(T1, F2).
    /// Distinct uses record equality to drop pairs repeated across packages.
    /// </summary>
    protected override IAsyncEnumerable<MatterCustomFieldDefinitionIdCacheEntry> GetValuesAsync()
        => Cache.SafeValues.Select(x => new
        {
            Package = x,
            Tables = x.DeserializeMatterPackage()?.Matter?.DefinableTables?.DefinableTable,
        }).SelectMany(v => v.Tables.EmptyIfNull(), (v, y) => new
        {
            v.Package,
            DefinableTable = y,
        }).Select(v => new
        {
            v.Package,
            v.DefinableTable,
            TableId = v.DefinableTable.DefinableTableId ?? ""
        }).SelectMany(v => (v.DefinableTable.Fields?.Field).EmptyIfNull(), (v, z) => new
        {
            v.Package,
            v.DefinableTable,
            v.TableId,
            Field = z,
        }).Select(v => new
        {
            v.Package,
            v.DefinableTable,
            v.TableId,
            v.Field,
            FieldId = v.Field.FieldId ?? "",
        }).Select(v => new MatterCustomFieldDefinitionIdCacheEntry()
        {
            Id = Storage.Frame.AggregateId(v.TableId, v.FieldId),
            TableId = v.TableId,
            FieldId = v.FieldId,
        }).Distinct().ToList().ToAsyncEnumerable();
}
