using UniversalMigrator.Inject.Dordelio.Agents;

namespace UniversalMigrator.Inject.Dordelio;

/// <summary>
/// Gives the engine's output the record kinds' names; agents not listed fall back to the base
/// localizer's.
/// </summary>
internal class Localizer : OutputLocalizer
{
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
	{
		[typeof(UserAgent)] = "Users",
		[typeof(PracticeAreaAgent)] = "Practice Areas",
		[typeof(MatterStageAgent)] = "Case Statuses",
		[typeof(ContactAgent)] = "Contacts",
		[typeof(MatterAgent)] = "Cases",
		[typeof(MatterNoteAgent)] = "Case Notes",
		[typeof(TaskEntryAgent)] = "Tasks",
		[typeof(CalendarEntryAgent)] = "Calendar Entries",
		[typeof(DocumentFileAgent)] = "Documents",
	};
}
