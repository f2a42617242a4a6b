/*
 * Configures the Valravik extraction as three phases run in order. All four sign-in agents share
 * one locked phase, client info runs alone in a second locked phase, and one ordinary phase then
 * holds every extraction agent from static data through conversations. The base class takes its
 * options from MigrationEngineOptions and its display names from Localizer through its type
 * arguments.
 */
using System.Collections.Generic;
using UniversalMigrator.Common.Valravik.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.Valravik.Agents;

namespace UniversalMigrator.Extract.Valravik;

/// <summary>
/// Localizer, the second type argument, supplies the labels for the agents invoked here. An agent
/// added to a phase without an entry there gets no friendly name from it.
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
			InvokeAgent<SessionTokenAuthenticationAgent>(),
			InvokeAgent<BotClickerAuthenticationAgent>()),
		CreateLockedPhase(
			InvokeAgent<ApiClientInfoAgent>()),
		CreatePhase(
			InvokeAgent<StaticDataAgent>(),
			InvokeAgent<MatterCustomFieldDefinitionAgent>(),
			InvokeAgent<UserAgent>(),
			InvokeAgent<DocumentCategoryAgent>(),
			InvokeAgent<CalendarEntryCategoryAgent>(),
			InvokeAgent<PracticeAreaAgent>(),
			InvokeAgent<ContactAgent>(),
			InvokeAgent<ContactNoteAgent>(),
			InvokeAgent<ContactEmailAdressAgent>(),
			InvokeAgent<ContactPhoneAdressAgent>(),
			InvokeAgent<ContactPostalAdressAgent>(),
			InvokeAgent<ContactSocialAdressAgent>(),
			InvokeAgent<MatterAgent>(),
			InvokeAgent<MatterNoteAgent>(),
			InvokeAgent<MatterParticipatingUserAgent>(),
			InvokeAgent<CalendarEntryAgent>(),
			InvokeAgent<TaskEntryAgent>(),
			InvokeAgent<CommunicationAgent_Conversations>()));
}
