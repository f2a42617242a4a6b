using UniversalMigrator.Engine;
using UniversalMigrator.Extract.BelriNix.Agents;

namespace UniversalMigrator.Extract.BelriNix;

internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Every agent reads the legacy database through its caches on its own, so all run in one
	/// phase: the user groups and users, the picklists and categories, the contacts with their
	/// addresses, the matters with their participants, then the activities, calendar entries,
	/// tasks and communications.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreatePhase(
			InvokeAgent<UserCategoryAgent>(),
			InvokeAgent<UserAgent>(),
			InvokeAgent<CustomPicklistAgent>(),
			InvokeAgent<CalendarEntryCategoryAgent>(),
			InvokeAgent<TaskEntryCategoryAgent>(),
			InvokeAgent<DocumentCategoryAgent>(),
			InvokeAgent<ExpenseActivityTemplateAgent>(),
			InvokeAgent<ContactAgent>(),
			InvokeAgent<ContactEmailAddressAgent>(),
			InvokeAgent<ContactPhoneNumberAgent>(),
			InvokeAgent<ContactPostalAddressAgent>(),
			InvokeAgent<MatterAgent>(),
			InvokeAgent<MatterParticipantAgent>(),
			InvokeAgent<ActivityAgent>(),
			InvokeAgent<CalendarEntryAgent>(),
			InvokeAgent<TaskEntryAgent>(),
			InvokeAgent<PhoneLogAgent>(),
			InvokeAgent<MailLogMAgent>(),
			InvokeAgent<EmailMAgent>()));
}
