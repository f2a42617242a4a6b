/*
 * Defines the custom part of the migration run for this extraction as a single phase that invokes
 * sixteen agents. Each agent is named after the legacy data it handles.
 */
namespace UniversalMigrator.Extract.ClinicCases;

using System.Collections.Generic;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.ClinicCases.Agents;
using UniversalMigrator.Extract.ClinicClinics.Agents;

internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
    protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases()
    {
        // All agents sit inside one CreatePhase call, so none of them waits for a later phase. The
        // disposition agent comes from the ClinicClinics.Agents namespace, which is why there is a
        // second using directive. PracticeAreaAgent and StaticDataAgent have no matching source
        // registered in LegacyDatabase.
        return CreatePhases(
            [CreatePhase(
                [InvokeAgent<ClientMatterAgent>(),
                InvokeAgent<CommunicationAgent>(),
                InvokeAgent<CustomFieldOptions_CaseTypeAgent>(),
                InvokeAgent<CustomFieldOptions_ClinicTypeAgent>(),
                InvokeAgent<CustomFieldOptions_CourtsAgent>(),
                InvokeAgent<CustomFieldOptions_DispositionAgent>(),
                InvokeAgent<DocumentFileAgent>(),
                InvokeAgent<JournalAgent>(),
                InvokeAgent<MatterNoteAgent>(),
                InvokeAgent<MatterParticipatingUsersAgent>(),
                InvokeAgent<PracticeAreaAgent>(),
                InvokeAgent<RelatedContactAgent>(),
                InvokeAgent<StaticDataAgent>(),
                InvokeAgent<TaskEntryAgent>(),
                InvokeAgent<TaskEntryAssignedUsersAgent>(),
                InvokeAgent<UserAgent>()])]
        );
    }
}
