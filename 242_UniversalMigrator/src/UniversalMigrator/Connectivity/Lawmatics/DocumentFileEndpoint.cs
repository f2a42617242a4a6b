/*
 * Uploads a file to the document_files resource as a multipart form, and downloads a stored file
 * by id into a temporary file. Both methods build their URI from ApiClient.Shard.Api. Upload
 * returns the parsed DocumentFileJson, and download returns null for a blank id.
 */
using System.Net.Http.Headers;

namespace UniversalMigrator.Connectivity.Lawmatics
{
	public class DocumentFileEndpoint : Endpoint<DocumentFileJson>
	{
		protected override string UriFragment()
		{
			return "document_files";
		}

		public async Task<DocumentFileJson> UploadAsync(DocumentFileUploadRequest Input
			, CancellationToken Token = default)
		{
			var AbsolutePath = UriFragment() ?? string.Empty;
			var Parameters = DefaultParameters<DocumentFileJson>();
			var AbsoluteUri = ApiClient.Shard.Api.AbsoluteUri(AbsolutePath, Parameters);

			var Request = ApiClient.MessageBuilder.HttpPost()
				.Uri(AbsoluteUri)
				.Action(async (Message, x) =>
				{
					// The lowercased enum member name, so JsonType.Contact is sent as "contact".
					var ParentType = Input.Parent_Type.ToString().ToLowerInvariant();
					var ParentId = Input.Parent_Id;
					var FileName = Input.Name;

					var Form = new MultipartFormDataContent();
					// Adds one repeated folder_path[] field per path component, in order; an empty
					// FolderPath sends none.
					foreach (var Component in Input.FolderPath)
						Form.Add(new StringContent(Component), "folder_path[]");

					// Takes the stream from the request's factory and sends it as
					// application/octet-stream in the file field, with Name as the file name.
					var FileContent = new StreamContent(Input.GetStream())
					{
						Headers =
						{
							ContentType = new MediaTypeHeaderValue("application/octet-stream")
						}
					};
					Form.Add(FileContent, name: "file", FileName);

					Form.Add(new StringContent(ParentType), "parent_association[type]");
					Form.Add(new StringContent(ParentId), "parent_association[id]");
					Message.Content = Form;
				});


			return await GetResponseDataAsync(ThrowOnError: true, () => ApiClient.SendAsync<ResponseJson<DocumentFileJson>>(Request, Token));
		}

		public async Task<TemporaryFile> DownloadAsync(string Id, CancellationToken Token = default)
		{
			TemporaryFile Output = null;
			// A blank Id sends no request and returns null.
			if (Id.IsNotBlank())
			{
				var AbsoluteUri = ApiClient.Shard.Api.AbsoluteUri(UriFragment() + "/download/" + Id);

				var Request = ApiClient.MessageBuilder.HttpMethod(HttpMethod.Get).Uri(AbsoluteUri);
				var Response = await ApiClient.MessageSender.SendAsync(Request, Token);
				Output = await Response.ReadSuccessAsTemporaryFileAsync(Token: Token);
			}

			return Output;
		}
	}
}
