/*
 * A value record that fills in a time activity's duration, hourly rate and total by handing the
 * work to ExpenseActivityCalulator, with hours as units and the rate as unit price. It writes its
 * own ToString, PrintMembers, equality, hash and copy constructor, and each of these covers the
 * three values on top of the base record.
 */
#nullable enable
namespace UniversalMigrator.Storage;

public record TimeActivityCalulator : DisplayRecord, IEquatable<TimeActivityCalulator>
{
    public TimeSpan? Duration { get; init; }
    public decimal? HourlyRate { get; init; }
    public decimal? Total { get; init; }

    public TimeActivityCalulation Caluclate()
    {
        // The duration becomes a decimal count of hours, so 90 minutes is passed as 1.5 units; a
        // null duration passes null units.
        ExpenseActivityCalulation Response = new ExpenseActivityCalulator { Total = Total, UnitPrice = HourlyRate, Units = (decimal?)Duration?.TotalHours }.Caluclate();
        // The cast needs Units to come back with a value, because casting a null decimal? throws.
        // With a value, 1.5 hours becomes 90 minutes again.
        return new TimeActivityCalulation { Total = Response.Total, HourlyRate = Response.UnitPrice, Duration = TimeSpan.FromHours((double)Response.Units) };
    }

    public override string ToString()
    {
        StringBuilder builder = new();
        builder.Append("TimeActivityCalulator");
        builder.Append("{ ");
        // PrintMembers here always returns true, so the text ends with a space before the closing
        // brace, as in "TimeActivityCalulator{ ..., Total =  }"; a null value prints as empty
        // text.
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }
        builder.Append('}');
        return builder.ToString();
    }
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder)) { builder.Append(", "); }
        builder.Append("Duration = ");
        builder.Append(Duration.ToString());
        builder.Append(", ");
        builder.Append("HourlyRate = ");
        builder.Append(HourlyRate.ToString());
        builder.Append(", ");
        builder.Append("Total = ");
        builder.Append(Total.ToString());
        return true;
    }

    /// <summary>
    /// Mixes the base hash with each value by multiplying by the same constant and adding, so
    /// records that are equal give equal hashes.
    /// </summary>
    public override int GetHashCode() => ((base.GetHashCode() * -1521134295 + EqualityComparer<TimeSpan?>.Default.GetHashCode(Duration)) * -1521134295 + EqualityComparer<decimal?>.Default.GetHashCode(HourlyRate)) * -1521134295 + EqualityComparer<decimal?>.Default.GetHashCode(Total);

    /// <summary>
    /// base.Equals must reject a null other before other's members are read here; after that, all
    /// three values must match.
    /// </summary>
    public virtual bool Equals(TimeActivityCalulator? other) => ReferenceEquals(this, other) || base.Equals(other) && EqualityComparer<TimeSpan?>.Default.Equals(Duration, other.Duration) && EqualityComparer<decimal?>.Default.Equals(HourlyRate, other.HourlyRate) && EqualityComparer<decimal?>.Default.Equals(Total, other.Total);

    /// <summary>
    /// Used by with-expressions: copies the base state, then the three values.
    /// </summary>
    protected TimeActivityCalulator(TimeActivityCalulator original) : base(original)
    {
        Duration = original.Duration;
        HourlyRate = original.HourlyRate;
        Total = original.Total;
    }
}
