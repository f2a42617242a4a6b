/*
 * Defines the extraction run as one custom phase that invokes the agents, with Localizer naming
 * their output. Seventeen agents cover legacy record kinds registered in LegacyDatabase, and the
 * eighteenth is StaticDataAgent.
 */
namespace UniversalMigrator.Extract.Winvantage;

internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
    protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases()
    {
        // All eighteen agents are passed to a single CreatePhase call, and that phase is wrapped
        // by CreatePhases. Calendar categories are listed before calendar entries, and matters
        // before their claim numbers and stages. To add an agent, add another InvokeAgent call to
        // this argument list.
        return CreatePhases(CreatePhase(InvokeAgent<UniversalMigrator.Extract.Winvantage.Agents.ActivityTimeAgent>(), InvokeAgent<UniversalMigrator.Extract.Winvantage.Agents.ActivityTimeTemplateAgent>(), InvokeAgent<UniversalMigrator.Extract.Winvantage.Agents.CalendarEntryCategoryAgent>(), InvokeAgent<UniversalMigrator.Extract.Winvantage.Agents.CalendarEntryAgent>(), InvokeAgent<UniversalMigrator.Extract.Winvantage.Agents.ContactAgent>(), InvokeAgent<UniversalMigrator.Extract.Winvantage.Agents.ContactCategoryAgent>(), InvokeAgent<UniversalMigrator.Extract.Winvantage.Agents.InvoiceAgent>(), InvokeAgent<UniversalMigrator.Extract.Winvantage.Agents.GlBankAccountAgent>(), InvokeAgent<UniversalMigrator.Extract.Winvantage.Agents.GLCategoryAgent>(), InvokeAgent<UniversalMigrator.Extract.Winvantage.Agents.PhysicalDocumentAgent>(), InvokeAgent<UniversalMigrator.Extract.Winvantage.Agents.MatterAgent>(), InvokeAgent<UniversalMigrator.Extract.Winvantage.Agents.MatterClaimNumberAgent>(), InvokeAgent<UniversalMigrator.Extract.Winvantage.Agents.MatterStageAgent>(), InvokeAgent<UniversalMigrator.Extract.Winvantage.Agents.PracticeAreaAgent>(), InvokeAgent<UniversalMigrator.Extract.Winvantage.Agents.RateClassAgent>(), InvokeAgent<UniversalMigrator.Extract.Winvantage.Agents.StaffAgent>(), InvokeAgent<UniversalMigrator.Extract.Winvantage.Agents.UserAgent>(), InvokeAgent<UniversalMigrator.Extract.Winvantage.Agents.StaticDataAgent>()));
    }
}
