using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.PracticePanther.Unofficial;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PracticePanther.Unofficial.Agents;

/// <summary>
/// The members by which DocumentFileAgent.cs reads an attachment's file and its fields, in the shape
/// it names them.
/// </summary>
internal abstract partial class Agent<TData, TOptions>
{
	/// <summary>
	/// Reads the source's files through the default client.
	/// </summary>
	protected AttachmentQueryClient QueryClient => new() { ApiClient = ApiClients.DefaultClient };

	/// <summary>
	/// What a read waits for before it starts: nothing here, reads start at once.
	/// </summary>
	protected Task TaskDependency => Task.CompletedTask;

	/// <summary>
	/// The attachment's fields that the store's document file has no member for, by name; blank
	/// and false values are left out.
	/// </summary>
	protected static IReadOnlyDictionary<string, object> ParseDocumentFileCustomFields(AttachmentListJson Input)
	{
		var Output = new Dictionary<string, object>();
		if (Input.Description.IsNotBlank())
			Output[nameof(Input.Description)] = Input.Description!;
		if (Input.Type.IsNotBlank())
			Output[nameof(Input.Type)] = Input.Type!;
		if (Input.PermissionsName.IsNotBlank())
			Output[nameof(Input.PermissionsName)] = Input.PermissionsName!;
		if (Input.Size != 0)
			Output[nameof(Input.Size)] = Input.Size;
		if (Input.IsHidden)
			Output[nameof(Input.IsHidden)] = true;
		if (Input.IsDeleted)
			Output[nameof(Input.IsDeleted)] = true;
		return Output;
	}
}

/// <summary>
/// Reads the source's files: an attachment's file through the client's attachment download.
/// </summary>
internal sealed class AttachmentQueryClient
{
	public required ApiClient? ApiClient { get; init; }

	/// <summary>
	/// The content of the file at <paramref name="Path"/> (an attachment's id), once
	/// <paramref name="Dependency"/> is done; the downloaded file goes when the stream is closed. A
	/// file that the source does not give (or no client) throws <see cref="FileNotFoundException"/>.
	/// </summary>
	public async Task<Stream> ReadFile(QueryExtractorInputContext Step, string Path, Task Dependency)
	{
		await Dependency.DefaultAwait();
		var File = ApiClient is null || Path.IsBlank() ? null : await ApiClient.Attachments.DownloadAsync(Path, Step.Token).DefaultAwait();
		if (File is null)
			throw new FileNotFoundException($"The source gives no file at `{Path}`.", Path);
		return new FileStream(File.FullPath, FileMode.Open, FileAccess.Read, FileShare.Read | FileShare.Delete, 4096, FileOptions.DeleteOnClose | FileOptions.Asynchronous);
	}
}
