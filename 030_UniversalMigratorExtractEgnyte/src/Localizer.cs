using UniversalMigrator.Common.Egnyte.Agents;
using UniversalMigrator.Extract.Egnyte.Agents;

namespace UniversalMigrator.Extract.Egnyte;

internal class Localizer : OutputLocalizer
{
	/// <summary>
	/// Display names of the sign-in agents and of the agents whose name alone does not say what they
	/// read.
	/// </summary>
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
	{
		[typeof(ApiClientAuthenticationAgent)] = "API Client Authentication",
		[typeof(AccessTokenAuthenticationAgent)] = "Access Token Authentication",
		[typeof(UserAuthenticationAgent)] = "User Authentication",
		[typeof(BotClickerAuthenticationAgent)] = "Browser Authentication",
		[typeof(ApiClientInfoAgent)] = "API Client Information",
		[typeof(StaticDataAgent)] = "Matter Stages",
		[typeof(GroupAgent)] = "Groups and Members",
		[typeof(ContactAgent)] = "Customers",
		[typeof(CustomFieldGroupAgent)] = "Metadata Sections",
		[typeof(DocumentFileAgent)] = "Folders, Files, Versions and Comments",
	};
}
