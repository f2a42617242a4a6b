/*
 * Gathers the record sources that LegacyDatabaseBase works from. GetSources creates one invoker
 * collection, registers the static ListAsync method of each legacy record type in it (thirty-six
 * in all) and returns it. Each ListAsync is passed as a method group, so no query runs while the
 * collection is built; the base class decides when each source is invoked.
 */
namespace UniversalMigrator.Extract.PeldaRix.Legacy;

/// <summary>
/// Source database for the extract: one list call per record type, which the agents and caches
/// read through ListAsync.
/// </summary>
internal class LegacyDatabase : LegacyDatabaseBase
{
	/// <summary>
	/// Builds a new collection on every call, so no registrations are shared between calls.
	/// </summary>
	protected override LegacyDatabaseInvokers GetSources()
	{
		LegacyDatabaseInvokers x = new LegacyDatabaseInvokers();

		// Entries follow the alphabetical order of the record type names, so a new record type
		// goes in at its place in the list.
		x.Add(ActivityCategory.ListAsync);
		x.Add(CalendarEntry.ListAsync);
		x.Add(CalendarEntryParticipant.ListAsync);
		x.Add(Communication.ListAsync);
		x.Add(CompanyContact.ListAsync);
		x.Add(DemandOffersObject.ListAsync);
		x.Add(Department.ListAsync);
		x.Add(DocumentFile.ListAsync);
		x.Add(DocumentFileVersion.ListAsync);
		x.Add(DocumentStore.ListAsync);
		x.Add(Email.ListAsync);
		x.Add(EmailRelatedMatter.ListAsync);
		x.Add(ExpenseActivity.ListAsync);
		x.Add(IncidentObject.ListAsync);
		x.Add(LegalEntityContact.ListAsync);
		x.Add(LiensLopsObject.ListAsync);
		x.Add(Matter.ListAsync);
		x.Add(MatterCategory.ListAsync);
		x.Add(MatterCustomFieldValue.ListAsync);
		x.Add(MatterCustomScreenDefinition.ListAsync);
		x.Add(MatterExtraField.ListAsync);
		x.Add(MatterNote.ListAsync);
		x.Add(MatterParticipant.ListAsync);
		x.Add(MatterPicklistValue.ListAsync);
		x.Add(Office.ListAsync);
		x.Add(Picklist.ListAsync);
		x.Add(PicklistItem1.ListAsync);
		x.Add(PicklistItem2.ListAsync);
		x.Add(PracticeArea.ListAsync);
		x.Add(Preference.ListAsync);
		x.Add(SettlementObject.ListAsync);
		x.Add(SpeicalDamagesObject.ListAsync);
		x.Add(TaskEntry.ListAsync);
		x.Add(TaskEntryAssignedToUser.ListAsync);
		x.Add(TimeActivity.ListAsync);
		x.Add(User.ListAsync);

		return x;
	}
}
