/*
 * Maps Valravik agent types to friendly display names for OutputLocalizer. The map covers the four
 * sign-in agents, client info, and the extraction agents whose type name does not say what they
 * read.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Valravik.Agents;
using UniversalMigrator.Extract.Valravik.Agents;

namespace UniversalMigrator.Extract.Valravik;

/// <summary>
/// CreateFriendlyTypeNames builds a new Dictionary on each call, so changing a returned map does
/// not affect later calls. Engine agents with no entry, such as UserAgent or MatterAgent, get no
/// friendly name from this map.
/// </summary>
internal class Localizer : OutputLocalizer
{
	/// <summary>
	/// Display names of the sign-in agents and of the agents whose name alone does not say what
	/// they read.
	/// </summary>
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
	{
		[typeof(ApiClientAuthenticationAgent)] = "API Client",
		[typeof(AccessTokenAuthenticationAgent)] = "Access Token",
		[typeof(SessionTokenAuthenticationAgent)] = "Session Token",
		[typeof(BotClickerAuthenticationAgent)] = "Browser Sign-In",
		[typeof(ApiClientInfoAgent)] = "API client",
		[typeof(StaticDataAgent)] = "Custom Field Definitions (Built-In)",
		[typeof(MatterCustomFieldDefinitionAgent)] = "Matter Custom Field Definitions",
		[typeof(CalendarEntryCategoryAgent)] = "Appointment Types",
		[typeof(PracticeAreaAgent)] = "Case Types",
		[typeof(ContactAgent)] = "Names",
		[typeof(ContactNoteAgent)] = "Name Notes",
		[typeof(ContactEmailAdressAgent)] = "Name E-Mail Addresses",
		[typeof(ContactPhoneAdressAgent)] = "Name Phone Numbers",
		[typeof(ContactPostalAdressAgent)] = "Name Postal Addresses",
		[typeof(ContactSocialAdressAgent)] = "Name Social Addresses",
		[typeof(MatterParticipatingUserAgent)] = "Matter Staff",
		[typeof(CalendarEntryAgent)] = "Calendar Entries",
		[typeof(TaskEntryAgent)] = "Task Entries",
		[typeof(CommunicationAgent_Conversations)] = "Conversations",
	};
}
