namespace System.Text.Json;

/// <summary>
/// Writes names in lower case, e.g. "FirstName" as "firstname".
/// </summary>
public class LowerCaseNamingPolicy : JsonNamingPolicy
{
	public static LowerCaseNamingPolicy Instance { get; } = new();

	public override string ConvertName(string name) => name.ToLowerInvariant();
}
