/*
 * Reads every row of hd_doc_note_rec as a NoteRelatedDocument that ties a note to a document.
 * ListAsync hands the query and the private Parser to __CustomParser.ListAsync, which calls Parser
 * once per row. All equality, hashing and printing members defer to NoteRelated unchanged.
 */
namespace UniversalMigrator.Extract.Fentenia.Legacy;

using System.Text;
using UniversalMigrator.Data.Legacy;
using UniversalMigrator.Storage;

internal record NoteRelatedDocument : NoteRelated, IEquatable<NoteRelatedDocument>
{
    /// <summary>
    /// Sets NoteRelatedDocument as the equality contract, the type identity that record equality
    /// compares together with the values.
    /// </summary>
    protected override Type EqualityContract =>
        typeof(NoteRelatedDocument);

    public override DisplayBuilder GetDebuggerDisplayBuilder(
        DisplayBuilder Builder
    ) =>
        base.GetDebuggerDisplayBuilder(Builder);

    /// <summary>
    /// The parent key is read from DOC_REC_ID through the document-id reader, whereas the contact
    /// variant uses the people-id reader. The note key and both UTC timestamps are read the same
    /// way as in the contact variant.
    /// </summary>
    private static NoteRelatedDocument Parser(
        DataReaderParserContext Context
    ) =>
        new NoteRelatedDocument
        {
            Id = Context.Id(hd_doc_note_rec.ROW_ID),
            ParentId = Context.DocumentId(hd_doc_note_rec.DOC_REC_ID),
            NoteId = Context.NoteId(hd_doc_note_rec.NOTES_REC_ID),
            Created_At_Utc = Context.Created_At_Utc(hd_doc_note_rec.ADD_DATE),
            Updated_At_Utc = Context.Updated_At_Utc(hd_doc_note_rec.CHANGE_DATE),
        };

    public static IAsyncEnumerable<NoteRelatedDocument> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default
    )
    {
        // There is no filter or ordering, so every row is returned in the order the database
        // chooses.
        var SqlText = @"
SELECT
	*
FROM
	hd_doc_note_rec;
";

        return __CustomParser.ListAsync<NoteRelatedDocument>(
            ConnectionString,
            ConnectionType,
            Parser,
            SqlText,
            Token
        );
    }

    public override string ToString()
    {
        StringBuilder builder = new();

        builder.Append(nameof(NoteRelatedDocument));
        builder.Append(" { ");

        // With no printed members the result is "NoteRelatedDocument { }". Otherwise a space goes
        // before the closing brace.
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }

        builder.Append('}');

        return builder.ToString();
    }

    protected override bool PrintMembers(
        StringBuilder builder
    ) =>
        base.PrintMembers(builder);

    public override int GetHashCode() =>
        base.GetHashCode();

    /// <summary>
    /// Same instance or equal base fields decides equality, since this type adds nothing to
    /// compare.
    /// </summary>
    public virtual bool Equals(
        NoteRelatedDocument? other
    ) =>
        ReferenceEquals(this, other) ||
        (
            base.Equals(other)
        );
}
