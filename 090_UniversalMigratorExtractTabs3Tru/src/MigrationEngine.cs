using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Tabs3TrustAccounting.Agents;

namespace UniversalMigrator.Extract.Tabs3TrustAccounting;

internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Every agent reads the legacy database through its caches on its own, so all run in one
	/// phase.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreatePhase(
			InvokeAgent<BankAgent>(),
			InvokeAgent<ContactAgent>(),
			InvokeAgent<MatterAgent>(),
			InvokeAgent<TrustAccountBalanceAgent>()));
}
