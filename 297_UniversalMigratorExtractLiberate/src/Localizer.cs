using UniversalMigrator.Extract.Liberate.Agents;

namespace UniversalMigrator.Extract.Liberate;

internal class Localizer : OutputLocalizer
{
	/// <summary>
	/// Display names of the agents whose name alone does not say what they read.
	/// </summary>
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
	{
		[typeof(ClientAgent)] = "Clients",
		[typeof(FeeEarnerAgent)] = "Fee Earners",
		[typeof(DocumentFileAgent)] = "Documents",
	};
}
