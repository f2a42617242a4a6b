// Stands in for Box.Sdk.Gen's NetworkSession and BaseUrls (Box.Sdk.Gen, not served): the SDK's
// network settings, of which the stand-in keeps the addresses the calls go to. Every client sends
// through one shared HttpClient.
namespace Box.Sdk.Gen;

public class NetworkSession
{
	public BaseUrls BaseUrls { get; }

	public NetworkSession(BaseUrls? baseUrls = default)
	{
		BaseUrls = baseUrls ?? new();
	}
}

/// <summary>
/// The hosts of Box's API, upload API and sign-in pages; each call goes under "2.0" of its host.
/// </summary>
public class BaseUrls
{
	public string BaseUrl { get; }

	public string UploadUrl { get; }

	public string OAuth2Url { get; }

	public BaseUrls(string baseUrl = "https://api.box.com", string uploadUrl = "https://upload.box.com/api", string oauth2Url = "https://account.box.com/api/oauth2")
	{
		BaseUrl = baseUrl;
		UploadUrl = uploadUrl;
		OAuth2Url = oauth2Url;
	}
}
