using System.Buffers.Text;
using System.Text;

namespace UniversalMigrator.Connectivity.LeapDesktop;

/// <summary>
/// What an access token says about the session it opens: the token is a JSON Web Token whose
/// payload carries the environment, region, firm and user, read by their own names in any case.
/// </summary>
public record ApiClientToken : DisplayRecord
{
	/// <summary>
	/// The access token itself.
	/// </summary>
	[JsonIgnore]
	public string Token { get; init; } = string.Empty;

	public string Environment { get; init; } = string.Empty;

	public string Region { get; init; } = string.Empty;

	public string FirmId { get; init; } = string.Empty;

	public string UserId { get; init; } = string.Empty;

	/// <summary>
	/// The token's own id.
	/// </summary>
	public string JTI { get; init; } = string.Empty;

	/// <summary>
	/// The token's claims, or null for a blank token or one whose payload is not JSON.
	/// </summary>
	public static ApiClientToken? TryParse(string? Token)
	{
		ApiClientToken? ret = null;

		if (Token?.Split('.') is { Length: >= 2 } Parts)
		{
			try
			{
				if (ConfiguredJsonSerializers.Default.Deserialize<ApiClientToken>(Encoding.UTF8.GetString(Base64Url.DecodeFromChars(Parts[1]))) is { } Claims)
					ret = Claims with { Token = Token };
			}
			catch (FormatException)
			{
			}
			catch (JsonException)
			{
			}
		}

		return ret;
	}

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Id.Add(UserId)
			.Data.Add(FirmId, Region, Environment);
}
