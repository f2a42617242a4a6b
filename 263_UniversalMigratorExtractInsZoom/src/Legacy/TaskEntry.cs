/*
 * Reads legacy task rows into TaskEntry records and streams them through LegacyParser.ListAsync.
 * Parser maps each reader context to a record, taking the task type code through
 * TaskEntryTypes.Parse and the yes/no flags through TryParseBoolYN.
 */
namespace UniversalMigrator.Extract.InsZoom.Legacy;

using UniversalMigrator.Storage.Legacy;

internal enum TaskEntryType : byte
{
	[SourceValue("T")]
	Task,

	/// <summary>
	/// Unknown carries no SourceValue; it is the fallback Parse returns for any unrecognised or
	/// null code.
	/// </summary>
	Unknown,

	[SourceValue("O")]
	Unknown_O,

	[SourceValue("D")]
	Unknown_D,
}

internal static class TaskEntryTypes
{
	public static TaskEntryType Parse(string Input)
	{
		// Upper-casing makes the match case-insensitive, so "t" gives Task. A null input stays
		// null through ?. and falls to the discard arm.
		return Input?.ToUpperInvariant() switch
		{
			"T" => TaskEntryType.Task,
			"O" => TaskEntryType.Unknown_O,
			"D" => TaskEntryType.Unknown_D,
			_ => TaskEntryType.Unknown,
		};
	}
}

internal record TaskEntry : LegacyBase<(string Id, string UserId)>
{
	public required string User_Id { get; init; }

	public required string Contact_Id { get; init; }

	public required string Description { get; init; }

	public required DateOnly? Date_Due { get; init; }

	public required TaskEntryType TaskType { get; init; }

	public required bool IsComplete { get; init; }

	public required bool IsPrivate { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Description);
	}

	private static TaskEntry Parser(DataReaderParserContext Context)
	{
		TaskEntry Output = new()
		{
			Id = (Context.TryParseString("taskseq", Trim: true), Context.UserId()),
			User_Id = Context.UserId(),
			Contact_Id = Context.ContactId(),
			Description = Context.TryParseString("task", Trim: true),
			Date_Due = Context.TryParseDateOnly("do_date").OldIsNull(default(DateOnly?)),
			TaskType = TaskEntryTypes.Parse(Context.TryParseString("type", Trim: true)),
			IsComplete = Context.TryParseBoolYN("complete"),
			IsPrivate = Context.TryParseBoolYN("private"),
			Created_At = Context.Created_At(),
			Created_By = Context.Created_By(),
			Updated_At = Context.Updated_At(),
			Updated_By = Context.Updated_By(),
		};
		return Output;
	}

	public static IAsyncEnumerable<TaskEntry> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		const string MemberName = nameof(ListAsync);
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, MemberName, Token);
	}
}
