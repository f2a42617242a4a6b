using System.Collections.Generic;
using UniversalMigrator.Common.Honeybook.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Honeybook.Agents;

namespace UniversalMigrator.Extract.Honeybook;

internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Sign-in and client info run locked before the extraction, whose queries read the API through
	/// the default client and user that these phases resolve.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreateLockedPhase(
			InvokeAgent<ApiClientAuthenticationAgent>(),
			InvokeAgent<AccessTokenAuthenticationAgent>(),
			InvokeAgent<UserAuthenticationAgent>(),
			InvokeAgent<UserCsvAuthenticationAgent>(),
			InvokeAgent<BotClickerAuthenticationAgent>()),
		CreateLockedPhase(
			InvokeAgent<ApiClientInfoAgent>()),
		CreatePhase(
			InvokeAgent<StaticDataAgent>(),
			InvokeAgent<UserAgent>(),
			InvokeAgent<TagAgent>(),
			InvokeAgent<CompanyAgent>(),
			InvokeAgent<ContactAgent>(),
			InvokeAgent<ContactNoteAgent>(),
			InvokeAgent<MatterAgent>(),
			InvokeAgent<MatterNoteAgent>(),
			InvokeAgent<CalendarAgent>(),
			InvokeAgent<TaskAgent>(),
			InvokeAgent<TimeEntryAgent>()));
}
