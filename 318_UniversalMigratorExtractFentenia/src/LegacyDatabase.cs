/*
 * Registers one ListAsync reader per legacy record type and hands them to LegacyDatabaseBase as a
 * single invoker collection. That returned collection is all this subclass contributes. Reading,
 * ordering and use of the rows stay with the base class.
 */
using UniversalMigrator.Extract.Fentenia.Legacy;

namespace UniversalMigrator.Extract.Fentenia;

/// <summary>
/// Overrides only GetSources, so all other loading behaviour comes from LegacyDatabaseBase
/// unchanged.
/// </summary>
class LegacyDatabase : LegacyDatabaseBase
{
    /// <summary>
    /// Builds a new LegacyDatabaseInvokers on each call, with one entry per record type. A type
    /// left out of this list gets no reader from this override. Adding a table means writing its
    /// ListAsync and adding one line here.
    /// </summary>
    protected override LegacyDatabaseInvokers GetSources()
    {
        // Entries are method groups, not calls, so nothing is read when this list is built; the
        // base class decides when and in what order each reader runs.
        // The invokers are added one by one: a collection expression cannot turn a method group
        // into an invoker.
        return new()
        {
            { ActivityExpenseEntry.ListAsync },
            { ActivityTimeEntry.ListAsync },
            { BillingCategory.ListAsync },
            { BillingCategoryLexicon.ListAsync },
            { BillingCode.ListAsync },
            { BillingCodeLexicon.ListAsync },
            { Communication.ListAsync },
            { CommunicationRelatedDocument.ListAsync },
            { CommunicationParticipatingContact.ListAsync },
            { CommunicationRelatedMatter.ListAsync },
            { CommunicationTypeLexicon.ListAsync },
            { Contact.ListAsync },
            { ContactRelatedAssistant.ListAsync },
            { ContactRelatedColleague.ListAsync },
            { CustomFieldGroup.ListAsync },
            { CustomFieldGroupParticipatingCustomFieldDefinition.ListAsync },
            { CustomFieldGroupParentTable.ListAsync },
            { CustomFieldDefinition.ListAsync },
            { CustomFieldDefinitionLexicon.ListAsync },
            { CustomFieldPickItem.ListAsync },
            { CustomFieldPickItemLexicon.ListAsync },
            { CustomObjectInstance.ListAsync },
            { CustomFieldValue.ListAsync },
            { Document.ListAsync },
            { DocumentGroup.ListAsync },
            { DocumentGroupAssignment.ListAsync },
            { DocumentGroupLexicon.ListAsync },
            { DocumentVersion.ListAsync },
            { EventCategory.ListAsync },
            { EventCategoryLexicon.ListAsync },
            { EventEntry.ListAsync },
            { EventEntryParticipatingContact.ListAsync },
            { EventEntryRelatedMatter.ListAsync },
            { Firm.ListAsync },
            { Invoice.ListAsync },
            { Matter.ListAsync },
            { MatterDocument.ListAsync },
            { MatterParticipatingContact.ListAsync },
            { MatterParticipatingContactRoleLexicon.ListAsync },
            { MatterRelatedMatter.ListAsync },
            { NoteEntry.ListAsync },
            { NoteRelatedContact.ListAsync },
            { NoteRelatedDocument.ListAsync },
            { NoteRelatedMatter.ListAsync },
            { Phone.ListAsync },
            { PhoneLabel.ListAsync },
            { PhoneLabelLexicon.ListAsync },
            { PhoneType.ListAsync },
            { PhoneTypeLexicon.ListAsync },
            { PostalAddress.ListAsync },
            { PostalAddressLabelLexicon.ListAsync },
            { PracticeArea.ListAsync },
            { PracticeAreaLexicon.ListAsync },
            { Table.ListAsync },
            { TimeZoneEntry.ListAsync },
            { TimeZoneEntryLexicon.ListAsync },
            { User.ListAsync },
            { UtbmsActivity.ListAsync },
            { UtbmsActivityLexicon.ListAsync },
            { WebAddress.ListAsync },
            { WebAddressLabelLexicon.ListAsync },
        };
    }
}
