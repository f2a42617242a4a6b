/*
 * Gives the base database its sources: GetSources builds an invoker collection holding the list
 * method of every record type, from the chart of accounts to vendors. The override only registers
 * these methods and runs none of them.
 */
namespace UniversalMigrator.Extract.QuickbooksDb.Legacy;

/// <summary>
/// The accounting company database: one list call per record type, which the agents and caches
/// read through ListAsync.
/// </summary>
internal class LegacyDatabase : LegacyDatabaseBase
{
	protected override LegacyDatabaseInvokers GetSources()
	{
		// A new collection is made on every call, so no registrations carry over from one call to
		// the next.
		LegacyDatabaseInvokers x = new LegacyDatabaseInvokers();

		// Each method group is passed as a delegate and is not invoked here. The registrations are
		// kept in alphabetical order of type name, with a new record type added at its place in
		// that order.
		x.Add(ChartOfAccount.ListAsync);
		x.Add(Class.ListAsync);
		x.Add(ContactCategory.ListAsync);
		x.Add(ContactCategoryVendor.ListAsync);
		x.Add(ContactType.ListAsync);
		x.Add(Customer.ListAsync);
		x.Add(Employee.ListAsync);
		x.Add(Entity.ListAsync);
		x.Add(EntityShipToAddress.ListAsync);
		x.Add(Invoice.ListAsync);
		x.Add(Preset_BillingRate.ListAsync);
		x.Add(Preset_Currency.ListAsync);
		x.Add(Preset_ItemTaxCode.ListAsync);
		x.Add(Preset_PaymentMethod.ListAsync);
		x.Add(Preset_PaymentTerms.ListAsync);
		x.Add(Preset_PreferredDeliveryMethod.ListAsync);
		x.Add(Preset_Price_Level.ListAsync);
		x.Add(Preset_SalesTaxCode.ListAsync);
		x.Add(Preset_TaxCode.ListAsync);
		x.Add(Preset_User_Ethnicity.ListAsync);
		x.Add(Preset_User_Gender.ListAsync);
		x.Add(Preset_User_MaritalStatus.ListAsync);
		x.Add(Preset_User_MilitaryStatus.ListAsync);
		x.Add(Preset_User_PartOrFullTime.ListAsync);
		x.Add(Preset_User_Sex.ListAsync);
		x.Add(PurchaseOrder.ListAsync);
		x.Add(SalesOrder.ListAsync);
		x.Add(SalesRep.ListAsync);
		x.Add(Transaction.ListAsync);
		x.Add(Vendor.ListAsync);

		return x;
	}
}
