/*
 * Supplies the base migration engine with the extraction work for this source: one custom phase of
 * agent invocations, each agent named by its type. The base class decides how and when the
 * returned phases run, while this class only contributes the list. Extracting a new entity means
 * adding an InvokeAgent entry here.
 */
using System.Collections.Generic;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.PeldaRix.Agents;

namespace UniversalMigrator.Extract.PeldaRix;

/// <summary>
/// Internal, so only this assembly can use it; the two generic arguments tie the inherited engine
/// to this module's options and localizer types.
/// </summary>
internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
    /// <summary>
    /// The expression body rebuilds the result on every call: CreatePhase groups all 37 InvokeAgent
    /// calls into a single phase, and CreatePhases wraps that one phase into the sequence the base
    /// class consumes.
    /// </summary>
    protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() =>
        CreatePhases(
            CreatePhase(
                InvokeAgent<CalendarEntryAgent>()
                , InvokeAgent<CalendarEntryCategoryAgent>()
                , InvokeAgent<CalendarEntryParticipantAgent>()
                , InvokeAgent<CommunicationAgent>()
                , InvokeAgent<CompanyContactAgent>()
                , InvokeAgent<DemandOffersObjectAgent>()
                , InvokeAgent<DocumentCategoryAgent1>()
                , InvokeAgent<DocumentCategoryAgent2>()
                , InvokeAgent<DocumentEmailAgent>()
                , InvokeAgent<DocumentFileAgent>()
                , InvokeAgent<ExpenseActivityAgent>()
                , InvokeAgent<ExpenseActivityTemplateAgent>()
                , InvokeAgent<IncidentObjectAgent>()
                , InvokeAgent<LegalEntityContactAgent>()
                , InvokeAgent<LegalEntityContactEmployerAgent>()
                , InvokeAgent<LegalEntityContactNoteAgent>()
                , InvokeAgent<LiensLopsObjectAgent>()
                , InvokeAgent<MatterAgent>()
                , InvokeAgent<MatterCategoryAgent>()
                , InvokeAgent<MatterNoteAgent>()
                , InvokeAgent<MatterCustomFieldValueAgent>()
                , InvokeAgent<MatterCustomScreenDefinitionAgent>()
                , InvokeAgent<MatterParticipatingContactAgent>()
                , InvokeAgent<MatterParticipatingUserAgent>()
                , InvokeAgent<MatterStageAgent>()
                , InvokeAgent<OfficeAgent>()
                , InvokeAgent<PracticeAreaAgent>()
                , InvokeAgent<SettlementObjectAgent>()
                , InvokeAgent<SettlementObjectTypeAgent>()
                , InvokeAgent<SpeicalDamagesObjectAgent>()
                , InvokeAgent<SpeicalDamagesObjectTypeAgent>()
                , InvokeAgent<TaskEntryAgent>()
                , InvokeAgent<TaskEntryAssignedToUserAgent>()
                , InvokeAgent<TimeActivityAgent>()
                , InvokeAgent<TimeActivityTemplateAgent>()
                , InvokeAgent<UserAgent>()
                , InvokeAgent<StaticDataAgent>()
                )
            );
}
