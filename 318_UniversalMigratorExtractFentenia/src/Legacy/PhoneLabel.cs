/*
 * Reads every row of hd_contacts_extra_phonelabels as a PhoneLabel that keeps only the row id and
 * its Position. PhoneLabelLexicon reads the same table for the label text, so each row yields one
 * of each with the same Id. ListAsync feeds the query and Parser to __CustomParser.ListAsync, and
 * equality, hashing and printing add Position on top of the LegacyRecord<long> base.
 */
namespace UniversalMigrator.Extract.Fentenia.Legacy;

using System.Text;
using UniversalMigrator.Data.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

internal record PhoneLabel : LegacyRecord<long>, IEquatable<PhoneLabel>
{
    protected override Type EqualityContract =>
        typeof(PhoneLabel);

    public required long Position { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(
        DisplayBuilder Builder
    ) =>
        base.GetDebuggerDisplayBuilder(Builder);

    /// <summary>
    /// Only ROW_ID and POSITION are read here. The label text and lexicon key in the same row are
    /// left to PhoneLabelLexicon.
    /// </summary>
    private static PhoneLabel Parser(
        DataReaderParserContext Context
    ) =>
        new PhoneLabel
        {
            Id = Context.Id(hd_contacts_extra_phonelabels.ROW_ID),
            Position = Context.Position(hd_contacts_extra_phonelabels.POSITION),
        };

    public static IAsyncEnumerable<PhoneLabel> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default
    )
    {
        var SqlText = @"
SELECT
	*
FROM
	hd_contacts_extra_phonelabels;
";

        return __CustomParser.ListAsync<PhoneLabel>(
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

        builder.Append(nameof(PhoneLabel));
        builder.Append(" { ");

        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }

        builder.Append('}');

        return builder.ToString();
    }

    protected override bool PrintMembers(
        StringBuilder builder
    )
    {
        // The comma is added only when the base printed members, which gives a form like
        // "PhoneLabel { ..., Position = 2 }".
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append(nameof(Position));
        builder.Append(" = ");
        builder.Append(Position.ToString());

        return true;
    }

    /// <summary>
    /// One step of the multiply-and-add fold. With a base hash of 0 and Position 5 the result is 5,
    /// because a small long hashes to its own value.
    /// </summary>
    public override int GetHashCode() =>
        base.GetHashCode() * -1521134295 +
        EqualityComparer<long>.Default.GetHashCode(Position);

    /// <summary>
    /// After the base check passes, Position alone decides equality.
    /// </summary>
    public virtual bool Equals(
        PhoneLabel? other
    ) =>
        ReferenceEquals(this, other) ||
        (
            base.Equals(other) &&
            EqualityComparer<long>.Default.Equals(Position, other!.Position)
        );
}
