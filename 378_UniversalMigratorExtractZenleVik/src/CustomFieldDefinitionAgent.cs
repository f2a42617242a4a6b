/*
 * Reads custom field definition records from a cached API query and turns each one into packets
 * for the migration store. The record's parent type picks one or more target tables. For each
 * table, one definition packet is produced when any definition include filter accepts that table.
 * A second pass then produces one preset packet per distinct list option, for each table that any
 * preset include filter accepts. Both passes use the same parent list and the same id derivation,
 * so each preset points at the id of its own definition.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.ZenleVik.Agents;
using UniversalMigrator.Connectivity.ZenleVik;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ZenleVik.Agents;

internal class
CustomFieldDefinitionAgent :
    Agent<CustomFieldDefinitionJson, Include_Any>
{
    /// <summary>
    /// The include filters come in pairs per record kind: the definition filters gate the first
    /// loop and the preset filters gate the second, so either can be switched on without the other.
    /// </summary>
    public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }

    public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { protected get; init; }

    public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }

    public required Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { protected get; init; }

    public required Include_TimeActivityCustomFieldDefinition Include_TimeActivityCustomFieldDefinition { protected get; init; }

    public required Include_TimeActivityCustomFieldPreset Include_TimeActivityCustomFieldPreset { protected get; init; }

    public required Include_ExpenseActivityCustomFieldDefinition Include_ExpenseActivityCustomFieldDefinition { protected get; init; }

    public required Include_ExpenseActivityCustomFieldPreset Include_ExpenseActivityCustomFieldPreset { protected get; init; }

    public required Include_FeeActivityCustomFieldDefinition Include_FeeActivityCustomFieldDefinition { protected get; init; }

    public required Include_FeeActivityCustomFieldPreset Include_FeeActivityCustomFieldPreset { protected get; init; }

    /// <summary>
    /// GetItemsAsync hands this query back unchanged, so enumerating the agent's items enumerates
    /// the query itself.
    /// </summary>
    public required CustomFieldDefinitionApiQuery Cache { protected get; init; }

    protected override IAsyncEnumerable<CustomFieldDefinitionJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(CustomFieldDefinitionJson Input,
        QueryExtractorInputContext InputContext)
    {
        List<string> parents;

        // Client and Company both map to contacts, Time maps to both time and fee activities, and
        // Time_and_Expense maps to three tables. Any other parent type yields the single
        // placeholder parent UNKNOWN.
        switch (Input.Parent_Type)
        {
            case CustomFieldDefinitionParentType.Client:
                parents = [MigrationDbContextTables.ContactPacket];
                break;

            case CustomFieldDefinitionParentType.Company:
                parents = [MigrationDbContextTables.ContactPacket];
                break;

            case CustomFieldDefinitionParentType.Case:
                parents = [MigrationDbContextTables.MatterPacket];
                break;

            case CustomFieldDefinitionParentType.Time:
                parents = [MigrationDbContextTables.TimeActivityPacket, MigrationDbContextTables.FeeActivityPacket];
                break;

            case CustomFieldDefinitionParentType.Expense:
                parents = [MigrationDbContextTables.ExpenseActivityPacket];
                break;

            case CustomFieldDefinitionParentType.Time_and_Expense:
                parents = [MigrationDbContextTables.TimeActivityPacket, MigrationDbContextTables.FeeActivityPacket, MigrationDbContextTables.ExpenseActivityPacket];
                break;

            default:
                parents = [UNKNOWN];
                break;
        }

        foreach (var parent in parents)
        {
            // The id depends on the parent, so a Time record yields two distinct definition ids:
            // one for time activities and one for fee activities.
            var id = GetCustomFieldDefinitionId(Input.Id, parent);

            // A parent is skipped only when none of the five definition filters accepts it. An
            // UNKNOWN parent goes through only if some filter's Includes_Parent accepts that
            // value.
            if (!(

                Include_ContactCustomFieldDefinition.Includes_Parent(parent) ||
                Include_MatterCustomFieldDefinition.Includes_Parent(parent) ||
                Include_TimeActivityCustomFieldDefinition.Includes_Parent(parent) ||
                Include_ExpenseActivityCustomFieldDefinition.Includes_Parent(parent) ||
                Include_FeeActivityCustomFieldDefinition.Includes_Parent(parent)))
                continue;

            // List fields take MigrationDbContextTables.CustomFieldPresetPacket as their kind,
            // while the other field types use CustomFieldDefinitionPacketKind values. Unmatched
            // types become Unknown.
            var kind = Input.Field_Type switch
            {
                CustomFieldDefinitionFieldType.Boolean => CustomFieldDefinitionPacketKind.CheckBox,
                CustomFieldDefinitionFieldType.Currency => CustomFieldDefinitionPacketKind.Money,
                CustomFieldDefinitionFieldType.Date => CustomFieldDefinitionPacketKind.Date,
                CustomFieldDefinitionFieldType.List => MigrationDbContextTables.CustomFieldPresetPacket,
                CustomFieldDefinitionFieldType.Long_Text => CustomFieldDefinitionPacketKind.TextArea,
                CustomFieldDefinitionFieldType.Numeric => CustomFieldDefinitionPacketKind.Number,
                CustomFieldDefinitionFieldType.Short_Text => CustomFieldDefinitionPacketKind.TextLine,
                _ => CustomFieldDefinitionPacketKind.Unknown
            };

            // Subject falls back to UNKNOWN when the record has no name. Source keeps the
            // serialized raw record along with its view URL.
            var frame = new Frame<CustomFieldDefinitionPacket>
            {
                Original =
                {
                    Id = id,
                    Kind = kind,
                    Subject = Input.Name ?? UNKNOWN,
                    Parent = { Type = parent }
                },

                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input)
                }
            };

            yield return AgentHelpers.WithMeta(frame, Input).Create();
        }

        // This pass starts only after every definition for the record has been yielded, so all of
        // a record's definitions come out before any of its presets.
        foreach (var parent in parents)
        {
            var id = GetCustomFieldDefinitionId(Input.Id, parent);

            if (!(

                Include_ContactCustomFieldPreset.Includes_Parent(parent) ||
                Include_MatterCustomFieldPreset.Includes_Parent(parent) ||
                Include_TimeActivityCustomFieldPreset.Includes_Parent(parent) ||
                Include_ExpenseActivityCustomFieldPreset.Includes_Parent(parent) ||
                Include_FeeActivityCustomFieldPreset.Includes_Parent(parent)))
                continue;

            // Null List_Options yields no presets. Options with the same text are collapsed to the
            // first one, because the preset id is built from the definition id plus the option
            // text and repeats would give equal ids.
            var options = (Input.List_Options ?? [])
                .DistinctBy(x => x.Option)
                .ToList();

            foreach (var option in options)
            {
                // For example, a Time list field with options A and B, whose time and fee tables
                // both pass a preset filter, gives four presets: two per parent, each keyed on
                // that parent's definition id.
                var frame = new Frame<CustomFieldPresetPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(id, option.Option),
                        Subject = option.Option.Coalesce(),

                        CustomFieldDefinition =
                        {
                            Id = id
                        }
                    },

                    Source =
                    {
                        Content = Serialize(option)
                    }
                };

                yield return AgentHelpers.WithMeta(frame, Input).Create();
            }
        }
    }
}
