/*
 * Sets up the ProLaw extraction engine by overriding one hook of the generic migration base to
 * supply its custom phases, each built from agent types in the Agents namespace. The class keeps
 * no state; the inherited base receives the phase list through the override.
 */
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.ProLaw.Agents;

namespace UniversalMigrator.Extract.ProLaw;

/// <summary>
/// Closes the generic base over MigrationEngineOptions and Localizer, which the inherited
/// CreatePhases, CreatePhase and InvokeAgent helpers used below are tied to.
/// </summary>
internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
    /// <summary>
    /// Yields exactly one phase holding 34 agents, each named by type argument alone, so no agent
    /// instance or constructor argument is created here.
    /// </summary>
    protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases()
    {
        // The outer collection expression lists phases and the inner one lists that phase's
        // agents; a new agent goes inside the inner list, a separate phase needs another
        // CreatePhase entry.
        return CreatePhases([
            CreatePhase([
                InvokeAgent<ActivityAgent>(),
                InvokeAgent<ActivityComponentAgent>(),
                InvokeAgent<ActivityCodeAgent>(),
                InvokeAgent<ActivityCodeCategoryAgent>(),
                InvokeAgent<CalendarEntryAgent>(),
                InvokeAgent<ContactAgent>(),
                InvokeAgent<ContactCategoryAgent>(),
                InvokeAgent<ContactPhoneAddressAgent>(),
                InvokeAgent<ContactPostalAddressAgent>(),
                InvokeAgent<ContactCompanyAgent>(),
                InvokeAgent<ContactDmsAgent>(),
                InvokeAgent<CustomObjectCustomFieldDefinitionAgent>(),
                InvokeAgent<CustomObjectDefinitionAgent>(),
                InvokeAgent<CustomObjectCustomFieldValueAgent>(),
                InvokeAgent<DocumentFileEventAgent>(),
                InvokeAgent<InvoiceDocumentFileAgent>(),
                InvokeAgent<DocumentCategoryAgent>(),
                InvokeAgent<InvoiceAgent>(),
                InvokeAgent<MatterAgent>(),
                InvokeAgent<MatterStageAgent>(),
                InvokeAgent<MatterOriginatingUserAgent>(),
                InvokeAgent<MatterParticipatingContactAgent>(),
                InvokeAgent<MatterCategoryParticipantAgent>(),
                InvokeAgent<FinancialAccountAgent>(),
                InvokeAgent<MatterTrustBalanceAgent>(),
                InvokeAgent<NoteAgent>(),
                InvokeAgent<PracticeAreaAgent>(),
                InvokeAgent<TaskCodeAgent>(),
                InvokeAgent<TaskCodeCategoryAgent>(),
                InvokeAgent<TaskEntryAgent>(),
                InvokeAgent<TextSnippetAgent>(),
                InvokeAgent<UserAgent>(),
                InvokeAgent<UserCategoryAgent>(),
                InvokeAgent<StaticDataAgent>()
            ])
        ]);
    }
}
