using System.Collections.Generic;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Keap.Agents;

namespace UniversalMigrator.Extract.Keap;

/// <summary>
/// <see cref="IMigrationEngine"/> for <see cref="MigrationEngineOptions"/>.
/// </summary>
internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Sign-in and client info run locked before the extraction, whose caches read the API through
	/// the default client that these phases resolve.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreateLockedPhase(
			InvokeAgent<ApiClientAuthenticationAgent>(),
			InvokeAgent<BrowserAuthenticationAgent>()),
		CreateLockedPhase(
			InvokeAgent<ApiClientInfoAgent>()),
		CreatePhase(
			InvokeAgent<UserAgent>(),
			InvokeAgent<ContactAgent>(),
			InvokeAgent<ContactNoteAgent>(),
			InvokeAgent<MatterStageAgent>(),
			InvokeAgent<MatterAgent>(),
			InvokeAgent<TaskEntryAgent>()));
}
