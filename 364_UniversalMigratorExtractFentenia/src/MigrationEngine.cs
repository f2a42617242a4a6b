using UniversalMigrator.Engine;
using UA = UniversalMigrator.Extract.FenteniaCloud.Agents;

namespace UniversalMigrator.Extract.FenteniaCloud;

/// <summary>
/// Runs the Fentenia cloud extract as one custom phase that holds every agent, listed presets and
/// static data first, then contacts, matters, and the activities, notes, calls and invoices. The
/// agents share their records through the caches, not through the phase, so one phase does. The
/// document item and document file agents are not listed: they are of another version and stay out
/// of the build.
/// </summary>
internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases()
		=> CreatePhases(CreatePhase(
			InvokeAgent<UA.StaticDataAgent>(),
			InvokeAgent<UA.OfficeAgent>(),
			InvokeAgent<UA.PracticeAreaAgent>(),
			InvokeAgent<UA.MatterStageAgent>(),
			InvokeAgent<UA.DocumentCategoryAgent>(),
			InvokeAgent<UA.ExpenseActivityTemplateAgent>(),
			InvokeAgent<UA.ContactAgent>(),
			InvokeAgent<UA.MatterAgent>(),
			InvokeAgent<UA.MatterParticipatingContactAgent>(),
			InvokeAgent<UA.TaskEntryAgent>(),
			InvokeAgent<UA.NoteAgent>(),
			InvokeAgent<UA.PhoneCommunicationAgent>(),
			InvokeAgent<UA.TimeActivityAgent>(),
			InvokeAgent<UA.ExpenseActivityAgent>(),
			InvokeAgent<UA.InvoiceAgent>(),
			InvokeAgent<UA.InvoicePaymentAgent>()));
}

/// <summary>
/// The agents keep the base's names.
/// </summary>
internal class Localizer : OutputLocalizer
{
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>();
}
