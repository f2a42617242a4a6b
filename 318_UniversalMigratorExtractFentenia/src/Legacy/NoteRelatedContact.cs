/*
 * Reads every row of hd_cntct_note_rec and turns each row into a NoteRelatedContact, which links a
 * note to a contact. ListAsync passes the query and the private Parser to
 * __CustomParser.ListAsync, and that helper maps each row through Parser. The equality, hashing
 * and printing members here only defer to the NoteRelated base under this type's name.
 */
namespace UniversalMigrator.Extract.Fentenia.Legacy;

using System.Text;
using UniversalMigrator.Data.Legacy;
using UniversalMigrator.Storage;

internal record NoteRelatedContact : NoteRelated, IEquatable<NoteRelatedContact>
{
    /// <summary>
    /// Names NoteRelatedContact as the equality contract, the type identity that record equality
    /// weighs alongside the field values.
    /// </summary>
    protected override Type EqualityContract =>
        typeof(NoteRelatedContact);

    public override DisplayBuilder GetDebuggerDisplayBuilder(
        DisplayBuilder Builder
    ) =>
        base.GetDebuggerDisplayBuilder(Builder);

    /// <summary>
    /// Maps one row. The contact key goes through the people-id reader into ParentId, NOTES_REC_ID
    /// becomes NoteId, and ADD_DATE and CHANGE_DATE become the UTC timestamps.
    /// </summary>
    private static NoteRelatedContact Parser(
        DataReaderParserContext Context
    ) =>
        new NoteRelatedContact
        {
            Id = Context.Id(hd_cntct_note_rec.ROW_ID),
            ParentId = Context.PeopleId(hd_cntct_note_rec.CONTACT_REC_ID),
            NoteId = Context.NoteId(hd_cntct_note_rec.NOTES_REC_ID),
            Created_At_Utc = Context.Created_At_Utc(hd_cntct_note_rec.ADD_DATE),
            Updated_At_Utc = Context.Updated_At_Utc(hd_cntct_note_rec.CHANGE_DATE),
        };

    public static IAsyncEnumerable<NoteRelatedContact> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default
    )
    {
        // The query has no WHERE or ORDER BY, so all rows come back in whatever order the database
        // returns them.
        var SqlText = @"
SELECT
	*
FROM
	hd_cntct_note_rec;
";

        return __CustomParser.ListAsync<NoteRelatedContact>(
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

        builder.Append(nameof(NoteRelatedContact));
        builder.Append(" { ");

        // The space before the closing brace is added only when members were printed, so an empty
        // list gives "NoteRelatedContact { }".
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
    /// Two values are equal when they are the same instance or when the base NoteRelated comparison
    /// succeeds, because this type declares no fields of its own.
    /// </summary>
    public virtual bool Equals(
        NoteRelatedContact? other
    ) =>
        ReferenceEquals(this, other) ||
        (
            base.Equals(other)
        );
}
