/*
 * Reads task-to-user assignment rows from the legacy task_entry_assigned_user table and splits
 * them into two record kinds. The split depends on the type id of the joined task_entry row: one
 * query keeps rows whose type equals 7, and the other keeps rows whose type differs from 7. Each
 * ListAsync builds its SQL and passes it, with the private Parser, to LegacyParser.ListAsync,
 * which streams one record per row. Both kinds share TaskId and UserId from the abstract base.
 */
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Alvonix.Legacy;

/// <summary>
/// Abstract, so assignments are created as one of the query-specific subtypes below.
/// </summary>
internal abstract record TaskAssignee : LegacyRecord
{
	public required long TaskId { get; init; }

	public required long UserId { get; init; }

	/// <summary>
	/// Debugger text shows the pair as task then user, e.g. "42 =&gt; 7" for task 42 assigned to
	/// user 7.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add($$"""{{TaskId}} => {{UserId}}""");
}

[SuppressMessage("Minor Code Smell", "S101:Types should be named in PascalCase")]
internal record TaskAssignee_ForContactTaskEntry : TaskAssignee
{
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder);

	/// <summary>
	/// Column names read here must match the aliases in the SQL below. The task id is the
	/// assigned-user row's person_id, aliased as taskentry_id.
	/// </summary>
	private static TaskAssignee_ForContactTaskEntry Parser(DataReaderParserContext Context) =>
		new()
		{
			TaskId = Context.TryParseLong("taskentry_id"),
			UserId = Context.CaseWorkerId("pfuser_id"),
		};

	public static IAsyncEnumerable<TaskAssignee_ForContactTaskEntry> ListAsync(
		String ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default
	)
	{
		// The assigned-user row's person_id is joined to the task_entry id. WITH(nolock) reads
		// without shared locks, so uncommitted rows may appear.
		String SQL = $"""
			SELECT _assignedUser.person_id AS taskentry_id,
			 _assignedUser.pfuser_id
			FROM dbo.task_entry_assigned_user AS _assignedUser WITH(nolock)
			INNER JOIN dbo.task_entry AS _te
			 ON _te.taskentry_id = _assignedUser.person_id
			WHERE _te.person_type_type_id = 7;
			""";
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
	}
}

[SuppressMessage("Minor Code Smell", "S101:Types should be named in PascalCase")]
internal record TaskAssignee_ForMatterTaskEntry : TaskAssignee
{
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder);

	/// <summary>
	/// Reads task_entry_id, the alias this query gives person_id, rather than the contact variant's
	/// taskentry_id.
	/// </summary>
	private static TaskAssignee_ForMatterTaskEntry Parser(DataReaderParserContext Context) =>
		new()
		{
			TaskId = Context.TryParseLong("task_entry_id"),
			UserId = Context.CaseWorkerId("pfuser_id"),
		};

	public static IAsyncEnumerable<TaskAssignee_ForMatterTaskEntry> ListAsync(
		String ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default
	)
	{
		// The filter on the task's type id is the complement of the contact query's equality with
		// 7.
		String SQL = $"""
			SELECT _assignedUser.person_id AS task_entry_id,
			 _assignedUser.pfuser_id
			FROM dbo.task_entry_assigned_user AS _assignedUser WITH(nolock)
			INNER JOIN dbo.task_entry AS _te
			 ON _te.task_entry_id = _assignedUser.person_id
			WHERE _te.person_type_id != 7;
			""";
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
	}
}
