using UniversalMigrator.Extract.LanneLix.Agents;

namespace UniversalMigrator.Extract.LanneLix;

internal class Localizer : OutputLocalizer
{
	/// <summary>
	/// Display names of the agents whose name alone does not say what they read.
	/// </summary>
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
	{
		[typeof(ClientContactAgent)] = "Clients",
		[typeof(MatterAgent)] = "Matters and Attorneys",
	};
}
