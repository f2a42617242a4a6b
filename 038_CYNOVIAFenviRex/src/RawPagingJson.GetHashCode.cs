/*
 * Computes a hash for RawPagingJson from the same state its Equals compares. It starts from the
 * base record's hash and folds in each of the 41 properties one after another, multiplying the
 * running value by a fixed constant and adding the next property's hash. Because the same
 * properties feed both methods, instances that Equals reports as equal get the same value, as long
 * as each property type hashes consistently with its own equality. The order of the steps shapes
 * the number but not that rule.
 */
using System.Collections.Generic;

namespace CYNOVIA.FenviRex
{
    public partial record RawPagingJson
    {
        /// <summary>
        /// Overriding GetHashCode here takes the place of the hash the record would otherwise
        /// generate, so this is the value dictionaries and hash sets keyed by RawPagingJson use.
        /// </summary>
        public override int GetHashCode()
        {
            // The multiply-and-add steps overflow int routinely. unchecked makes them wrap around
            // instead of throwing OverflowException when the project is built with overflow
            // checking turned on.
            unchecked
            {
                // Seeding with base.GetHashCode() carries in whatever state the base record
                // hashes, so instances that differ only in base data usually land on different
                // values.
                var hashCode = base.GetHashCode();

                // Each step computes hash * -1521134295 + propertyHash, and the default comparer
                // returns 0 for a null property. Worked case: with a base hash of 0 and every
                // property null, each step is 0 * -1521134295 + 0, so the method returns 0. With a
                // base hash of 1 and Error null, this first step yields -1521134295.
                hashCode = hashCode * -1521134295 + EqualityComparer<PagingItemJson<ErrorJson>>.Default.GetHashCode(Error);

                hashCode = hashCode * -1521134295 + EqualityComparer<PagingItemJson<CalendarJson>>.Default.GetHashCode(Calendar);

                hashCode = hashCode * -1521134295 + EqualityComparer<PagingItemJson<CalendarAppointmentJson>>.Default.GetHashCode(CalendarAppointment);

                hashCode = hashCode * -1521134295 + EqualityComparer<PagingItemJson<CalendarAppointmentAttendeeJson>>.Default.GetHashCode(CalendarAppointmentAttendee);

                hashCode = hashCode * -1521134295 + EqualityComparer<PagingItemJson<ContactJson>>.Default.GetHashCode(Contact);

                hashCode = hashCode * -1521134295 + EqualityComparer<PagingItemJson<ContactNoteJson>>.Default.GetHashCode(ContactNote);

                hashCode = hashCode * -1521134295 + EqualityComparer<PagingItemJson<ContactNotificationMethodJson>>.Default.GetHashCode(ContactNotificationMethod);

                hashCode = hashCode * -1521134295 + EqualityComparer<PagingItemJson<ContactRelatedContactJson>>.Default.GetHashCode(ContactRelatedContact);

                hashCode = hashCode * -1521134295 + EqualityComparer<PagingItemJson<DocumentContentJson>>.Default.GetHashCode(DocumentContent);

                hashCode = hashCode * -1521134295 + EqualityComparer<PagingItemJson<ContactDocumentFileJson>>.Default.GetHashCode(ContactDocumentFile);

                hashCode = hashCode * -1521134295 + EqualityComparer<PagingItemJson<ContactDocumentFolderJson>>.Default.GetHashCode(ContactDocumentFolder);

                hashCode = hashCode * -1521134295 + EqualityComparer<PagingItemJson<MatterDocumentFileJson>>.Default.GetHashCode(MatterDocumentFile);

                hashCode = hashCode * -1521134295 + EqualityComparer<PagingItemJson<MatterDocumentFolderJson>>.Default.GetHashCode(MatterDocumentFolder);

                hashCode = hashCode * -1521134295 + EqualityComparer<PagingItemJson<EmailJson>>.Default.GetHashCode(Email);

                hashCode = hashCode * -1521134295 + EqualityComparer<PagingItemJson<EmailAssociationJson>>.Default.GetHashCode(EmailAssociation);

                hashCode = hashCode * -1521134295 + EqualityComparer<PagingItemJson<EmailAttachmentJson>>.Default.GetHashCode(EmailAttachment);

                hashCode = hashCode * -1521134295 + EqualityComparer<PagingItemJson<ExpenseActivityJson>>.Default.GetHashCode(ExpenseActivity);

                hashCode = hashCode * -1521134295 + EqualityComparer<PagingItemJson<InvoiceJson>>.Default.GetHashCode(Invoice);

                hashCode = hashCode * -1521134295 + EqualityComparer<PagingItemJson<MatterJson>>.Default.GetHashCode(Matter);

                // Matter and Matter_Create share the type PagingItemJson<MatterJson> but sit at
                // different positions in the chain. Swapping their values between two instances
                // therefore generally changes the hash, even though the same two values are
                // present.
                hashCode = hashCode * -1521134295 + EqualityComparer<PagingItemJson<MatterJson>>.Default.GetHashCode(Matter_Create);

                hashCode = hashCode * -1521134295 + EqualityComparer<PagingItemJson<MatterNoteJson>>.Default.GetHashCode(MatterNote);

                hashCode = hashCode * -1521134295 + EqualityComparer<PagingItemJson<MatterCustomObjectDefinitionJson>>.Default.GetHashCode(MatterCustomObjectDefinition);

                hashCode = hashCode * -1521134295 + EqualityComparer<PagingItemJson<MatterCustomFieldDefinitionJson>>.Default.GetHashCode(MatterCustomFieldDefinition);

                hashCode = hashCode * -1521134295 + EqualityComparer<PagingItemJson<MatterCustomFieldPresetJson>>.Default.GetHashCode(MatterCustomFieldPreset);

                hashCode = hashCode * -1521134295 + EqualityComparer<PagingItemJson<MatterCustomObjectInstanceJson>>.Default.GetHashCode(MatterCustomObjectInstance);

                hashCode = hashCode * -1521134295 + EqualityComparer<PagingItemJson<MatterCustomFieldInstanceJson>>.Default.GetHashCode(MatterCustomFieldInstance);

                hashCode = hashCode * -1521134295 + EqualityComparer<PagingItemJson<MatterStageJson>>.Default.GetHashCode(MatterStage);

                hashCode = hashCode * -1521134295 + EqualityComparer<PagingItemJson<PracticeAreaJson>>.Default.GetHashCode(PracticeArea);

                hashCode = hashCode * -1521134295 + EqualityComparer<PagingItemJson<RateJson>>.Default.GetHashCode(Rate);

                hashCode = hashCode * -1521134295 + EqualityComparer<PagingItemJson<RelationshipJson>>.Default.GetHashCode(Relationship);

                hashCode = hashCode * -1521134295 + EqualityComparer<PagingItemJson<RelationshipTypeJson>>.Default.GetHashCode(RelationshipType);

                hashCode = hashCode * -1521134295 + EqualityComparer<PagingItemJson<RelationshipTypeCustomFieldDefinitionJson>>.Default.GetHashCode(RelationshipTypeCustomFieldDefinition);

                hashCode = hashCode * -1521134295 + EqualityComparer<PagingItemJson<RelationshipTypeCustomFieldPresetJson>>.Default.GetHashCode(RelationshipTypeCustomFieldPreset);

                hashCode = hashCode * -1521134295 + EqualityComparer<PagingItemJson<RelationshipTypeCustomFieldInstanceJson>>.Default.GetHashCode(RelationshipTypeCustomFieldInstance);

                hashCode = hashCode * -1521134295 + EqualityComparer<PagingItemJson<RoleJson>>.Default.GetHashCode(Roles);

                hashCode = hashCode * -1521134295 + EqualityComparer<PagingItemJson<SettingJson>>.Default.GetHashCode(Setting);

                hashCode = hashCode * -1521134295 + EqualityComparer<PagingItemJson<TaskEntryJson>>.Default.GetHashCode(TaskEntry);

                hashCode = hashCode * -1521134295 + EqualityComparer<PagingItemJson<TextMessageJson>>.Default.GetHashCode(TextMessage);

                hashCode = hashCode * -1521134295 + EqualityComparer<PagingItemJson<TimeActivityJson>>.Default.GetHashCode(TimeActivity);

                hashCode = hashCode * -1521134295 + EqualityComparer<PagingItemJson<UnitJson>>.Default.GetHashCode(Unit);

                hashCode = hashCode * -1521134295 + EqualityComparer<PagingItemJson<UserJson>>.Default.GetHashCode(User);

                // A property compared in Equals but left out here would still keep equal records
                // hashing alike, only with more collisions. A property hashed here but not
                // compared in Equals would break that rule.
                return hashCode;
            }
        }
    }
}
