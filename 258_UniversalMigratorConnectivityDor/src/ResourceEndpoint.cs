/*
 * Manages folders and documents stored under a matter. An upload runs in a fixed order: measure
 * the stream, find or create the folder path, request an upload URL and object key for the file
 * extension, PUT the bytes to that URL, then insert a document command copied from the caller's
 * template with the folder ids, size, key and file name filled in. Folders are resolved by
 * inserting one folder command per path segment, starting at the access root and chaining each to
 * the previous result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.Dordelio.Translation;

namespace UniversalMigrator.Connectivity.Dordelio;

/// <summary>
/// Describes a file to upload; ContentStream is a factory because the upload calls it once to read
/// the length and passes it on again for the PUT request.
/// </summary>
public record ResourceUploadRequest : DisplayRecord
{
    public required string FileName { get; init; }
    public required string FileNameExtension { get; init; }
    public required Func<Stream> ContentStream { get; init; }
}
	
public class ResourceEndpoint : MatterSubEndpoint<ResourceJson>
{
	protected override string RootUri()
	{
		return StageUri(Constants.FilesBasePath, Constants.CasesUri + MatterId + Constants.ResourceUri);
	}
		
	protected override string ItemUri(string Id)
	{
		return StageUri(Constants.FilesBasePath, Constants.ResourcesUri + Id);
	}

	/// <summary>
	/// Finds the <see cref="ResourceJson" /> with the given <see cref="Name" />, creating it if it doesn't already exist.
	/// </summary>
	public Task<ResourceJson> FindOrCreateFolderAsync(string Name, CancellationToken Token = default)
	{
		// A single folder command with no parent ids, so the folder is inserted without a parent
		// link.
		FolderCommand Command = new FolderCommand { Name = Name };

		return InsertAsync(Command, Token);
	}

	/// <summary>
	/// Uploads the given stream to Dordelio, figuring out all the intermediary steps necessary during the upload startup
	/// process.
	/// </summary>
	public async Task<ResourceJson> UploadAsync(IEnumerable<string> Path, ResourceUploadRequest Request, DocumentCommand Template, CancellationToken Token = default)
	{
		long ContentSize = 0;

		// The stream is opened and disposed only to read Length; a stream that cannot report its
		// length throws here, before any request is sent.
		using (Stream Stream = Request.ContentStream())
		{
			ContentSize = Stream.Length;
		}

		// Resolves the whole folder path first; the last folder's ResourceId and ParentResourceId
		// become the document's ids below.
		ResourceJson? Resource = await FindOrCreateFolderAsync(Path, Token);
		string? ResourceId = Resource?.ResourceId;

		if (ResourceId == null) throw new InvalidOperationException(Texts.ResourceUploadCouldNotBeCompleted);
			
		string? ParentResourceId = Resource?.ParentResourceId;

		if (ParentResourceId == null) throw new InvalidOperationException(Texts.ResourceUploadCouldNotBeCompleted);
			
		// Blank ids pass the null checks above but skip this block and end in the same exception
		// at the bottom.
		if (ResourceId.IsNotBlank() && ParentResourceId.IsNotBlank())
		{
			// The extension picks the upload URL and object key; both must be non-blank before any
			// bytes are sent.
			ResourceJsonUpload? UploadInfo = await StartUploadAsync(Request.FileNameExtension, Token);

			string? TargetUrl = UploadInfo?.Url;

			if (TargetUrl == null || TargetUrl.IsNotBlank() == false)
				throw new InvalidOperationException(Texts.TargetUrlCouldNotBeDeterminedForUpload);

			string? ObjKey = UploadInfo?.ObjKey;

			if (ObjKey == null || ObjKey.IsNotBlank() == false)
				throw new InvalidOperationException(Texts.TargetUrlCouldNotBeDeterminedForUpload);

			// Bytes go up before the document record is inserted, so a failed PUT leaves no
			// document pointing at a missing object.
			await UploadAsync(TargetUrl, Request.ContentStream, Token);

			// The with expression keeps every template property and overrides only these; blank
			// name parts are dropped before JoinDot combines them.
			DocumentCommand AddDocument = Template with
			{
				ResourceId = ResourceId,
				ParentResourceId = ParentResourceId,
				Size = ContentSize,
				S3ObjKey = ObjKey,
				Name = new[] { Request.FileName, Request.FileNameExtension }.WhereIsNotBlank().JoinDot(),
			};

			return await InsertAsync(AddDocument, Token);
		}

		throw new InvalidOperationException(Texts.ResourceUploadCouldNotBeCompleted);
	}

	/// <summary>
	/// Gets the URL and Object Key to use for uploading the file.
	/// </summary>
	public Task<ResourceJsonUpload> StartUploadAsync(string Extension, CancellationToken Token = default)
	{
		// Null becomes empty and is trimmed; blank falls back to the default extension, and a
		// missing leading Texts.Period is added, so " pdf " becomes Texts.Period followed by
		// "pdf".
		Extension = Extension.Coalesce().TrimSafe();

		if (Extension.IsBlank())
		{
			Extension = Texts.DefaultUploadExtension;
		}

		if (Extension.StartsWith(Texts.Period, StringComparison.InvariantCultureIgnoreCase) == false)
		{
			Extension = Texts.Period + Extension;
		}

		string UploadUri = StageUri(Constants.SecureBasePath, Constants.UploadsUri + Extension);

		return SelectItemAsync<ResourceJsonUpload>(UploadUri, true, Token);
	}

	/// <summary>
	/// Uploads the file.
	/// </summary>
	public async Task UploadAsync(string TargetUrl, Func<Stream> Source, CancellationToken Token = default)
	{
		// The PUT goes through the unauthenticated builder to the returned URL; the response is
		// discarded, so the caller sees nothing unless SendAsync throws.
		IHttpRequestMessageBuilder Message = ApiClient.UnauthenticatedBuilder.HttpPut().Uri(TargetUrl).StreamContent(Source);

		(await ApiClient.DocumentSender.SendAsync(Message, Token)).Ignore();
	}

	/// <summary>
	/// Walks the folder path, starting at the access root, and finds or creates each folder in turn.
	/// Returns the <see cref="ResourceJson" /> of the last folder.
	/// </summary>
	public async Task<ResourceJson> FindOrCreateFolderAsync(IEnumerable<string>? Path, CancellationToken Token = default)
	{
		ResourceJson? Resource = null;
			
		// The access root is always the first segment, so the loop runs at least once and Resource
		// is set on return.
		List<string> AddedPath = [Constants.AccessRootPath];
			
		AddedPath.Add(Path);

		ResourceJson? Parent = null;
			
		foreach (string FolderName in AddedPath)
		{
			// Each command takes both ids from the previously inserted folder; the root segment
			// has no previous folder and gets null ids.
			FolderCommand Command = new FolderCommand { Name = FolderName, ParentResourceId = Parent?.ParentResourceId, ResourceId = Parent?.ResourceId };

			Resource = await InsertAsync(Command, Token);

			Parent = Resource;
		}

		return Resource;
	}
}
