/*
 * Fetches the error file for one import detail in two hops: an authenticated GET to the detail's
 * download_errors endpoint, whose Location header names the file, then a GET of that location
 * through the unauthenticated sender. InvokeAsync returns the raw first response, AsUriAsync pulls
 * the location out of it, AsStreamAsync follows that location, and AsBytesAsync reads the
 * resulting stream into memory.
 */
#nullable enable
using System;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using CYNOVIA.Clio.Http;
using CYNOVIA.Clio.Http.Uris;
using CYNOVIA.Clio.Http.Operations;
using CYNOVIA.Clio.Http.Fields;
using CYNOVIA.Clio.Http.Serialization;

namespace CYNOVIA.Clio.Http.Operations
{
	public class DownloadImportDetailErrorRequest<TJson> : IRequest<RawApiResponse>, IAsStreamAsync
		where TJson : class
	{
		public Int64 ImportDetailId { get; private set; }
		protected UriConfiguration Uri { get; private set; }
		protected ApiClient Client { get; private set; }

		public DownloadImportDetailErrorRequest(Int64 ImportDetailErrorId, UriConfiguration Uri, ApiClient Client)
		{
			this.ImportDetailId	= ImportDetailErrorId;
			this.Uri			= Uri;
			this.Client			= Client;
		}

		public async Task<RawApiResponse> InvokeAsync(CancellationToken Token = default)
		{
			var request		= Client.AuthenticatedRequest
							.HttpGet()
							.Uri($"https://{Client.Shard.HostName}{Uri.Base}/{this.ImportDetailId}/download_errors?{Uri.QueryString}");

			var message		= await this.Client.AuthenticatedSender.SendAsync(request, Token).DefaultAwait();
			var data		= new RawApiResponse(message);

			return data;
		}

		public virtual async Task<Uri?> AsUriAsync(bool ThrowOnException = true, CancellationToken Token = default)
		{
			var data	= await InvokeAsync(Token).DefaultAwait();

			// Redirect statuses such as 302 are below 400 and pass this check, so their Location
			// can be read; when ThrowOnException is false, error responses also fall through and
			// their Location header is read anyway.
			if (ThrowOnException && (int)data.Message.StatusCode >= 400)
			{
				data.Message.EnsureSuccessStatusCode();
			}

			var uri		= data.Message.Headers.Location;

			return uri;
		}

		public virtual async Task<Stream> AsStreamAsync(bool ThrowOnException = true, CancellationToken Token = default)
		{
			// When no location comes back, callers get Stream.Null, an empty stream, rather than
			// null.
			Stream		ret	= Stream.Null;
			var uri			= await this.AsUriAsync(ThrowOnException, Token).DefaultAwait();

			if (uri != null)
			{
				// The file location is fetched through the unauthenticated builder and sender, so
				// the client's credentials are not sent to that URI.
				var request = Client.UnauthenticatedRequest
							.HttpGet()
							.Uri(uri);

				var message = await this.Client.UnauthenticatedSender.SendAsync(request, Token).DefaultAwait();

				if (ThrowOnException)
				{
					message.EnsureSuccessStatusCode();
				}

				ret			= await message.Content.ReadAsStreamAsync(Token).DefaultAwait();
			}

			return ret;
		}

		public virtual async Task<byte[]> AsBytesAsync(bool ThrowOnException = true, CancellationToken Token = default)
		{
			var stream	= await this.AsStreamAsync(ThrowOnException, Token).DefaultAwait();

			return stream.ReadAllBytes();
		}
	}
}
