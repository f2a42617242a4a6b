/*
 * Streams every row of the Company table as CompanyContact records, each holding a trimmed name
 * plus the audit fields from AuditRecord. ListAsync hands the SELECT and Parser to
 * LegacyParser.ListAsync, and Parser reads the columns by the names the SELECT lists.
 */
using System.Runtime.CompilerServices;
using System.Text;

using UniversalMigrator.Domain.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

using UserDefinedFunctions;

namespace UniversalMigrator.Extract.PeldaRix.Legacy;

internal record CompanyContact : AuditRecord<long>
{
	/// <summary>
	/// Declared nullable, and PrintMembers appends it directly, so a null name prints as "Name = ".
	/// </summary>
	public required string? Name { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(this.Name)
		;

	private static CompanyContact Parser(DataReaderParserContext Context)
		=> new()
		{
			Id = Context.TryParseLong("CoyNo"),
			Name = Context.TryParseString("CoyName", Trim: true),
			Created_By_UserId = Context.Created_By("EnteredBy"),
			Updated_By_UserId = Context.Updated_By("LastChangedBy"),
			Created_At_Local = Context.Created_At("EnteredDate"),
			Updated_At_Local = Context.Updated_At("LastChanged"),
		};

	public static IAsyncEnumerable<CompanyContact> ListAsync(
		string ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default
	)
	{
		var sql = """
			SELECT
				CoyNo,
				CoyName,
				[EnteredDate],
				EnteredBy,
				[LastChanged],
				LastChangedBy
			FROM Company
			""";

		return LegacyParser.ListAsync(
			ConnectionString: ConnectionString,
			ConnectionType: ConnectionType,
			Parser: Parser,
			Query: sql,
			Token: Token
		);
	}

	public override string ToString()
	{
		var stringBuilder = new StringBuilder();

		stringBuilder.Append(nameof(CompanyContact));
		stringBuilder.Append(" { ");

		if (PrintMembers(stringBuilder))
			stringBuilder.Append(' ');

		stringBuilder.Append('}');

		return stringBuilder.ToString();
	}

	/// <summary>
	/// The base members come first, with ", " added only when the base reported writing something.
	/// Returning true makes ToString add a space before '}'.
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
		{
			builder.Append(", ");
		}

		builder.Append(nameof(Name));
		builder.Append(" = ");
		builder.Append(this.Name);

		return true;
	}
}
