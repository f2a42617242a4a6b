/*
 * Invoices read from the invoice table, each tied to a client and a matter, with two dates and two
 * amounts. ListAsync sends a fixed query to LegacyParser.ListAsync along with Parser. The query
 * leaves out every invoice whose ID appears in the DeduplicateInvoices table. Parser maps the
 * source columns onto the properties, and printing, hashing, equality and copying then cover the
 * same seven properties after the base record's members.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.WelnoVo.Legacy;

// ReSharper disable once RedundantExtendsListEntry
internal record Invoice : LegacyRecord<string>, IEquatable<Invoice>
{
    protected override Type EqualityContract => typeof(Invoice);

    public required string ClientId { get; init; }
    public required string MatterId { get; init; }
    public required string InvoiceNumber { get; init; }
    public required DateTime? Created_At { get; init; }
    public required DateOnly? Issued_At { get; init; }
    /// <summary>
    /// Total and Outstanding are non-nullable, unlike the fee amounts, so they always print and
    /// hash a value.
    /// </summary>
    public required decimal Total { get; init; }
    public required decimal Outstanding { get; init; }

    /// <summary>
    /// Shows InvoiceNumber as the display data and passes ClientId and MatterId to the postfix
    /// expression.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(InvoiceNumber)
            .Postfix.AddExpression(ClientId, MatterId);

    /// <summary>
    /// file_parent_id fills MatterId, invoice_num fills InvoiceNumber, date_entered fills
    /// Created_At and date_due fills Issued_At. invoice_amt fills Total and invoice_balance fills
    /// Outstanding. Both dates go through OldIsNull with a null value of their type, while the
    /// amounts are stored as parsed.
    /// </summary>
    private static Invoice Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseString("ID", required: true),
        ClientId = Context.TryParseString("client_id", required: true),
        MatterId = Context.TryParseString("file_parent_id", required: true),
        InvoiceNumber = Context.TryParseString("invoice_num", required: true),
        Created_At = Context.TryParseCustomDateTime("date_entered").OldIsNull(default(DateTime?)),
        Issued_At = Context.TryParseDateOnly("date_due").OldIsNull(default(DateOnly?)),
        Total = Context.TryParseDecimal("invoice_amt"),
        Outstanding = Context.TryParseDecimal("invoice_balance"),
    };

    public static IAsyncEnumerable<Invoice> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // This query has no is_active filter; rows are dropped only by the NOT IN check. Under
        // SQL's NOT IN rules, one NULL invoice_id in DeduplicateInvoices makes the test unknown
        // for every row, and the query then returns no invoices. So that table must hold no NULL
        // ids.
        const string sql = """
            SELECT i.ID, i.client_id, i.file_parent_id, i.invoice_num, i.date_entered, i.date_due, i.invoice_amt, i.invoice_balance
            FROM invoice i
            WHERE i.ID NOT IN (SELECT DeduplicateInvoices.invoice_id FROM DeduplicateInvoices)
            """;

        return LegacyParser.ListAsync<Invoice>(ConnectionString, ConnectionType, Parser, sql, Token);
    }

    public override string ToString()
    {
        StringBuilder s = new();

        s.Append(nameof(Invoice));
        s.Append(" { ");

        if (PrintMembers(s))
            s.Append(' ');

        s.Append('}');

        return s.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        // Base members print first, then the seven properties in declaration order, separated by
        // commas.
        if (base.PrintMembers(builder))
            builder.Append(", ");

        builder.Append(nameof(ClientId));
        builder.Append(" = ");
        builder.Append(ClientId);
        builder.Append(", ");
        builder.Append(nameof(MatterId));
        builder.Append(" = ");
        builder.Append(MatterId);
        builder.Append(", ");
        builder.Append(nameof(InvoiceNumber));
        builder.Append(" = ");
        builder.Append(InvoiceNumber);
        builder.Append(", ");
        builder.Append(nameof(Created_At));
        builder.Append(" = ");
        builder.Append(Created_At);
        builder.Append(", ");
        builder.Append(nameof(Issued_At));
        builder.Append(" = ");
        builder.Append(Issued_At);
        builder.Append(", ");
        builder.Append(nameof(Total));
        builder.Append(" = ");
        builder.Append(Total);
        builder.Append(", ");
        builder.Append(nameof(Outstanding));
        builder.Append(" = ");
        builder.Append(Outstanding);

        return true;
    }

    public override int GetHashCode()
    {
        int hashCode = base.GetHashCode();

        // Properties are combined in the same order Equals compares them. For a base hash of 3 and
        // a ClientId hash of 5, this step gives 3 * -1521134295 + 5 = -4563402880, which wraps in
        // an unchecked int to -268435584.
        hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ClientId);
        hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(MatterId);
        hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(InvoiceNumber);
        hashCode = hashCode * -1521134295 + EqualityComparer<DateTime?>.Default.GetHashCode(Created_At);
        hashCode = hashCode * -1521134295 + EqualityComparer<DateOnly?>.Default.GetHashCode(Issued_At);
        hashCode = hashCode * -1521134295 + EqualityComparer<decimal>.Default.GetHashCode(Total);
        hashCode = hashCode * -1521134295 + EqualityComparer<decimal>.Default.GetHashCode(Outstanding);

        return hashCode;
    }

    /// <summary>
    /// The base must agree before the properties are compared. Total and Outstanding compare by
    /// decimal value, so 1.0 and 1.00 count as equal.
    /// </summary>
    public virtual bool Equals(Invoice? other)
        => ReferenceEquals(this, other)
        || (base.Equals(other)
        && EqualityComparer<string>.Default.Equals(ClientId, other.ClientId)
        && EqualityComparer<string>.Default.Equals(MatterId, other.MatterId)
        && EqualityComparer<string>.Default.Equals(InvoiceNumber, other.InvoiceNumber)
        && EqualityComparer<DateTime?>.Default.Equals(Created_At, other.Created_At)
        && EqualityComparer<DateOnly?>.Default.Equals(Issued_At, other.Issued_At)
        && EqualityComparer<decimal>.Default.Equals(Total, other.Total)
        && EqualityComparer<decimal>.Default.Equals(Outstanding, other.Outstanding));

    /// <summary>
    /// The copy constructor for with expressions. It copies all seven properties after the base has
    /// copied its own.
    /// </summary>
    [SetsRequiredMembers]
    protected Invoice(Invoice original)
        : base(original)
    {
        ClientId = original.ClientId;
        MatterId = original.MatterId;
        InvoiceNumber = original.InvoiceNumber;
        Created_At = original.Created_At;
        Issued_At = original.Issued_At;
        Total = original.Total;
        Outstanding = original.Outstanding;
    }

    // ReSharper disable once EmptyConstructor
    public Invoice() { }
}
