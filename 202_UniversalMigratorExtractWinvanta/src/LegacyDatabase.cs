/*
 * Supplies the extractor's legacy data by registering, for each Legacy record type, that type's
 * own ListAsync method as its source. Agent.GetItemsAsync asks LegacyDb.ListAsync<TData> for rows
 * by type, so these registrations are what it draws on.
 */
namespace UniversalMigrator.Extract.Winvantage;

internal class LegacyDatabase : LegacyDatabaseBase
{
    /// <summary>
    /// Builds a new set of eighteen registrations on each call. Each Add keys its method under the
    /// type argument it is given, so that argument and the method's record type are written as the
    /// same Legacy class.
    /// </summary>
    protected override LegacyDatabaseInvokers GetSources()
    {
        var sources = new LegacyDatabaseInvokers();

        sources.Add<Legacy.ActivityTime>(Legacy.ActivityTime.ListAsync);
        sources.Add<Legacy.ActivityTimeTemplate>(Legacy.ActivityTimeTemplate.ListAsync);
        sources.Add<Legacy.CalendarEntry>(Legacy.CalendarEntry.ListAsync);
        sources.Add<Legacy.CalendarEntryCategory>(Legacy.CalendarEntryCategory.ListAsync);
        sources.Add<Legacy.Contact>(Legacy.Contact.ListAsync);
        sources.Add<Legacy.ContactCategory>(Legacy.ContactCategory.ListAsync);
        sources.Add<Legacy.ContactIdLookUp>(Legacy.ContactIdLookUp.ListAsync);
        sources.Add<Legacy.GlBankAccount>(Legacy.GlBankAccount.ListAsync);
        sources.Add<Legacy.GLCategory>(Legacy.GLCategory.ListAsync);
        sources.Add<Legacy.Invoice>(Legacy.Invoice.ListAsync);
        sources.Add<Legacy.Matter>(Legacy.Matter.ListAsync);
        sources.Add<Legacy.MatterClaimNumber>(Legacy.MatterClaimNumber.ListAsync);
        sources.Add<Legacy.MatterStage>(Legacy.MatterStage.ListAsync);
        sources.Add<Legacy.PhysicalDocument>(Legacy.PhysicalDocument.ListAsync);
        sources.Add<Legacy.PracticeArea>(Legacy.PracticeArea.ListAsync);
        sources.Add<Legacy.RateClass>(Legacy.RateClass.ListAsync);
        sources.Add<Legacy.Staff>(Legacy.Staff.ListAsync);
        sources.Add<Legacy.User>(Legacy.User.ListAsync);

        return sources;
    }
}
