/*
 * Runs the S3 extractor against Service, one HttpMessageHandler that answers both the STS identity
 * call and the S3 list and get calls. The tests then check the document packets and cached content
 * left in the store. ConnectAsync builds AWS SDK clients whose HTTP traffic Factory routes to that
 * handler. Options scopes the run to a bucket and the Contracts/ prefix, with content cached under
 * a temporary folder. One test extracts a scoped bucket; the other leaves the bucket unset and
 * expects no listing, an error in the log and no documents.
 */
using System.Net;
using System.Net.Http;
using System.Text;
using Amazon;
using Amazon.Runtime;
using Amazon.S3;
using Amazon.SecurityToken;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Connectivity.AmazonS3;
using UniversalMigrator.Storage;
using UniversalMigrator.Tests.Agents;
using RunLog = UniversalMigrator.Tests.Folder.RunLog;
using S3Options = UniversalMigrator.Extract.AmazonS3.MigrationEngineOptions;

namespace UniversalMigrator.Tests.Extract.AmazonS3;

/// <summary>
/// The S3 extractor: a bucket's scope path listed page by page and its objects downloaded into the
/// store's cache, against an in-memory service that answers like S3 and STS.
/// </summary>
public sealed class ExtractAmazonS3Tests : IDisposable
{
	private readonly TestStore Store = new();
	/// <summary>
	/// Downloaded object content is written here, and Dispose removes the folder recursively.
	/// </summary>
	private readonly string Cache = Directory.CreateTempSubdirectory("extract-s3-").FullName;

	public void Dispose()
	{
		Store.Dispose();
		Directory.Delete(Cache, true);
	}

	/// <summary>
	/// Names the caller's identity, lists the bucket one object per page (filtered by the prefix),
	/// and serves each object's bytes; an object without bytes answers 404.
	/// </summary>
	private sealed class Service : HttpMessageHandler
	{
		/// <summary>
		/// Objects are kept in listing order. A null Content marks an object that lists but fails
		/// to download.
		/// </summary>
		public List<(string Key, string? Content)> Objects { get; } = [];

		/// <summary>
		/// Records every prefix the listing was asked for, one entry per page. Entries are added
		/// under a lock so concurrent requests cannot corrupt the list.
		/// </summary>
		public List<string> Prefixes { get; } = [];

		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage Request, CancellationToken Token)
		{
			var Uri = Request.RequestUri!;
			// Requests to the STS host get a fixed caller identity, whatever the operation.
			if (Uri.Host == "sts.test")
				return Xml("""<GetCallerIdentityResponse xmlns="https://sts.amazonaws.com/doc/2011-06-15/"><GetCallerIdentityResult><Arn>arn:aws:iam::123456789012:user/ann</Arn><UserId>AIDA1</UserId><Account>123456789012</Account></GetCallerIdentityResult><ResponseMetadata><RequestId>r1</RequestId></ResponseMetadata></GetCallerIdentityResponse>""");

			var Query = System.Web.HttpUtility.ParseQueryString(Uri.Query);
			// A list-type of 2 marks an S3 ListObjectsV2 request; every other S3 request is
			// treated as an object download.
			if (Query["list-type"] == "2")
			{
				var Prefix = Query["prefix"] ?? "";
				lock (Prefixes) Prefixes.Add(Prefix);
				// The prefix filter is ordinal, so a key matches only with its exact case.
				var Listed = Objects.Where(x => x.Key.StartsWith(Prefix, StringComparison.Ordinal)).ToList();
				// The continuation token is the index of the next object in the filtered list, and
				// a missing token means the first page. With three Contracts/ objects, pages 0, 1
				// and 2 are served, tokens "1" and "2" are handed out, and page 2 sets IsTruncated
				// to false.
				var Index = int.Parse(Query["continuation-token"] ?? "0");
				var Item = Listed[Index];
				var More = Index + 1 < Listed.Count;
				// An object without content is still listed, with a size of 4.
				return Xml($"""<ListBucketResult xmlns="http://s3.amazonaws.com/doc/2006-03-01/"><Name>files</Name><Prefix>{Prefix}</Prefix><KeyCount>1</KeyCount><MaxKeys>1000</MaxKeys><IsTruncated>{(More ? "true" : "false")}</IsTruncated>{(More ? $"<NextContinuationToken>{Index + 1}</NextContinuationToken>" : "")}<Contents><Key>{Item.Key}</Key><LastModified>2024-03-01T10:00:00.000Z</LastModified><ETag>"etag-{Index}"</ETag><Size>{Item.Content?.Length ?? 4}</Size><StorageClass>STANDARD</StorageClass></Contents></ListBucketResult>""");
			}

			// Path-style addressing puts the bucket first, so cutting "/files/" leaves the object
			// key. The key is unescaped so that a percent-encoded path matches the stored key.
			var Key = System.Uri.UnescapeDataString(Uri.AbsolutePath)["/files/".Length..];
			var Content = Objects.Single(x => x.Key == Key).Content;
			// An object without content answers with an S3-style NoSuchKey error and a 404 status.
			if (Content is null)
				return new HttpResponseMessage(HttpStatusCode.NotFound) { Content = new StringContent("""<Error><Code>NoSuchKey</Code><Message>missing</Message></Error>""", Encoding.UTF8, "application/xml") };
			return new HttpResponseMessage(HttpStatusCode.OK) { Content = new ByteArrayContent(Encoding.UTF8.GetBytes(Content)) };
		}

