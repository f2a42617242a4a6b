/*
 * Reads the ContactStatuses table into immutable ContactStatus records. ListAsync hands a fixed
 * query and the private Parser to LegacyParser.ListAsync, and ToString and PrintMembers build the
 * text form.
 */
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PcLaw2021.Legacy;

internal record ContactStatus : LegacyRecord<long>
{
	public required String ReferenceCode { get; init; }

	public required String Subject { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Subject);
	}

	private static ContactStatus Parser(DataReaderParserContext Context)
	{
		// Subject is filled from the Status column, and blank values are accepted for both text
		// fields.
		return new ContactStatus
		{
			Id              = Context.TryParseLong("id"), // ContactStatuses.id = 0+
			ReferenceCode   = Context.TryParseString("ReferenceCode", AllowBlank: true),
			Subject         = Context.TryParseString("Status", AllowBlank: true)
		};
	} // Parser

	/// <summary>
	/// Lists all records in the <c>ContactStatuses</c> table.
	/// </summary>
	public static IAsyncEnumerable<ContactStatus> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// These column names must match the names Parser reads.
		const String COMMAND_TEXT =
			"""
			SELECT id, ReferenceCode, Status
			FROM ContactStatuses
			""";

		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, COMMAND_TEXT, Token);
	}

	public override String ToString()
	{
		StringBuilder sb = new StringBuilder();

		sb.Append("ContactStatus").Append(" { ");

		if (PrintMembers(sb)) sb.Append(' ');

		sb.Append('}');

		return sb.ToString();
	}

	/// <summary>
	/// The comma is added only when the base wrote members; returning true tells ToString to add a
	/// space before the closing brace.
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder)) builder.Append(", ");

		builder.Append("ReferenceCode = ").Append(ReferenceCode);
		builder.Append(", Subject = ").Append(Subject);
		return true;
	}
}
