/*
 * Reads rows of the legacy TaskEntry table into TaskEntry records and turns the numeric Kind and
 * Status columns into enums through two small mapping classes. ListAsync passes the query from
 * Records.__Internals and the private Parser to LegacyParser.ListAsync, which calls Parser with a
 * DataReaderParserContext for each row. Parser maps the codes, the optional client, matter and
 * user links, the due and reminder times, the all-day flag and the text columns, then adds the
 * audit fields inherited from AuditRecord<long>.
 */
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PracticeEvolve.Legacy;

internal static class TaskEntryKinds
{
	/// <summary>
	/// Maps a nullable kind code: 0 gives Task and 1 gives Event. Null or any other value, such as
	/// 2, gives Unknown instead of throwing.
	/// </summary>
	public static TaskEntryKind Parse(long? Input)
	{
		return Input switch
		{
			0 => TaskEntryKind.Task,
			1 => TaskEntryKind.Event,
			_ => TaskEntryKind.Unknown,
		};
	}
}

internal static class TaskEntryStatuses
{
	/// <summary>
	/// Maps status codes 0 through 3 to InProgress, Awaiting, OnHold and Completed. Null or any
	/// other code, for example 7, gives Unknown.
	/// </summary>
	public static TaskEntryStatus Parse(long? Input)
	{
		return Input switch
		{
			0 => TaskEntryStatus.InProgress,
			1 => TaskEntryStatus.Awaiting,
			2 => TaskEntryStatus.OnHold,
			3 => TaskEntryStatus.Completed,
			_ => TaskEntryStatus.Unknown,
		};
	}
}


/// <summary>
/// Legacy PracticeEvolve 'TaskEntry' table row DTO
/// </summary>
internal record TaskEntry :
	AuditRecord<long>
{
	public required TaskEntryKind Kind { get; init; }

	public required TaskEntryStatus Status { get; init; }

	public required long? ClientId { get; init; }

	public required long? MatterId { get; init; }

	public required long? AssignedToUserId { get; init; }

	public required long? AssignedByUserId { get; init; }

	public required string Subject { get; init; }

	public required string Description { get; init; }

	public required string Location { get; init; }

	public required bool AllDay { get; init; }

	/// <summary>
	/// Due_At and Remind_At are the only properties here not marked required, so an object
	/// initializer may leave them out and they then stay null.
	/// </summary>
	public DateTime? Due_At { get; init; }

	public DateTime? Remind_At { get; init; }

	/// <inheritdoc />
	public override DisplayBuilder GetDebuggerDisplayBuilder([ImplicitParameterValue] DisplayBuilder Builder)
	{
		return
			base.GetDebuggerDisplayBuilder(Builder: Builder);
	}


	private static TaskEntry Parser(DataReaderParserContext Context)
	{
		// An unexpected code in Kind or Status becomes Unknown instead of failing the row. The
		// four link ids pass through DefaultIsNull and the two times through OldIsNull(null)
		// before they are stored in nullable properties.
		return
			new TaskEntry
			{
				Id = Context.TryParseLong(FieldName: Records.Id),

				Kind = TaskEntryKinds.Parse(
					Context.TryParseLong(FieldName: nameof(Kind))
				),
				Status = TaskEntryStatuses.Parse(
					Context.TryParseLong(FieldName: nameof(Status))
				),

				ClientId = Context.TryParseLong(FieldName: nameof(ClientId)).DefaultIsNull(),
				MatterId = Context.TryParseLong(FieldName: nameof(MatterId)).DefaultIsNull(),
				AssignedToUserId = Context.TryParseLong(FieldName: nameof(AssignedToUserId)).DefaultIsNull(),
				AssignedByUserId = Context.TryParseLong(FieldName: nameof(AssignedByUserId)).DefaultIsNull(),
				Due_At = Context.TryParseDateTime(FieldName: nameof(Due_At)).OldIsNull(null),
				Remind_At = Context.TryParseDateTime(FieldName: nameof(Remind_At)).OldIsNull(null),
				AllDay = Context.TryParseBool(FieldName: nameof(AllDay)),
				
				Subject = Context.TryParseString(FieldName: nameof(Subject), AllowNoWhitespace: true),
				Description = Context.TryParseString(FieldName: nameof(Description), AllowNoWhitespace: true),
				Location = Context.TryParseString(FieldName: nameof(Location), AllowNoWhitespace: true),

				UniqueId = Context.UniqueId(FieldName: Records.UniqueId),
				Created_At = Context.CreatedOn(FieldName: Records.Created_At),
				Updated_At = Context.LastUpdatedOn(FieldName: Records.Updated_At),
				Created_By_UserName = Context.CreatedBy(FieldName: Records.Created_By_UserName),
				Updated_By_UserName = Context.LastUpdatedBy(FieldName: Records.Updated_By_UserName),
			};
	}

	public static IAsyncEnumerable<TaskEntry> ListAsync(
		string ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default)
	{
		// As in the other legacy readers, the query comes from Records.__Internals, so callers
		// cannot change which columns are selected.
		var Query = Records.__Internals.RecordSetQuery;

		return
			LegacyParser.ListAsync(
				ConnectionString: ConnectionString,
				ConnectionType: ConnectionType,
				Parser: Parser,
				Query: Query,
				Token: Token);
	}
}
