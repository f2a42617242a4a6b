using UniversalMigrator.Engine;
using UniversalMigrator.Inject.Dordelio.Agents;

namespace UniversalMigrator.Inject.Dordelio;

/// <summary>
/// <see cref="IMigrationEngine"/> for <see cref="MigrationEngineOptions"/>.
/// </summary>
internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Sign-in and client info run locked first; then each phase writes the records that the next
	/// phases' records point at: users, practice areas, stages and custom fields before contacts,
	/// contacts before matters, matters before what hangs on them.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreateLockedPhase(
			InvokeAgent<ApiClientAuthenticationAgent>(),
			InvokeAgent<AccessTokenAuthenticationAgent>()),
		CreateLockedPhase(
			InvokeAgent<ApiClientInfoAgent>()),
		CreatePhase(
			InvokeAgent<UserAgent>(),
			InvokeAgent<PracticeAreaAgent>(),
			InvokeAgent<MatterStageAgent>(),
			InvokeAgent<CalendarEntryCategoryAgent>(),
			InvokeAgent<CustomFieldDefinitionAgent>()),
		CreatePhase(
			InvokeAgent<CustomFieldPresetAgent>(),
			InvokeAgent<ContactAgent>()),
		CreatePhase(
			InvokeAgent<ContactPostalAddressAgent>(),
			InvokeAgent<ContactEmailAddressAgent>(),
			InvokeAgent<ContactPhoneNumberAgent>(),
			InvokeAgent<ContactWebAddressAgent>(),
			InvokeAgent<ContactSocialAddressAgent>(),
			InvokeAgent<ContactNoteAgent>(),
			InvokeAgent<ContactRelatedContactAgent>(),
			InvokeAgent<MatterAgent>()),
		CreatePhase(
			InvokeAgent<CustomFieldValueAgent>(),
			InvokeAgent<MatterNoteAgent>(),
			InvokeAgent<MatterParticipatingContactAgent>(),
			InvokeAgent<MatterParticipatingUserAgent_Participating>(),
			InvokeAgent<TaskEntryAgent>(),
			InvokeAgent<DocumentFolderAgent>(),
			InvokeAgent<ExpenseActivityAgent>(),
			InvokeAgent<CalendarEntryAgent>()),
		CreatePhase(
			InvokeAgent<TaskEntryAssignedToUserAgent>(),
			InvokeAgent<DocumentFileAgent>(),
			InvokeAgent<NoteNoteAgent>(),
			InvokeAgent<CalendarEntryParticipatingEntityAgent>(),
			InvokeAgent<CalendarEntryCategoryParticipatingCalendarEntryAgent>()));
}
