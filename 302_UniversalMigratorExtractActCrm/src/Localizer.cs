using UniversalMigrator.Extract.ActCrm.Agents;

namespace UniversalMigrator.Extract.ActCrm;

internal class Localizer : OutputLocalizer
{
	/// <summary>
	/// Display names of the agents whose name alone does not say what they read.
	/// </summary>
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
	{
		[typeof(PersonContactAgent)] = "Contacts",
		[typeof(NoteAgent)] = "Notes",
	};
}
