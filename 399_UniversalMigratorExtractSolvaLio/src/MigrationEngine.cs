using UniversalMigrator.Engine;
using UniversalMigrator.Extract.SolvaLio.Agents;

namespace UniversalMigrator.Extract.SolvaLio;

internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Every agent reads the legacy database through its caches on its own, so all run in one
	/// phase.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreatePhase(
			InvokeAgent<PracticeAreaAgent>(),
			InvokeAgent<RateClassAgent>(),
			InvokeAgent<RateClassDefaultRateAgent>(),
			InvokeAgent<RateClassParticipatingUserAgent>(),
			InvokeAgent<ContactAgent>(),
			InvokeAgent<TaskEntryAgent>(),
			InvokeAgent<ExpenseActivityTemplateAgent>(),
			InvokeAgent<TimeActivityAgent>(),
			InvokeAgent<ExpenseActivityAgent>(),
			InvokeAgent<InvoiceAgent>(),
			InvokeAgent<DocumentFileAgent>()));
}
