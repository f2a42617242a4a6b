/*
 * Logs in to a shard's web login page and returns an ApiClient built from the session cookies, or
 * null if any step fails. A GET fetches the login form, and its hidden inputs give the request
 * verification token and the remember-me value. A POST then sends these with the user name and
 * password. Only a 302 Found whose Location contains the product list address counts as success.
 */
using System.Net;
using System.Net.Http;
using System.Text.Json;

using HtmlAgilityPack;

namespace UniversalMigrator.Connectivity.CenterBase
{
	public static class Authenticator
	{
		public static async Task<ApiClient> AuthenticateAsync(string UserName, string Password, Shard Shard, CancellationToken Token = default(CancellationToken))
		{
			// Stays null unless every step succeeds, so blank credentials, a null shard,
			// cancellation or a rejected login all yield null.
			ApiClient ret = null;

			if (UserName.IsNotBlank() && Password.IsNotBlank() && Shard != null)
			{
				String LoginUri = Shard.ApiHost.AbsoluteUri(ApiClient.LoginAddress);

				// With redirects off, the POST's 302 and its Set-Cookie headers reach this code
				// instead of being followed.
				var Client = HttpClientFactory.Create(new SocketsHttpHandler { AllowAutoRedirect = false });

				var Sender = Client.SendUsingHttpClient().RetryOnHttpStatusErrors().RetryOnException();

				var Builder = HttpRequestMessageBuilders.Default.UserAgent();

				String RequestVerificationToken = null;

				String RemoteAddress = ApiClient.NoSpoof;

				if (Token.ShouldContinue())
				{
					var Request = Builder.HttpGet().Uri(LoginUri);

					var Content = await (await Sender.SendAsync(Request, Token).DefaultAwait()).Content.ReadAsStringAsync(Token).DefaultAwait();

					HtmlDocument Document = new HtmlDocument();

					Document.LoadHtml(Content);

					var Inputs = Document.DocumentNode.GetInputNodeDictionary();

					RequestVerificationToken = Inputs.TryGetValue(InputNodeNames.RequestVerificationToken)?.Value;

					RemoteAddress = Inputs.TryGetValue(ApiClient.RememberMe)?.Value;
				}

				// Without a scraped token the POST is skipped, because the server would reject the
				// form.
				if (Token.ShouldContinue() && RequestVerificationToken.IsNotBlank())
				{
					var Values = new Dictionary<String, String>()
					{
						{ InputNodeNames.RequestVerificationToken, RequestVerificationToken },
						{ ApiClient.UserName, UserName },
						{ ApiClient.Password, Password },
						{ ApiClient.RememberMe, RemoteAddress.Coalesce()},
					};

					// The token is sent both as a form field and as a cookie.
					var Request = Builder.HttpPost().Uri(LoginUri).UserAgent(UserAgents.Chrome).FormContent(Values).Cookie(InputNodeNames.RequestVerificationToken, RequestVerificationToken, true);

					var Sent = await Sender.SendAsync(Request, Token).DefaultAwait();

					if (Sent != null)
					{
						var Response = Sent;

						// A failed login gives no 302 to the product list, so the method falls
						// through and returns null.
						if (Response.StatusCode == HttpStatusCode.Found)
						{
							var Address = Response.Headers.Location?.ToString();

							if (Address != null && Address.AsText().Contains(ApiClient.ProductListUri))
							{
								var Cookies = Response.Headers.SetCookieDictionary();

								if (Cookies != null)
								{
									// The ApiClient is built from the login response's cookies.
									var Token2 = ApiClientTokens.FromDictionary(Cookies);

									if (Token2 != null)
									{
										ret = await ApiClient.FromAccessTokenAsync(Shard, Token2, Token).DefaultAwait();
									}
								}
							}
						}
					}
				}
			}

			return ret;
		}
	}
}
