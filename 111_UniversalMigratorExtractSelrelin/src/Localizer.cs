using UniversalMigrator.Extract.Selrelin.Agents;

namespace UniversalMigrator.Extract.Selrelin;

internal class Localizer : OutputLocalizer
{
	/// <summary>
	/// Display names of the agents whose name alone does not say what they read.
	/// </summary>
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
	{
		[typeof(PracticeAreaAgent)] = "Problem Codes",
		[typeof(MatterStageAgent)] = "Case Statuses",
		[typeof(DocumentCategoryAgent)] = "Case Folders",
		[typeof(ActivityAgent)] = "Activities",
		[typeof(DocumentFileAgent)] = "Files",
	};
}
