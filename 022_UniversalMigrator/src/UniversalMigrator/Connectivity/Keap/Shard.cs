namespace UniversalMigrator.Connectivity.Keap;

/// <summary>
/// The hosts of one Keap region: the REST API, the sign-in page and the token exchange.
/// </summary>
public record Shard : DisplayRecord
{
	public string ApiHostName { get; init; } = "";
	public string AuthHostName { get; init; } = "";
	public string TokenHostName { get; init; } = "";

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(ApiHostName);
}
