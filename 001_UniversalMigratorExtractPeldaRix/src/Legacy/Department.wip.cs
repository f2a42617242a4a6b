/*
 * Streams the Department table as Department records that hold an id and a trimmed name. The type
 * derives from LegacyRecord rather than AuditRecord, so ListAsync selects only DepNo and DepName,
 * and Parser fills no audit fields.
 */
using System.Runtime.CompilerServices;
using System.Text;

using UniversalMigrator.Domain.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

using UserDefinedFunctions;

namespace UniversalMigrator.Extract.PeldaRix.Legacy;

internal record Department : LegacyRecord<long>
{
	public required string Description { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(this.Description)
		;

	private static Department Parser(DataReaderParserContext Context)
		=> new()
		{
			Id = Context.TryParseLong("DepNo"),
			Description = Context.TryParseString("DepName", Trim: true),
		};

	public static IAsyncEnumerable<Department> ListAsync(
		string ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default
	)
	{
		var sql = """
			SELECT
				DepNo,
				DepName
			FROM Department
			""";

		return LegacyParser.ListAsync(
			ConnectionString: ConnectionString,
			ConnectionType: ConnectionType,
			Parser: Parser,
			Query: sql,
			Token: Token
		);
	}

	/// <summary>
	/// Returns "Department { &lt;base members&gt;, Description = &lt;name&gt; }", with the comma
	/// present only when the base wrote members.
	/// </summary>
	public override string ToString()
	{
		var stringBuilder = new StringBuilder();

		stringBuilder.Append(nameof(Department));
		stringBuilder.Append(" { ");

		if (PrintMembers(stringBuilder))
			stringBuilder.Append(' ');

		stringBuilder.Append('}');

		return stringBuilder.ToString();
	}

	/// <summary>
	/// Returning true tells ToString that members were written, so it adds the space before '}'.
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
		{
			builder.Append(", ");
		}

		builder.Append(nameof(Description));
		builder.Append(" = ");
		builder.Append(this.Description);

		return true;
	}
}
