/*
 * Configures the Omega extraction engine as a single custom phase of twenty-four agents. It uses
 * CreatePhase only and never CreateLockedPhase, so no agent here waits behind a locked sign-in
 * phase.
 */
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Omega.Agents;

namespace UniversalMigrator.Extract.Omega;

/// <summary>
/// The generic arguments bind the engine to this extractor's own MigrationEngineOptions and
/// Localizer types. Agents are chosen by type through InvokeAgent, so adding one means adding its
/// call to the phase below.
/// </summary>
internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
    /// <summary>
    /// Every agent reads the legacy database (or the caches over it) on its own, so all run in one
    /// phase.
    /// </summary>
    protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
        CreatePhase(
            InvokeAgent<AttorneyAgent>(),
            InvokeAgent<BankAccountAgent>(),
            InvokeAgent<CalendarEntryAgent>(),
            InvokeAgent<CalendarEntryCategoryAgent>(),
            InvokeAgent<ContactAddressEmailAgent>(),
            InvokeAgent<ContactAddressPhoneAgent>(),
            InvokeAgent<ExpenseActivityAgent>(),
            InvokeAgent<ExpenseActivityTemplateAgent>(),
            InvokeAgent<GLChartOfAccountAgent>(),
            InvokeAgent<MatterAgent>(),
            InvokeAgent<MatterLocationAgent>(),
            InvokeAgent<MatterLocationBoxNumberAgent>(),
            InvokeAgent<MatterLocationHistoryAgent>(),
            InvokeAgent<MatterNoteAgent>(),
            InvokeAgent<MatterParticipatingContactAgent>(),
            InvokeAgent<PracticeAreaAgent>(),
            InvokeAgent<StaticDataAgent>(),
            InvokeAgent<TagActivityCodeAgent>(),
            InvokeAgent<TagTaskCodeAgent>(),
            InvokeAgent<TasksAgent>(),
            InvokeAgent<TimeActivityAgent>(),
            InvokeAgent<TimeActivityTemplateAgent>(),
            InvokeAgent<TrustTransactionAgent>(),
            InvokeAgent<UserAgent>()));
}
