using UniversalMigrator.Extract.LandeTro.Agents;

namespace UniversalMigrator.Extract.LandeTro;

internal class Localizer : OutputLocalizer
{
	/// <summary>
	/// Display names of the agents whose name alone does not say what they read.
	/// </summary>
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
	{
		[typeof(ClientAgent)] = "Clients",
		[typeof(AddressAgent)] = "Client and Matter Addresses",
	};
}
