/*
 * Defines the custom migration work as one phase that invokes eleven agents. The phase is handed
 * to MigrationEngineBase, which is typed by the options class and this project's Localizer.
 */
using System.Collections.Generic;
using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.IManage
{
    class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
    {
        protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases()
        {
            // All eleven agent actions go into a single phase array, in this list order, so adding
            // an agent means adding one InvokeAgent entry here.
            return CreatePhases(new[]
            {
            CreatePhase(new IMigrationEngineAction[]
            {
            InvokeAgent<Agents.ContactAgent>(),
            InvokeAgent<Agents.CustomFieldDefinitionAgent>(),
            InvokeAgent<Agents.CustomFieldPresetAgent>(),
            InvokeAgent<Agents.DocumentFileAgent>(),
            InvokeAgent<Agents.DocumentFolderAgent>(),
            InvokeAgent<Agents.DocumentCategory1Agent>(),
            InvokeAgent<Agents.DocumentCategory2Agent>(),
            InvokeAgent<Agents.MatterAgent>(),
            InvokeAgent<Agents.UserAgent>(),
            InvokeAgent<Agents.UserCategoryAgent>(),
            InvokeAgent<Agents.UserCategoryParticipantAgent>(),
            }),
            });
        }
    }
}
