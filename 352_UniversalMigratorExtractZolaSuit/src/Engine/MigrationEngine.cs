using UniversalMigrator.Common.ZolaSuite.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.ZolaSuite.Agents;

namespace UniversalMigrator.Extract.ZolaSuite;

/// <summary>
/// <see cref="IMigrationEngine"/> for <see cref="MigrationEngineOptions"/>.
/// </summary>
internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Sign-in and client info run locked before the extraction, whose caches and queries read the
	/// service through the default client that these phases resolve.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreateLockedPhase(
			InvokeAgent<ApiClientAuthenticationAgent>(),
			InvokeAgent<UserAuthenticationAgent>(),
			InvokeAgent<BotClickerAuthenticationAgent>()),
		CreateLockedPhase(
			InvokeAgent<ApiClientInfoAgent>()),
		CreatePhase(
			InvokeAgent<UserAgent>(),
			InvokeAgent<ReferralSourcePicklistOptionAgent>(),
			InvokeAgent<ContactCategoryAgent>(),
			InvokeAgent<ContactCustomFieldDefinitionAgent>(),
			InvokeAgent<ContactAgent>(),
			InvokeAgent<ContactCustomFieldValueAgent>(),
			InvokeAgent<MatterCustomFieldGroupAgent>(),
			InvokeAgent<MatterCustomFieldDefinitionAgent>(),
			InvokeAgent<MatterAgent>(),
			InvokeAgent<MatterCustomFieldValueAgent>(),
			InvokeAgent<MatterParticipatingContactAgent>(),
			InvokeAgent<MatterNoteAgent>(),
			InvokeAgent<CustomFormTemplateAgent>(),
			InvokeAgent<CustomFormInstanceAgent>(),
			InvokeAgent<CalendarEntryCategoryAgent>(),
			InvokeAgent<CalendarEntryAgent>(),
			InvokeAgent<TaskEntryAgent>(),
			InvokeAgent<TimeActivityAgent>(),
			InvokeAgent<ExpenseActivityAgent>(),
			InvokeAgent<FeeActivityAgent>(),
			InvokeAgent<InvoiceDocumentFileAgent>(),
			InvokeAgent<DocumentFileAgent>(),
			InvokeAgent<TestCodeAgent>()));
}
