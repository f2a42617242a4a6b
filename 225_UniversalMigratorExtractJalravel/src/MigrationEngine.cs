/*
 * Adds the Jalravel-specific phases to the shared engine: a single phase that groups the Jalravel
 * extraction agents, built with CreatePhases, CreatePhase and InvokeAgent from
 * MigrationEngineBase.
 */
#pragma warning disable CS1591

using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Jalravel.Agents;

namespace UniversalMigrator.Extract.Jalravel
{
    /// <summary>
    /// Runs the Jalravel extraction agents on top of the shared engine phases.
    /// </summary>
    internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
    {
        /// <summary>
        /// CreatePhases gets one phase, which CreatePhase builds from eighteen InvokeAgent calls,
        /// one for each agent type. An agent type that is left out of this list gets no InvokeAgent
        /// call here, so a new agent must be added to it.
        /// </summary>
        protected override System.Collections.Generic.IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases
        (
            CreatePhase
            (
                InvokeAgent<ClientAgent>(),
                InvokeAgent<ContactAgent>(),
                InvokeAgent<ContactCategoryAgent>(),
                InvokeAgent<DocumentFileAgent>(),
                InvokeAgent<DocumentFileVersionAgent>(),
                InvokeAgent<DocumentFolderAgent>(),
                InvokeAgent<DocumentLibraryAgent>(),
                InvokeAgent<EntityAgent>(),
                InvokeAgent<MatterAgent>(),
                InvokeAgent<MatterCustomFieldDefinitionAgent>(),
                InvokeAgent<MatterCustomFieldValueAgent>(),
                InvokeAgent<PracticeAreaAgent>(),
                InvokeAgent<UserAgent>(),
                InvokeAgent<UserGroupAgent>(),
                InvokeAgent<UserGroupAssignmentAgent>(),
                InvokeAgent<UserRoleAgent>(),
                InvokeAgent<UserRoleAssignmentAgent>(),
                InvokeAgent<StaticDataAgent>()
            )
        );
    }
}
