/*
 * Registers the legacy BillQuick sources for extraction. GetSources overrides the base class hook
 * and returns one ListAsync method group per legacy entity type, 26 in all, resolved through the
 * Legacy namespace import.
 */
namespace UniversalMigrator.Extract.BillQuick
{
    using Legacy;

    class LegacyDatabase : LegacyDatabaseBase
    {
        protected override LegacyDatabaseInvokers GetSources()
        {
            // The target-typed new() builds a LegacyDatabaseInvokers through a collection
            // initializer, so each braced entry calls its Add with one ListAsync delegate. A new
            // legacy table is registered by adding its type's ListAsync here.
            return new()
            {
                { ChartOfAccount.ListAsync },
                { ChartOfAccountCategory.ListAsync },
                { Client.ListAsync },
                { ClientContact.ListAsync },
                { Office.ListAsync },
                { ContactCategory.ListAsync },
                { ContactCategoryDetail.ListAsync },
                { Currency.ListAsync },
                { CustomFieldDefinition.ListAsync },
                { CustomPresetBillingType.ListAsync },
                { CustomPresetInvoiceType.ListAsync },
                { CustomPresetStatementType.ListAsync },
                { ExpenseEntry.ListAsync },
                { ExpenseEntryTemplate.ListAsync },
                { FeeSchedule.ListAsync },
                { FeeScheduleDetail.ListAsync },
                { MatterCategory.ListAsync },
                { MatterCategoryDetail.ListAsync },
                { Matter.ListAsync },
                { Terms.ListAsync },
                { TimeEntry.ListAsync },
                { TimeEntryTemplate.ListAsync },
                { Transaction.ListAsync },
                { UserCategory.ListAsync },
                { UserCategoryDetail.ListAsync },
                { User.ListAsync }
            };
        }
    }
}
