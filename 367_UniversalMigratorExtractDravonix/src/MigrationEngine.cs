using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Dravonix.Agents;

namespace UniversalMigrator.Extract.Dravonix;

internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Every agent reads the legacy database through its caches on its own, so all run in one
	/// phase. The time and expense entries are read from the current (V5) tables.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreatePhase(
			InvokeAgent<UserCategoryAgent>(),
			InvokeAgent<UserAgent>(),
			InvokeAgent<UserCategoryParticipatingUserAgent>(),
			InvokeAgent<RateClassAgent_Default>(),
			InvokeAgent<ContactAgent>(),
			InvokeAgent<AddressAgent>(),
			InvokeAgent<EdiCustomFieldDefinitionAgent>(),
			InvokeAgent<MatterAgent>(),
			InvokeAgent<RateClassAgent_Matter>(),
			InvokeAgent<EdiCustomFieldValueAgent>(),
			InvokeAgent<MatterTrustAccountBalanceAgent>(),
			InvokeAgent<TimeActivityAgent_V5>(),
			InvokeAgent<ExpenseActivityAgent_V5>(),
			InvokeAgent<InvoiceAgent>(),
			InvokeAgent<InvoicePaymentAgent>(),
			InvokeAgent<InvoicePaymentAllocationAgent>()));
}
