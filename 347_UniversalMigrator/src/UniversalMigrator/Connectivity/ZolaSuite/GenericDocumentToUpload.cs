/*
 * Defines immutable, init-only records for documents to upload and for the outcome of an upload. A
 * container holds the documents, and each document holds numbered parts, each with a URL and an
 * ETag. A separate status container pairs an overall success flag with per-document IDs, names and
 * conflict flags. Each record adds its own id, data or status fields to the base debugger display.
 */
using System.Collections.Immutable;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.ZolaSuite;

internal record DocumentToUploadContainerJson : JsonRecord
{
	/// <summary>
	/// This is a nullable array, so null stays distinct from an empty list and readers must check
	/// for a value before enumerating.
	/// </summary>
	public ImmutableArray<DocumentToUploadJson>? DocumentsToUpload { get; init; }
}

internal record DocumentToUploadJson : JsonRecord
{
	public string FileId { get; init; } = "";

	public long Size { get; init; }

	public string Key { get; init; } = "";

	/// <summary>
	/// This has no initializer, so it is null when unset, unlike the empty-string defaults on the
	/// other strings.
	/// </summary>
	public string UploadId { get; init; }

	public string DocumentName { get; init; } = "";

	public ImmutableArray<DocumentToUploadPartJson>? Parts { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// Adds the document name as data, then Size with a "b" postfix, after the base display.
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(DocumentName)
			.Postfix.AddExpression(Size, "b");
	}
}

internal record DocumentToUploadPartJson : JsonRecord
{
	public long PartNumber { get; init; }

	public string Url { get; init; } = "";

	public string ETag { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Id.Add(PartNumber)
			.Data.Add(Url);
	}
}

internal record DocumentUploadStatusContainerJson : JsonRecord
{
	public ImmutableArray<DocumentUploadStatusItemJson>? DocumentUploadStatusList { get; init; }

	public bool Success { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// Marks the display as success or error from Success, then adds a count of the status list
		// entries.
		return base.GetDebuggerDisplayBuilder(Builder)
			.Status.IsSuccessOrError(Success)
			.Data.AddCount(DocumentUploadStatusList, "s");
	}
}

internal record DocumentUploadStatusItemJson : JsonRecord
{
	public long DocumentId { get; init; }

	public string DocumentName { get; init; } = "";

	public bool IsConflict { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Id.Add(DocumentId)
			.Data.Add(DocumentName)
			.Status.IsConflict(IsConflict);
	}
}
