using UniversalMigrator.Extract.AbacusAccounting.Agents;

namespace UniversalMigrator.Extract.AbacusAccounting;

internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Every agent reads the legacy database (or a cache over it) on its own, so all run in one
	/// phase.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreatePhase(
			InvokeAgent<StaticDataAgent>(),
			InvokeAgent<UserAgent>(),
			InvokeAgent<OfficeAgent>(),
			InvokeAgent<ContactAgent>(),
			InvokeAgent<MatterAgent>(),
			InvokeAgent<MatterRateAgent>(),
			InvokeAgent<ExpenseActivityTemplateAgent>(),
			InvokeAgent<ExpenseActivityAgent>(),
			InvokeAgent<BilledTimeActivityAgent>(),
			InvokeAgent<UnbilledTimeActivityAgent>(),
			InvokeAgent<InvoiceAgent>()));
}
