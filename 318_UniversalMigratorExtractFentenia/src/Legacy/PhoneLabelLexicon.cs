/*
 * Reads the same hd_contacts_extra_phonelabels rows as PhoneLabel but keeps the lexicon side:
 * LexiconId, the LABEL text as Subject, and the PHONE_LABEL value as ForItemId. ListAsync lets
 * __CustomParser.ListAsync run the query and map each row through Parser. Equality, hashing and
 * printing add nothing beyond LexiconBase.
 */
namespace UniversalMigrator.Extract.Fentenia.Legacy;

using System.Text;
using UniversalMigrator.Data.Legacy;
using UniversalMigrator.Storage;

internal record PhoneLabelLexicon : LexiconBase, IEquatable<PhoneLabelLexicon>
{
    protected override Type EqualityContract =>
        typeof(PhoneLabelLexicon);

    public override DisplayBuilder GetDebuggerDisplayBuilder(
        DisplayBuilder Builder
    ) =>
        base.GetDebuggerDisplayBuilder(Builder);

    /// <summary>
    /// Id comes from ROW_ID as it does in PhoneLabel, so a label's position and its text share an
    /// Id.
    /// </summary>
    private static PhoneLabelLexicon Parser(
        DataReaderParserContext Context
    ) =>
        new PhoneLabelLexicon
        {
            Id = Context.Id(hd_contacts_extra_phonelabels.ROW_ID),
            LexiconId = Context.LexiconId(hd_contacts_extra_phonelabels.LEXICON_REC_ID),
            ForItemId = Context.TryParseLong(hd_contacts_extra_phonelabels.PHONE_LABEL),
            Subject = Context.Label(hd_contacts_extra_phonelabels.LABEL),
        };

    public static IAsyncEnumerable<PhoneLabelLexicon> ListAsync(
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

        return __CustomParser.ListAsync<PhoneLabelLexicon>(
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

        builder.Append(nameof(PhoneLabelLexicon));
        builder.Append(" { ");

        // With nothing printed, the result is "PhoneLabelLexicon { }".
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
    /// Equal for the same instance or when the LexiconBase fields match, since this type adds no
    /// fields.
    /// </summary>
    public virtual bool Equals(
        PhoneLabelLexicon? other
    ) =>
        ReferenceEquals(this, other) ||
        (
            base.Equals(other)
        );
}
