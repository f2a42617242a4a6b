/*
 * Defines the JalmeVan-specific work for the migration engine as custom phases built from agent
 * invocations. MigrationEngineOptions and Localizer are bound as the base class's generic
 * arguments, so the engine uses this project's Localizer. Each action wraps one agent type through
 * InvokeAgent, and these agents correspond to the record types read in LegacyDatabase.
 */
using System.Collections.Generic;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.JalmeVan.Agents;

namespace UniversalMigrator.Extract.JalmeVan
{
    /// <summary>
    /// Passing Localizer as the second type argument makes its UserAgent friendly name available to
    /// this engine.
    /// </summary>
    class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
    {
        /// <summary>
        /// CreatePhases receives a one-element array, so all of these agent actions sit together in
        /// a single phase. The array is typed IMigrationEngineAction[], so each InvokeAgent result
        /// is stored through that interface. StaticDataAgent and TestCodeAgent are listed last.
        /// </summary>
        protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() =>
            CreatePhases(new[] { CreatePhase(new IMigrationEngineAction[]
            {
                InvokeAgent<CalendarEntryCategoryAgent>(),
                InvokeAgent<CalendarEntryDiaryAgent>(),
                InvokeAgent<CalendarEntryHolidayAgent>(),
                InvokeAgent<CommunicationAgent>(),
                InvokeAgent<ContactAgent>(),
                InvokeAgent<CourtAgent>(),
                InvokeAgent<DocumentAgent>(),
                InvokeAgent<DocumentCategoryAgent>(),
                InvokeAgent<ExpenseEntryAgent>(),
                InvokeAgent<ExpenseEntryLienAgent>(),
                InvokeAgent<ExpenseEntryTemplateAgent>(),
                InvokeAgent<GenderAgent>(),
                InvokeAgent<JudgeAgent>(),
                InvokeAgent<LanguageAgent>(),
                InvokeAgent<MatterAgent>(),
                InvokeAgent<MatterNoteAgent>(),
                InvokeAgent<MatterNoteInjuryAgent>(),
                InvokeAgent<MatterNoteNegotiationAgent>(),
                InvokeAgent<MatterParticipatingInsurerAgent>(),
                InvokeAgent<MatterParticipatingContactAgent>(),
                InvokeAgent<MatterParticipatingContactMedicalAgent>(),
                InvokeAgent<MatterParticipatingUserAgent>(),
                InvokeAgent<MatterStageAgent>(),
                InvokeAgent<NoteCategoryAgent>(),
                InvokeAgent<OfficeAgent>(),
                InvokeAgent<PhoneAddressAgent>(),
                InvokeAgent<PostalAddressAgent>(),
                InvokeAgent<PracticeAreaAgent>(),
                InvokeAgent<UserAgent>(),
                InvokeAgent<VehicleNoteAgent>(),
                InvokeAgent<StaticDataAgent>(),
                InvokeAgent<TestCodeAgent>()
            }) });
    }
}
