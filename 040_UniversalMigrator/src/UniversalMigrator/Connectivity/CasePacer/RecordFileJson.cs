using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CasePacer;

/// <summary>
/// A case pacer models a record file
/// with
/// <c>RecordFileId</c>,
/// <c>FileName</c>,
/// <c>UploadedAt</c>,
/// <c>FileLength</c>,
/// <c>RecordFolderId</c>,
/// <c>Url</c>,
/// <c>PublicUrl</c>, and
/// <c>Modified</c>,
/// whereby <c>RecordFileId</c> is read into the common <c>Id</c>.
/// </summary>
public record RecordFileJson : JsonRecord<long>, IModified
{
	/// <summary>
	/// RecordFileId from the service becomes the shared Id.
	/// </summary>
	[JsonPropertyName("RecordFileId")]
	public override long Id
	{
		get => base.Id;
		init => base.Id = value;
	}

	public string? FileName { get; init; }   

	public DateTimeOffset? UploadedAt { get; init; }   

	/// <summary>
	/// Reported by the service as metadata; nothing here checks it against downloaded bytes.
	/// </summary>
	public long? FileLength { get; init; }   

	public long? RecordFolderId { get; init; }   

	public string? Url { get; init; }   

	public string? PublicUrl { get; init; }   

	public DateTimeOffset? Modified { get; init; }   

	/// <summary>
	/// Shows the file name after the base display data.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.FileName);
}
