/*
 * Holds the request helpers shared by the service endpoints. They build URIs either from the shard
 * host or from the org's AWS prefix, send through the client's sender and deserialize the JSON
 * body. DocumentEndpoint downloads a file in two steps. It first makes an authenticated request to
 * an org URI for a signed URL, then fetches that URL with the unauthenticated builder. OrgEndpoint
 * reads organization details from the shard host.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.DocRio {
	public abstract class Endpoint : DisplayClass
	{
		public required ApiClient ApiClient { get; init; }

		/// <summary>
		/// Adds a JSON-only Accept header and the URI to the builder, then sends the request and
		/// parses the body as T.
		/// </summary>
		protected Task<T> GetJsonAsync<T>(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, IHttpRequestMessageBuilder Builder, String AbsoluteUri, CancellationToken Token) {
			IHttpRequestMessageBuilder local = Builder.AcceptOnlyJson().Uri(AbsoluteUri);
			return this.AcceptJsonAsync<T>(Sender, local, Token);
		}

		/// <summary>
		/// Reads the whole body as a string before parsing it, so the body is fully buffered.
		/// </summary>
		protected async Task<T> AcceptJsonAsync<T>(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, IHttpRequestMessageBuilder Input, CancellationToken Token) {
			T ret = default(T);
			HttpResponseMessage httpResponseMessage = await this.GetResponseAsync(Sender, Input, Token).DefaultAwait();
			String json = await httpResponseMessage.Content.ReadAsStringAsync(Token).DefaultAwait();
			// Any parse error is rethrown as an ApiException that carries only the original
			// message.
			Exception ex = null;
			try {
				ret = ConfiguredJsonSerializers.Default.Deserialize<T>(json);
			} catch (Exception ex2) {
				ex2.Ignore();
				ex = ex2;
			}
			if (ex != null)
				throw new ApiException(ex.Message);
			return ret;
		}

		protected String OrgUri(String RelativeUri, IEnumerable<(String Name, String Value)> Query = null) {
			String ret = a.l.cn();
			String aws = this.ApiClient.Org?.AwsApiPrefix;
			if (aws != null && aws.IsNotBlank())
				ret = this.WithQuery(aws + RelativeUri, Query);
			return ret;
		}

		/// <summary>
		/// Starts with a.l.co(), then appends the shard host name and the relative path.
		/// </summary>
		protected String ShardUri(String RelativeUri, IEnumerable<(String Name, String Value)> Query = null) => this.WithQuery(a.l.co() + this.ApiClient.Shard.HostName + RelativeUri, Query);

		/// <summary>
		/// Drops pairs whose name or value is blank: [("id","7"),("v","")] yields only id=7. A null
		/// Query adds nothing, and a duplicate name throws from ToDictionary.
		/// </summary>
		protected String WithQuery(String Uri, IEnumerable<(String Name, String Value)> Query = null) => new UriBuilder(Uri).WithParameter(Query.EmptyIfNull().Where((x) => x.Name.IsNotBlank() && x.Value.IsNotBlank()).ToDictionary((x) => x.Name, (x) => x.Value)).Uri.ToString();

		protected Task<HttpResponseMessage> GetResponseAsync(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, IHttpRequestMessageBuilder Builder, String Uri, CancellationToken Token) {
			IHttpRequestMessageBuilder local = Builder.HttpGet().Uri(Uri);
			return this.GetResponseAsync(Sender, local, Token);
		}

		protected async Task<HttpResponseMessage> GetResponseAsync(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, IHttpRequestMessageBuilder Message, CancellationToken Token) => await Sender.SendAsync(Message, Token).DefaultAwait();
	}

	public abstract class Endpoint<TJson> : Endpoint;

	/// <summary>
	/// Each download needs an org URI, so this endpoint only works on a client whose Org has an AWS
	/// prefix.
	/// </summary>
	public class DocumentEndpoint : Endpoint
	{
		/// <summary>
		/// Uses SignedUrlV2 and ignores SignedUrl. When it is blank, throws
		/// InvalidOperationException with the service message if there is one, or else returns
		/// null. The file request carries no bearer or API key headers.
		/// </summary>
		public async Task<TemporaryFile> DownloadAsync(String DocumentId, String VersionId, CancellationToken Token = default) {
			TemporaryFile ret = null;
			DownloadUriJson downloadUriJson = await this.GetDownloadUriAsync(DocumentId, VersionId, Token).DefaultAwait();
			String signedUrlV = downloadUriJson?.SignedUrlV2;
			if (signedUrlV != null && signedUrlV.IsNotBlank()) {
				IHttpRequestMessageBuilder local = this.ApiClient.UnauthenticatedBuilder.HttpGet().Uri(signedUrlV);
				ret = await (await this.ApiClient.DefaultSender.SendAsync(local, Token).DefaultAwait()).ReadSuccessAsTemporaryFileAsync(Token).DefaultAwait();
			} else {
				String message = downloadUriJson?.Message;
				if (message != null)
					throw new InvalidOperationException(message);
			}
			return ret;
		}

		/// <summary>
		/// Coalesce is applied to both ids, and WithQuery then drops any id that is blank. Only the
		/// first returned record is used, and the result is null when there are none.
		/// </summary>
		public async Task<DownloadUriJson> GetDownloadUriAsync(String DocumentId, String VersionId, CancellationToken Token = default) {
			String text = this.OrgUri(a.l.ds(), [
				(a.l.dt(), DocumentId.Coalesce()),
				(a.l.du(), VersionId.Coalesce())
			]);
			return (await this.GetDownloadUrisAsync(text, Token).DefaultAwait()).EmptyIfNull().FirstOrDefault();
		}

		/// <summary>
		/// Returns null without sending anything when the URI is blank. Otherwise it returns
		/// Records, which may itself be null.
		/// </summary>
		private async Task<ImmutableArray<DownloadUriJson>?> GetDownloadUrisAsync(String Uri, CancellationToken Token = default) {
			ImmutableArray<DownloadUriJson>? ret = null;
			if (Uri.IsNotBlank())
				ret = (await this.GetJsonAsync<RecordsResponseJson<DownloadUriJson>>(this.ApiClient.DefaultSender, this.ApiClient.AuthenticatedBuilder, Uri, Token).DefaultAwait())?.Records;
			return ret;
		}
	}

	public record DownloadUriJson : JsonRecord<String>
	{
		public String SignedUrl { get; init; }
		public String SignedUrlV2 { get; init; }
		public String Expires { get; init; }
		public String Message { get; init; }

		/// <summary>
		/// Shows SignedUrlV2 in the debugger display.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.SignedUrlV2);
	}

	public record RecordsResponseJson<TJson> : RecordsResponseJson
	{
		/// <summary>
		/// Null when the response has no records field, which is not the same as an empty array.
		/// </summary>
		public ImmutableArray<TJson>? Records { get; init; }
	}

	public record RecordsResponseJson : JsonRecord {
	}

	public class OrgEndpoint : Endpoint
	{
		/// <summary>
		/// Builds the URI from the shard, not from Org, which lets the probe client call this
		/// before the org is loaded.
		/// </summary>
		public async Task<OrgResponseJson> GetAsync(CancellationToken Token = default) {
			String shardUri = this.ShardUri(a.l.dv());
			return (await this.GetJsonAsync<OrgResponseJson>(this.ApiClient.DefaultSender, this.ApiClient.AuthenticatedBuilder, shardUri, Token).DefaultAwait());
		}
	}
}
