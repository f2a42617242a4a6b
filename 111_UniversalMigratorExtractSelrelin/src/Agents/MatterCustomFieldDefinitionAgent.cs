/*
 * Emits custom-field definition frames for the matter packet table: a destroy date and two menu
 * fields, problem code and special problem code. GetItemsAsync builds the frames and
 * ConvertItemAsync hands each one on unchanged. The destroy-date definition is emitted only when
 * the definition flag is on. The two menu fields always go through CustomFieldHelpers.FromMenu,
 * which gets the definition and preset flags plus the option cache keyed by id. Field keys come
 * from MatterCustomFieldDefinitionNames and are shared with the value agent, so definition ids and
 * value ids are built from the same key and table.
 */
using Humanizer;
using System.Collections.Immutable;
using UniversalMigrator.Extract.Selrelin.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Selrelin.Agents;

internal class MatterCustomFieldDefinitionAgent : Agent<global::UniversalMigrator.Storage.Frame, global::UniversalMigrator.Agents.Include_Any>
{
    public required global::UniversalMigrator.Agents.Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }
    public required global::UniversalMigrator.Agents.Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { protected get; init; }
    public required global::UniversalMigrator.Extract.Selrelin.Legacy.ProblemCodeCache ProblemCodes { protected get; init; }
    public required global::UniversalMigrator.Extract.Selrelin.Legacy.SpecialProblemCodeCache SpecialProblemCodes { protected get; init; }
    /// <summary>
    /// Each frame built in GetItemsAsync is yielded as is, and the input context is not used.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(global::UniversalMigrator.Storage.Frame Input, global::UniversalMigrator.Agents.QueryExtractorInputContext InputContext)
    {
        yield return Input;
    }
    protected override async IAsyncEnumerable<global::UniversalMigrator.Storage.Frame> GetItemsAsync(global::System.Threading.CancellationToken Token)
    {
        // Every definition attaches to the matter packet table, and this same table name goes into
        // each id built below.
        string Table = MigrationDbContextTables.MatterPacket;

        if (global::UniversalMigrator.Agents.FlagOptions.IsEnabled(Include_MatterCustomFieldDefinition, false))
        {
            string Key = MatterCustomFieldDefinitionNames.DestroyDate;
            string Id = CustomFieldHelpers.DefinitionId(Key, Table);
            yield return new Frame<CustomFieldDefinitionPacket>
            {
                Original = { Id = Id, Kind = CustomFieldDefinitionPacketKind.Date, Subject = Key, Parent = { Type = Table } }
            }.Create();
        }

        {
            ImmutableDictionary<string, PicklistOption> NameCache = ProblemCodes.ById;
            string Key = MatterCustomFieldDefinitionNames.ProblemCode;
            // FromMenu decides from the two flags what to build; the loop only forwards whatever
            // frames it returns, which may be none.
            foreach (Frame Item in CustomFieldHelpers.FromMenu(Key, Table, NameCache, global::UniversalMigrator.Agents.FlagOptions.IsEnabled(Include_MatterCustomFieldDefinition, false), global::UniversalMigrator.Agents.FlagOptions.IsEnabled(Include_MatterCustomFieldPreset, false)))
                yield return Item;
        }

        {
            ImmutableDictionary<string, PicklistOption> NameCache = SpecialProblemCodes.ById;
            string Key = MatterCustomFieldDefinitionNames.SpecialProblemCode;
            foreach (var Item in CustomFieldHelpers.FromMenu(Key, Table, NameCache, global::UniversalMigrator.Agents.FlagOptions.IsEnabled(Include_MatterCustomFieldDefinition, false), global::UniversalMigrator.Agents.FlagOptions.IsEnabled(Include_MatterCustomFieldPreset, false)))
                yield return Item;
        }
    }
}

internal static class MatterCustomFieldDefinitionNames
{
    /// <summary>
    /// Underscore then Pascalize normalizes a member name: ProblemCodeId becomes problem_code_id
    /// and then ProblemCodeId again, while Destroy_At becomes destroy_at and then DestroyAt.
    /// </summary>
    public static string ProblemCode => $"{nameof(Matter.ProblemCodeId).Underscore().Pascalize()}";
    public static string SpecialProblemCode => $"{nameof(Matter.SpecialProblemCodeId).Underscore().Pascalize()}";
    public static string DestroyDate => $"{nameof(Matter.Destroy_At).Underscore().Pascalize()}";
}
