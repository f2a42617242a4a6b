/*
 * Supplies the Omega legacy database's record readers by overriding GetSources. Each braced entry
 * in the collection initializer calls Add on LegacyDatabaseInvokers with one record type's static
 * ListAsync method group. A record type can be read through this database only once its entry has
 * been added here.
 */
using UniversalMigrator.Extract.Omega.Legacy;

namespace UniversalMigrator.Extract.Omega;

/// <summary>
/// The Omega database: the readers of its record types, which agents and caches reach through
/// ListAsync of that type.
/// </summary>
internal class LegacyDatabase : LegacyDatabaseBase
{
    /// <summary>
    /// Because the body is an expression-bodied new(), every call builds a fresh invokers
    /// collection rather than returning a shared one. Each entry passes a single argument, so every
    /// listed ListAsync must fit an Add overload of LegacyDatabaseInvokers.
    /// </summary>
    protected override LegacyDatabaseInvokers GetSources() => new()
    {
        { ArCost.ListAsync },
        { ArFee.ListAsync },
        { ArInterest.ListAsync },
        { Attorney.ListAsync },
        { BankAccount.ListAsync },
        { CalendarEntry.ListAsync },
        { CalendarEntryCategory.ListAsync },
        { Contact.ListAsync },
        { ContactAddressEmail.ListAsync },
        { ContactAddressPhone.ListAsync },
        { ContactAddressPhoneType.ListAsync },
        { ContactAddressPostal.ListAsync },
        { ContactCategory.ListAsync },
        { ContactClient.ListAsync },
        { GLChartOfAccount.ListAsync },
        { GLTransaction.ListAsync },
        { ExpenseActivity.ListAsync },
        { ExpenseActivityTemplate.ListAsync },
        { Invoice.ListAsync },
        { InvoiceRelatedExpenseActivity.ListAsync },
        { InvoiceRelatedTimeActivity.ListAsync },
        { Matter.ListAsync },
        { MatterLocation.ListAsync },
        { MatterLocationBoxNumber.ListAsync },
        { MatterLocationHistory.ListAsync },
        { MatterLookup.ListAsync },
        { MatterNote.ListAsync },
        { MatterParticipatingContact.ListAsync },
        { MatterRelationshipType.ListAsync },
        { PracticeArea.ListAsync },
        { TagActivityCode.ListAsync },
        { TagTaskCode.ListAsync },
        { TaskEntry.ListAsync },
        { Tasks.ListAsync },
        { TasksPriorityOptions.ListAsync },
        { TimeActivity.ListAsync },
        { TimeActivityTemplate.ListAsync },
        { TrustTransaction.ListAsync },
        { User.ListAsync },
    };
}
