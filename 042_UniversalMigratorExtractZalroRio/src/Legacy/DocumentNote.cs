/*
 * Streams the notes attached to documents from the X6fFolderDocNote table, one DocumentNote per
 * row, through LegacyParser.ListAsync and the private Parser. Each note carries a creation time, a
 * creator id, the id of its document and a description text. The creation time and both ids pass
 * through null-producing helpers, so all three properties are nullable. ToString and PrintMembers
 * give the record-style text, while the debugger display shows only the description.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ZalroRio.Legacy;

internal record DocumentNote : LegacyRecord<long>
{
	[SetsRequiredMembers]
	protected DocumentNote(DocumentNote original) : base(original)
	{
		this.Created_At = original.Created_At;
		this.Created_ById = original.Created_ById;
		this.Document_Id = original.Document_Id;
		this.Description = original.Description;
	}

	public DocumentNote()
	{
	}

	/// <inheritdoc />
	protected override Type EqualityContract => typeof(DocumentNote);

	/// <summary>
	/// Nullable because Parser passes created_on through OldIsNull rather than storing the raw
	/// value.
	/// </summary>
	public required DateTime? Created_At { get; init; }

	public required long? Created_ById { get; init; }

	/// <summary>
	/// Taken from the Document_Id column after DefaultIsNull with 0L. This is the value to join
	/// against when notes are grouped under their documents.
	/// </summary>
	public required long? Document_Id { get; init; }

	public required string Description { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data
		.Add(Description);

	/// <summary>
	/// Reads only the columns named here. Any other column in the query does not reach the record.
	/// </summary>
	private static DocumentNote Parser(DataReaderParserContext Context) => new DocumentNote
	{
		Id = Context.TryParseLong(FieldName: "ID"),
		Created_At = Context.TryParseDateTime(FieldName: "created_on").OldIsNull(),
		Created_ById = Context.TryParseLong(FieldName: "createdby").DefaultIsNull(Default: 0L),
		Document_Id = Context.TryParseLong(FieldName: "Document_Id").DefaultIsNull(Default: 0L),
		Description = Context.TryParseString(FieldName: "sDescr", DiscardEmpty: true),
	};

	public static IAsyncEnumerable<DocumentNote> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType,
		CancellationToken Token = default) =>
		LegacyParser.ListAsync<DocumentNote>(
			ConnectionString: ConnectionString,
			ConnectionType: ConnectionType,
			Parser: Parser,
			Query: @"SELECT ID, 
        created_on, 
        createdby, 
        ModifiedOn, 
        Modifiedby, 
        sDescr, 
        Document_Id
FROM    ledgerfile.dbo.X6fFolderDocNote;", Token: Token);

	/// <inheritdoc />
	public override string ToString()
	{
		StringBuilder stringBuilder = new StringBuilder();

		stringBuilder.Append(value: "DocumentNote");
		stringBuilder.Append(value: " { ");
		if (this.PrintMembers(builder: stringBuilder))
			stringBuilder.Append(value: " ");

		stringBuilder.Append(value: '}');

		return stringBuilder.ToString();
	}
	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder: builder))
			builder.Append(value: ", ");

		builder.Append(value: "Created_At");
		builder.Append(value: " = ");
		// DateTime? prints with the current culture when it has a value and as an empty string
		// when it is null, so this output can differ between machines.
		builder.Append(value: this.Created_At.ToString());
		builder.Append(value: ", ");
		builder.Append(value: "Created_ById");
		builder.Append(value: " = ");
		builder.Append(value: this.Created_ById.ToString());
		builder.Append(value: ", ");
		builder.Append(value: "Document_Id");
		builder.Append(value: " = ");
		builder.Append(value: this.Document_Id.ToString());
		builder.Append(value: ", ");
		builder.Append(value: "Description");
		builder.Append(value: " = ");
		// A null Description appends nothing, which leaves the text ending in "Description = ".
		builder.Append(value: this.Description);
		return true;
	}
}
