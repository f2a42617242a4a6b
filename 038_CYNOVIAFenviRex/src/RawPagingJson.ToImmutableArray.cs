/*
 * Finds the paging properties whose type matches a requested item type. The 41 properties are
 * gathered into a PagingItemJson array, filtered by runtime type to PagingItemJson<TJson> and
 * returned as an immutable array. FirstOrDefault takes the first of those.
 */
using System.Collections.Immutable;
using System.Linq;

namespace CYNOVIA.FenviRex
{
    public partial record RawPagingJson
    {
        /// <summary>
        /// For TJson = MatterJson both Matter and Matter_Create qualify. Matter is listed first, so
        /// it is returned when set, and Matter_Create only when Matter is null. With no match the
        /// result is default.
        /// </summary>
        public PagingItemJson<TJson>? FirstOrDefault<TJson>()
        {
            return ToImmutableArray<TJson>().FirstOrDefault();
        }

        public ImmutableArray<PagingItemJson<TJson>> ToImmutableArray<TJson>()
        {
            // OfType drops null properties as well as those of other types, so an instance with no
            // set properties yields an empty array. The array order decides which property wins
            // only where two properties share a type.
            return
            [
                .. new PagingItemJson[]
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
                    User
                }
                .OfType<PagingItemJson<TJson>>()
                .Select(x => x)
            ];
        }
    }
}
