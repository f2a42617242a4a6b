/*
 * Gives RawPagingJson value equality over its 41 paging properties plus whatever the base record
 * compares. Two instances are equal when they are the same reference, or when the base comparison
 * passes and every property pair matches under the default comparer for its PagingItemJson type.
 * GetHashCode and PrintMembers use the same properties in the same order. A property added to
 * RawPagingJson.cs therefore needs a clause here, a step in GetHashCode and a line in
 * PrintMembers. It also needs an entry in the ToImmutableArray list if FirstOrDefault should be
 * able to find it.
 */
using System.Collections.Generic;

namespace CYNOVIA.FenviRex
{
    public partial record RawPagingJson
    {
        /// <summary>
        /// Declaring Equals(RawPagingJson) in a record replaces the equality the language would
        /// otherwise generate. The record's Equals(object) and its == and != operators route
        /// through this method. Being virtual lets a derived record extend the comparison with its
        /// own members.
        /// </summary>
        public virtual bool Equals(RawPagingJson other)
        {
            // The reference check returns true at once when both sides are the same instance.
            // Otherwise base.Equals runs first and decides how a null other is handled, because
            // other's properties are read only after it has returned true. Each property then goes
            // through EqualityComparer<T>.Default, which treats two nulls as equal and a null
            // against a non-null as unequal before calling the item's own Equals. The && chain
            // stops at the first mismatch: if Error differs, Calendar and every later property are
            // never compared.
            return (ReferenceEquals(this, other)
                || (base.Equals(other)
                    && EqualityComparer<PagingItemJson<ErrorJson>>.Default.Equals(Error, other.Error)
                    && EqualityComparer<PagingItemJson<CalendarJson>>.Default.Equals(Calendar, other.Calendar)
                    && EqualityComparer<PagingItemJson<CalendarAppointmentJson>>.Default.Equals(CalendarAppointment, other.CalendarAppointment)
                    && EqualityComparer<PagingItemJson<CalendarAppointmentAttendeeJson>>.Default.Equals(CalendarAppointmentAttendee, other.CalendarAppointmentAttendee)
                    && EqualityComparer<PagingItemJson<ContactJson>>.Default.Equals(Contact, other.Contact)
                    && EqualityComparer<PagingItemJson<ContactNoteJson>>.Default.Equals(ContactNote, other.ContactNote)
                    && EqualityComparer<PagingItemJson<ContactNotificationMethodJson>>.Default.Equals(ContactNotificationMethod, other.ContactNotificationMethod)
                    && EqualityComparer<PagingItemJson<ContactRelatedContactJson>>.Default.Equals(ContactRelatedContact, other.ContactRelatedContact)
                    && EqualityComparer<PagingItemJson<DocumentContentJson>>.Default.Equals(DocumentContent, other.DocumentContent)
                    && EqualityComparer<PagingItemJson<ContactDocumentFileJson>>.Default.Equals(ContactDocumentFile, other.ContactDocumentFile)
                    && EqualityComparer<PagingItemJson<ContactDocumentFolderJson>>.Default.Equals(ContactDocumentFolder, other.ContactDocumentFolder)
                    && EqualityComparer<PagingItemJson<MatterDocumentFileJson>>.Default.Equals(MatterDocumentFile, other.MatterDocumentFile)
                    && EqualityComparer<PagingItemJson<MatterDocumentFolderJson>>.Default.Equals(MatterDocumentFolder, other.MatterDocumentFolder)
                    && EqualityComparer<PagingItemJson<EmailJson>>.Default.Equals(Email, other.Email)
                    && EqualityComparer<PagingItemJson<EmailAssociationJson>>.Default.Equals(EmailAssociation, other.EmailAssociation)
                    && EqualityComparer<PagingItemJson<EmailAttachmentJson>>.Default.Equals(EmailAttachment, other.EmailAttachment)
                    && EqualityComparer<PagingItemJson<ExpenseActivityJson>>.Default.Equals(ExpenseActivity, other.ExpenseActivity)
                    && EqualityComparer<PagingItemJson<InvoiceJson>>.Default.Equals(Invoice, other.Invoice)
                    && EqualityComparer<PagingItemJson<MatterJson>>.Default.Equals(Matter, other.Matter)
                    && EqualityComparer<PagingItemJson<MatterJson>>.Default.Equals(Matter_Create, other.Matter_Create)
                    && EqualityComparer<PagingItemJson<MatterNoteJson>>.Default.Equals(MatterNote, other.MatterNote)
                    && EqualityComparer<PagingItemJson<MatterCustomObjectDefinitionJson>>.Default.Equals(MatterCustomObjectDefinition, other.MatterCustomObjectDefinition)
                    && EqualityComparer<PagingItemJson<MatterCustomFieldDefinitionJson>>.Default.Equals(MatterCustomFieldDefinition, other.MatterCustomFieldDefinition)
                    && EqualityComparer<PagingItemJson<MatterCustomFieldPresetJson>>.Default.Equals(MatterCustomFieldPreset, other.MatterCustomFieldPreset)
                    && EqualityComparer<PagingItemJson<MatterCustomObjectInstanceJson>>.Default.Equals(MatterCustomObjectInstance, other.MatterCustomObjectInstance)
                    && EqualityComparer<PagingItemJson<MatterCustomFieldInstanceJson>>.Default.Equals(MatterCustomFieldInstance, other.MatterCustomFieldInstance)
                    && EqualityComparer<PagingItemJson<MatterStageJson>>.Default.Equals(MatterStage, other.MatterStage)
                    && EqualityComparer<PagingItemJson<PracticeAreaJson>>.Default.Equals(PracticeArea, other.PracticeArea)
                    && EqualityComparer<PagingItemJson<RateJson>>.Default.Equals(Rate, other.Rate)
                    && EqualityComparer<PagingItemJson<RelationshipJson>>.Default.Equals(Relationship, other.Relationship)
                    && EqualityComparer<PagingItemJson<RelationshipTypeJson>>.Default.Equals(RelationshipType, other.RelationshipType)
                    && EqualityComparer<PagingItemJson<RelationshipTypeCustomFieldDefinitionJson>>.Default.Equals(RelationshipTypeCustomFieldDefinition, other.RelationshipTypeCustomFieldDefinition)
                    && EqualityComparer<PagingItemJson<RelationshipTypeCustomFieldPresetJson>>.Default.Equals(RelationshipTypeCustomFieldPreset, other.RelationshipTypeCustomFieldPreset)
                    && EqualityComparer<PagingItemJson<RelationshipTypeCustomFieldInstanceJson>>.Default.Equals(RelationshipTypeCustomFieldInstance, other.RelationshipTypeCustomFieldInstance)
                    && EqualityComparer<PagingItemJson<RoleJson>>.Default.Equals(Roles, other.Roles)
                    && EqualityComparer<PagingItemJson<SettingJson>>.Default.Equals(Setting, other.Setting)
                    && EqualityComparer<PagingItemJson<TaskEntryJson>>.Default.Equals(TaskEntry, other.TaskEntry)
                    && EqualityComparer<PagingItemJson<TextMessageJson>>.Default.Equals(TextMessage, other.TextMessage)
                    && EqualityComparer<PagingItemJson<TimeActivityJson>>.Default.Equals(TimeActivity, other.TimeActivity)
                    && EqualityComparer<PagingItemJson<UnitJson>>.Default.Equals(Unit, other.Unit)
                    && EqualityComparer<PagingItemJson<UserJson>>.Default.Equals(User, other.User)));
        }
    }
}
