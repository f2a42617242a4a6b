/*
 * Defines the custom migration work as a single phase that invokes all 19 ValmeTia extractor
 * agents, from activity time templates through users.
 */
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.ValmeTia.Agents;

namespace UniversalMigrator.Extract.ValmeTia
{
    internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
    {
        /// <summary>
        /// CreatePhases takes a list of phases, and each CreatePhase takes a list of agent
        /// invocations. A new agent goes in the inner list, or in a new CreatePhase entry if it
        /// must be grouped separately.
        /// </summary>
        protected override System.Collections.Generic.IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases()
        {
            return CreatePhases([
                CreatePhase([
                    InvokeAgent<ActivityTimeTemplateAgent>(),
                    InvokeAgent<ActivityTimeAgent>(),
                    InvokeAgent<AddressPostalAgent>(),
                    InvokeAgent<AddressPhoneEmailAgent>(),
                    InvokeAgent<CompanyAgent>(),
                    InvokeAgent<ContactRelatedContactAgent>(),
                    InvokeAgent<InvoiceAgent>(),
                    InvokeAgent<MatterAgent>(),
                    InvokeAgent<MatterParticipatingContactAgent>(),
                    InvokeAgent<MatterParticipatingUserAgent>(),
                    InvokeAgent<MatterStageAgent>(),
                    InvokeAgent<NoteAgent>(),
                    InvokeAgent<PersonAgent>(),
                    InvokeAgent<PracticeAreaAgent>(),
                    InvokeAgent<RiskAssessmentLevelAgent>(),
                    InvokeAgent<StaticDataAgent>(),
                    InvokeAgent<TaskEntryAgent>(),
                    InvokeAgent<TaskEntryAssignedUserAgent>(),
                    InvokeAgent<UserAgent>()
                ])
            ]);
        }
    }
}
