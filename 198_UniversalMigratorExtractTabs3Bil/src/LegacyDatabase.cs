/*
 * Tells the base database class which loader to use for each legacy record type.
 * Agent.GetItemsAsync's ListAsync<TData> calls are served from these sources. Billed and unbilled
 * entries for both expenses and time are separate types with their own loaders. Tags, templates,
 * contacts, employees, ledgers, matters, notes, offices, practice areas and users are the other
 * sources.
 */
namespace UniversalMigrator.Extract.Tabs3Billing;

internal class LegacyDatabase : System.Threading.Tasks.LegacyDatabaseBase
{
    protected override System.Threading.Tasks.LegacyDatabaseInvokers GetSources()
    {
        var innerInvoker = new System.Threading.Tasks.LegacyDatabaseInvokers();
        innerInvoker.Add(Legacy.ActivityExpense_Billed.ListAsync);
        innerInvoker.Add(Legacy.ActivityExpense_Unbilled.ListAsync);
        innerInvoker.Add(Legacy.ActivityTag.ListAsync);
        innerInvoker.Add(Legacy.ActivityTime_Billed.ListAsync);
        innerInvoker.Add(Legacy.ActivityTime_Unbilled.ListAsync);
        innerInvoker.Add(Legacy.ActivityTemplate.ListAsync);
        innerInvoker.Add(Legacy.Contact.ListAsync);
        innerInvoker.Add(Legacy.Employee.ListAsync);
        innerInvoker.Add(Legacy.Ledger.ListAsync);
        innerInvoker.Add(Legacy.Matter.ListAsync);
        innerInvoker.Add(Legacy.MatterNote.ListAsync);
        innerInvoker.Add(Legacy.Office.ListAsync);
        innerInvoker.Add(Legacy.PracticeArea.ListAsync);
        innerInvoker.Add(Legacy.User.ListAsync);

        return innerInvoker;
    }
}
