/*
 * Reads legacy task rows into TaskEntry records. ListAsync hands the task query key and the Parser
 * method to LegacyParser.ListAsync, which calls Parser for each row. Parser looks up every field
 * by a column name from NV.TaskEntry.TaskEntry and clears zero ids and old dates before they reach
 * the record.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

using NV = UniversalMigrator.Extract.Needles.Legacy.NV;

namespace UniversalMigrator.Extract.Needles.Legacy;

/// <summary>
/// One task of a matter, keyed by its item id together with its location, like the other items.
/// </summary>
internal record TaskEntry : LegacyRecord<(long ItemId, long LocationId)>
{
	/// <summary>
	/// Parser's ZeroIsNull turns a stored 0 into null, so a task on matter 0 gets no MatterId.
	/// </summary>
	public required long? MatterId { get; init; }
	public required string? MatCode { get; init; }
	public required string? Code { get; init; }
	public required string? Description { get; init; }
	public required string? Status { get; init; }
	/// <summary>
	/// Due_Date, Case_Closed and Date_Modified_Local all pass through OldIsNull in Parser before
	/// they are stored.
	/// </summary>
	public required DateTime? Due_Date { get; init; }
	public required DateTime? Case_Closed { get; init; }
	public required string? Staff_Assigned { get; init; }
	public required string? Staff_Modified { get; init; }
	public required DateTime? Date_Modified_Local { get; init; } // Stored in Local time in Needles

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(Description);

	/// <summary>
	/// Builds the Id tuple with the item id first and the location second, the order of the base
	/// key (ItemId, LocationId); swapped, every task would be keyed by its location.
	/// </summary>
	static TaskEntry Parser(DataReaderParserContext Context) => new()
	{
		Id = (Context.TryParseLong(NV.TaskEntry.TaskEntry.Id), Context.TryParseLong(NV.TaskEntry.TaskEntry.Location)),
		MatterId = Context.TryParseLong(NV.TaskEntry.TaskEntry.MatterId).ZeroIsNull(),
		MatCode = Context.TryParseString(NV.TaskEntry.TaskEntry.MatCode),
		Code = Context.TryParseString(NV.TaskEntry.TaskEntry.Code),
		Description = Context.TryParseString(NV.TaskEntry.TaskEntry.Description),
		Status = Context.TryParseString(NV.TaskEntry.TaskEntry.Status),
		Due_Date = Context.TryParseDateTime(NV.TaskEntry.TaskEntry.Due_Date).OldIsNull(),
		Case_Closed = Context.TryParseDateTime(NV.TaskEntry.TaskEntry.Case_Closed).OldIsNull(),
		Staff_Assigned = Context.TryParseString(NV.TaskEntry.TaskEntry.Staff_Assigned),
		Staff_Modified = Context.TryParseString(NV.TaskEntry.TaskEntry.Staff_Modified),
		Date_Modified_Local = Context.TryParseDateTime(NV.TaskEntry.TaskEntry.Date_Modified_Local).OldIsNull(),
	};

	/// <summary>
	/// Returns LegacyParser's sequence as is and passes Token on so the read can be cancelled.
	/// </summary>
	public static IAsyncEnumerable<TaskEntry> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) =>
		LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, NV.TaskEntry.TaskEntry.SQL, Token);
}
