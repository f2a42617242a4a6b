/*
 * Orders the Lawmatics extraction as three phases handed to CreatePhases in sequence. The first
 * locked phase holds the API-client, access-token and browser sign-in agents. The second holds
 * ApiClientInfoAgent alone. The last, unlocked phase holds the twenty data agents, from users
 * through document files.
 */
using System.Collections.Generic;
using UniversalMigrator.Common.Lawmatics.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Lawmatics.Agents;

namespace UniversalMigrator.Extract.Lawmatics;

/// <summary>
/// Moving a data agent into the first phase would run it before ApiClientInfoAgent. Keeping data
/// agents in the last phase keeps them behind both locked phases.
/// </summary>
internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// Sign-in and client info run locked before the extraction, whose caches read the API through
	/// the default client that these phases resolve.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreateLockedPhase(
			InvokeAgent<ApiClientAuthenticationAgent>(),
			InvokeAgent<AccessTokenAuthenticationAgent>(),
			InvokeAgent<BrowserAuthenticationAgent>()),
		CreateLockedPhase(
			InvokeAgent<ApiClientInfoAgent>()),
		CreatePhase(
			InvokeAgent<UserAgent>(),
			InvokeAgent<ContactCategoryAgent>(),
			InvokeAgent<ContactAgent_Person>(),
			InvokeAgent<ContactAgent_Company>(),
			InvokeAgent<ContactEmailAddressAgent>(),
			InvokeAgent<ContactPhoneAddressAgent>(),
			InvokeAgent<ContactPostalAddressAgent>(),
			InvokeAgent<CustomFieldDefinitionAgent>(),
			InvokeAgent<PracticeAreaAgent>(),
			InvokeAgent<MatterStageAgent>(),
			InvokeAgent<MatterAgent>(),
			InvokeAgent<NoteAgent>(),
			InvokeAgent<CalendarEntryCategoryAgent>(),
			InvokeAgent<CalendarEntryAgent>(),
			InvokeAgent<TaskEntryAgent>(),
			InvokeAgent<TimeActivityAgent>(),
			InvokeAgent<ExpenseActivityAgent>(),
			InvokeAgent<InvoiceAgent>(),
			InvokeAgent<DocumentFolderAgent>(),
			InvokeAgent<DocumentFileAgent>()));
}
