/*
 * Streams document statuses from the X6fDocStatus table, one DocumentStatus per row, through
 * LegacyParser.ListAsync and the private Parser. Each status is an ID plus seven subject columns,
 * sub1 to sub7, gathered in order into Subjects. It has the same layout as DocumentFileCategory
 * without the email flag. ToString and PrintMembers produce "DocumentStatus { base members,
 * Subjects = ... }".
 */
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ZalroRio.Legacy;

internal record DocumentStatus : LegacyRecord<long>
{
	[SetsRequiredMembers]
	protected DocumentStatus(DocumentStatus original) : base(original) => this.Subjects = original.Subjects;

	public DocumentStatus()
	{
	}

	/// <inheritdoc />
	protected override Type EqualityContract => typeof(DocumentStatus);

	/// <summary>
	/// Always seven entries, one per sub column in order, so index 2 comes from sub3 even when
	/// earlier columns are blank.
	/// </summary>
	public required ImmutableArray<string> Subjects { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data
		.Add(Subjects.Coalesce());

	/// <summary>
	/// Columns are read by name, so every sub column listed here must also appear in the SELECT
	/// list below.
	/// </summary>
	private static DocumentStatus Parser(DataReaderParserContext Context) => new DocumentStatus
	{
		Id = Context.TryParseLong(FieldName: "ID"),
		Subjects =
		[
			Context.TryParseString(FieldName: "sub1", DiscardEmpty: true),
			Context.TryParseString(FieldName: "sub2", DiscardEmpty: true),
			Context.TryParseString(FieldName: "sub3", DiscardEmpty: true),
			Context.TryParseString(FieldName: "sub4", DiscardEmpty: true),
			Context.TryParseString(FieldName: "sub5", DiscardEmpty: true),
			Context.TryParseString(FieldName: "sub6", DiscardEmpty: true),
			Context.TryParseString(FieldName: "sub7", DiscardEmpty: true),
		],
	};

	public static IAsyncEnumerable<DocumentStatus> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType,
		CancellationToken Token = default) =>
		LegacyParser.ListAsync<DocumentStatus>(
			ConnectionString: ConnectionString,
			ConnectionType: ConnectionType,
			Parser: Parser,
			Query: @"SELECT ID, 
	sub1, 
	sub2, 
	sub3, 
	sub4, 
	sub5, 
	sub6, 
	sub7
FROM ledgerfile.dbo.X6fDocStatus;", Token: Token);

	/// <inheritdoc />
	public override string ToString()
	{
		StringBuilder stringBuilder = new StringBuilder();

		stringBuilder.Append(value: "DocumentStatus");
		stringBuilder.Append(value: " { ");
		// The trailing space before the brace is added only when PrintMembers reports that it
		// wrote members.
		if (this.PrintMembers(builder: stringBuilder))
			stringBuilder.Append(value: " ");

		stringBuilder.Append(value: '}');

		return stringBuilder.ToString();
	}
	protected override bool PrintMembers(StringBuilder builder)
	{
		// The base members print first, and the comma separator is added only if the base wrote
		// something.
		if (base.PrintMembers(builder: builder))
			builder.Append(value: ", ");

		builder.Append(value: "Subjects");
		builder.Append(value: " = ");
		builder.Append(value: this.Subjects.ToString());
		return true;
	}
}
