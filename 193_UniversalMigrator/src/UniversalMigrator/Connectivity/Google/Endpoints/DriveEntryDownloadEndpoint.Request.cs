/*
 * Inputs for one Drive download: a required file id plus an optional revision and MIME type.
 */
namespace UniversalMigrator.Connectivity.Google.Endpoints;

public record DownloadRequest
: DisplayRecord
{
	public required string FileId { get; init; }

	public string? RevisionId { get; init; }

	public string? MimeType { get; init; }

	/// <summary>
	/// Debugger text shows the file id as the id, then Rev and Type when present.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Id.Add(this.FileId)
			.Data.AddExpression(this.RevisionId, name: "Rev")
			.Postfix.AddExpression(this.MimeType, name: "Type");
	}
}
