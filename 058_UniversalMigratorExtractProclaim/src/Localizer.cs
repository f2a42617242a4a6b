using UniversalMigrator.Extract.Proclaim.Agents;

namespace UniversalMigrator.Extract.Proclaim;

internal class Localizer : OutputLocalizer
{
	/// <summary>
	/// Display names of the agents whose name alone does not say what they read.
	/// </summary>
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
	{
		[typeof(HistoryAgent)] = "Matter Notes and Documents",
		[typeof(MatterCustomFieldGroupAgent)] = "Matter Custom Field Categories",
	};
}
