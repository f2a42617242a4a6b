using UniversalMigrator.Common.ZenleVik.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Inject.ZenleVik.Agents;

namespace UniversalMigrator.Inject.ZenleVik;

internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Sign-in and client info run locked first. Each later phase writes the records that the next
	/// ones look up by their results: users, lists and custom field definitions before contacts,
	/// contacts before matters, matters before what hangs off them, invoices before activities.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreateLockedPhase(
			InvokeAgent<ApiClientAuthenticationAgent>(),
			InvokeAgent<AccessTokenAuthenticationAgent>(),
			InvokeAgent<RefreshTokenAuthenticationAgent>(),
			InvokeAgent<BrowserAuthenticationAgent>()),
		CreateLockedPhase(
			InvokeAgent<ApiClientInfoAgent>()),
		CreatePhase(
			InvokeAgent<UserAgent>(),
			InvokeAgent<PracticeAreaAgent>(),
			InvokeAgent<MatterStageAgent>(),
			InvokeAgent<ContactCategoryAgent>(),
			InvokeAgent<CustomFieldDefinitionAgent>()),
		CreatePhase(
			InvokeAgent<CustomFieldDefinitionPicklistOptionAgent>(),
			InvokeAgent<ContactAgent>()),
		CreatePhase(
			InvokeAgent<ContactCategoryParticipatingContactAgent>(),
			InvokeAgent<ContactRelatedContactAgent>(),
			InvokeAgent<ContactNoteAgent>(),
			InvokeAgent<ContactCustomFieldValueAgent>(),
			InvokeAgent<MatterAgent>()),
		CreatePhase(
			InvokeAgent<MatterParticipatingContactAgent>(),
			InvokeAgent<MatterParticipatingUserAgent>(),
			InvokeAgent<MatterNoteAgent>(),
			InvokeAgent<MatterCustomFieldValueAgent>(),
			InvokeAgent<CalendarEntryAgent>(),
			InvokeAgent<TaskEntryAgent>(),
			InvokeAgent<InvoiceAsExpenseActivityAgent>(),
			InvokeAgent<DocumentFolderAgent>()),
		CreatePhase(
			InvokeAgent<CalendarEntryRelatedMatterAgent>(),
			InvokeAgent<CalendarEntryParticipatingUserAgent>(),
			InvokeAgent<TaskEntryRelatedMatterAgent>(),
			InvokeAgent<TaskEntryAssignedToUserAgent>(),
			InvokeAgent<TimeActivityAgent>(),
			InvokeAgent<FeeActivityAgent>(),
			InvokeAgent<ExpenseActivityAgent>(),
			InvokeAgent<DocumentFileAgent>()));
}
