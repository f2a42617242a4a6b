/*
 * Maps a JSON response envelope in which each top-level key holds one kind of entity into a record
 * with one nullable immutable array per key. Each of those arrays is read through
 * ItemToListJsonConverter. Links and Meta are plain deserialized properties.
 * ToImmutableArray<TJson> then gathers every array whose element type is exactly TJson into one
 * flat result, so callers can ask for a type without knowing which key carried it.
 */
using System.Collections.Immutable;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace CYNOVIA.FenviRex
{
    /// <summary>
    /// Properties are init-only, so instances are filled by the deserializer or copied with
    /// with-expressions. Record equality compares each ImmutableArray by its underlying array
    /// reference, so two separately parsed responses with the same content are not equal.
    /// </summary>
    public record RawResponseJson : JsonRecord
    {
        /// <summary>
        /// Related-entity entries keyed by string; they are never included in ToImmutableArray, so
        /// callers read them directly.
        /// </summary>
        public ImmutableDictionary<string, RelatedEntityJson>? Links { get; init; }

        /// <summary>
        /// Carries no JsonPropertyName, so its JSON key is matched by the property name under the
        /// serializer's own naming and case options; it is also left out of ToImmutableArray.
        /// </summary>
        public RawMetaJson? Meta { get; init; }

        /// <summary>
        /// Typed as a nullable struct so a missing key stays null, distinct from a key present with
        /// an empty array; the same holds for every collection below.
        /// </summary>
        [JsonConverter(typeof(ItemToListJsonConverter))]
        [JsonPropertyName("errors")]
        public ImmutableArray<ErrorJson>? Error { get; init; }

        [JsonConverter(typeof(ItemToListJsonConverter))]
        [JsonPropertyName("calendars")]
        public ImmutableArray<CalendarJson>? Calendar { get; init; }

        [JsonConverter(typeof(ItemToListJsonConverter))]
        [JsonPropertyName("calendarappointments")]
        public ImmutableArray<CalendarAppointmentJson>? CalendarAppointment { get; init; }

        [JsonConverter(typeof(ItemToListJsonConverter))]
        [JsonPropertyName("calendarappointmentattendees")]
        public ImmutableArray<CalendarAppointmentAttendeeJson>? CalendarAppointmentAttendee { get; init; }

        /// <summary>
        /// The JSON key "participants" fills the Contact property; the C# names here often differ
        /// from the wire names, so the attribute is the only link between them.
        /// </summary>
        [JsonConverter(typeof(ItemToListJsonConverter))]
        [JsonPropertyName("participants")]
        public ImmutableArray<ContactJson>? Contact { get; init; }

        [JsonConverter(typeof(ItemToListJsonConverter))]
        [JsonPropertyName("contactnotes")]
        public ImmutableArray<ContactNoteJson>? ContactNote { get; init; }
        
        [JsonConverter(typeof(ItemToListJsonConverter))]
        [JsonPropertyName("participantadditionalnotificationmethods")]
        public ImmutableArray<ContactNotificationMethodJson>? ContactNotificationMethod { get; init; }

        [JsonConverter(typeof(ItemToListJsonConverter))]
        [JsonPropertyName("contactrelationships")]
        public ImmutableArray<ContactRelatedContactJson>? ContactRelatedContact { get; init; }
        
        [JsonConverter(typeof(ItemToListJsonConverter))]
        [JsonPropertyName("files")]
        public ImmutableArray<DocumentContentJson>? DocumentContent { get; init; }

        [JsonConverter(typeof(ItemToListJsonConverter))]
        [JsonPropertyName("contactfolders")]
        public ImmutableArray<ContactDocumentFolderJson>? ContactDocumentFolder { get; init; }

        [JsonConverter(typeof(ItemToListJsonConverter))]
        [JsonPropertyName("contactdocuments")]
        public ImmutableArray<ContactDocumentFileJson>? ContactDocumentFile { get; init; }

        [JsonConverter(typeof(ItemToListJsonConverter))]
        [JsonPropertyName("actionfolders")]
        public ImmutableArray<MatterDocumentFolderJson>? MatterDocumentFolder { get; init; }

        [JsonConverter(typeof(ItemToListJsonConverter))]
        [JsonPropertyName("actiondocuments")]
        public ImmutableArray<MatterDocumentFileJson>? MatterDocumentFile { get; init; }

        [JsonConverter(typeof(ItemToListJsonConverter))]
        [JsonPropertyName("emails")]
        public ImmutableArray<EmailJson>? Email { get; init; }

        [JsonConverter(typeof(ItemToListJsonConverter))]
        [JsonPropertyName("emailassociations")]
        public ImmutableArray<EmailAssociationJson>? EmailAssociation { get; init; }

        [JsonConverter(typeof(ItemToListJsonConverter))]
        [JsonPropertyName("emailattachments")]
        public ImmutableArray<EmailAttachmentJson>? EmailAttachment { get; init; }

        [JsonConverter(typeof(ItemToListJsonConverter))]
        [JsonPropertyName("disbursements")]
        public ImmutableArray<ExpenseActivityJson>? ExpenseActivity { get; init; }

        [JsonConverter(typeof(ItemToListJsonConverter))]
        [JsonPropertyName("bills")]
        public ImmutableArray<InvoiceJson>? Invoice { get; init; }

        /// <summary>
        /// Matter and Matter_Create below share the element type MatterJson, so
        /// ToImmutableArray&lt;MatterJson&gt;() merges both lists.
        /// </summary>
        [JsonConverter(typeof(ItemToListJsonConverter))]
        [JsonPropertyName("actions")]
        public ImmutableArray<MatterJson>? Matter { get; init; }

        /// <summary>
        /// Filled from the separate "actioncreate" key; its entries come after those of Matter in
        /// the flattened result because of the order in ToImmutableArray.
        /// </summary>
        [JsonConverter(typeof(ItemToListJsonConverter))]
        [JsonPropertyName("actioncreate")]
        public ImmutableArray<MatterJson>? Matter_Create { get; init; }

        [JsonConverter(typeof(ItemToListJsonConverter))]
        [JsonPropertyName("steps")]
        public ImmutableArray<MatterStageJson>? MatterStage { get; init; }

        [JsonConverter(typeof(ItemToListJsonConverter))]
        [JsonPropertyName("filenotes")]
        public ImmutableArray<MatterNoteJson>? MatterNote { get; init; }

        [JsonConverter(typeof(ItemToListJsonConverter))]
        [JsonPropertyName("datacollections")]
        public ImmutableArray<MatterCustomObjectDefinitionJson>? MatterCustomObjectDefinition { get; init; }

        [JsonConverter(typeof(ItemToListJsonConverter))]
        [JsonPropertyName("datacollectionfields")]
        public ImmutableArray<MatterCustomFieldDefinitionJson>? MatterCustomFieldDefinition { get; init; }

        [JsonConverter(typeof(ItemToListJsonConverter))]
        [JsonPropertyName("datacollectionfielddropdownchoices")]
        public ImmutableArray<MatterCustomFieldPresetJson>? MatterCustomFieldPreset { get; init; }

        [JsonConverter(typeof(ItemToListJsonConverter))]
        [JsonPropertyName("datacollectionrecords")]
        public ImmutableArray<MatterCustomObjectInstanceJson>? MatterCustomObjectInstance { get; init; }

        [JsonConverter(typeof(ItemToListJsonConverter))]
        [JsonPropertyName("datacollectionrecordvalues")]
        public ImmutableArray<MatterCustomFieldInstanceJson>? MatterCustomFieldInstance { get; init; }

        [JsonConverter(typeof(ItemToListJsonConverter))]
        [JsonPropertyName("actiontypes")]
        public ImmutableArray<PracticeAreaJson>? PracticeArea { get; init; }

        [JsonConverter(typeof(ItemToListJsonConverter))]
        [JsonPropertyName("actionparticipants")]
        public ImmutableArray<RelationshipJson>? Relationship { get; init; }

        [JsonConverter(typeof(ItemToListJsonConverter))]
        [JsonPropertyName("participanttypes")]
        public ImmutableArray<RelationshipTypeJson>? RelationshipType { get; init; }

        [JsonConverter(typeof(ItemToListJsonConverter))]
        [JsonPropertyName("participanttypedatafields")]
        public ImmutableArray<RelationshipTypeCustomFieldDefinitionJson>? RelationshipTypeCustomFieldDefinition { get; init; }

        [JsonConverter(typeof(ItemToListJsonConverter))]
        [JsonPropertyName("participantdatafielddropdownchoices")]
        public ImmutableArray<RelationshipTypeCustomFieldPresetJson>? RelationshipTypeCustomFieldPreset { get; init; }

        [JsonConverter(typeof(ItemToListJsonConverter))]
        [JsonPropertyName("participantdatafieldvalues")]
        public ImmutableArray<RelationshipTypeCustomFieldInstanceJson>? RelationshipTypeCustomFieldInstance { get; init; }

        [JsonConverter(typeof(ItemToListJsonConverter))]
        [JsonPropertyName("tasks")]
        public ImmutableArray<TaskEntryJson>? TaskEntry { get; init; }

        [JsonConverter(typeof(ItemToListJsonConverter))]
        [JsonPropertyName("sms")]
        public ImmutableArray<TextMessageJson>? TextMessage { get; init; }

        [JsonConverter(typeof(ItemToListJsonConverter))]
        [JsonPropertyName("timeentries")]
        public ImmutableArray<TimeActivityJson>? TimeActivity { get; init; }

        [JsonConverter(typeof(ItemToListJsonConverter))]
        [JsonPropertyName("rates")]
        public ImmutableArray<RateJson>? Rate { get; init; }

        /// <summary>
        /// Named Roles in the plural unlike its neighbours; the JSON key "roles" is what matters
        /// for binding.
        /// </summary>
        [JsonConverter(typeof(ItemToListJsonConverter))]
        [JsonPropertyName("roles")]
        public ImmutableArray<RoleJson>? Roles { get; init; }

        [JsonConverter(typeof(ItemToListJsonConverter))]
        [JsonPropertyName("settings")]
        public ImmutableArray<SettingJson>? Setting { get; init; }
        
        [JsonConverter(typeof(ItemToListJsonConverter))]
        [JsonPropertyName("units")]
        public ImmutableArray<UnitJson>? Unit { get; init; }

        /// <summary>
        /// User is the last collection; any collection added to this record also has to be added to
        /// the array in ToImmutableArray, or it will never be returned.
        /// </summary>
        [JsonConverter(typeof(ItemToListJsonConverter))]
        [JsonPropertyName("users")]
        public ImmutableArray<UserJson>? User { get; init; }

        /// <summary>
        /// Returns every entity of element type TJson across all collections, in the order they are
        /// listed below and in array order within each. TJson must be the exact element type:
        /// ImmutableArray&lt;T&gt; is a struct and not covariant, so
        /// ToImmutableArray&lt;object&gt;() matches nothing and returns an empty array, while
        /// ToImmutableArray&lt;ErrorJson&gt;() returns just the errors.
        /// </summary>
        public ImmutableArray<TJson> ToImmutableArray<TJson>()
        {
            // Each nullable property is boxed into object?: an absent value boxes to null and a
            // present one to a boxed ImmutableArray<T>. OfType drops the nulls and keeps only
            // boxes of exactly ImmutableArray<TJson>, so with both Matter and Matter_Create set to
            // two items each, ToImmutableArray<MatterJson>() yields four.
            var entries =
                new object?[]
                    {
                        Error,
                        Calendar,
                        CalendarAppointment,
                        CalendarAppointmentAttendee,
                        Contact,
                        ContactNote,
                        ContactNotificationMethod,
                        ContactRelatedContact,
                        DocumentContent,
                        ContactDocumentFolder,
                        ContactDocumentFile,
                        MatterDocumentFolder,
                        MatterDocumentFile,
                        Email,
                        EmailAssociation,
                        EmailAttachment,
                        ExpenseActivity,
                        Invoice,
                        Matter,
                        Matter_Create,
                        MatterStage,
                        MatterNote,
                        MatterCustomObjectDefinition,
                        MatterCustomFieldDefinition,
                        MatterCustomFieldPreset,
                        MatterCustomObjectInstance,
                        MatterCustomFieldInstance,
                        PracticeArea,
                        Relationship,
                        RelationshipType,
                        RelationshipTypeCustomFieldDefinition,
                        RelationshipTypeCustomFieldPreset,
                        RelationshipTypeCustomFieldInstance,
                        TaskEntry,
                        TextMessage,
                        TimeActivity,
                        Rate,
                        Roles,
                        Setting,
                        Unit,
                        User,
                    }
                   .OfType<ImmutableArray<TJson>>()
                   .SelectMany(x => x);

            // When no collection matches or every match is empty, this returns an empty,
            // non-default ImmutableArray.
            return entries.ToImmutableArray();
        }
    }
}
