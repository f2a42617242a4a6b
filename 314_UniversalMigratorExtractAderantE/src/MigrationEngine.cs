/*
 * Sets up the extraction engine for the Aderant Expert source by extending the shared migration
 * engine base. Its only customization is one phase that groups thirty-one agent invocations, one
 * for each kind of extracted record, such as contacts, matters, invoices, documents and activity
 * tags.
 */
namespace UniversalMigrator.Extract.AderantExpert;

using System.Collections.Generic;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.AderantExpert.Agents;

/// <summary>
/// The generic arguments tie the base engine to this source's own options and localizer types.
/// </summary>
internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
    /// <summary>
    /// Gives the base engine the phases that are specific to this source.
    /// </summary>
    protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases()
    {
        // All agents share a single phase, so supporting another record type means adding one
        // InvokeAgent entry to this list.
        return CreatePhases([CreatePhase(
        [
            InvokeAgent<ActivityTagActivityAgent>(),
            InvokeAgent<ActivityTagActivitySetAgent>(),
            InvokeAgent<ActivityTagCostAgent>(),
            InvokeAgent<ActivityTagPhaseAgent>(),
            InvokeAgent<ActivityTagTaskAgent>(),
            InvokeAgent<ActivityTagTaskSetAgent>(),
            InvokeAgent<CalendarAgent>(),
            InvokeAgent<ContactAgent>(),
            InvokeAgent<ContactPhoneAddressAgent>(),
            InvokeAgent<ContactPostalAddressAgent>(),
            InvokeAgent<ContactNoteAgent>(),
            InvokeAgent<DocumentCategoryAgent>(),
            InvokeAgent<DocumentFileAgent>(),
            InvokeAgent<DocumentFileVersionAgent>(),
            InvokeAgent<ExpenseActivityAgent>(),
            InvokeAgent<ExpenseActivityTemplateAgent>(),
            InvokeAgent<InvoiceAgent>(),
            InvokeAgent<InvoiceDocumentFileAgent>(),
            InvokeAgent<InvoiceRelatedContactAgent>(),
            InvokeAgent<InvoiceRelatedMatterAgent>(),
            InvokeAgent<MatterAgent>(),
            InvokeAgent<MatterParticipatingContactAgent>(),
            InvokeAgent<MatterStageAgent>(),
            InvokeAgent<PracticeAreaAgent>(),
            InvokeAgent<RateClassAgent>(),
            InvokeAgent<StaticDataAgent>(),
            InvokeAgent<TaskEntryAgent>(),
            InvokeAgent<TaskEntryAssignedToUserAgent>(),
            InvokeAgent<TimeActivityAgent>(),
            InvokeAgent<UserAgent>(),
            InvokeAgent<VendorAgent>(),
        ])]);
    }
}
