/*
 * Turns each Calendly event category from Cache into migration packets: one calendar entry
 * category, then for every custom field a definition and a preset for each distinct answer choice.
 * GetItemsAsync supplies the items, and ConvertItemAsync yields the frames lazily, one item at a
 * time. Each packet kind is gated by its own Include flag, so the three kinds can be switched off
 * independently. Definitions name the calendar entry table as their parent type, and presets link
 * to their definition through the same id string.
 */
using System.Runtime.CompilerServices;

using UniversalMigrator.Agents;
using UniversalMigrator.Common.Calendly;
using UniversalMigrator.Common.Calendly.Caching;
using UniversalMigrator.Connectivity.Calendly;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Calendly.Agents;

internal class EventCategoryAgent : Agent<EventCategoryJson, Include_Any>
{
    public required Include_CalendarEntryCategory Include_CalendarEntryCategory { protected get; init; }

    public required Include_CalendarEntryCustomFieldDefinition Include_CalendarEntryCustomFieldDefinition { protected get; init; }

    public required Include_CalendarEntryCustomFieldPreset Include_CalendarEntryCustomFieldPreset { protected get; init; }

    public required EventCategoryApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(EventCategoryJson Group, QueryExtractorInputContext InputContext)
    {
        if (Include_CalendarEntryCategory.IsEnabled())
        {
            // The category id is the event category's numeric id as text, and the whole source
            // object is serialized alongside it.
            String id = $"{Group.Id}";

            yield return new Frame<CalendarEntryCategoryPacket>
            {
                Original =
                {
                    Id = id,
                    ReferenceCode = Group.Booking_Url.Coalesce(),
                    Subject = Group.Name.Coalesce(),
                    Description = Group.Description.Coalesce(),
                },
                Source = { Content = Serialize(Group) },
            }.Create();
        }

        foreach (EventCategoryJsonCustomFieldDefinition CustomField in Group.Custom_Fields.EmptyIfNull())
        {
            // Computed outside the definition check because presets reuse it as their link, so
            // presets carry the same id even when definition output is disabled.
            String customFieldDefinitionId = $"{CustomField.Id}";

            if (Include_CalendarEntryCustomFieldDefinition.IsEnabled())
            {
                String customFieldDefinitionKind = GetCustomFieldDefinitionPacketKind(CustomField.Format);

                // Applied after the format lookup, so a field that allows an "other" answer
                // becomes a single text line whatever its format says.
                if (CustomField.Include_Other)
                    customFieldDefinitionKind = CustomFieldDefinitionPacketKind.TextLine;

                String customFieldDefinitionParentObjectType = MigrationDbContextTables.CalendarEntryPacket;

                yield return new Frame<CustomFieldDefinitionPacket>
                {
                    Original =
                    {
                        Status = CustomField.Enabled ? PacketStatus.Active : PacketStatus.Archived,
                        Id = customFieldDefinitionId,
                        Kind = customFieldDefinitionKind,
                        DisplayOrder = CustomField.Position,
                        Subject = CustomField.Name ?? "",
                        Required = CustomField.Required,
                        Parent = { Type = customFieldDefinitionParentObjectType },
                    },
                    Source = { Content = Serialize(CustomField) },
                }.Create();
            }

            if (Include_CalendarEntryCustomFieldPreset.IsEnabled())
            {
                // Distinct drops repeated choices, so answers "Yes", "Yes", "No" yield two
                // presets, each id combining the definition id with the choice text.
                foreach (String Choice in CustomField.Answer_Choices.EmptyIfNull().Distinct())
                {
                    yield return new Frame<CustomFieldPresetPacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(customFieldDefinitionId, Choice),
                            Subject = Choice ?? "",
                            CustomFieldDefinition = { Id = customFieldDefinitionId },
                        },
                    }.Create();
                }
            }
        }
    }

    /// <summary>
    /// Items are enumerated directly from the injected Cache.
    /// </summary>
    protected override IAsyncEnumerable<EventCategoryJson> GetItemsAsync(CancellationToken Token)
    => Cache;
}
