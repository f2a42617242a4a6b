/*
 * Hands the base database its record readers through GetSources. The braced entries form a
 * collection initializer, so each one becomes an Add call on LegacyDatabaseInvokers. Two-item
 * entries pass the injected detector with a list method; one-item entries pass the list method
 * alone.
 */
namespace UniversalMigrator.Extract.TorviLia.Legacy;

/// <summary>
/// The TorviLia database: one reader per record type that the agents and caches list. The readers
/// whose queries name their tables take the schema that the detector finds.
/// </summary>
internal class LegacyDatabase : LegacyDatabaseBase
{
	/// <summary>
	/// Required and init-only, so it must be set when the database is created and cannot change
	/// afterwards; every two-item entry shares this one detector.
	/// </summary>
	public required TorviLiaSchemaDetector SchemaDetector { protected get; init; }

	/// <summary>
	/// Each entry must match an Add overload, so a reader moves between the groups only if its list
	/// method fits the other form; each group is kept in alphabetical order.
	/// </summary>
	protected override LegacyDatabaseInvokers GetSources() => new()
	{
		{ SchemaDetector, ActivityExpense.ListAsync },
		{ SchemaDetector, ActivityExpenseDescription.ListAsync },
		{ SchemaDetector, ActivityExpenseTemplate.ListAsync },
		{ SchemaDetector, ActivityTime.ListAsync },
		{ SchemaDetector, ActivityTimeDescription.ListAsync },
		{ SchemaDetector, BankAccount.ListAsync },
		{ SchemaDetector, ContactClientPostal.ListAsync },
		{ SchemaDetector, ContactClientPostalMailingList.ListAsync },
		{ SchemaDetector, ContactVendor.ListAsync },
		{ SchemaDetector, CustomFieldDefinition.ListAsync },
		{ SchemaDetector, CustomFieldDefinitionAssignment.ListAsync },
		{ SchemaDetector, CustomFieldGroup.ListAsync },
		{ SchemaDetector, InvoiceDetail.ListAsync },
		{ SchemaDetector, Matter.ListAsync },
		{ SchemaDetector, MatterCustomFieldTextValue.ListAsync },
		{ SchemaDetector, MatterCustomFieldValue.ListAsync },
		{ SchemaDetector, MatterCustomPreset.ListAsync },
		{ SchemaDetector, MatterNote.ListAsync },
		{ SchemaDetector, OfficesPreset.ListAsync },
		{ SchemaDetector, RateClass.ListAsync },
		{ SchemaDetector, StandardOptionDefinition.ListAsync },
		{ SchemaDetector, TextSnippet.ListAsync },
		{ SchemaDetector, TrustTransaction.ListAsync },
		{ SchemaDetector, TrustTransactionActivity.ListAsync },
		{ CalendarEntry.ListAsync },
		{ ChartOfAccount.ListAsync },
		{ ContactClient.ListAsync },
		{ CustomFieldType.ListAsync },
		{ CustomOptionDefinition.ListAsync },
		{ Email_Address.ListAsync },
		{ Invoice.ListAsync },
		{ User.ListAsync },
		{ Username.ListAsync },
	};
}
