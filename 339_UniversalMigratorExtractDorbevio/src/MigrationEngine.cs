/*
 * Declares the engine's custom phases: a locked phase holding only the diagnostics agent, then one
 * phase invoking six agents for categories, document files, external documents, folders, matters
 * and users.
 */
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Dorbevio.Agents;

namespace UniversalMigrator.Extract.Dorbevio;

internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
    protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases()
	{
		// Argument order puts the locked diagnostics phase first.
		return
			CreatePhases(
				CreateLockedPhase(
					InvokeAgent<DiagnosticsAgent>()),
				CreatePhase(
					InvokeAgent<DocumentCategoryAgent>(),
					InvokeAgent<DocumentFileAgent2_DocumentFiles>(),
					InvokeAgent<DocumentFileAgent2_ExternalDocuments>(),
					InvokeAgent<DocumentFolderAgent2>(),
					InvokeAgent<MatterAgent>(),
					InvokeAgent<UserAgent>()));
	}
}
