/*
 * Registers each record type's list method with the base legacy database, so a record type joins
 * the extract only once its ListAsync has an entry here. The sources are handed over as one
 * invoker collection.
 */
namespace UniversalMigrator.Extract.PerfectLaw.Legacy;

/// <summary>
/// Source database for the extract: one list call per record type, which the agents and caches
/// read through ListAsync.
/// </summary>
internal class LegacyDatabase : LegacyDatabaseBase
{
	/// <summary>
	/// Each call builds and returns a new collection; a record type missing from the Add calls
	/// below gets no source from this override.
	/// </summary>
	protected override LegacyDatabaseInvokers GetSources()
	{
		// Local collection, owned by this call until it is returned.
		LegacyDatabaseInvokers x = new LegacyDatabaseInvokers();

		// Add receives method groups, not results: each ListAsync is passed uninvoked as a
		// delegate, so no query runs while this collection is filled.
		x.Add(ActivityTagActivityCode.ListAsync);
		x.Add(ActivityTagTaskCode.ListAsync);
		x.Add(Attorney.ListAsync);
		x.Add(AttorneyType.ListAsync);
		x.Add(BilledExpenseActivity.ListAsync);
		x.Add(BilledTimeActivity.ListAsync);
		x.Add(CalendarEntry.ListAsync);
		// Archived and prospective rows are separate record types with their own list methods, so
		// each needs its own Add beside its counterpart.
		x.Add(CalendarEntryArchived.ListAsync);
		x.Add(CalendarEntryRelatedUser.ListAsync);
		x.Add(CalendarEntryRelatedUserArchived.ListAsync);
		x.Add(ClientContact.ListAsync);
		x.Add(ClientContactAddress.ListAsync);
		x.Add(ColumnDefinition.ListAsync);
		x.Add(DocumentCategory.ListAsync);
		x.Add(DocumentFileVersion.ListAsync);
		x.Add(DocumentFolder.ListAsync);
		x.Add(DocumentFolderPack.ListAsync);
		x.Add(DocumentLink.ListAsync);
		x.Add(ExpenseActivityTemplate.ListAsync);
		x.Add(Invoice.ListAsync);
		x.Add(InvoiceBalance.ListAsync);
		x.Add(Location.ListAsync);
		x.Add(Matter.ListAsync);
		x.Add(MatterNote.ListAsync);
		x.Add(MatterParticipatingUser.ListAsync);
		x.Add(MatterParticipatingMatter.ListAsync);
		x.Add(MatterParticipatingMatterRole.ListAsync);
		x.Add(MatterParticipatingRelatedPartyContact.ListAsync);
		x.Add(Office.ListAsync);
		x.Add(PracticeArea.ListAsync);
		x.Add(RateClass.ListAsync);
		x.Add(RateClassUser.ListAsync);
		x.Add(RelatedPartyContact.ListAsync);
		x.Add(RelatedPartyRole.ListAsync);
		x.Add(UnbilledExpenseActivity.ListAsync);
		x.Add(UnbilledExpenseActivityProspective.ListAsync);
		x.Add(UnbilledTimeActivity.ListAsync);
		x.Add(UnbilledTimeActivityProspective.ListAsync);
		x.Add(VendorContact.ListAsync);
		x.Add(VendorContactAddress.ListAsync);

		return x;
	}
}
