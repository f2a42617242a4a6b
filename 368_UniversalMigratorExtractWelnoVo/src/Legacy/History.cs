/*
 * History entries for clients, read from the history table into immutable records. ListAsync
 * passes a fixed query and Parser to LegacyParser.ListAsync, and Parser maps each row's columns
 * onto the six properties next to the inherited Id. The text form, the hash and equality all cover
 * those six properties in the same order, after the base record's members, so equal entries hash
 * alike. The copy constructor copies them for with expressions.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.WelnoVo.Legacy;

// ReSharper disable once RedundantExtendsListEntry
internal record History : LegacyRecord<string>, IEquatable<History>
{
    protected override Type EqualityContract => typeof(History);

    public required string ClientId { get; init; }
    public required string FileParentId { get; init; }
    public required string Description { get; init; }
    /// <summary>
    /// Date, Created_At and Created_By_Id are nullable. When absent, they print as empty text and
    /// hash as zero.
    /// </summary>
    public required DateOnly? Date { get; init; }
    public required DateTime? Created_At { get; init; }
    public required string? Created_By_Id { get; init; }

    /// <summary>
    /// Shows Description as the display data and ClientId as a postfix expression labelled client
    /// id. FileParentId is not shown.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Description)
            .Postfix.AddExpression(ClientId, "client id");

    /// <summary>
    /// client_id fills ClientId and file_parent_id fills FileParentId. Date is parsed from the Date
    /// column and passed to OldIsNull with a null DateOnly?. Created_At uses the custom date-time
    /// parser.
    /// </summary>
    private static History Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseString("ID", required: true),
        ClientId = Context.TryParseString("client_id", required: true),
        FileParentId = Context.TryParseString("file_parent_id", required: true),
        Description = Context.TryParseString("Description", required: true),
        Date = Context.TryParseDateOnly("Date").OldIsNull(default(DateOnly?)),
        Created_At = Context.TryParseCustomDateTime("Created_At"),
        Created_By_Id = Context.TryParseString("Created_By_Id", required: true),
    };

    public static IAsyncEnumerable<History> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Lists only active rows, meaning is_active is NULL or 1. The selected column names are
        // the ones Parser reads.
        const string sql = """
            SELECT ID, client_id, file_parent_id, Description, Date, Created_At, Created_By_Id
            FROM history as h
            WHERE (h.is_active is null OR h.is_active = 1)
            """;

        return LegacyParser.ListAsync<History>(ConnectionString, ConnectionType, Parser, sql, Token);
    }

    public override string ToString()
    {
        StringBuilder s = new();

        s.Append(nameof(History));
        s.Append(" { ");

        if (PrintMembers(s))
            s.Append(' ');

        s.Append('}');

        return s.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        // Base members come first, followed by a comma only if the base wrote any.
        if (base.PrintMembers(builder))
            builder.Append(", ");

        builder.Append(nameof(ClientId));
        builder.Append(" = ");
        builder.Append(ClientId);
        builder.Append(", ");
        builder.Append(nameof(FileParentId));
        builder.Append(" = ");
        builder.Append(FileParentId);
        builder.Append(", ");
        builder.Append(nameof(Description));
        builder.Append(" = ");
        builder.Append(Description);
        builder.Append(", ");
        builder.Append(nameof(Date));
        builder.Append(" = ");
        builder.Append(Date);
        builder.Append(", ");
        builder.Append(nameof(Created_At));
        builder.Append(" = ");
        builder.Append(Created_At);
        builder.Append(", ");
        builder.Append(nameof(Created_By_Id));
        builder.Append(" = ");
        builder.Append(Created_By_Id);

        return true;
    }

    public override int GetHashCode()
    {
        int hashCode = base.GetHashCode();

        // Uses the same multiply-and-add combination as the fee records. A base hash of 0 with a
        // ClientId hash of 7 gives 0 * -1521134295 + 7 = 7 before FileParentId is folded in.
        hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ClientId);
        hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(FileParentId);
        hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Description);
        hashCode = hashCode * -1521134295 + EqualityComparer<DateOnly?>.Default.GetHashCode(Date);
        hashCode = hashCode * -1521134295 + EqualityComparer<DateTime?>.Default.GetHashCode(Created_At);
        hashCode = hashCode * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(Created_By_Id);

        return hashCode;
    }

    /// <summary>
    /// Returns true at once for the same instance. Otherwise the base must match before the six
    /// properties are compared. The default comparers treat two null dates, or two null creators,
    /// as equal.
    /// </summary>
    public virtual bool Equals(History? other)
        => ReferenceEquals(this, other)
        || (base.Equals(other)
        && EqualityComparer<string>.Default.Equals(ClientId, other.ClientId)
        && EqualityComparer<string>.Default.Equals(FileParentId, other.FileParentId)
        && EqualityComparer<string>.Default.Equals(Description, other.Description)
        && EqualityComparer<DateOnly?>.Default.Equals(Date, other.Date)
        && EqualityComparer<DateTime?>.Default.Equals(Created_At, other.Created_At)
        && EqualityComparer<string?>.Default.Equals(Created_By_Id, other.Created_By_Id));

    /// <summary>
    /// Used by with expressions. The base copies its own members, then all six properties are
    /// copied here.
    /// </summary>
    [SetsRequiredMembers]
    protected History(History original)
        : base(original)
    {
        ClientId = original.ClientId;
        FileParentId = original.FileParentId;
        Description = original.Description;
        Date = original.Date;
        Created_At = original.Created_At;
        Created_By_Id = original.Created_By_Id;
    }

    // ReSharper disable once EmptyConstructor
    public History() { }
}
