/*
 * Maps every sign-in agent type and every extraction agent type of the Advologix extract to the
 * name shown for it, by overriding the name table that OutputLocalizer asks for. The entries
 * follow the agents of MigrationEngine one for one and in the same order. When an agent is added
 * to or removed from the engine, the matching line here should change with it.
 */
using UniversalMigrator.Common.Advologix.Agents;
using UniversalMigrator.Extract.Advologix.Agents;

namespace UniversalMigrator.Extract.Advologix;

/// <summary>
/// The dictionary uses index initializers, which assign through the indexer. A type listed twice
/// does not throw; its later name silently replaces the earlier one. Because the member is
/// expression-bodied with new, every call builds a fresh dictionary rather than sharing one.
/// </summary>
internal class Localizer : OutputLocalizer
{
	/// <summary>
	/// Display names of the sign-in agents and of the extraction agents.
	/// </summary>
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
	{
		[typeof(ApiClientAuthenticationAgent)] = "API Client Credentials",
		[typeof(AccessTokenAuthenticationAgent)] = "Access Token",
		[typeof(UserAuthenticationAgent)] = "User Sign-In",
		[typeof(BrowserAuthenticationAgent)] = "Browser Sign-In",
		[typeof(BotClickerAuthenticationAgent)] = "Browser Session",
		[typeof(ApiClientInfoAgent)] = "API client",
		[typeof(StaticDataAgent)] = "Static Data",
		[typeof(UserAgent)] = "Users",
		[typeof(ContactAgent)] = "Contacts",
		[typeof(PracticeAreaAgent)] = "Practice Areas",
		[typeof(MatterStageAgent)] = "Matter Stages",
		[typeof(MatterAgent)] = "Matters",
		[typeof(MatterParticipatingContactAgent)] = "Matter Participants",
		[typeof(NoteCategoryAgent)] = "Note Categories",
		[typeof(NoteAgent)] = "Notes",
		[typeof(CustomFieldDefinitionAgent)] = "Custom Fields",
		[typeof(CustomObjectAgent)] = "Custom Objects",
		[typeof(ActivityTagCategoryAgent)] = "Activity Tag Categories",
		[typeof(ActivityTagAgent)] = "Activity Tags",
		[typeof(TimeActivityAgent)] = "Time Entries",
		[typeof(ExpenseActivityAgent)] = "Expenses",
		[typeof(RateClassParticipatingUserAgent)] = "Rates",
		[typeof(CalendarEntryAgent)] = "Events",
		[typeof(CalendarEntryParticipantAgent)] = "Event Attendees",
		[typeof(TaskEntryAgent)] = "Tasks",
		[typeof(CommunicationAgent)] = "E-mails",
		[typeof(CommunicationParticipantAgent)] = "E-mail Participants",
		[typeof(ContentWorkspaceAgent)] = "Libraries",
		[typeof(ContentFolderAgent)] = "Folders",
		[typeof(ContentDocumentAgent)] = "Documents",
		[typeof(ContentDocumentLinkAgent)] = "Document Links",
		[typeof(ContentVersionAgent)] = "Document Versions",
		[typeof(ContentVersionCommentAgent)] = "Document Comments",
	};
}
