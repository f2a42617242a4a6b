/*
 * Registers the readers the extraction pulls legacy records from. The database class gives its
 * base a set of ListAsync methods from the imported Legacy namespace, one for each legacy record
 * type. The base type consumes this set, and nothing in this file calls the readers itself.
 */
using UniversalMigrator.Extract.Alvonix.Legacy;

namespace UniversalMigrator.Extract.Alvonix
{
    /// <summary>
    /// It has no state of its own, so its only behavior beyond LegacyDatabaseBase is the source
    /// list that GetSources returns.
    /// </summary>
    internal class LegacyDatabase : LegacyDatabaseBase
    {
        /// <summary>
        /// Each entry is a method group, so the collection initializer converts it to a delegate
        /// and passes it to the invokers' Add method without running the query. A read happens only
        /// when the receiver invokes the delegate. The expression body builds a new invokers object
        /// on every call. To cover a new legacy type, add its ListAsync here. Picklist-option types
        /// such as ContactGenderPicklistOption go in the same list as the entity readers.
        /// </summary>
        protected override LegacyDatabaseInvokers GetSources()
            => new LegacyDatabaseInvokers
            {
                { CalendarEntry.ListAsync },
                { CalendarEntryContact.ListAsync },
                { CalendarEntryMatter.ListAsync },
                { Contact.ListAsync },
                { ContactAddress.ListAsync },
                { ContactNote.ListAsync },
                { ContactRelationship.ListAsync },
                { ContactRelationshipType.ListAsync },
                { ContactCustomFieldDefinition.ListAsync },
                { ContactCustomFieldValue.ListAsync },
                { DocumentFile_ForContactProfilePicture.ListAsync },
                { DocumentFile_ForContact.ListAsync },
                { DocumentFile_ForContactCustomDocument.ListAsync },
                { DocumentFile_ForContactPassport.ListAsync },
                { DocumentFile_ForContactVisa.ListAsync },
                { DocumentFile_ForMatter.ListAsync },
                { DocumentFile_ForMatterUscisReceipts.ListAsync },
                { DocumentFile_ForOrganizationDocument.ListAsync },
                { DocumentFolder_ForContact.ListAsync },
                { DocumentFolder_ForMatter.ListAsync },
                { Login.ListAsync },
                { Matter.ListAsync },
                { MatterClient.ListAsync },
                { MatterCustomFieldDefinition.ListAsync },
                { MatterCustomFieldValue.ListAsync },
                { MatterFilingTypes.ListAsync },
                { MatterNote.ListAsync },
                { MatterParticipant.ListAsync },
                { MatterUser.ListAsync },
                { OfficeLawFIrm.ListAsync },
                { OfficeDocument.ListAsync },
                { PracticeArea.ListAsync },
                { TaskAssignee_ForContactTaskEntry.ListAsync },
                { TaskAssignee_ForMatterTaskEntry.ListAsync },
                { TaskEntry_ForContact.ListAsync },
                { TaskEntry_ForMatter.ListAsync },
                { User.ListAsync },
                { CalendarItemTypePicklistOption.ListAsync },
                { ContactAddressTypePicklistOption.ListAsync },
                { ContactAddressUnitTypePicklistOption.ListAsync },
                { ContactEthnicityPicklistOption.ListAsync },
                { ContactEyeColorPicklistOption.ListAsync },
                { ContactGenderPicklistOption.ListAsync },
                { ContactHairColorPicklistOption.ListAsync },
                { ContactRacePicklistOption.ListAsync },
                { ContactRolePicklistOption.ListAsync },
                { ContactTypePicklistOption.ListAsync },
                { CustomFieldTypePicklistOption.ListAsync },
                { MatterStagePicklistOption.ListAsync },
                { UserTypePicklistOption.ListAsync },
            };
    }
}
