/*
 * Reads the legacy CalendarEntry table into CalendarEntry records with Int64 ids. Parser is handed
 * to LegacyParser.ListAsync with a fixed SELECT and runs once per row. It maps several columns
 * whose names differ from the properties, and it works out IsAllDay from the two dates instead of
 * reading it. ToString, PrintMembers, GetHashCode and Equals replace the synthesized record
 * members and cover the same eight fields in one order.
 */
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.FilePro.Legacy;

internal record CalendarEntry : LegacyRecord<Int64>
{
    public required string MatterId { get; init; }
    public required string UserId { get; init; }
    public required string CalendarEntryCategoryId { get; init; }
    public required string Subject { get; init; }
    public required string Description { get; init; }
    public required DateTime? Date_From { get; init; }
    public required DateTime? Date_Till { get; init; }
    public required bool IsAllDay { get; init; }

    /// <summary>
    /// Shows Subject as data, then MatterId and UserId as ids, in that order.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Subject)
            .Id.Add(MatterId)
            .Id.Add(UserId)
            ;
    }

    /// <summary>
    /// Where a column name differs from the property it is given as a literal:
    /// CalendarEntryCategory, MartterID, from and Till. Dscription comes through nameof on
    /// BankAccount. Each of these must keep matching the SELECT text below.
    /// </summary>
    private static CalendarEntry Parser(DataReaderParserContext Context)
    {
        DateTime tmp1 = Context.TryParseDateTime("from");
        // The non-nullable DateTime read from "from" goes through OldIsNull with null to give the
        // nullable value stored in Date_From. Till is handled the same way.
        DateTime? dateFrom = tmp1.OldIsNull(null);
        DateTime tmp2 = Context.TryParseDateTime("Till");
        DateTime? dateTill = tmp2.OldIsNull(null);
        return new CalendarEntry
        {
            Id = Context.TryParseLong(nameof(Id))
            ,
            CalendarEntryCategoryId = Context.TryParseString("CalendarEntryCategory", true)!
            ,
            MatterId = Context.TryParseString("MartterID", true)
            ,
            UserId = Context.TryParseString(nameof(UserId), true)
            ,
            Subject = Context.TryParseString(nameof(Subject), true)
            ,
            Description = Context.TryParseString(nameof(BankAccount.Dscription), true)
            ,
            Date_From = dateFrom
            ,
            Date_Till = dateTill
            ,
            IsAllDay = dateFrom == dateTill
        };
    }

    public static IAsyncEnumerable<CalendarEntry> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // [from] is bracketed so the reserved word is read as a column name. There is no IsAllDay
        // column because Parser works it out.
        const string sql =
@"SELECT
     Id
    ,CalendarEntryCategory
    ,MartterID
    ,UserID
    ,Subject
    ,Dscription
    ,[from]
    ,Till
FROM CalendarEntry
";
        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }
    #region Equality members

    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append(@"CalendarEntry");
        builder.Append(@" { ");
        if (PrintMembers(builder))
            builder.Append(' ');
        builder.Append('}');
        return builder.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
        {
            builder.Append(", ");
        }

        builder.Append(@"MatterId");
        builder.Append(@" = ");
        builder.Append(MatterId);
        builder.Append(@", ");
        builder.Append(@"UserId");
        builder.Append(@" = ");
        builder.Append(UserId);
        builder.Append(@", ");
        builder.Append(@"CalendarEntryCategoryId");
        builder.Append(@" = ");
        builder.Append(CalendarEntryCategoryId);
        builder.Append(@", ");
        builder.Append(@"Subject");
        builder.Append(@" = ");
        builder.Append(Subject);
        builder.Append(@", ");
        builder.Append(@"Description");
        builder.Append(@" = ");
        builder.Append(Description);
        builder.Append(@", ");
        builder.Append(@"Date_From");
        builder.Append(@" = ");
        builder.Append(Date_From);
        builder.Append(@", ");
        builder.Append(@"Date_Till");
        builder.Append(@" = ");
        builder.Append(Date_Till);
        builder.Append(@", ");
        builder.Append(@"IsAllDay");
        builder.Append(@" = ");
        builder.Append(IsAllDay);
        return true;
    }

    /// <summary>
    /// Uses the same fold as the other legacy records, seeded by the base hash. It includes
    /// IsAllDay, which is worked out rather than read, and Equals compares it too, so hashes stay
    /// consistent with equality.
    /// </summary>
    public override Int32 GetHashCode()
    {
        const Int32 multiplier = -1521134295;
        Int32 hash = base.GetHashCode();
        hash = hash * multiplier + EqualityComparer<string>.Default.GetHashCode(MatterId);
        hash = hash * multiplier + EqualityComparer<string>.Default.GetHashCode(UserId);
        hash = hash * multiplier + EqualityComparer<string>.Default.GetHashCode(CalendarEntryCategoryId);
        hash = hash * multiplier + EqualityComparer<string>.Default.GetHashCode(Subject);
        hash = hash * multiplier + EqualityComparer<string>.Default.GetHashCode(Description);
        hash = hash * multiplier + EqualityComparer<DateTime?>.Default.GetHashCode(Date_From);
        hash = hash * multiplier + EqualityComparer<DateTime?>.Default.GetHashCode(Date_Till);
        hash = hash * multiplier + EqualityComparer<bool>.Default.GetHashCode(IsAllDay);
        return hash;
    }

    /// <summary>
    /// True for reference identity, or for base equality plus all eight fields. Two DateTime?
    /// values are equal when both are null or both hold equal values.
    /// </summary>
    public virtual Boolean Equals(CalendarEntry? other)
    {
        return ReferenceEquals(this, other) || base.Equals(other)
            && EqualityComparer<string>.Default.Equals(MatterId, other.MatterId)
            && EqualityComparer<string>.Default.Equals(UserId, other.UserId)
            && EqualityComparer<string>.Default.Equals(CalendarEntryCategoryId, other.CalendarEntryCategoryId)
            && EqualityComparer<string>.Default.Equals(Subject, other.Subject)
            && EqualityComparer<string>.Default.Equals(Description, other.Description)
            && EqualityComparer<DateTime?>.Default.Equals(Date_From, other.Date_From)
            && EqualityComparer<DateTime?>.Default.Equals(Date_Till, other.Date_Till)
            && EqualityComparer<bool>.Default.Equals(IsAllDay, other.IsAllDay);
    }

    #endregion
}
