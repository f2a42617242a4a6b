/*
 * Defines the ContactEase migration as a single custom phase. That phase invokes seven agents for
 * contacts, custom fields, meta tables, links, meta values and both task entry kinds.
 */
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.ContactEase.Agents;
using System.Collections.Generic;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ContactEase
{
	class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
	{
		/// <summary>
		/// All seven agents are listed in one CreatePhase call, so they belong to the same phase.
		/// </summary>
		protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
			CreatePhase(
				InvokeAgent<ContactAgent>(),
				InvokeAgent<CustomFieldAgent>(),
				InvokeAgent<MetaTableAgent>(),
				InvokeAgent<ContactRelatedContactAgent>(),
				InvokeAgent<MetaValueAgent>(),
				InvokeAgent<TaskEntry_1Agent>(),
				InvokeAgent<TaskEntry_2Agent>()
			)
		);
	}
}
