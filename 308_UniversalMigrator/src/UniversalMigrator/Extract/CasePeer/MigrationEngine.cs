/*
 * Gives the shared engine base this extractor's run as three phases, returned in order as one
 * list. The first two are made with CreateLockedPhase and the last with CreatePhase. Each phase is
 * built from InvokeAgent entries naming an agent type. Collection expressions are passed here,
 * where the other engines pass the agents as separate arguments. Moving an agent into a different
 * phase changes which agents come before it.
 */
using UniversalMigrator.Common.CasePeer.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.CasePeer.Agents;

namespace UniversalMigrator.Extract.CasePeer;

/// <summary>
/// The type arguments tie the engine to this extractor's own options and localizer types.
/// </summary>
internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
    /// <summary>
    /// Sign-in first, then the signed-in account; the extracting agents share the last phase.
    /// </summary>
    protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases()
    {
        // The four authentication agents share one locked phase. This list does not choose which
        // of them acts; the agents themselves decide that. The account-info agent gets a locked
        // phase of its own, so it comes after sign-in and before every data agent.
        return CreatePhases(
        [
            CreateLockedPhase(
            [
                InvokeAgent<AccessTokenAuthenticationAgent>(),
                InvokeAgent<ApiClientAuthenticationAgent>(),
                InvokeAgent<BrowserAuthenticationAgent>(),
                InvokeAgent<RefreshTokenAuthenticationAgent>(),
            ]),
            CreateLockedPhase(
            [
                InvokeAgent<ApiClientInfoAgent>(),
            ]),
            CreatePhase(
            [
                InvokeAgent<CaseAgent>(),
                InvokeAgent<CaseNoteAgent>(),
                InvokeAgent<CasePhotoAgent>(),
                InvokeAgent<CaseTaskAgent>(),
                InvokeAgent<CaseWorkerAgent>(),
                InvokeAgent<ClientAgent>(),
                InvokeAgent<ClientInsuranceAgent>(),
                InvokeAgent<ContactAgent>(),
                InvokeAgent<ContactTypeAgent>(),
                InvokeAgent<CostAgent>(),
                InvokeAgent<DefendantAgent>(),
                InvokeAgent<DefendantInsuranceAgent>(),
                InvokeAgent<DefendantTypeAgent>(),
                InvokeAgent<DocumentCategoryAgent>(),
                InvokeAgent<DocumentTreeAgent>(),
                InvokeAgent<ExpertWitnessTypeAgent>(),
                InvokeAgent<HealthLienAgent>(),
                InvokeAgent<IncidentAgent>(),
                InvokeAgent<InjuryAgent>(),
                InvokeAgent<LanguageAgent>(),
                InvokeAgent<NoteCategoryAgent>(),
                InvokeAgent<ReminderAgent>(),
                InvokeAgent<StaticDataAgent>(),
                InvokeAgent<TreatmentCategoryAgent>(),
                InvokeAgent<YesNoMaybeAgent>(),
            ]),
        ]);
    }
}
