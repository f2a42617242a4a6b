/*
 * Fetches an HTML page and reads the value of the input node keyed by the RequestVerificationToken
 * constant. It returns null when the URI is null, when that input is missing, or when the node has
 * no value. The parameterless overload targets the UnofficialPracticePantherEndpoint constant.
 */
using HtmlAgilityPack;

using static HtmlAgilityPack.InputNodeNames;
using static Weltalor.Endpoints.Verification;

namespace UniversalMigrator.Connectivity.PracticePanther.Unofficial;

public class RequestVerificationEndpoint(ApiClient ApiClient) : Endpoint(ApiClient) {
	public async Task<string> GetAsync(string Uri, CancellationToken Token = new ()) {
		string Retval = null;

		if(Uri is not null) {
			string Content = await GetHtmlAsync(Uri, Token).DefaultAwait();
			HtmlDocument Document = new();

			Document.LoadHtml(Content);
#pragma warning disable CA1062 // Validate arguments of public methods
			Retval = Document.DocumentNode.GetInputNodeDictionary()
				.TryGetValue(RequestVerificationToken, out var Node) ? Node?.Value : null;
#pragma warning restore CA1062 // Validate arguments of public methods
		}

		return Retval;
	}

	public Task<string> GetAsync(CancellationToken Token = new()) => GetAsync(UnofficialPracticePantherEndpoint, Token);
}