		private static HttpResponseMessage Xml(string Body) => new(HttpStatusCode.OK) { Content = new StringContent(Body, Encoding.UTF8, "text/xml") };
	}

	private sealed class Factory(HttpMessageHandler Handler) : Amazon.Runtime.HttpClientFactory
	{
		/// <summary>
		/// The HttpClient is created with disposeHandler false, so disposing one SDK client's
		/// HttpClient leaves the shared handler usable by the other.
		/// </summary>
		public override HttpClient CreateHttpClient(IClientConfig ClientConfig) => new(Handler, false);
	}

	private static async Task<ApiClient> ConnectAsync(Service Service)
	{
		var User = new BasicAWSCredentials("AKIDTEST", "secret");
		// ForcePathStyle keeps the bucket name in the path, which the key parsing in SendAsync
		// relies on.
		var S3 = new AmazonS3Client(User, new AmazonS3Config { ServiceURL = "https://s3.test", ForcePathStyle = true, AuthenticationRegion = "us-east-1", HttpClientFactory = new Factory(Service) });
		// The STS client shares the same credentials and handler; only its service URL differs,
		// and that host is how SendAsync recognises it.
		var Security = new AmazonSecurityTokenServiceClient(User, new AmazonSecurityTokenServiceConfig { ServiceURL = "https://sts.test", AuthenticationRegion = "us-east-1", HttpClientFactory = new Factory(Service) });
		return await ApiClient.FromUserAsync(RegionEndpoint.USEast1, User, S3, Security);
	}

	/// <summary>
	/// A null bucket disables the scope, which the second test uses to run without a bucket.
	/// </summary>
	private S3Options Options(ApiClient Client, string? Bucket) => EngineRun.EveryInclude(new S3Options
	{
		Authorization_ApiClients = new() { Enabled = true, Value = [Client] },
		Authorization_Scope = new() { Enabled = Bucket is not null, Value = Bucket! },
		Include_DocumentContent = new() { Enabled = true, Value = Cache },
		Include_DocumentContent_ScopePath = new() { Enabled = true, Value = "Contracts/" },
	});

	[Fact]
	public async Task Extract_TheBucketsScope_MakesADocumentWithItsContentPerObject()
	{
		// An object whose bytes are gone (the harmless mistake) keeps its document; an object
		// outside the scope path is not listed.
		var Service = new Service { Objects = { ("Contracts/Lease.pdf", "lease"), ("Contracts/2024/Deed.txt", "deed"), ("Contracts/Gone.doc", null), ("Notes.txt", "notes") } };

		await EngineRun.RunAsync(Options(await ConnectAsync(Service), "files"), Store, new RunLog());

		// The listing was only ever asked for the scope path, so Notes.txt is never seen.
		Assert.Equal(["Contracts/"], Service.Prefixes.Distinct());
		using var Context = Store.Connect();
		// Each file's id is its object key, which gives a stable sort order.
		var Files = (await Context.DbSet<DocumentFilePacket>().ToListAsync()).OrderBy(x => x.Id).ToList();
		// The folder is the key's directory with slashes on both ends, and the file name is split
		// at the dot into name and extension.
		Assert.Equal([("Contracts/2024/Deed.txt", "/Contracts/2024/", "Deed", "txt"), ("Contracts/Gone.doc", "/Contracts/", "Gone", "doc"), ("Contracts/Lease.pdf", "/Contracts/", "Lease", "pdf")],
			Files.Select(x => (x.Id, x.Final.Folder.RelativePath, x.Final.File.Name, x.Final.File.Extension)));
		var Versions = (await Context.DbSet<DocumentFileVersionPacket>().ToListAsync()).ToDictionary(x => x.Final.DocumentFile.Id);
		// Every listed object has exactly one version, including the one that failed to download.
		Assert.Equal(["Contracts/2024/Deed.txt", "Contracts/Gone.doc", "Contracts/Lease.pdf"], Versions.Keys.Order());
		// The version's content path points at the downloaded copy in the cache.
		Assert.Equal("lease", File.ReadAllText(Versions["Contracts/Lease.pdf"].Final.Content.FromPath));
		Assert.Equal("deed", File.ReadAllText(Versions["Contracts/2024/Deed.txt"].Final.Content.FromPath));
		// The object that failed to download keeps its document and version, without content.
		Assert.Equal("", Versions["Contracts/Gone.doc"].Final.Content.FromPath);
	}

	[Fact]
	public async Task Extract_WithoutABucket_ListsNothing()
	{
		var Service = new Service { Objects = { ("Notes.txt", "notes") } };
		var Log = new RunLog();

		await EngineRun.RunAsync(Options(await ConnectAsync(Service), null), Store, Log);

		// No prefix was recorded, so no list request was ever sent.
		Assert.Empty(Service.Prefixes);
		// The run logs an error instead of listing anything.
		Assert.Contains(Log.Entries, x => x.Level == global::Framework.LogLevel.Error);
		using var Context = Store.Connect();
		Assert.Empty(await Context.DbSet<DocumentFilePacket>().ToListAsync());
	}
}
