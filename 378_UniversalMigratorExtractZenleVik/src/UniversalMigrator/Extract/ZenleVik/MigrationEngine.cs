using UniversalMigrator.Common.ZenleVik.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.ZenleVik.Agents;

namespace UniversalMigrator.Extract.ZenleVik;

internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Sign-in and client info run locked before the extraction, whose queries read the API through
	/// the default client and user that these phases resolve. The extract agents only read the
	/// service and write their own packets, so they share one phase.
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
			InvokeAgent<FirmAgent>(),
			InvokeAgent<OfficeAgent>(),
			InvokeAgent<PracticeAreaAgent>(),
			InvokeAgent<MatterStageAgent>(),
			InvokeAgent<ReferralSourceAgent>(),
			InvokeAgent<CustomFieldDefinitionAgent>(),
			InvokeAgent<ContactCategoryAgent>(),
			InvokeAgent<ContactAgent_Person>(),
			InvokeAgent<ContactAgent_Company>(),
			InvokeAgent<ContactAgent_Lead>(),
			InvokeAgent<ContactNoteAgent_Person>(),
			InvokeAgent<ContactNoteAgent_Company>(),
			InvokeAgent<MatterAgent>(),
			InvokeAgent<MatterNoteAgent>(),
			InvokeAgent<PhoneCommunicationAgent>(),
			InvokeAgent<CalendarEntryCategoryAgent>(),
			InvokeAgent<CalendarEntryAgent>(),
			InvokeAgent<TaskEntryAgent>(),
			InvokeAgent<InvoiceAgent>(),
			InvokeAgent<TimeActivityAgent>(),
			InvokeAgent<ExpenseActivityAgent>(),
			InvokeAgent<DocumentFileAgent>()));
}
