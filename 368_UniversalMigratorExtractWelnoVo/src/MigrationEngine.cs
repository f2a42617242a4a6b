/*
 * Sets the order in which the extraction agents run. All of them are started together in a single
 * custom phase, so none waits for another's output.
 */
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.WelnoVo.Agents;

namespace UniversalMigrator.Extract.WelnoVo;

/// <summary>
/// The options type and the localizer type are given to the base engine as type arguments, and the
/// phases below are returned from its override for custom phases.
/// </summary>
internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Every agent reads the legacy database through its caches on its own, so all run in one
	/// phase.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreatePhase(
			InvokeAgent<StaticDataAgent>(),
			InvokeAgent<UserAgent>(),
			InvokeAgent<RateClassAgent>(),
			InvokeAgent<MatterStageAgent>(),
			InvokeAgent<CalendarCategoryAgent>(),
			InvokeAgent<ChartOfAccountAgent>(),
			InvokeAgent<BankAccountAgent>(),
			InvokeAgent<DebtorKindAgent>(),
			InvokeAgent<CourtAgent>(),
			InvokeAgent<AddressPostalAgent>(),
			InvokeAgent<AddressPostal_2Agent>(),
			InvokeAgent<AddressPhoneAgent>(),
			InvokeAgent<MatterAgent>(),
			InvokeAgent<MatterBankruptcyAgent>(),
			InvokeAgent<MatterJmtDateAgent>(),
			InvokeAgent<MatterParticipantAgent>(),
			InvokeAgent<CalendarEntryAgent>(),
			InvokeAgent<HistoryAgent>(),
			InvokeAgent<FeeFilingAgent>(),
			InvokeAgent<FeeJudgmentAgent>(),
			InvokeAgent<InvoiceAgent>(),
			InvokeAgent<JournalAgent>(),
			InvokeAgent<TrustBalanceAgent>()));
}
