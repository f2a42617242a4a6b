/*
 * Streams document folders from the X6fFolder table, one DocumentFolder per row, through
 * LegacyParser.ListAsync and the private Parser. Each folder holds a subject and three optional
 * links: a parent folder, a matter and a document type. The id columns pass through different
 * helpers before they are stored as nullable longs. The debugger display and ToString show the
 * same members, with ToString in record style.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ZalroRio.Legacy;

internal record DocumentFolder : LegacyRecord<long>
{
	[SetsRequiredMembers]
	protected DocumentFolder(DocumentFolder original) : base(original)
	{
		this.ParentFolderId = original.ParentFolderId;
		this.MatterId = original.MatterId;
		this.DocumentTypeId = original.DocumentTypeId;
		this.Subject = original.Subject;
	}

	public DocumentFolder()
	{
	}

	/// <inheritdoc />
	protected override Type EqualityContract => typeof(DocumentFolder);

	/// <summary>
	/// The three id properties are nullable, and their null values come only from the helpers
	/// applied in Parser.
	/// </summary>
	public required long? ParentFolderId { get; init; }

	public required long? MatterId { get; init; }

	public required long? DocumentTypeId { get; init; }

	public required string Subject { get; init; }

	/// <summary>
	/// Shows the subject first, then each id labelled with its property name, so a folder's place
	/// in the tree is visible at a glance.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data
		.Add(Subject).Postfix
		.AddExpression(ParentFolderId, "ParentFolderId").Postfix
		.AddExpression(MatterId, "MatterId").Postfix
		.AddExpression(DocumentTypeId, "DocumentTypeId");

	private static DocumentFolder Parser(DataReaderParserContext Context) => new DocumentFolder
	{
		Id = Context.TryParseLong(FieldName: "ID"),
		ParentFolderId = Context.TryParseLong(FieldName: "Parent").DefaultIsNull(Default: 0L),
		MatterId = Context.TryParseLong(FieldName: "Matter_Id").DefaultIsNull(Default: 0L),
		DocumentTypeId = Context.TryParseLong(FieldName: "DocType_Id").ZeroIsNull(),
		Subject = Context.TryParseString(FieldName: "sSubject", DiscardEmpty: true),
	};

	public static IAsyncEnumerable<DocumentFolder> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType,
		CancellationToken Token = default) =>
		LegacyParser.ListAsync<DocumentFolder>(
			ConnectionString: ConnectionString,
			ConnectionType: ConnectionType,
			Parser: Parser,
			Query: @"SELECT ID ,
        sSubject ,
        Parent ,
        Matter_Id ,
        DocType_Id
FROM    ledgerfile.dbo.X6fFolder;", Token: Token);

	/// <inheritdoc />
	public override string ToString()
	{
		StringBuilder stringBuilder = new StringBuilder();

		stringBuilder.Append(value: "DocumentFolder");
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

		builder.Append(value: "ParentFolderId");
		builder.Append(value: " = ");
		// A null nullable long prints as an empty string, so a root folder with no parent shows
		// "ParentFolderId = " with nothing after it.
		builder.Append(value: this.ParentFolderId.ToString());
		builder.Append(value: ", ");
		builder.Append(value: "MatterId");
		builder.Append(value: " = ");
		builder.Append(value: this.MatterId.ToString());
		builder.Append(value: ", ");
		builder.Append(value: "DocumentTypeId");
		builder.Append(value: " = ");
		builder.Append(value: this.DocumentTypeId.ToString());
		builder.Append(value: ", ");
		builder.Append(value: "Subject");
		builder.Append(value: " = ");
		// The string is appended directly, and appending a null string adds nothing, so a null
		// Subject leaves "Subject = " at the end.
		builder.Append(value: this.Subject);
		return true;
	}
}
