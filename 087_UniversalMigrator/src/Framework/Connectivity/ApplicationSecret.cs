namespace Framework.Connectivity;

/// <summary>
/// The client secret of the application registered with Zoho. The registered value is not in this
/// repository; the placeholder stands where it goes.
/// </summary>
internal static class ApplicationSecret
{
	public const string NewZohoSecret = "<zoho-client-secret>";
}
