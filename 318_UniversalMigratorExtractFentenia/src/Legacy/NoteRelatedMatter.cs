/*
 * Loads every row of hd_mttr_note_rec as a NoteRelatedMatter that joins a note to a matter.
 * ListAsync sends the query and the private Parser to __CustomParser.ListAsync, which turns each
 * row into one record. Equality, hashing and printing all fall through to the NoteRelated base.
 */
namespace UniversalMigrator.Extract.Fentenia.Legacy;

using System.Text;
using UniversalMigrator.Data.Legacy;
using UniversalMigrator.Storage;

internal record NoteRelatedMatter : NoteRelated, IEquatable<NoteRelatedMatter>
{
    /// <summary>
    /// Gives NoteRelatedMatter as the equality contract, the type identity that records compare in
    /// addition to their values.
    /// </summary>
    protected override Type EqualityContract =>
        typeof(NoteRelatedMatter);

    public override DisplayBuilder GetDebuggerDisplayBuilder(
        DisplayBuilder Builder
    ) =>
        base.GetDebuggerDisplayBuilder(Builder);

    /// <summary>
    /// MATTER_REC_ID fills ParentId through the file-id reader. NoteId and the created and updated
    /// UTC times come from the same kinds of columns as in the other note links.
    /// </summary>
    private static NoteRelatedMatter Parser(
        DataReaderParserContext Context
    ) =>
        new NoteRelatedMatter
        {
            Id = Context.Id(hd_mttr_note_rec.ROW_ID),
            ParentId = Context.FileId(hd_mttr_note_rec.MATTER_REC_ID),
            NoteId = Context.NoteId(hd_mttr_note_rec.NOTES_REC_ID),
            Created_At_Utc = Context.Created_At_Utc(hd_mttr_note_rec.ADD_DATE),
            Updated_At_Utc = Context.Updated_At_Utc(hd_mttr_note_rec.CHANGE_DATE),
        };

    public static IAsyncEnumerable<NoteRelatedMatter> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default
    )
    {
        // Every row is selected without any ordering, so the sequence follows the database's own
        // order.
        var SqlText = @"
SELECT
	*
FROM
	hd_mttr_note_rec;
";

        return __CustomParser.ListAsync<NoteRelatedMatter>(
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

        builder.Append(nameof(NoteRelatedMatter));
        builder.Append(" { ");

        // The trailing space appears only after printed members, so an empty list produces
        // "NoteRelatedMatter { }".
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
    /// Equality holds for the same instance or when the base comparison passes, because no fields
    /// are declared here.
    /// </summary>
    public virtual bool Equals(
        NoteRelatedMatter? other
    ) =>
        ReferenceEquals(this, other) ||
        (
            base.Equals(other)
        );
}
