using UniversalMigrator.Engine;
using UniversalMigrator.Extract.EvlaVel.Agents;

namespace UniversalMigrator.Extract.EvlaVel;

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
			InvokeAgent<PracticeAreaAgent>(),
			InvokeAgent<TimeActivityTemplateAgent>(),
			InvokeAgent<DocumentCategoryAgent>(),
			InvokeAgent<ClientContactAgent>(),
			InvokeAgent<ClientEmployeeContactAgent>(),
			InvokeAgent<MatterAgent>(),
			InvokeAgent<MatterParticipatingContactAgent>(),
			InvokeAgent<MatterParticipatingChildContactAgent>(),
			InvokeAgent<MatterParticipatingContactLinkAgent>(),
			InvokeAgent<DiaryAgent>(),
			InvokeAgent<ActivityAgent_TimeDayBook>(),
			InvokeAgent<ActivityAgent_TimeEntry>(),
			InvokeAgent<DocumentFileAgent>()));
}
