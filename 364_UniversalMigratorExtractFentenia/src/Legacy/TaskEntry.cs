/*
 * Loads tasks from the legacy database as TaskEntry records and turns the source's numeric
 * priority codes into TaskEntryPriority values. Parser reads the BaseRecord fields, the matter
 * link, and the due and completion data. It then hands the raw priority number to
 * TaskEntryPriorities.Parse. ListAsync runs the tasks SQL through LegacyParser.ListAsync with that
 * Parser and chains WhereIsNotDefault onto the stream.
 */
using CsvHelper;
using CsvHelper.Configuration.Attributes;
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.FenteniaCloud.Legacy;

internal static class TaskEntryPriorities
{
	/// <summary>
	/// Maps 1, 2 and 3 to Low, Normal and High. Any other value, such as 0 or 4, becomes Unknown
	/// rather than throwing, so only named members are returned.
	/// </summary>
	public static TaskEntryPriority Parse(long Input) => Input switch
	{
		1L => TaskEntryPriority.Low,
		2L => TaskEntryPriority.Normal,
		3L => TaskEntryPriority.High,
		_ => TaskEntryPriority.Unknown,
	};
}

record TaskEntry : BaseRecord
{
    [CsvColumn(Optional = true)]
    public required System.Guid? MatterId { get; init; }

    [CsvColumn(Optional = true)]
    public TaskEntryPriority Priority { get; init; }

    [CsvColumn(Optional = true)]
    public bool Completed { get; init; }

    [CsvColumn(Optional = true)]
    public System.DateTime? Completed_At { get; init; }

    /// <summary>
    /// Filled from the DisplayDate column through Context.DisplayDate, not from a column of its
    /// own.
    /// </summary>
    [CsvColumn(Optional = true)]
    public System.DateTime? Due_At { get; init; }
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder);

	/// <summary>
	/// Completed_At passes the parsed completion date through OldIsNull with a null DateTime?
	/// argument before assignment.
	/// </summary>
	private static TaskEntry Parser(DataReaderParserContext Context) => new TaskEntry()
	{
        Id = Context.Id(Local.Property.Id),
        DisplayName = Context.DisplayName(Local.Property.DisplayName),
        DisplayText = Context.DisplayText(Local.Property.DisplayText),
        Created_At_Utc = Context.Created_At(Local.Property.CreatedAt),
        Updated_At_Utc = Context.Updated_At(Local.Property.UpdatedAt),
        Created_By = Context.Created_By(Local.Property.CreatedBy),
        Updated_By = Context.Updated_By(Local.Property.UpdatedBy),
        MatterId = Context.MatterId(Local.Property.MatterId),
        Due_At = Context.DisplayDate(Local.Property.DisplayDate),
        Completed = Context.TryParseBool(Local.Property.Completed),
        Completed_At = Context.TryParseDateTime(Local.Property.CompletedDate).OldIsNull(default(DateTime?)),
        Priority = TaskEntryPriorities.Parse(Context.TryParseLong(Local.Property.Priority)),
	};

	public static IAsyncEnumerable<TaskEntry> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		var SqlCommand = Local.Sql.TasksQuery();
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SqlCommand, Token).WhereIsNotDefault<TaskEntry>();
	}
}
