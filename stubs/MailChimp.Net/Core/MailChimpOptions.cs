// Stands in for MailChimp.Net.Core.MailChimpOptions (MailChimp.Net.V3, not served): the data center
// and OAuth token a manager signs in with.
namespace MailChimp.Net.Core;

public class MailChimpOptions
{
	/// <summary>The data center of the account (e.g. "us6"); the API host is {DataCenter}.api.mailchimp.com.</summary>
	public string? DataCenter { get; set; }

	/// <summary>The OAuth access token, sent as an OAuth authorization.</summary>
	public string? OauthToken { get; set; }
}
