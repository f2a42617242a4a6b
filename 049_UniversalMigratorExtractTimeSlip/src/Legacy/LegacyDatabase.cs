namespace UniversalMigrator.Extract.TimeSlips.Legacy;

/// <summary>
/// The TimeSlips database: the readers of the record types that the agents and caches list.
/// </summary>
internal class LegacyDatabase : LegacyDatabaseBase
{
	protected override LegacyDatabaseInvokers GetSources() => new()
	{
		{ Activity.ListAsync },
		{ ActivityCustomFieldValues.ListAsync },
		{ ArTransaction.ListAsync },
		{ ClientMatter.ListAsync },
		{ Contact.ListAsync },
		{ ContactCategory.ListAsync },
		{ ContactCustomFieldValues.ListAsync },
		{ ContactRelatedClientMatter.ListAsync },
		{ CustomFieldDefinition.ListAsync },
		{ InvoiceByBillImage.ListAsync },
		{ InvoiceByInvoice.ListAsync },
		{ InvoiceImage.ListAsync },
		{ MatterTrustBalance.ListAsync },
		{ Name.ListAsync },
		{ RateRuleList.ListAsync },
		{ RateTable.ListAsync },
		{ TextSnippet.ListAsync },
		{ User.ListAsync },
		{ UserCustomFieldValues.ListAsync },
	};
}
