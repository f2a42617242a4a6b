/*
 * Defines the migration engine's custom phase list, which the base engine gets by calling the
 * overridden method. The list holds one phase, and that phase holds 35 agent invocations, each
 * naming its agent type as the generic argument of InvokeAgent.
 */
namespace UniversalMigrator.Extract.PerfectLaw;

using Agents;
using UniversalMigrator.Engine;

/// <summary>
/// The base class is closed over MigrationEngineOptions and Localizer, so those two types set the
/// options and localizer this engine works with.
/// </summary>
internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
    /// <summary>
    /// The phases come back as an IEnumerable built by CreatePhases from the phases passed to it.
    /// </summary>
    protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases()
    {
        // All 35 InvokeAgent calls sit inside the single CreatePhase call, so they form one phase.
        // To add an agent to that phase, add another InvokeAgent line to the list.
        return CreatePhases
        (
            CreatePhase
            (
                InvokeAgent<ActivityTagActivityCodeAgent>(),
                InvokeAgent<ActivityTagTaskCodeAgent>(),
                InvokeAgent<ClientContactAgent>(),
                InvokeAgent<VendorContactAgent>(),
                InvokeAgent<RelatedPartyContactAgent>(),
                InvokeAgent<ClientContactAddressAgent>(),
                InvokeAgent<VendorContactAddressAgent>(),
                InvokeAgent<DocumentCategoryAgent>(),
                InvokeAgent<DocumentFileAgent>(),
                InvokeAgent<DocumentFolderAgent>(),
                InvokeAgent<InvoiceAgent>(),
                InvokeAgent<UnbilledExpenseActivityAgent>(),
                InvokeAgent<UnbilledExpenseActivityProspectiveAgent>(),
                InvokeAgent<BilledExpenseActivityAgent>(),
                InvokeAgent<ExpenseActivityTemplateAgent>(),
                InvokeAgent<MatterAgent>(),
                InvokeAgent<MatterNoteAgent>(),
                InvokeAgent<MatterCategoryParticipatingMatterAgent>(),
                InvokeAgent<MatterParticipatingRelatedPartyContactAgent>(),
                InvokeAgent<MatterParticipatingUserAgent>(),
                InvokeAgent<OfficeAgent>(),
                InvokeAgent<PracticeAreaAgent>(),
                InvokeAgent<RateClassAgent>(),
                InvokeAgent<RateClassParticipatingUserAgent>(),
                InvokeAgent<UnbilledTimeActivityAgent>(),
                InvokeAgent<UnbilledTimeActivityProspectiveAgent>(),
                InvokeAgent<BilledTimeActivityAgent>(),
                InvokeAgent<UserAgent>(),
                InvokeAgent<UserCategoryAgent>(),
                InvokeAgent<CalendarEntryAgent>(),
                InvokeAgent<CalendarEntryRelatedUserAgent>(),
                InvokeAgent<CalendarEntryArchivedAgent>(),
                InvokeAgent<CalendarEntryRelatedUserArchivedAgent>(),
                InvokeAgent<CustomFieldDefinitionAgent>(),
                InvokeAgent<StaticDataAgent>()
            )
        );
    }
}
