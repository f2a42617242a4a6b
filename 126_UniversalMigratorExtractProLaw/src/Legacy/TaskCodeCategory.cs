/*
 * Reads the TaskCodeCategory table into records that hold an id string and a description. Parser
 * maps each row, ListAsync streams the records through LegacyParser, and PrintMembers appends
 * Description after the base members.
 */
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ProLaw.Legacy;

internal record TaskCodeCategory : LegacyRecord<string>
{
	public required string Description { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(Description);

	private static TaskCodeCategory Parser(DataReaderParserContext Context)
		=> new()
		{
			Id = Context.TryParseString("TaskCodeCategoryId")!,
			Description = Context.TryParseString("Description")!,
		};

	/// <summary>
	/// The query has no Order By, so the database decides row order. Unlike TaskCode, callers get
	/// no id ordering here.
	/// </summary>
	public static IAsyncEnumerable<TaskCodeCategory> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		=> LegacyParser.ListAsync<TaskCodeCategory>(
			ConnectionString:	ConnectionString,
			ConnectionType:		ConnectionType,
			Parser:				Parser,
			Query:			"Select * From [TaskCodeCategory]",
			Token:				Token
		);

	public override string ToString()
	{
		const string RECORD_NAME = $"{nameof(UniversalMigrator)}.{nameof(Extract)}.{nameof(ProLaw)}.{nameof(Legacy)}.{nameof(TaskCodeCategory)}";

		StringBuilder builder = new();
		builder.Append(RECORD_NAME);
		builder.Append(" { ");

		if (PrintMembers(builder))
			builder.Append(' ');

		builder.Append('}');
		return builder.ToString();
	}

	/// <summary>
	/// If the base prints nothing, the comma is skipped and Description comes first. Returning true
	/// makes ToString put a space before the closing brace.
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
			builder.Append(", ");

		builder.Append(nameof(Description));
		builder.Append(" = ");
		builder.Append(Description);

		return true;
	}
}
