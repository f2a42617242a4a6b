using System.ServiceModel.Channels;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public static class HttpRequestMessagePropertyExtensions
{
	/// <summary>
	/// Adds the headers that a request to the service's SOAP services carries: the access token as
	/// a bearer authorization, as the REST requests carry it.
	/// </summary>
	public static HttpRequestMessageProperty AppendLeapHeaders(this HttpRequestMessageProperty This, string? Token)
	{
		This.Headers[System.Net.HttpRequestHeader.Authorization] = $"Bearer {Token}";
		return This;
	}
}
