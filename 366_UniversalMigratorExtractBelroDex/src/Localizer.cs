using UniversalMigrator.Extract.BelroDex.Agents;

namespace UniversalMigrator.Extract.BelroDex;

internal class Localizer : OutputLocalizer
{
	/// <summary>
	/// Display names of the agents whose name alone does not say what they read.
	/// </summary>
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
	{
		[typeof(ContactAddressAgent)] = "Contact E-mail Addresses and Phone Numbers",
		[typeof(ContactCategoryAgent_ContactType)] = "Contact Types",
		[typeof(ContactCategoryAgent_EntityType)] = "Entity Types",
	};
}
