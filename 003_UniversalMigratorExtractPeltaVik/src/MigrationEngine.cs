/*
 * Defines the extract run as two phases: a locked phase that invokes five header agents, one per
 * CSV input, then a phase that invokes eight agents.
 */
using System.Collections.Generic;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.PeltaVik;

internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// The header agents make up the first, locked phase; the second holds the record agents and
	/// the missing-contact, missing-matter and missing-category agents.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() =>
		CreatePhases([
			CreateLockedPhase([
				InvokeAgent<Agents.ClientMatter_Header>(),
				InvokeAgent<Agents.DocumentFileVersion_Header>(),
				InvokeAgent<Agents.DocumentFileAttribute_Header>(),
				InvokeAgent<Agents.DocumentCategory_Header>(),
				InvokeAgent<Agents.User_Header>()]),
			CreatePhase([
				InvokeAgent<Agents.ClientMatterAgent>(),
				InvokeAgent<Agents.DocumentFileAgent>(),
				InvokeAgent<Agents.DocumentCategoryAgent>(),
				InvokeAgent<Agents.UserAgent>(),
				InvokeAgent<Agents.PracticeAreaAgent>(),
				InvokeAgent<Agents.MissingContactAgent>(),
				InvokeAgent<Agents.MissingMatterAgent>(),
				InvokeAgent<Agents.MissingDocumentCategoryAgent>()])]);
}
