namespace Framework.Connectivity;

/// <summary>
/// The client id of the application registered with Zoho. The registered value is not in this
/// repository; the placeholder stands where it goes.
/// </summary>
internal static class ApplicationKey
{
	public const string NewZohoKey = "<zoho-client-key>";
}
