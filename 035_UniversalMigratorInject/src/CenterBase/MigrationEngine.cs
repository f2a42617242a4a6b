/*
 * Sets the migration engine's custom phase list. Authentication agents come first, then API-client
 * info, both made with CreateLockedPhase. Contacts, users, practice areas and tasks follow, then
 * matters, then notes, invoices and participants, then activities, and last the invoice
 * adjustments.
 */
namespace UniversalMigrator.Inject.CenterBase;

using Agents;
using System.Collections.Generic;
using UniversalMigrator.Common.CenterBase.Agents;
using UniversalMigrator.Engine;

class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
    /// <summary>
    /// Agents passed to one CreatePhase call share that phase. InvokeAgent takes the agent type as
    /// its generic argument, so reordering these calls changes which agents are grouped together.
    /// </summary>
    protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases
    (
        CreateLockedPhase
        (
            InvokeAgent<ApiClientAuthenticationAgent>(),
            InvokeAgent<BotClickerAuthenticationAgent>(),
            InvokeAgent<UserAuthenticationAgent>()
        ),
        CreateLockedPhase(InvokeAgent<ApiClientInfoAgent>()),
        CreatePhase
        (
            InvokeAgent<ContactAgent>(),
            InvokeAgent<PracticeAreaAgent>(),
            InvokeAgent<DocumentCategoryAgent>(),
            InvokeAgent<UserAgent>(),
            InvokeAgent<UserCategoryAgent>(),
            InvokeAgent<TaskEntryAgent>()
        ),
        CreatePhase(InvokeAgent<MatterAgent>()),
        CreatePhase
        (
            InvokeAgent<ContactNoteAgent>(),
            InvokeAgent<MatterNoteAgent>(),
            InvokeAgent<InvoiceAgent>(),
            InvokeAgent<MatterParticipatingUserAgent>(),
            InvokeAgent<MatterParticipatingContactAgent>()
        ),
        CreatePhase
        (
            InvokeAgent<TimeActivityAgent>(),
            InvokeAgent<ExpenseActivityAgent>(),
            InvokeAgent<FeeActivityAgent>(),
            InvokeAgent<TaskEntryRelatedMatterAgent>()
        ),
        CreatePhase(InvokeAgent<InvoiceAdjustmentAgent>())
    );
}
