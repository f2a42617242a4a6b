using UniversalMigrator.Extract.GoldMine.Agents;

namespace UniversalMigrator.Extract.GoldMine;

internal class Localizer : OutputLocalizer
{
	/// <summary>
	/// Display names of the agents whose name alone does not say what they read.
	/// </summary>
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
	{
		[typeof(ContactNote_FromNotes_Agent)] = "Contact Notes",
		[typeof(ContactNote_FromHistory_Agent)] = "Contact History",
		[typeof(StaticDataAgent)] = "Contact Custom Fields",
	};
}
