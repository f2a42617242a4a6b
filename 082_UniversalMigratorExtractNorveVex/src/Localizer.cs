using UniversalMigrator.Extract.NorveVex.Agents;

namespace UniversalMigrator.Extract.NorveVex;

internal class Localizer : OutputLocalizer
{
	/// <summary>
	/// Display names of the agents whose name alone does not say what they read.
	/// </summary>
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
	{
		[typeof(ContactCustomFieldDefinitionAgent)] = "Contact Custom Fields",
	};
}
