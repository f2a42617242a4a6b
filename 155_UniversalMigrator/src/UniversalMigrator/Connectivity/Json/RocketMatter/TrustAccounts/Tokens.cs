namespace UniversalMigrator.Connectivity.Json.RocketMatter.TrustAccounts;

/// <summary>
/// Values of the trust account search, as in its request body: "sortColumn": "name".
/// </summary>
public static class Tokens
{
	public const string Name = "name";
}
