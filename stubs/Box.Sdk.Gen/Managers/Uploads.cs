// Stands in for Box.Sdk.Gen.Managers IUploadsManager and its parameters (Box.Sdk.Gen, not served):
// POST /files/content and POST /files/{id}/content of Box's upload API, a multipart form of the
// attributes (JSON) and the file.
using System.Net.Http.Headers;
using System.Text.Json.Serialization;
using Box.Sdk.Gen.Internal;
using Box.Sdk.Gen.Schemas;
using static Box.Sdk.Gen.Internal.BoxNetwork;

namespace Box.Sdk.Gen.Managers;

public interface IUploadsManager
{
	/// <summary>
	/// Uploads a new file into a folder.
	/// </summary>
	Task<Files> UploadFileAsync(UploadFileRequestBody requestBody, UploadFileQueryParams? queryParams = default, UploadFileHeaders? headers = default, CancellationToken cancellationToken = default);

	/// <summary>
	/// Uploads a new version of a file.
	/// </summary>
	Task<Files> UploadFileVersionAsync(string fileId, UploadFileVersionRequestBody requestBody, UploadFileVersionQueryParams? queryParams = default, UploadFileVersionHeaders? headers = default, CancellationToken cancellationToken = default);
}

internal sealed class UploadsManager(BoxNetwork Network) : IUploadsManager
{
	public Task<Files> UploadFileAsync(UploadFileRequestBody requestBody, UploadFileQueryParams? queryParams = default, UploadFileHeaders? headers = default, CancellationToken cancellationToken = default)
		=> UploadAsync(Url(UploadUrl, "/files/content"), requestBody.Attributes, requestBody.Attributes.Name, requestBody.File, headers, cancellationToken);

	public Task<Files> UploadFileVersionAsync(string fileId, UploadFileVersionRequestBody requestBody, UploadFileVersionQueryParams? queryParams = default, UploadFileVersionHeaders? headers = default, CancellationToken cancellationToken = default)
		=> UploadAsync(Url(UploadUrl, $"/files/{Uri.EscapeDataString(fileId)}/content"), requestBody.Attributes, requestBody.Attributes.Name, requestBody.File, headers, cancellationToken);

	/// <summary>
	/// Box reads the attributes before the file, so they come first. A stream that can seek is sent
	/// again from its start when the call is repeated with a renewed token.
	/// </summary>
	private Task<Files> UploadAsync(string Url, object Attributes, string FileName, Stream File, BoxHeaders? Headers, CancellationToken Token)
	{
		var Start = File.CanSeek ? File.Position : 0;

		return Network.SendAsync<Files>(() =>
		{
			if (File.CanSeek)
				File.Position = Start;

			var FilePart = new StreamContent(File);
			FilePart.Headers.ContentType = new MediaTypeHeaderValue("application/octet-stream");

			var Form = new MultipartFormDataContent
			{
				{ JsonContent(Attributes), "attributes" },
				{ FilePart, "file", FileName },
			};

			return new HttpRequestMessage(HttpMethod.Post, Url).With(Headers).With(Form);
		}, Token);
	}
}

public class UploadFileRequestBody(UploadFileRequestBodyAttributesField attributes, Stream file)
{
	public UploadFileRequestBodyAttributesField Attributes { get; } = attributes;

	public Stream File { get; } = file;
}

public class UploadFileRequestBodyAttributesField(string name, UploadFileRequestBodyAttributesParentField parent)
{
	[JsonPropertyName("name")]
	public string Name { get; } = name;

	[JsonPropertyName("parent")]
	public UploadFileRequestBodyAttributesParentField Parent { get; } = parent;

	[JsonPropertyName("content_modified_at")]
	public DateTimeOffset? ContentModifiedAt { get; init; }
}

public class UploadFileRequestBodyAttributesParentField(string id)
{
	[JsonPropertyName("id")]
	public string Id { get; } = id;
}

public class UploadFileQueryParams
{
}

public class UploadFileHeaders(Dictionary<string, string?>? extraHeaders = default) : BoxHeaders(extraHeaders);

public class UploadFileVersionRequestBody(UploadFileVersionRequestBodyAttributesField attributes, Stream file)
{
	public UploadFileVersionRequestBodyAttributesField Attributes { get; } = attributes;

	public Stream File { get; } = file;
}

public class UploadFileVersionRequestBodyAttributesField(string name)
{
	[JsonPropertyName("name")]
	public string Name { get; } = name;

	[JsonPropertyName("content_modified_at")]
	public DateTimeOffset? ContentModifiedAt { get; init; }
}

public class UploadFileVersionQueryParams
{
}

public class UploadFileVersionHeaders(Dictionary<string, string?>? extraHeaders = default) : BoxHeaders(extraHeaders);
