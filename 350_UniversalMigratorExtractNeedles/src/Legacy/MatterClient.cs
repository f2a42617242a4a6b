/*
 * Streams name-to-matter links from the MatEntityJoin table, keeping only rows whose
 * EntityType_Cat is 101. ListAsync hands the query and the static Parser to
 * LegacyParser.ListAsync, which applies Parser to each row it reads. Parser fills NameId and
 * MatterId through property selectors. ToString, PrintMembers, GetHashCode and Equals are written
 * out so that both IDs join the base record's members in text, hashing and equality.
 */
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Needles.Legacy;

record MatterClient : LegacyRecord, IEquatable<MatterClient>
{
    public required long NameId { get; init; }

    public required long MatterId { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
                   .Data.AddExpression(NameId, nameof(NameId))
                   .Data.AddExpression(MatterId, nameof(MatterId));
    }

    static MatterClient Parser(DataReaderParserContext Context)
    {
        return new MatterClient
               {
                   NameId = Context.TryParseLong<MatterClient>(x => x.NameId),
                   MatterId = Context.TryParseLong<MatterClient>(x => x.MatterId)
               };
    }

    public static IAsyncEnumerable<MatterClient> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Only rows with EntityType_Cat 101 are selected, and the double-quoted identifiers keep
        // the column names' exact case.
        var SqlQuery = $"SELECT \"NameID\", \"MatterID\" FROM \"MatEntityJoin\" WHERE \"EntityType_Cat\" = 101;";
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SqlQuery, Token);
    }

    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append(nameof(MatterClient));
        builder.Append(" { ");
        // The closing space is added only when members were printed, which gives output such as
        // MatterClient { NameId = 4, MatterId = 9 } after any base members.
        if (PrintMembers(builder))
            builder.Append(' ');

        builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(", ");

        builder.Append($"NameId = ");
        builder.Append(this.NameId.ToString());
        builder.Append($", MatterId = ");
        builder.Append(this.MatterId.ToString());
        return true;
    }

    public override int GetHashCode()
    {
        // The order matters here: the base hash, then NameId, then MatterId are folded in with the
        // same multiplier, and overflow wraps unless checked arithmetic is enabled.
        return (base.GetHashCode() * -1521134295 + EqualityComparer<long>.Default.GetHashCode(NameId)) * -1521134295 + EqualityComparer<long>.Default.GetHashCode(MatterId);
    }

    public virtual bool Equals(MatterClient? other)
    {
        // other is dereferenced only after base.Equals returns true, so base.Equals must return
        // false for a null other.
        return ((object)this == other) || base.Equals(other) && EqualityComparer<long>.Default.Equals(NameId, other.NameId) && EqualityComparer<long>.Default.Equals(MatterId, other.MatterId);
    }
}
