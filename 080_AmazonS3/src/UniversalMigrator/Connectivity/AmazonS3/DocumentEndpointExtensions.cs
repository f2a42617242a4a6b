using System.Threading;
using System.Threading.Tasks;
using Amazon.S3;
using Amazon.S3.Model;

namespace UniversalMigrator.Connectivity.AmazonS3;

/// <summary>Extension methods to call Document API endpoints.</summary>
/// <remarks>Reference: https://docs.aws.amazon.com/AmazonS3/latest/API/API_Operations_Amazon_Simple_Storage_Service.html</remarks>
public static class DocumentEndpointExtensions
{
	/// <summary>Downloads a source document.</summary>
	/// <param name="This">API connection.</param>
	/// <param name="BucketName">Bucket name.</param>
	/// <param name="Key">Primary key.</param>
	/// <param name="Token">Cancellation token.</param>
	/// <returns>Temporary file. Null if this is no file.</returns>
	public static async Task<TemporaryFile?> DownloadAsync(this AmazonS3Client This, string BucketName, string Key, CancellationToken Token = default)
	{
		TemporaryFile ret = null;

		// A null client or a blank bucket name or key returns null without calling the service.
		if (This is not null && BucketName.IsNotBlank() && Key.IsNotBlank())
		{
			GetObjectRequest Request = new GetObjectRequest()
			{
				BucketName = BucketName,
				Key = Key
			};

			// Service errors such as a missing bucket or key are not caught here and reach the
			// caller.
			GetObjectResponse Response = await This.GetObjectAsync(Request, Token).DefaultAwait();
			// The whole object is copied into a temporary file, so large objects use matching
			// local disk space.
			ret = await Response.ResponseStream.ToTemporaryFileAsync(Token).DefaultAwait();
		}

		return ret;
	}
}
