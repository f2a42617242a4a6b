/*
 * Reads top-level legacy task entries from dbo.task_entry and splits them into tasks owned by a
 * client and tasks owned by a case. Both queries exclude rows that have a
 * parent_taskentry_instance_id. The owner is chosen by the task's type id: a type equal to 7 joins
 * client_detail, and any other type joins case_detail. Each ListAsync passes its SQL and private
 * Parser to LegacyParser.ListAsync, which streams one record per row. The parser reads columns by
 * the names the SQL aliases them to.
 */
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Alvonix.Legacy;

/// <summary>
/// Keyed by an Int64 Id from LegacyRecord&lt;Int64&gt;, which each subtype's parser fills from its
/// task id column.
/// </summary>
internal abstract record TaskEntry : LegacyRecord<Int64>
{
	public required String DescriptionHtml { get; init; }

	public required DateTime Created_At { get; init; }

	public required DateTime Due_At { get; init; }

	/// <summary>
	/// Nullable, unlike the other two dates; both parsers route completed_date through OldIsNull
	/// before storing it here.
	/// </summary>
	public required DateTime? Completed_At { get; init; }

	/// <summary>
	/// Debugger text shows the raw description HTML.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(DescriptionHtml);
}

[SuppressMessage("Minor Code Smell", "S101:Types should be named in PascalCase")]
internal record TaskEntry_ForContact : TaskEntry
{
	public required Int64 ContactId { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder);

	/// <summary>
	/// ContactId is taken from the client_code, which the query aliases as person_id, not from the
	/// task's own person_id column.
	/// </summary>
	private static TaskEntry_ForContact Parser(DataReaderParserContext Context) =>
		new()
		{
			Id = Context.TryParseLong("taskentry_id"),
			ContactId = Context.ClientId("person_id"),
			DescriptionHtml = Context.TryParseString("description", true)!,
			Created_At = Context.TryParseDateTime("created_date"),
			Due_At = Context.TryParseDateTime("due_date"),
			Completed_At = Context.TryParseDateTime("completed_date")
				.OldIsNull(),
		};

	public static IAsyncEnumerable<TaskEntry_ForContact> ListAsync(
		String ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default
	)
	{
		// The inner join drops tasks whose person_id has no client_detail row. The parent filter
		// keeps only top-level entries.
		String SQL = $"""
			SELECT _te.taskentry_id,
			 _cdt.client_code AS person_id,
			 _te.description,
			 _te.created_date,
			 _te.due_date,
			 _te.completed_date
			FROM dbo.task_entry AS _te WITH(nolock)
			INNER JOIN dbo.client_detail AS _cdt
			 ON _te.person_id = _cdt.clientdetail_id
			WHERE _te.person_type_type_id = 7
			 AND _te.parent_taskentry_instance_id IS NULL;
			""";
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
	}
}

[SuppressMessage("Minor Code Smell", "S101:Types should be named in PascalCase")]
internal record TaskEntry_ForMatter : TaskEntry
{
	public required Int64 MatterId { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder);

	/// <summary>
	/// MatterId comes from case_number aliased as person_id, and DescriptionHtml from
	/// description_html aliased as description. This lets the parser read the same column names as
	/// the contact variant.
	/// </summary>
	private static TaskEntry_ForMatter Parser(DataReaderParserContext Context) =>
		new()
		{
			Id = Context.TryParseLong("task_entry_id"),
			MatterId = Context.CaseId("person_id"),
			DescriptionHtml = Context.TryParseString("description", true)!,
			Created_At = Context.TryParseDateTime("created_date"),
			Due_At = Context.TryParseDateTime("due_date"),
			Completed_At = Context.TryParseDateTime("completed_date")
				.OldIsNull(),
		};

	public static IAsyncEnumerable<TaskEntry_ForMatter> ListAsync(
		String ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default
	)
	{
		// The inner join on case_detail drops tasks with no matching case. The type filter is the
		// opposite of the contact query's.
		String SQL = $"""
			SELECT _te.task_entry_id,
			 _cd.case_number AS person_id,
			 _te.description_html AS description,
			 _te.created_date,
			 _te.due_date,
			 _te.completed_date
			FROM dbo.task_entry AS _te WITH(nolock)
			INNER JOIN dbo.case_detail AS _cd
			 ON _te.person_id = _cd.casedetail_id
			WHERE _te.person_type_id != 7
			 AND _te.parent_taskentry_instance_id IS NULL;
			""";
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
	}
}
