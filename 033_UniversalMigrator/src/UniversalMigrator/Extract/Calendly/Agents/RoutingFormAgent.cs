/*
 * Turns each Calendly routing form from Cache into migration packets: a calendar entry category
 * for the form, a custom field definition for each form field, and a preset for each selectable
 * option. As in the event category path, each packet kind is gated by its own Include flag, and
 * frames are yielded lazily one item at a time. Field definitions are keyed by the field's Uuid,
 * and presets link back to that key.
 */
using System.Runtime.CompilerServices;

using UniversalMigrator.Agents;
using UniversalMigrator.Common.Calendly;
using UniversalMigrator.Common.Calendly.Caching;
using UniversalMigrator.Connectivity.Calendly;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Calendly.Agents;

internal class RoutingFormAgent : Agent<RoutingFormJson, Include_Any>
{
    public required Include_CalendarEntryCategory Include_CalendarEntryCategory { protected get; init; }

    public required Include_CalendarEntryCustomFieldDefinition Include_CalendarEntryCustomFieldDefinition { protected get; init; }

    public required Include_CalendarEntryCustomFieldPreset Include_CalendarEntryCustomFieldPreset { protected get; init; }

    public required RoutingFormApiCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(RoutingFormJson Group, QueryExtractorInputContext InputContext)
    {
        if (Include_CalendarEntryCategory.IsEnabled())
        {
            yield return new Frame<CalendarEntryCategoryPacket>
            {
                Original =
                {
                    Id = $"{Group.Id}",
                    Subject = Group.Name ?? "",
                    Description = Group.Description ?? "",
                    Updated =
                    {
                        At = Group.Edited_At,
                        By = PolymorphicIds.FromUser(Group.Last_Editor_Uuid ?? ""),
                    }
                },
            }.Create();
        }

        foreach (RoutingFormJsonField Field in Group.Fields.EmptyIfNull())
        {
            // A field without a Uuid gets an empty id, which its presets then share as their
            // definition link.
            String customFieldDefinitionId = Field.Uuid ?? "";

            if (Include_CalendarEntryCustomFieldDefinition.IsEnabled())
            {
                String customFieldDefinitionKind = GetCustomFieldDefinitionPacketKind(Field.Kind);
                String customFieldDefinitionParentObjectType = MigrationDbContextTables.CalendarEntryPacket;

                yield return new Frame<CustomFieldDefinitionPacket>
                {
                    Original =
                    {
                        Id = customFieldDefinitionId,
                        Kind = customFieldDefinitionKind,
                        DisplayOrder = (Group.Id * 100000) + Field.Position,
                        Subject = Field.Label ?? "",
                        Required = Field.Required,
                        Parent = { Type = customFieldDefinitionParentObjectType },
                    },
                    Source = { Content = Serialize(Field) },
                }.Create();
            }
            if (Include_CalendarEntryCustomFieldPreset.IsEnabled())
            {
                // When Options is null, the conditional access yields null and the empty
                // collection is used instead, so fields without options produce no presets.
                foreach (RoutingFormJsonFieldOptionSelectableOption Choice in Field.Options?.Selectable_Options.EmptyIfNull() ?? [])
                {
                    yield return new Frame<CustomFieldPresetPacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(customFieldDefinitionId, Choice.Value),
                            Subject = Choice.Value ?? "",
                            CustomFieldDefinition = { Id = customFieldDefinitionId },
                        },
                        Source = { Content = Serialize(Choice) },
                    }.Create();
                }
            }
        }
    }

    /// <summary>
    /// Items are enumerated directly from the injected Cache.
    /// </summary>
    protected override IAsyncEnumerable<RoutingFormJson> GetItemsAsync(CancellationToken Token)
    => Cache;
}
