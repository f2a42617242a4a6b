/*
 * Immutable record describing one stored document file, including its size, folder, uploader,
 * permission flags and tags. Its debugger display adds the file name to whatever the base record
 * shows.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Tallerel;

public record DocumentFileJson : JsonBase<long>
{
	public string FileName { get; init; }
	public long Size { get; init; }
	public string DocKey { get; init; } = string.Empty;
	public long ProjectId { get; init; }
	public long OrgId { get; init; }
	/// <summary>
	/// Nullable, so a file can carry no folder id at all.
	/// </summary>
	public long? FolderId { get; init; }
	public string FolderName { get; init; }
	public bool IsSynchronized { get; init; }
	public long UploaderId { get; init; }
	public string UploaderType { get; init; } = string.Empty;
	public UserJson Uploader { get; init; }
	public DateTime UploadDate { get; init; }

	public string Title { get; init; } = string.Empty;
	public bool CanBeShared { get; init; }
	public bool CanBeRemoved { get; init; }
	public bool CanBeRenamed { get; init; }
	/// <summary>
	/// Nullable array: null means the value was never set, which is different from an empty tag
	/// list.
	/// </summary>
	public ImmutableArray<TagJson>? Tags { get; init; }

	public bool HasActiveDocLinks { get; init; }
	public bool CanEditInPlace { get; init; }
	public long FileType { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(FileName);
	}
}
