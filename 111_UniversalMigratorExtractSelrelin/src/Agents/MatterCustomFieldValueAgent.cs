/*
 * Turns each cached matter into custom-field value items for the destroy date, problem code and
 * special problem code, using the keys shared with the definition agent. GetItemsAsync streams
 * matters straight from the cache, and ConvertItemAsync yields one item for each field whose raw
 * value is not blank, so a matter yields zero to three items.
 */
using UniversalMigrator.Extract.Selrelin.Legacy;

namespace UniversalMigrator.Extract.Selrelin.Agents;

internal class MatterCustomFieldValueAgent : Agent<global::UniversalMigrator.Extract.Selrelin.Legacy.Matter, global::UniversalMigrator.Agents.Include_MatterCustomFieldValue>
{
    public required MatterCache Cache { protected get; init; }
    protected override async IAsyncEnumerable<object> ConvertItemAsync(Matter Input, global::UniversalMigrator.Agents.QueryExtractorInputContext InputContext)
    {
        string Table = global::UniversalMigrator.Storage.MigrationDbContextTables.MatterPacket;
        {
            // Interpolating a null value gives an empty string, so a matter with no destroy date
            // yields nothing for this field.
            string Value = $"{Input.Destroy_At}";
            string Key = MatterCustomFieldDefinitionNames.DestroyDate;
            var Item = CustomFieldHelpers.MatterCustomFieldValue(Input, Key, Value, false, false);
            // The item is built before this check, so the helper still runs for blank values; only
            // the yield is skipped.
            if (Value.IsNotBlank())
                yield return Item;
        }
        {
            string Value = Input.ProblemCodeId ?? "";
            string Key = MatterCustomFieldDefinitionNames.ProblemCode;
            // Menu fields store a value id composed from key, table and code, not the raw code, so
            // the value points at a menu option.
            var Item = CustomFieldHelpers.MatterCustomFieldValue(Input, Key, CustomFieldHelpers.DefinitionValueId(Key, Table, Value), IsMenuValue: true);
            if (Value.IsNotBlank())
                yield return Item;
        }
        {
            string Value = (Input.SpecialProblemCodeId ?? "");
            string Key = MatterCustomFieldDefinitionNames.SpecialProblemCode;
            var Item = CustomFieldHelpers.MatterCustomFieldValue(Input, Key, CustomFieldHelpers.DefinitionValueId(Key, Table, Value), IsMenuValue: true);
            if (Value.IsNotBlank())
                yield return Item;
        }
    }
    protected override IAsyncEnumerable<Matter> GetItemsAsync(global::System.Threading.CancellationToken Token) => Cache;
}
