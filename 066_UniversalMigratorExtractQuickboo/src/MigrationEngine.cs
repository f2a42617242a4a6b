namespace UniversalMigrator.Extract.QuickbooksDb;

using Agents;
using UniversalMigrator.Engine;

/// <summary>
/// Extraction engine for the accounting company database. The fixed custom field definitions and
/// the preset options come first, so the values that the contacts, employees and documents carry
/// find their fields; the caches that the later agents look entities, sales reps and accounts up in
/// load on first use.
/// </summary>
internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases()
	{
		return CreatePhases
		(
			CreatePhase
			(
				InvokeAgent<StaticDataAgent>(),
				InvokeAgent<ContactTypeAgent>(),
				InvokeAgent<Preset_BillingRateAgent>(),
				InvokeAgent<Preset_CurrencyAgent>(),
				InvokeAgent<Preset_ItemTaxCodeAgent>(),
				InvokeAgent<Preset_PaymentMethodAgent>(),
				InvokeAgent<Preset_PaymentTermsAgent>(),
				InvokeAgent<Preset_PreferredDeliveryMethodAgent>(),
				InvokeAgent<Preset_Price_LevelAgent>(),
				InvokeAgent<Preset_SalesTaxCodeAgent>(),
				InvokeAgent<Preset_TaxCodeAgent>(),
				InvokeAgent<Preset_User_EthnicityAgent>(),
				InvokeAgent<Preset_User_GenderAgent>(),
				InvokeAgent<Preset_User_MaritalStatusAgent>(),
				InvokeAgent<Preset_User_MilitaryStatusAgent>(),
				InvokeAgent<Preset_User_PartOrFullTimeAgent>(),
				InvokeAgent<Preset_User_SexAgent>()
			),
			CreatePhase
			(
				InvokeAgent<ChartOfAccountAgent>(),
				InvokeAgent<ClassAgent>(),
				InvokeAgent<ContactCategoryAgent>(),
				InvokeAgent<ContactCategoryVendorAgent>(),
				InvokeAgent<EntityAgent>(),
				InvokeAgent<CustomerAgent>(),
				InvokeAgent<VendorAgent>(),
				InvokeAgent<EmployeeAgent>(),
				InvokeAgent<EntityShipToAddressAgent>(),
				InvokeAgent<InvoiceAgent>(),
				InvokeAgent<SalesOrderAgent>(),
				InvokeAgent<TransactionAgent>()
			)
		);
	}
}
