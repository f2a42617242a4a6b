/*
 * Defines the Prevail migration run as phases of agent invocations. The class binds the base
 * engine to MigrationEngineOptions and to the Localizer that names agents. Its override passes
 * every agent invocation to one CreatePhase call, and CreatePhases wraps that single phase as the
 * custom phase list.
 */
using UniversalMigrator.Extract.Prevail.Agents;

namespace UniversalMigrator.Extract.Prevail;

class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
    /// <summary>
    /// Each InvokeAgent&lt;T&gt;() argument is evaluated left to right whenever this method runs.
    /// All of them land in the same phase, so no agent here is split into a phase of its own. An
    /// agent class is invoked by this override only if it has an InvokeAgent call in this list.
    /// </summary>
    protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases()
        => CreatePhases(CreatePhase(
            InvokeAgent<CalendarEntryAgent>(),
            InvokeAgent<ContactAgent>(),
            InvokeAgent<ContactCustomFieldValueAgent>(),
            InvokeAgent<ContactExtraAddressAgent>(),
            InvokeAgent<CustomFieldDefinitionAgent>(),
            InvokeAgent<EmploymentAgent>(),
            InvokeAgent<EmploymentAttachmentAgent>(),
            InvokeAgent<EvidenceAgent>(),
            InvokeAgent<EvidenceAttachmentAgent>(),
            InvokeAgent<HistoryAgent>(),
            InvokeAgent<HistoryAttachmentAgent>(),
            InvokeAgent<ItemTypeAgent>(),
            InvokeAgent<LedgerAgent>(),
            InvokeAgent<LedgerAttachmentAgent>(),
            InvokeAgent<MatterAgent>(),
            InvokeAgent<MatterCustomFieldValueAgent>(),
            InvokeAgent<MatterParticipatingContactAgent>(),
            InvokeAgent<MedicalAgent>(),
            InvokeAgent<MedicalAttachmentAgent>(),
            InvokeAgent<MessageAgent>(),
            InvokeAgent<NoteAgent>(),
            InvokeAgent<OfficeAgent>(),
            InvokeAgent<PracticeAreaAgent>(),
            InvokeAgent<SmsAgent>(),
            InvokeAgent<UserAgent>(),
            InvokeAgent<UserCategoryAgent>(),
            InvokeAgent<UserCategoryParticipatingUserAgent>(),
            InvokeAgent<DamageAgent>(),
            InvokeAgent<TaskEntryAgent>(),
            InvokeAgent<MatterProcessEntryAgent>(),
            InvokeAgent<MatterProcessEntryStepAgent>(),
            InvokeAgent<ProcessEntryAgent>(),
            InvokeAgent<ProcessEntryStepAgent>(),
            InvokeAgent<StaticDataAgent>()));
}
