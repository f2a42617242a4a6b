/*
 * Turns Cal event types into migration packets. GetItemsAsync exposes the injected cached
 * event-type query as the item source, and ConvertItemAsync maps one EventTypeJson into zero or
 * more frames. It yields one calendar-entry frame for the event type, then one
 * custom-field-definition frame per booking field. Each kind of output is yielded only while its
 * Include flag is enabled in FlagOptions. Every frame pairs the mapped values in Original with the
 * serialized source JSON and a view URL in Source.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Cal;
using UniversalMigrator.Extract.Cal.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Cal.Agents;

internal class EventTypeAgent : Agent<EventTypeJson, Include_Any>
{
    // Included content
    public required Include_CalendarEntryCategory Include_CalendarEntryCategory { protected get; init; }
    /// <summary>
    /// Gates the per-booking-field definition frames yielded in ConvertItemAsync.
    /// </summary>
    public required Include_CalendarEntryCustomFieldDefinition Include_CalendarEntryCustomFieldDefinition { protected get; init; }
    public required Include_CalendarEntryCustomFieldPreset Include_CalendarEntryCustomFieldPreset { protected get; init; }

    // Caches
    public required Common.Cal.Caching.MyEventTypeApiQuery Cache { protected get; init; }

    /// <summary>
    /// The id is computed once and is the Id of the calendar-entry frame. Null Title or Description
    /// become Literals.Empty, so the packet never holds null text.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(EventTypeJson Input, QueryExtractorInputContext InputContext)
    {
        string CalendarEntryId = GetEventTypeId(Input.Id);

        // Entry
        if (FlagOptions.IsEnabled(Include_CalendarEntryCategory))
            yield return new Frame<CalendarEntryCategoryPacket>()
            {
                Original =
                {
                    Id = CalendarEntryId,
                        
                    Subject = Input.Title ?? Literals.Empty,
                    Description = Input.Description ?? Literals.Empty,
                },
                    
                Source =
                {
                    Content = Serialize<EventTypeJson>(Input),
                    View_Url = GetViewUri(Input)
                }
            }.Create();
        
        // A disabled flag skips the whole loop, so an event type may yield only its entry frame or
        // nothing at all.
        if (FlagOptions.IsEnabled(Include_CalendarEntryCustomFieldDefinition))
            foreach (BookingFieldJson Field in Input.BookingFields.EmptyIfNull())
            {
                // The field id is built from both the event type id and the field slug, so the
                // same slug under two event types gives different ids.
                string AttributeId = GetEventTypeFieldId(Input.Id, Field.Slug);

                // Several source types share one kind: Checkbox and Radio_ become TextLine, while
                // Boolean and Checkbox__ become CheckBox. Any type not listed here passes through
                // as its enum name text.
                string DataKind = Field.Type switch
                {
                    BookingFieldJsonType.SingleLineText => CustomFieldDefinitionPacketKind.TextLine, 
                    BookingFieldJsonType.Email => CustomFieldDefinitionPacketKind.EmailAddress, 
                    BookingFieldJsonType.Radio => MigrationDbContextTables.CustomFieldPresetPacket, 
                    BookingFieldJsonType.Checkbox => CustomFieldDefinitionPacketKind.TextLine, 
                    BookingFieldJsonType.MultilineText => CustomFieldDefinitionPacketKind.TextArea, 
                    BookingFieldJsonType.Radio_ => CustomFieldDefinitionPacketKind.TextLine, 
                    BookingFieldJsonType.Email_ => CustomFieldDefinitionPacketKind.EmailAddress, 
                    BookingFieldJsonType.Phone => CustomFieldDefinitionPacketKind.PhoneNumber, 
                    BookingFieldJsonType.Checkbox_ => CustomFieldDefinitionPacketKind.TextLine, 
                    BookingFieldJsonType.Number => CustomFieldDefinitionPacketKind.Number, 
                    BookingFieldJsonType.Select => MigrationDbContextTables.CustomFieldPresetPacket, 
                    BookingFieldJsonType.Multiselect => MigrationDbContextTables.CustomFieldPresetPacket, 
                    BookingFieldJsonType.Boolean => CustomFieldDefinitionPacketKind.CheckBox, 
                    BookingFieldJsonType.Checkbox__ => CustomFieldDefinitionPacketKind.CheckBox, 
                    BookingFieldJsonType.Url => CustomFieldDefinitionPacketKind.WebAddress,

                    _ => $"{Field.Type}",
                };

                // Only Email_ and Multiselect are treated as multi-valued. For example, a
                // Multiselect field gets One_to_Many, while Select gets One_to_One.
                CustomFieldDefinitionPacketCardinality DataCardinality = Field.Type switch
                {
                    BookingFieldJsonType.Email_ => CustomFieldDefinitionPacketCardinality.One_to_Many,
                    BookingFieldJsonType.Multiselect => CustomFieldDefinitionPacketCardinality.One_to_Many,
                    _ => CustomFieldDefinitionPacketCardinality.One_to_One,
                };

                // Only the parent's Type is set on the definition; no parent Id is assigned here.
                string ParentId = MigrationDbContextTables.CalendarEntryPacket;

                // Hidden maps to Hidden visibility and anything else to Visible. The Placeholder
                // text, or an empty string, fills Description.
                yield return new Frame<CustomFieldDefinitionPacket>()
                {
                    Original =
                    {
                        Id = AttributeId,
                        Kind = DataKind,

                        Subject = Field.Label ?? Literals.Empty,
                        Description = Field.Placeholder ?? Literals.Empty,
                        Cardinality = DataCardinality,
                        Required = Field.Required,
                        Visibility = Field.Hidden ? CustomFieldDefinitionPacketVisibility.Hidden : CustomFieldDefinitionPacketVisibility.Visible,

                        Parent = { Type = ParentId }
                    },

                    Source =
                    {
                        Content = Serialize<BookingFieldJson>(Field),
                        View_Url = GetViewUri(Field)
                    }
                }.Create();
            }
    }

    /// <summary>
    /// The cache query object is itself the async sequence of event types.
    /// </summary>
    protected override IAsyncEnumerable<EventTypeJson> GetItemsAsync(CancellationToken Token) => Cache;
}
