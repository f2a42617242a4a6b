/*
 * Builds a client for the document service from a token pair, and returns it only after the
 * organization endpoint has accepted that token. FromTokenAsync first sends that request through a
 * probe client that has no org and a plain sender. On success it builds a second client that holds
 * the org and a sender that retries. Each endpoint keeps a back-reference to its client and reads
 * the client's sender, builders, shard and org to make its requests. Requests made through
 * AuthenticatedBuilder carry the bearer token and, if one is set, the API key.
 */
using System;
using System.Linq;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using System.Diagnostics.CodeAnalysis;
using System.Net.Http;

namespace UniversalMigrator.Connectivity.DocRio {
	public class ApiClient : DisplayClass {
		public     Shard                                               Shard              { get; }
		public     ApiClientToken                                      AccessToken        { get; }
		public     OrgResponseJson                                     Org                { get; }

		internal   IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> DefaultSender               { get; }
		internal   IHttpRequestMessageBuilder                          DocumentDownloadBuilder { get; }
		internal   IHttpRequestMessageBuilder                          AuthenticatedBuilder    { get; }
		internal   IHttpRequestMessageBuilder                          UnauthenticatedBuilder  { get; }

		public     OrgEndpoint                                         Organization       { get; }
		public     DocumentEndpoint                                    Documents          { get; }
		protected  ImmutableArray<Object>                              Endpoints          { get; }

		/// <summary>
		/// Returns the first registered endpoint whose type is Endpoint&lt;TJson&gt;, or null when
		/// none matches.
		/// </summary>
		public Endpoint<TJson> TryGetEndpoint<TJson>() where TJson : class {
			return this.Endpoints.OfType<Endpoint<TJson>>().FirstOrDefault();
		}

		/// <summary>
		/// Org is null on the probe client, so only endpoints that do not need OrgUri can be used
		/// before the org is known.
		/// </summary>
		private ApiClient(Shard Shard, ApiClientToken AccessToken, OrgResponseJson Org, IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender) {
			this.Shard                  = Shard;
			this.AccessToken            = AccessToken;
			this.Org                    = Org;
			this.DefaultSender          = Sender;
			// ActionAuthorizationAsync is handed to the default builder's ActionAuthorization, so
			// requests built from this builder go through it.
			this.AuthenticatedBuilder   = HttpRequestMessageBuilders.Default.ActionAuthorization(this.ActionAuthorizationAsync);
			this.DocumentDownloadBuilder= HttpRequestMessageBuilders.Default;
			this.UnauthenticatedBuilder = HttpRequestMessageBuilders.Default;
			this.Documents  = new DocumentEndpoint { ApiClient = this };
			this.Organization = new OrgEndpoint    { ApiClient = this };
			this.Endpoints  = [
				this.Documents,
				this.Organization ];
		}

		/// <summary>
		/// Always adds the bearer token, but adds the API key header only when the key is not
		/// blank.
		/// </summary>
		private async Task ActionAuthorizationAsync(HttpRequestMessage Input, CancellationToken Token) {
			Input.AddAuthorizationBearer(this.AccessToken.SalesForceToken);
			if (this.AccessToken.ApiKey.IsNotBlank())
				Input.Headers.Add(a.l.dq(), this.AccessToken.ApiKey);
		}

		public static Task<ApiClient> FromTokenAsync(String AccessToken, String ApiKey, CancellationToken Token = default) => ApiClient.FromTokenAsync(ApiClientTokens.Create(AccessToken, ApiKey), Token);

		/// <summary>
		/// Returns null, rather than throwing, in each of these cases: a null token, a blank
		/// SalesForceToken, a null org, null Licenses, or any exception, including cancellation.
		/// </summary>
		public static async Task<ApiClient> FromTokenAsync(ApiClientToken AccessToken, CancellationToken Token = default) {
			ApiClient ret = null;
			try {
				if (AccessToken != null) {
					ApiClientToken token = AccessToken;
					if (token.SalesForceToken.IsNotBlank()) {
						// The probe sender has no retry, so a rejected token fails on its first
						// attempt.
						IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> probeSender  = HttpRequestMessageSenders.SendUsingHttpClient();
						ApiClient probeClient = new ApiClient(Shards.Default, AccessToken, null, probeSender);
						// OrgEndpoint.GetAsync builds its URI from the shard rather than from Org,
						// so it works while Org is still null.
						OrgResponseJson org = await probeClient.Organization.GetAsync(Token).DefaultAwait();
						if (org != null && org.Licenses != null) {
							// The returned client retries on HTTP status errors and on exceptions.
							IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> sender = HttpRequestMessageSenders.SendUsingHttpClient().RetryOnHttpStatusErrors().RetryOnException();
							ret = new ApiClient(Shards.Default, AccessToken, org, sender);
						}
					}
				}
			} catch (Exception ex) {
				ex.Ignore();
			}
			return ret;
		}
	}

	public record ApiClientToken : DisplayRecord
	{
		public required String SalesForceToken { get; init; }
		public required String ApiKey { get; init; }
	}

	public static class ApiClientTokens {
		/// <summary>
		/// Returns null when SalesForceToken is blank, which makes FromTokenAsync return null.
		/// ApiKey may be blank or null.
		/// </summary>
		public static ApiClientToken Create(String SalesForceToken, String ApiKey) {
			ApiClientToken ret = null;
			if (SalesForceToken.IsNotBlank())
				ret = new ApiClientToken { SalesForceToken = SalesForceToken, ApiKey = ApiKey };
			return ret;
		}
	}
}
