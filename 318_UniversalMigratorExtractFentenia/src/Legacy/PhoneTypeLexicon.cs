/*
 * Reads the hd_contacts_extra_phonetypes rows already used by PhoneType, this time for the lexicon
 * entry: LexiconId, the LABEL text as Subject, and the PHONE_TYPE value as ForItemId. ListAsync
 * runs the query through __CustomParser.ListAsync with Parser as the row mapper. The remaining
 * members defer to LexiconBase.
 */
namespace UniversalMigrator.Extract.Fentenia.Legacy;

using System.Text;
using UniversalMigrator.Data.Legacy;
using UniversalMigrator.Storage;

internal record PhoneTypeLexicon : LexiconBase, IEquatable<PhoneTypeLexicon>
{
    protected override Type EqualityContract =>
        typeof(PhoneTypeLexicon);

    public override DisplayBuilder GetDebuggerDisplayBuilder(
        DisplayBuilder Builder
    ) =>
        base.GetDebuggerDisplayBuilder(Builder);

    /// <summary>
    /// Id is taken from ROW_ID, the same column PhoneType uses, so both records built from one row
    /// carry the same Id.
    /// </summary>
    private static PhoneTypeLexicon Parser(
        DataReaderParserContext Context
    ) =>
        new PhoneTypeLexicon
        {
            Id = Context.Id(hd_contacts_extra_phonetypes.ROW_ID),
            LexiconId = Context.LexiconId(hd_contacts_extra_phonetypes.LEXICON_REC_ID),
            ForItemId = Context.TryParseLong(hd_contacts_extra_phonetypes.PHONE_TYPE),
            Subject = Context.Label(hd_contacts_extra_phonetypes.LABEL),
        };

    public static IAsyncEnumerable<PhoneTypeLexicon> ListAsync(
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default
    )
    {
        var SqlText = @"
SELECT
    *
FROM
	hd_contacts_extra_phonetypes;
";

        return __CustomParser.ListAsync<PhoneTypeLexicon>(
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

        builder.Append(nameof(PhoneTypeLexicon));
        builder.Append(" { ");

        // An empty member list yields "PhoneTypeLexicon { }".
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
    /// Same instance or equal LexiconBase fields, because this type declares none of its own.
    /// </summary>
    public virtual bool Equals(
        PhoneTypeLexicon? other
    ) =>
        ReferenceEquals(this, other) ||
        (
            base.Equals(other)
        );
}
