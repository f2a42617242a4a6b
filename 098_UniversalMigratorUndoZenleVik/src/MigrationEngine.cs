/*
 * Defines the undo run as three phases in order: authentication, loading API client info, then the
 * delete agents for each kind of migrated item.
 */
using System.Collections.Generic;
using UniversalMigrator.Common.ZenleVik.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Undo.ZenleVik.Agents;

namespace UniversalMigrator.Undo.ZenleVik
{
    internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
    {
        protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases()
        {
            // The two locked phases come before the delete phase, so authentication and client
            // info have been processed before any delete agent is invoked; each list is one phase
            // built from the agents named in it.
            return CreatePhases(
                CreateLockedPhase(
                    InvokeAgent<ApiClientAuthenticationAgent>(),
                    InvokeAgent<AccessTokenAuthenticationAgent>(),
                    InvokeAgent<RefreshTokenAuthenticationAgent>(),
                    InvokeAgent<BrowserAuthenticationAgent>()),
                CreateLockedPhase(
                    InvokeAgent<ApiClientInfoAgent>()),
                CreatePhase(
                    InvokeAgent<CalendarEntryAgent>(),
                    InvokeAgent<ContactAgent>(),
                    InvokeAgent<ContactCategoryAgent>(),
                    InvokeAgent<ContactNoteAgent>(),
                    InvokeAgent<CustomFieldDefinitionAgent>(),
                    InvokeAgent<DocumentFileAgent>(),
                    InvokeAgent<DocumentFolderAgent>(),
                    InvokeAgent<ExpenseActivityAgent>(),
                    InvokeAgent<FeeActivityAgent>(),
                    InvokeAgent<InvoiceAsTimeActivityAgent>(),
                    InvokeAgent<MatterAgent>(),
                    InvokeAgent<MatterNoteAgent>(),
                    InvokeAgent<MatterStageAgent>(),
                    InvokeAgent<PracticeAreaAgent>(),
                    InvokeAgent<TaskEntryAgent>(),
                    InvokeAgent<TimeActivityAgent>()
                    ));
        }
    }
}
