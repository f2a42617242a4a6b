namespace UniversalMigrator.Extract.LawBase.Legacy;

/// <summary>
/// The LawBase database: the readers of the record types that the agents and caches list.
/// </summary>
internal class LegacyDatabase : LegacyDatabaseBase
{
	protected override LegacyDatabaseInvokers GetSources() => new()
	{
		{ Calendar_CalendarEntry.ListAsync },
		{ CaseDetails_MatterData.ListAsync },
		{ CaseFileToPracticeArea_PracticeArea.ListAsync },
		{ ClientContact_Contact.ListAsync },
		{ Contact0_Contact.ListAsync },
		{ Contact6_Contact.ListAsync },
		{ FeesCosts_Activity.ListAsync },
		{ Invoices_Invoice.ListAsync },
		{ Notes_MatterNote.ListAsync },
		{ Page0_Matter.ListAsync },
		{ Page1_MatterData.ListAsync },
		{ Page8_Contact.ListAsync },
		{ TicklerNames_CalendarEntryParticipant.ListAsync },
		{ TypeLaw_PracticeArea.ListAsync },
		{ UserName.ListAsync },
		{ UserProfile_User.ListAsync },
	};
}
