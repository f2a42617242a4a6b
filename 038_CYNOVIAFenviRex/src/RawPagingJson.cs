/*
 * Maps one JSON object onto 41 init-only properties, each a PagingItemJson<T> for an item type.
 * System.Text.Json reads each property from the key named in its JsonPropertyName attribute. Keys
 * absent from the JSON leave their property null, so usually only some properties are set. The
 * other partial files compare, hash, print and search these same properties, and a new property
 * must be added to each of them to take part.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace CYNOVIA.FenviRex
{
    public partial record RawPagingJson : JsonRecord
    {
        /// <summary>
        /// The attribute overrides the C# name for both reading and writing, so the JSON key is
        /// errors while code uses Error; by default that key is matched case-sensitively. init lets
        /// the serializer and object initializers set the value, after which it cannot change, and
        /// a with expression copies it into a new instance.
        /// </summary>
        [JsonPropertyName("errors")]
        public PagingItemJson<ErrorJson> Error { get; init; }

        [JsonPropertyName("calendars")]
        public PagingItemJson<CalendarJson> Calendar { get; init; }

        [JsonPropertyName("calendarappointments")]
        public PagingItemJson<CalendarAppointmentJson> CalendarAppointment { get; init; }

        [JsonPropertyName("calendarappointmentattendees")]
        public PagingItemJson<CalendarAppointmentAttendeeJson> CalendarAppointmentAttendee { get; init; }

        /// <summary>
        /// JSON keys and property names differ in places, as here where participants fills Contact.
        /// Renaming a property leaves the key unchanged, but changing the attribute string stops
        /// the old key from being read.
        /// </summary>
        [JsonPropertyName("participants")]
        public PagingItemJson<ContactJson> Contact { get; init; }

        [JsonPropertyName("contactnotes")]
        public PagingItemJson<ContactNoteJson> ContactNote { get; init; }

        [JsonPropertyName("participantadditionalnotificationmethods")]
        public PagingItemJson<ContactNotificationMethodJson> ContactNotificationMethod { get; init; }

        [JsonPropertyName("contactrelationships")]
        public PagingItemJson<ContactRelatedContactJson> ContactRelatedContact { get; init; }

        /// <summary>
        /// The key files fills DocumentContent, while contactdocuments and actiondocuments below
        /// fill the document file properties.
        /// </summary>
        [JsonPropertyName("files")]
        public PagingItemJson<DocumentContentJson> DocumentContent { get; init; }

        [JsonPropertyName("contactdocuments")]
        public PagingItemJson<ContactDocumentFileJson> ContactDocumentFile { get; init; }

        [JsonPropertyName("contactfolders")]
        public PagingItemJson<ContactDocumentFolderJson> ContactDocumentFolder { get; init; }

        [JsonPropertyName("actiondocuments")]
        public PagingItemJson<MatterDocumentFileJson> MatterDocumentFile { get; init; }

        [JsonPropertyName("actionfolders")]
        public PagingItemJson<MatterDocumentFolderJson> MatterDocumentFolder { get; init; }
        
        [JsonPropertyName("emails")]
        public PagingItemJson<EmailJson> Email { get; init; }

        [JsonPropertyName("emailassociations")]
        public PagingItemJson<EmailAssociationJson> EmailAssociation { get; init; }

        [JsonPropertyName("emailattachments")]
        public PagingItemJson<EmailAttachmentJson> EmailAttachment { get; init; }

        [JsonPropertyName("disbursements")]
        public PagingItemJson<ExpenseActivityJson> ExpenseActivity { get; init; }

        /// <summary>
        /// disbursements and bills, one line up and here, fill ExpenseActivity and Invoice, so
        /// searching the JSON for the property name finds nothing.
        /// </summary>
        [JsonPropertyName("bills")]
        public PagingItemJson<InvoiceJson> Invoice { get; init; }

        /// <summary>
        /// Matter and Matter_Create both hold PagingItemJson&lt;MatterJson&gt;, read from actions
        /// and actioncreate. FirstOrDefault&lt;MatterJson&gt; returns Matter when both are set.
        /// </summary>
        [JsonPropertyName("actions")]
        public PagingItemJson<MatterJson> Matter { get; init; }

        [JsonPropertyName("actioncreate")]
        public PagingItemJson<MatterJson> Matter_Create { get; init; }

        [JsonPropertyName("filenotes")]
        public PagingItemJson<MatterNoteJson> MatterNote { get; init; }

        [JsonPropertyName("datacollections")]
        public PagingItemJson<MatterCustomObjectDefinitionJson> MatterCustomObjectDefinition { get; init; }

        [JsonPropertyName("datacollectionfields")]
        public PagingItemJson<MatterCustomFieldDefinitionJson> MatterCustomFieldDefinition { get; init; }

        [JsonPropertyName("datacollectionfielddropdownchoices")]
        public PagingItemJson<MatterCustomFieldPresetJson> MatterCustomFieldPreset { get; init; }

        [JsonPropertyName("datacollectionrecords")]
        public PagingItemJson<MatterCustomObjectInstanceJson> MatterCustomObjectInstance { get; init; }

        [JsonPropertyName("datacollectionrecordvalues")]
        public PagingItemJson<MatterCustomFieldInstanceJson> MatterCustomFieldInstance { get; init; }

        [JsonPropertyName("steps")]
        public PagingItemJson<MatterStageJson> MatterStage { get; init; }

        [JsonPropertyName("actiontypes")]
        public PagingItemJson<PracticeAreaJson> PracticeArea { get; init; }

        [JsonPropertyName("rates")]
        public PagingItemJson<RateJson> Rate { get; init; }

        /// <summary>
        /// actionparticipants fills Relationship, while participanttypes and the participant data
        /// field keys below fill the RelationshipType properties.
        /// </summary>
        [JsonPropertyName("actionparticipants")]
        public PagingItemJson<RelationshipJson> Relationship { get; init; }

        [JsonPropertyName("participanttypes")]
        public PagingItemJson<RelationshipTypeJson> RelationshipType { get; init; }

        [JsonPropertyName("participanttypedatafields")]
        public PagingItemJson<RelationshipTypeCustomFieldDefinitionJson> RelationshipTypeCustomFieldDefinition { get; init; }

        [JsonPropertyName("participantdatafielddropdownchoices")]
        public PagingItemJson<RelationshipTypeCustomFieldPresetJson> RelationshipTypeCustomFieldPreset { get; init; }

        [JsonPropertyName("participantdatafieldvalues")]
        public PagingItemJson<RelationshipTypeCustomFieldInstanceJson> RelationshipTypeCustomFieldInstance { get; init; }

        /// <summary>
        /// Roles is the only plural property name here, and it is the name PrintMembers writes.
        /// </summary>
        [JsonPropertyName("roles")]
        public PagingItemJson<RoleJson> Roles { get; init; }

        [JsonPropertyName("settings")]
        public PagingItemJson<SettingJson> Setting { get; init; }
        
        [JsonPropertyName("tasks")]
        public PagingItemJson<TaskEntryJson> TaskEntry { get; init; }

        /// <summary>
        /// The key sms fills TextMessage.
        /// </summary>
        [JsonPropertyName("sms")]
        public PagingItemJson<TextMessageJson> TextMessage { get; init; }

        [JsonPropertyName("timeentries")]
        public PagingItemJson<TimeActivityJson> TimeActivity { get; init; }

        [JsonPropertyName("units")]
        public PagingItemJson<UnitJson> Unit { get; init; }

        [JsonPropertyName("users")]
        public PagingItemJson<UserJson> User { get; init; }
    }
}
