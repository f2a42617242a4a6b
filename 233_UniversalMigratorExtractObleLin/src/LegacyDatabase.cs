/*
 * Gives the ObleLin legacy database its sources. GetSources returns a LegacyDatabaseInvokers
 * filled by a collection initializer, and each braced entry hands one record type's static
 * ListAsync method group to the collection's Add. Thirty-three record types are listed, from User
 * through GLTransaction.
 */
using UniversalMigrator.Extract.ObleLin.Legacy;

namespace UniversalMigrator.Extract.ObleLin;

/// <summary>
/// A record type left out of GetSources gets no loader from this class; adding one takes only a new
/// entry whose ListAsync fits the collection's Add.
/// </summary>
internal class LegacyDatabase : LegacyDatabaseBase
{
	/// <summary>
	/// Registers the list loaders for each legacy record type this database reads.
	/// </summary>
	protected override LegacyDatabaseInvokers GetSources() => new()
	{
		{ User.ListAsync },
		{ UserLogin.ListAsync },
		{ UserCategory.ListAsync },
		{ Office.ListAsync },
		{ PracticeArea.ListAsync },
		{ KeyField.ListAsync },
		{ Address.ListAsync },
		{ Contact.ListAsync },
		{ Vendor.ListAsync },
		{ State.ListAsync },
		{ CustomFieldDefinition.ListAsync },
		{ CustomFieldValue.ListAsync },
		{ CustomPresetBillingCycle.ListAsync },
		{ CustomPresetCurrency.ListAsync },
		{ CustomPresetDepartment.ListAsync },
		{ CustomPresetTaxReturnType.ListAsync },
		{ CustomPresetVendorType.ListAsync },
		{ RateClass.ListAsync },
		{ RateClassCategory.ListAsync },
		{ ActivityTagCategory.ListAsync },
		{ ActivityTagTaskCode.ListAsync },
		{ ActivityTagActivityCode.ListAsync },
		{ ActivityTemplate.ListAsync },
		{ TypeOfExpense.ListAsync },
		{ Transaction.ListAsync },
		{ TransactionSession.ListAsync },
		{ Invoice.ListAsync },
		{ ArPayment.ListAsync },
		{ APInvoice.ListAsync },
		{ BankAccount.ListAsync },
		{ ChartOfAccount.ListAsync },
		{ ChartOfAccountCategory.ListAsync },
		{ GLTransaction.ListAsync },
	};
}
