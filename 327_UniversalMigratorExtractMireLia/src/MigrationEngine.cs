/*
 * Defines the engine's custom phases: a single phase that invokes all 17 MireLia agents, each
 * named by type, so no agent sits in a later phase than another.
 */
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.MireLia;

internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// The agents are listed in one phase; this code does not decide whether they run in sequence
	/// or in parallel within it.
	/// </summary>
	protected override System.Collections.Generic.IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases()
	{
		// To make an agent run only after others finish, it would need its own CreatePhase entry
		// after this one, within the same CreatePhases list.
		return CreatePhases(
		[
			CreatePhase(
			[
				InvokeAgent<global::UniversalMigrator.Extract.MireLia.Agents.ActivityTimeAgent>(),
				InvokeAgent<global::UniversalMigrator.Extract.MireLia.Agents.ActivityTimeCategoryAgent>(),
				InvokeAgent<global::UniversalMigrator.Extract.MireLia.Agents.CalendarAgent>(),
				InvokeAgent<global::UniversalMigrator.Extract.MireLia.Agents.CalendarCategoryAgent>(),
				InvokeAgent<global::UniversalMigrator.Extract.MireLia.Agents.CommunicationAgent>(),
				InvokeAgent<global::UniversalMigrator.Extract.MireLia.Agents.ContactAgent>(),
				InvokeAgent<global::UniversalMigrator.Extract.MireLia.Agents.DocumentAgent>(),
				InvokeAgent<global::UniversalMigrator.Extract.MireLia.Agents.DocumentCategoryAgent>(),
				InvokeAgent<global::UniversalMigrator.Extract.MireLia.Agents.MatterAgent>(),
				InvokeAgent<global::UniversalMigrator.Extract.MireLia.Agents.MatterParticipatingContactAgent>(),
				InvokeAgent<global::UniversalMigrator.Extract.MireLia.Agents.MatterParticipatingUserAgent>(),
				InvokeAgent<global::UniversalMigrator.Extract.MireLia.Agents.NoteAgent>(),
				InvokeAgent<global::UniversalMigrator.Extract.MireLia.Agents.PracticeAreaAgent>(),
				InvokeAgent<global::UniversalMigrator.Extract.MireLia.Agents.RateClassAgent>(),
				InvokeAgent<global::UniversalMigrator.Extract.MireLia.Agents.RateClassRelatedMatterAgent>(),
				InvokeAgent<global::UniversalMigrator.Extract.MireLia.Agents.UserAgent>(),
				InvokeAgent<global::UniversalMigrator.Extract.MireLia.Agents.StaticDataAgent>()
			])
		]);
	}
}
