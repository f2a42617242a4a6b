/*
 * Defines the LegalServer engine and the localizer that names its agents in output; both list the
 * same agent types.
 */
using UniversalMigrator.Engine;
using UniversalMigrator.Extract.LegalServer.Agents;

namespace UniversalMigrator.Extract.LegalServer;

/// <summary>
/// Signs in first, then reads who is signed in, then the lookup lists and the records that use
/// them: users, organizations, people, matters, notes, tasks, events and documents.
/// </summary>
internal class MigrationEngine : MigrationEngineBase<MigrationEngineOptions, Localizer>
{
	/// <summary>
	/// The three sign-in agents share the first locked phase, and client info has a locked phase of
	/// its own. The extraction phase starts with custom fields and their presets, then task,
	/// calendar and document categories. Users, organizations, people and matters follow, and
	/// notes, tasks, events and documents come last.
	/// </summary>
	protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() => CreatePhases(
		CreateLockedPhase(
			InvokeAgent<ApiClientAuthenticationAgent>(),
			InvokeAgent<AccessTokenAuthenticationAgent>(),
			InvokeAgent<UserAuthenticationAgent>()),
		CreateLockedPhase(
			InvokeAgent<Common.LegalServer.Agents.ApiClientInfoAgent>()),
		CreatePhase(
			InvokeAgent<StaticDataAgent>(),
			InvokeAgent<StaticPresetDataAgent>(),
			InvokeAgent<TaskEntryCategoryAgent>(),
			InvokeAgent<CalendarEntryCategoryAgent>(),
			InvokeAgent<DocumentCategoryAgent>(),
			InvokeAgent<UserAgent>(),
			InvokeAgent<CompanyAgent>(),
			InvokeAgent<PersonAgent>(),
			InvokeAgent<MatterAgent>(),
			InvokeAgent<NoteAgent>(),
			InvokeAgent<TaskEntryAgent>(),
			InvokeAgent<CalendarEntryAgent>(),
			InvokeAgent<DocumentFileAgent>()));
}

/// <summary>
/// Keys are agent types, so the ApiClientInfoAgent key is qualified with Common.LegalServer.Agents
/// to match the type the engine invokes. Some labels differ from the type names, such as
/// CompanyAgent shown as Organization and StaticDataAgent as Custom Field.
/// </summary>
internal class Localizer : OutputLocalizer
{
	/// <summary>
	/// The display names shown for the agents in output.
	/// </summary>
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
	{
		{ typeof(ApiClientAuthenticationAgent), "API Client Authentication" },
		{ typeof(AccessTokenAuthenticationAgent), "Access Token Authentication" },
		{ typeof(UserAuthenticationAgent), "User Authentication" },
		{ typeof(Common.LegalServer.Agents.ApiClientInfoAgent), "Get API Client Information" },
		{ typeof(StaticDataAgent), "Custom Field" },
		{ typeof(StaticPresetDataAgent), "Custom Field Preset" },
		{ typeof(TaskEntryCategoryAgent), "Task Category" },
		{ typeof(CalendarEntryCategoryAgent), "Calendar Category" },
		{ typeof(DocumentCategoryAgent), "Document Category" },
		{ typeof(UserAgent), "User" },
		{ typeof(CompanyAgent), "Organization" },
		{ typeof(PersonAgent), "Person" },
		{ typeof(MatterAgent), "Matter" },
		{ typeof(NoteAgent), "Note" },
		{ typeof(TaskEntryAgent), "Task" },
		{ typeof(CalendarEntryAgent), "Event" },
		{ typeof(DocumentFileAgent), "Document" },
	};
}
