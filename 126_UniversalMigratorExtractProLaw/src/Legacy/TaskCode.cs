/*
 * Maps rows of the TaskCode table to immutable records keyed by the TaskCodeId string, each
 * carrying a reference code, a description and a category id. ListAsync hands the private Parser
 * and a query to LegacyParser, which returns the records as an async stream. ToString and
 * PrintMembers render each record as text under its full namespace-qualified name.
 */
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ProLaw.Legacy;

internal record TaskCode : LegacyRecord<string>
{
	public required string ReferenceCode { get; init; }

	public required string Description { get; init; }

	public required string TaskCodeCategoryId { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(Description);

	/// <summary>
	/// The ! only silences nullable warnings and nothing is checked at run time, so whatever
	/// TryParseString returns is stored, even in these required non-nullable properties.
	/// </summary>
	private static TaskCode Parser(DataReaderParserContext Context)
		=> new()
		{
			Id = Context.TryParseString("TaskCodeId")!,
			ReferenceCode = Context.TryParseString("ReferenceCode")!,
			Description = Context.TryParseString("Description")!,
			TaskCodeCategoryId = Context.TryParseString("TaskCodeCategoryId")!,
		};

	/// <summary>
	/// The query sorts by TaskCodeId ascending, so codes arrive in id order. The other record types
	/// here leave row order to the database.
	/// </summary>
	public static IAsyncEnumerable<TaskCode> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		=> LegacyParser.ListAsync<TaskCode>(
			ConnectionString:	ConnectionString,
			ConnectionType:		ConnectionType,
			Parser:				Parser,
			Query:			"Select * From [TaskCode] Order By [TaskCodeId] Asc",
			Token:				Token
		);

	public override string ToString()
	{
		// nameof on each namespace segment yields just that identifier, so the constant reads
		// UniversalMigrator.Extract.ProLaw.Legacy.TaskCode.
		const string RECORD_NAME = $"{nameof(UniversalMigrator)}.{nameof(Extract)}.{nameof(ProLaw)}.{nameof(Legacy)}.{nameof(TaskCode)}";

		StringBuilder builder = new();
		builder.Append(RECORD_NAME);
		builder.Append(" { ");

		if (PrintMembers(builder))
			builder.Append(' ');

		builder.Append('}');
		return builder.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
			builder.Append(", ");

		builder.Append(nameof(ReferenceCode));
		builder.Append(" = ");
		builder.Append(ReferenceCode);

		builder.Append(", ");
		builder.Append(nameof(Description));
		builder.Append(" = ");
		builder.Append(Description);

		builder.Append(", ");
		builder.Append(nameof(TaskCodeCategoryId));
		builder.Append(" = ");
		builder.Append(TaskCodeCategoryId);

		return true;
	}
}
