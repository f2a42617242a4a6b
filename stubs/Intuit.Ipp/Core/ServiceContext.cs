// Stands in for Intuit.Ipp.Core.ServiceContext, IppConfiguration and IntuitServicesType (IppDotNetSdkForQuickBooksApiV3,
// not served): the realm, the security and the settings (minor version, base address, logger) that the services read.
using System.Net.Http;
using Intuit.Ipp.Security;

namespace Intuit.Ipp.Core;

public enum IntuitServicesType
{
	None,
	QBO,
	IPS,
}

public interface IConfigReader
{
}

public class ServiceContext
{
	public string RealmId { get; }
	public IntuitServicesType ServiceType { get; }
	public IppConfiguration IppConfiguration { get; set; } = new();
	public string? RequestId { get; set; }

	public ServiceContext(string realmId, IntuitServicesType serviceType, IRequestValidator requestValidator) : this(realmId, serviceType, requestValidator, null)
	{
	}

	public ServiceContext(string realmId, IntuitServicesType serviceType, IRequestValidator requestValidator, IConfigReader? configReader)
	{
		if (string.IsNullOrWhiteSpace(realmId))
			throw new ArgumentNullException(nameof(realmId));

		RealmId = realmId;
		ServiceType = serviceType;
		IppConfiguration.Security = requestValidator;
	}

	/// <summary>
	/// The company's address under the base address: "{BaseUrl}/v3/company/{realm}/{Path}", with the
	/// minor version as a query value.
	/// </summary>
	internal Uri CompanyUri(string Path, string? Query = null)
	{
		string Base = (IppConfiguration.BaseUrl.Qbo ?? BaseUrl.Production).TrimEnd('/');
		string Text = $"{Base}/v3/company/{Uri.EscapeDataString(RealmId)}/{Path}?minorversion={Uri.EscapeDataString(IppConfiguration.MinorVersion.Qbo ?? "")}";

		if (!string.IsNullOrEmpty(Query))
			Text += "&" + Query;

		return new Uri(Text);
	}

	/// <summary>
	/// Sends one GET and returns the JSON body; a failure status throws with the body as message.
	/// </summary>
	internal string GetJson(Uri Uri)
	{
		using HttpRequestMessage Request = new(HttpMethod.Get, Uri);
		Request.Headers.Accept.ParseAdd("application/json");
		if (RequestId is { Length: > 0 } Id)
			Request.Headers.TryAddWithoutValidation("Request-Id", Id);
		IppConfiguration.Security?.Authorize(Request);

		using HttpResponseMessage Response = Http.Client.Send(Request);
		using StreamReader Reader = new(Response.Content.ReadAsStream());
		string Body = Reader.ReadToEnd();

		if (!Response.IsSuccessStatusCode)
			throw new IdsException($"{(int)Response.StatusCode} {Response.ReasonPhrase}: {Body}");

		return Body;
	}
}

public class IdsException(string Message) : Exception(Message);

internal static class Http
{
	public static HttpClient Client { get; } = new();
}

public class IppConfiguration
{
	public IRequestValidator? Security { get; set; }
	public MinorVersion MinorVersion { get; set; } = new();
	public BaseUrl BaseUrl { get; set; } = new();
	public AdvancedLogger AdvancedLogger { get; set; } = new();
}

public class MinorVersion
{
	public string? Qbo { get; set; }
}

public class BaseUrl
{
	internal const string Production = "https://quickbooks.api.intuit.com/";

	public string? Qbo { get; set; } = Production;
}

public class AdvancedLogger
{
	public RequestAdvancedLog RequestAdvancedLog { get; set; } = new();
}

public class RequestAdvancedLog
{
	public Serilog.ILogger? CustomLogger { get; set; }
}
