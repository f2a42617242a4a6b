/*
 * Streams document file categories from the X6fFSubject table as immutable records. ListAsync
 * hands the query and the row Parser to LegacyParser.ListAsync, which builds one
 * DocumentFileCategory per row. Each record keeps the ID, an email flag and the seven subject
 * columns, sub1 to sub7, collected in order into Subjects. ToString and PrintMembers write the
 * usual record text, "DocumentFileCategory { members }", with the base members first and then
 * Subjects and IsEmail.
 */
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ZalroRio.Legacy;

internal record DocumentFileCategory : LegacyRecord<long>
{
	/// <summary>
	/// The copy constructor that `with` expressions call sets every required member itself, so this
	/// attribute stops the required-member check from demanding an object initializer.
	/// </summary>
	[SetsRequiredMembers]
	protected DocumentFileCategory(DocumentFileCategory original) : base(original)
	{
		this.Subjects = original.Subjects;
		this.IsEmail = original.IsEmail;
	}

	public DocumentFileCategory()
	{
	}

	/// <inheritdoc />
	protected override Type EqualityContract => typeof(DocumentFileCategory);

	/// <summary>
	/// Holds seven entries in column order, so index 0 comes from sub1 and index 6 from sub7.
	/// Positions stay fixed whatever the parser returns for a blank column.
	/// </summary>
	public required ImmutableArray<string> Subjects { get; init; }

	public required bool IsEmail { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data
		.Add(Subjects.Coalesce());

	/// <summary>
	/// Reads columns by name, not by position, so the SELECT list can change order, but every name
	/// read here must stay in the query.
	/// </summary>
	private static DocumentFileCategory Parser(DataReaderParserContext Context) => new DocumentFileCategory
	{
		Id = Context.TryParseLong(FieldName: "ID"),
		IsEmail = Context.TryParseBool(FieldName: "IsEmail"),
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

	public static IAsyncEnumerable<DocumentFileCategory> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType,
		CancellationToken Token = default) =>
		LegacyParser.ListAsync<DocumentFileCategory>(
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
	sub7, 
	IsEmail
FROM ledgerfile.dbo.X6fFSubject;", Token: Token);

	/// <inheritdoc />
	public override string ToString()
	{
		StringBuilder stringBuilder = new StringBuilder();

		stringBuilder.Append(value: "DocumentFileCategory");
		stringBuilder.Append(value: " { ");
		// PrintMembers returns true once it has written members, and the extra space keeps the
		// last member apart from the closing brace.
		if (this.PrintMembers(builder: stringBuilder))
			stringBuilder.Append(value: " ");

		stringBuilder.Append(value: '}');

		return stringBuilder.ToString();
	}
	protected override bool PrintMembers(StringBuilder builder)
	{
		// The base members come first, and a comma separates them from this record's members only
		// when the base wrote something.
		if (base.PrintMembers(builder: builder))
			builder.Append(value: ", ");

		builder.Append(value: "Subjects");
		builder.Append(value: " = ");
		builder.Append(value: this.Subjects.ToString());
		builder.Append(value: ", ");
		builder.Append(value: "IsEmail");
		builder.Append(value: " = ");
		builder.Append(value: this.IsEmail.ToString());
		return true;
	}
}
