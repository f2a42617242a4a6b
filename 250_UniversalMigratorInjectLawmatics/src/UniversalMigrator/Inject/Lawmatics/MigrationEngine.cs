using System.Collections.Generic;
using UniversalMigrator.Common.Lawmatics.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Inject.Lawmatics.Agents;

namespace UniversalMigrator.Inject.Lawmatics;

internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Sign-in and client info run locked first; then each phase writes the records that the next
	/// phases look up among the results: users, then the lists and definitions, then contacts, then
	/// matters and the contacts' details, then what hangs on matters, tasks and events, and the
	/// invoices before the activities billed on them.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreateLockedPhase(
			InvokeAgent<ApiClientAuthenticationAgent>(),
			InvokeAgent<AccessTokenAuthenticationAgent>(),
			InvokeAgent<BrowserAuthenticationAgent>()),
		CreateLockedPhase(
			InvokeAgent<ApiClientInfoAgent>()),
		CreatePhase(
			InvokeAgent<UserAgent_Active>(),
			InvokeAgent<UserAgent_Archived>()),
		CreatePhase(
			InvokeAgent<PracticeAreaAgent>(),
			InvokeAgent<TagAgent>(),
			InvokeAgent<ContactCategoryAgent>(),
			InvokeAgent<CalendarEntryCategoryAgent>(),
			InvokeAgent<CustomFieldDefinitionAgent>(),
			InvokeAgent<MatterStageAgent_Parent>()),
		CreatePhase(
			InvokeAgent<CustomFieldPresetAgent>(),
			InvokeAgent<MatterStageAgent_Child>(),
			InvokeAgent<ContactAgent>()),
		CreatePhase(
			InvokeAgent<MatterAgent>(),
			InvokeAgent<ContactEmailAddressAgent>(),
			InvokeAgent<ContactPhoneAddressAgent>(),
			InvokeAgent<ContactPostalAddressAgent>(),
			InvokeAgent<ContactNoteAgent>(),
			InvokeAgent<ContactRelatedContactAgent>(),
			InvokeAgent<ContactCategoryParticipatingContactAgent>(),
			InvokeAgent<ContactCustomFieldValueAgent>(),
			InvokeAgent<TaskEntryAgent>(),
			InvokeAgent<CalendarEntryAgent>()),
		CreatePhase(
			InvokeAgent<MatterNoteAgent>(),
			InvokeAgent<MatterParticipatingContactAgent>(),
			InvokeAgent<MatterParticipatingUserAgent>(),
			InvokeAgent<MatterCustomFieldValueAgent>(),
			InvokeAgent<TagRelatedEntityAgent>(),
			InvokeAgent<DocumentFolderAgent>(),
			InvokeAgent<DocumentFileAgent>(),
			InvokeAgent<TaskEntryAssignedToUserAgent>(),
			InvokeAgent<TaskEntryRelatedContactAgent>(),
			InvokeAgent<TaskEntryRelatedMatterAgent>(),
			InvokeAgent<CalendarEntryParticipatingContactAgent>(),
			InvokeAgent<CalendarEntryParticipatingUserAgent>(),
			InvokeAgent<CalendarEntryRelatedContactAgent>(),
			InvokeAgent<CalendarEntryRelatedMatterAgent>(),
			InvokeAgent<CalendarEntryRelatedCalendarEntryCategoryAgent>(),
			InvokeAgent<InvoiceAsExpenseActivityAgent>()),
		CreatePhase(
			InvokeAgent<TimeActivityAgent>(),
			InvokeAgent<ExpenseActivityAgent>(),
			InvokeAgent<FeeActivityAgent>()));
}
