/*
 * Lays out the CloudLex extraction as phases for the base engine. Two locked phases come first:
 * one holds the four sign-in agents, and the other reads the signed-in client's info. A final
 * shared phase holds every extracting agent. InvokeAgent names each agent by type only, so adding
 * an agent means placing it in the right phase here.
 */
using UniversalMigrator.Common.CloudLex.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.CloudLex.Agents;

namespace UniversalMigrator.Extract.CloudLex;

internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Sign-in first, then the signed-in user, whose client the caches read through; the extracting
	/// agents share the last phase.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreateLockedPhase(
			InvokeAgent<ApiClientAuthenticationAgent>(),
			InvokeAgent<SessionTokenAuthenticationAgent>(),
			InvokeAgent<UserAuthenticationAgent>(),
			InvokeAgent<BotClickerAuthenticationAgent>()),
		CreateLockedPhase(
			InvokeAgent<ApiClientInfoAgent>()),
		CreatePhase(
			InvokeAgent<StaticDataAgent>(),
			InvokeAgent<UserAgent>(),
			InvokeAgent<UserCategoryAgent>(),
			InvokeAgent<PracticeAreaAgent>(),
			InvokeAgent<MatterStageAgent>(),
			InvokeAgent<ContactCategoryAgent>(),
			InvokeAgent<ContactAgent>(),
			InvokeAgent<MatterAgent>(),
			InvokeAgent<MatterParticipatingContactAgent>(),
			InvokeAgent<MatterParticipatingUserAgent>(),
			InvokeAgent<MatterNoteAgent>(),
			InvokeAgent<CalendarEntryCategoryAgent>(),
			InvokeAgent<CalendarEntryAgent>(),
			InvokeAgent<TaskEntryCategory1Agent>(),
			InvokeAgent<TaskEntryCategory2Agent>(),
			InvokeAgent<TaskEntryAgent>(),
			InvokeAgent<DocumentCategoryAgent>(),
			InvokeAgent<DocumentFolderAgent>()));
}
