/*
 * Reads every row of hd_contacts_extra_phonetypes as a PhoneType that holds just the row id and
 * its Position. PhoneTypeLexicon reads the same table for the type's label, so each row produces
 * both with a shared Id. ListAsync passes the query and Parser to __CustomParser.ListAsync, and
 * equality, hashing and printing extend the LegacyRecord<long> base with Position.
 */
namespace UniversalMigrator.Extract.Fentenia.Legacy;

using System.Text;
using UniversalMigrator.Data.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

internal record PhoneType : LegacyRecord<long>, IEquatable<PhoneType>
{
    protected override Type EqualityContract =>
        typeof(PhoneType);

    public required long Position { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(
        DisplayBuilder Builder
    ) =>
        base.GetDebuggerDisplayBuilder(Builder);

    /// <summary>
    /// Only ROW_ID and POSITION are read, and the rest of the row is left to PhoneTypeLexicon.
    /// </summary>
    private static PhoneType Parser(
        DataReaderParserContext Context
    ) =>
        new PhoneType
        {
            Id = Context.Id(hd_contacts_extra_phonetypes.ROW_ID),
            Position = Context.Position(hd_contacts_extra_phonetypes.POSITION),
        };

    public static IAsyncEnumerable<PhoneType> ListAsync(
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

        return __CustomParser.ListAsync<PhoneType>(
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

        builder.Append(nameof(PhoneType));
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
        // A comma is added only after printed base members, giving a form like "PhoneType { ...,
        // Position = 4 }".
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
    /// Combines the base hash with Position's hash. For example, a base hash of 0 and Position 4
    /// give 4, and a base hash of 1 and Position 0 give -1521134295.
    /// </summary>
    public override int GetHashCode() =>
        base.GetHashCode() * -1521134295 +
        EqualityComparer<long>.Default.GetHashCode(Position);

    /// <summary>
    /// The base comparison runs first, and Position is read from other only if that comparison
    /// passes.
    /// </summary>
    public virtual bool Equals(
        PhoneType? other
    ) =>
        ReferenceEquals(this, other) ||
        (
            base.Equals(other) &&
            EqualityComparer<long>.Default.Equals(Position, other!.Position)
        );
}
