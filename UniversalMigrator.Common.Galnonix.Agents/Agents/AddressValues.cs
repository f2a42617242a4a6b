namespace UniversalMigrator.Common.Galnonix.Agents;

/// <summary>
/// Values of an address's category: the contact's primary address and the others.
/// </summary>
public static class AddressCategory
{
	public static string Primary { get; } = "Primary";

	public static string Secondary { get; } = "Secondary";
}

/// <summary>
/// Values of an address's usage.
/// </summary>
public static class AddressUsage
{
	public static string Primary { get; } = "Primary";

	public static string Additional { get; } = "Additional";
}

/// <summary>
/// Values of an address's type: whose name the address carries.
/// </summary>
public static class AddressTypes
{
	public static string Individual { get; } = "Individual";

	public static string Company { get; } = "Company";
}
