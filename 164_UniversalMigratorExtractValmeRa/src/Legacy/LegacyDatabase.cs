namespace UniversalMigrator.Extract.ValmeRa.Legacy;

/// <summary>
/// The legacy database: the readers of its record types, which agents and caches reach through
/// ListAsync of that type.
/// </summary>
internal class LegacyDatabase : LegacyDatabaseBase
{
	protected override LegacyDatabaseInvokers GetSources() => new()
	{
		{ ClientMatter.ListAsync },
		{ CommonNote.ListAsync },
		{ CommonTemplate.ListAsync },
		{ Contact.ListAsync },
		{ ContactCategoryMajorClient.ListAsync },
		{ ContactCategory_Role.ListAsync },
		{ ContactCategory_Type.ListAsync },
		{ CustomFieldDefinition.ListAsync },
		{ CustomFieldValue.ListAsync },
		{ EntityParticipatingEntity.ListAsync },
		{ ExpenseEntry.ListAsync },
		{ GLMaster.ListAsync },
		{ Invoice.ListAsync },
		{ PaymentType.ListAsync },
		{ PracticeArea.ListAsync },
		{ TaskAndCalendarEntry.ListAsync },
		{ TaskAndCalendarEntryTemplate.ListAsync },
		{ TaxRegionPreset.ListAsync },
		{ TimeEntry.ListAsync },
		{ TimeKeeper.ListAsync },
		{ TrustTransaction1.ListAsync },
		{ TrustTransaction2.ListAsync },
		{ TrustTransaction3.ListAsync },
		{ User.ListAsync },
		{ Vendor.ListAsync },
	};
}
