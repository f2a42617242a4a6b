/*
 * Holds an upload reply made of a success flag, file ID and message, and shows all three in its
 * debugger display.
 */
using static a;

namespace UniversalMigrator.Connectivity.CenterBase;

internal record UploadUserCsvResponseJson : JsonBase
{
	public bool Success { get; init; }

	public string FileId { get; init; }

	public string Message { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Id.Add(FileId).Data.Add(Message).Status.IsSuccess(Success);
	}
}
