namespace UniversalMigrator.Connectivity.Json.RocketMatter.Users;

/// <summary>
/// Path fragments of the user service, as in "[POST] .../services/app/user/GetUserById?id=15":
/// the endpoint fragment carries the separator, so an item fragment follows it directly.
/// </summary>
public static class Tokens
{
	public const string EndpointFragment = "user/";

	public const string ItemFragment = "GetUserById";
}
