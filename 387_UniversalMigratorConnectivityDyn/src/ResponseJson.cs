namespace UniversalMigrator.Connectivity.DynamicsBase;

/// <summary>
/// What every response may carry: the service's error, when the call failed.
/// </summary>
public record ResponseJson : System.Text.Json.JsonRecord
{
	[JsonPropertyName("error")]
	public ResponseErrorJson? Error { get; init; }
}

public record ResponseErrorJson : System.Text.Json.JsonRecord
{
	[JsonPropertyName("code")]
	public string? Code { get; init; }

	[JsonPropertyName("message")]
	public string? Message { get; init; }
}
