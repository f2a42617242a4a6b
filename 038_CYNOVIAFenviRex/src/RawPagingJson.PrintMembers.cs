/*
 * Builds the text form of RawPagingJson in the shape the language uses for records: the type name,
 * then each member as Name = value inside braces. ToString supplies the name and the braces and
 * hands the builder to PrintMembers. PrintMembers first lets the base record write its members,
 * then appends the 41 properties in the order Equals and GetHashCode use.
 */
using System.Text;

namespace CYNOVIA.FenviRex
{
    public partial record RawPagingJson
    {
        /// <summary>
        /// Replacing the generated ToString keeps the usual record format, but writes the type name
        /// as the fixed text RawPagingJson rather than reading it from the runtime type.
        /// </summary>
        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.Append(nameof(RawPagingJson));

            // The doubled braces in the interpolated strings are escapes. This line appends a
            // space, an opening brace and a space, and the later line appends a single closing
            // brace.
            builder.Append($" {{ ");
            // The extra space is added only when PrintMembers reports it wrote something, and this
            // override always returns true. With nothing from the base and every property null,
            // the output is RawPagingJson { Error = , Calendar = , ... , User =  } with two spaces
            // before the closing brace.
            if (PrintMembers(builder))
            {
                builder.Append($" ");
            }
            builder.Append($"}}");

            return builder.ToString();
        }
        /// <summary>
        /// The bool result tells the caller whether any members were written. A derived record that
        /// calls this through base.PrintMembers uses it to decide whether to add its own separator.
        /// </summary>
        protected override bool PrintMembers(StringBuilder builder)
        {
            // The comma is needed only when the base wrote members; otherwise Error would start
            // the list after a stray separator. Every later property carries its own leading
            // comma.
            if (base.PrintMembers(builder))
            {
                builder.Append($", ");
            }

            builder.Append($"{nameof(Error)} = ");
            // StringBuilder.Append(object) writes the value's ToString() and appends nothing for
            // null. An unset collection therefore shows as Error = followed directly by the next
            // separator.
            builder.Append(Error);

            builder.Append($", {nameof(Calendar)} = ");
            builder.Append(Calendar);

            builder.Append($", {nameof(CalendarAppointment)} = ");
            builder.Append(CalendarAppointment);

            builder.Append($", {nameof(CalendarAppointmentAttendee)} = ");
            builder.Append(CalendarAppointmentAttendee);

            builder.Append($", {nameof(Contact)} = ");
            builder.Append(Contact);

            builder.Append($", {nameof(ContactNote)} = ");
            builder.Append(ContactNote);

            builder.Append($", {nameof(ContactNotificationMethod)} = ");
            builder.Append(ContactNotificationMethod);

            builder.Append($", {nameof(ContactRelatedContact)} = ");
            builder.Append(ContactRelatedContact);

            builder.Append($", {nameof(DocumentContent)} = ");
            builder.Append(DocumentContent);

            builder.Append($", {nameof(ContactDocumentFile)} = ");
            builder.Append(ContactDocumentFile);

            builder.Append($", {nameof(ContactDocumentFolder)} = ");
            builder.Append(ContactDocumentFolder);

            builder.Append($", {nameof(MatterDocumentFile)} = ");
            builder.Append(MatterDocumentFile);

            builder.Append($", {nameof(MatterDocumentFolder)} = ");
            builder.Append(MatterDocumentFolder);

            builder.Append($", {nameof(Email)} = ");
            builder.Append(Email);

            builder.Append($", {nameof(EmailAssociation)} = ");
            builder.Append(EmailAssociation);

            builder.Append($", {nameof(EmailAttachment)} = ");
            builder.Append(EmailAttachment);

            builder.Append($", {nameof(ExpenseActivity)} = ");
            builder.Append(ExpenseActivity);

            builder.Append($", {nameof(Invoice)} = ");
            builder.Append(Invoice);

            builder.Append($", {nameof(Matter)} = ");
            builder.Append(Matter);

            builder.Append($", {nameof(Matter_Create)} = ");
            builder.Append(Matter_Create);

            builder.Append($", {nameof(MatterNote)} = ");
            builder.Append(MatterNote);

            builder.Append($", {nameof(MatterCustomObjectDefinition)} = ");
            builder.Append(MatterCustomObjectDefinition);

            builder.Append($", {nameof(MatterCustomFieldDefinition)} = ");
            builder.Append(MatterCustomFieldDefinition);

            builder.Append($", {nameof(MatterCustomFieldPreset)} = ");
            builder.Append(MatterCustomFieldPreset);

            builder.Append($", {nameof(MatterCustomObjectInstance)} = ");
            builder.Append(MatterCustomObjectInstance);

            builder.Append($", {nameof(MatterCustomFieldInstance)} = ");
            builder.Append(MatterCustomFieldInstance);

            builder.Append($", {nameof(MatterStage)} = ");
            builder.Append(MatterStage);

            builder.Append($", {nameof(PracticeArea)} = ");
            builder.Append(PracticeArea);

            builder.Append($", {nameof(Rate)} = ");
            builder.Append(Rate);

            builder.Append($", {nameof(Relationship)} = ");
            builder.Append(Relationship);
            
            builder.Append($", {nameof(RelationshipType)} = ");
            builder.Append(RelationshipType);

            builder.Append($", {nameof(RelationshipTypeCustomFieldDefinition)} = ");
            builder.Append(RelationshipTypeCustomFieldDefinition);

            builder.Append($", {nameof(RelationshipTypeCustomFieldPreset)} = ");
            builder.Append(RelationshipTypeCustomFieldPreset);

            builder.Append($", {nameof(RelationshipTypeCustomFieldInstance)} = ");
            builder.Append(RelationshipTypeCustomFieldInstance);

            builder.Append($", {nameof(Roles)} = ");
            builder.Append(Roles);

            builder.Append($", {nameof(Setting)} = ");
            builder.Append(Setting);

            builder.Append($", {nameof(TaskEntry)} = ");
            builder.Append(TaskEntry);
            
            builder.Append($", {nameof(TextMessage)} = ");
            builder.Append(TextMessage);

            builder.Append($", {nameof(TimeActivity)} = ");
            builder.Append(TimeActivity);

            builder.Append($", {nameof(Unit)} = ");
            builder.Append(Unit);

            builder.Append($", {nameof(User)} = ");
            builder.Append(User);

            // Always true, because the 41 properties are written whatever the base returned.
            return true;
        }
    }
}
