namespace System.Net.Http;

public static class WebProxyFactory
{
	/// <summary>
	/// The proxy the system is set up with (Windows settings, or the http(s)_proxy variables elsewhere).
	/// </summary>
	public static IWebProxy SystemProxy => HttpClient.DefaultProxy;
}
