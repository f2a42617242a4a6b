/*
 * Turns a date range whose ends may be missing into a closed pair of instants. A missing From is
 * read as DateTimeOffsets.MinValue and a missing Till as MaxValue, so a stored value equal to
 * either bound also counts as missing. GetFrom and GetTill each compute the whole range and keep
 * one end.
 */
namespace UniversalMigrator.Storage;

public static class DateRangeMemberExtensions
{
    public static (DateTimeOffset From, DateTimeOffset Till) GetRange(this DateRangeMember This,
                                                                      DateTimeOffset Now,
                                                                      TimeSpan? DefaultDuration = null)
    {
        var Duration = DefaultDuration ?? TimeSpans.HalfHour;
        var MIN      = DateTimeOffsets.MinValue;
        var MAX      = DateTimeOffsets.MaxValue;
        var From     = This.From.GetValueOrDefault(MIN);
        var Till     = This.Till.GetValueOrDefault(MAX);

        // Each missing end is filled from the other end or from Now. With a one-hour duration and
        // Now at 10:00, an empty range becomes 10:00 to 11:00, and Till 12:00 alone gives From
        // 11:00.
        if (From == MIN && Till == MAX)
        {
            From = Now;
            Till = Now + Duration;
        }
        else if (From == MIN && Till != MAX)
        {
            From = Till - Duration;
        }
        else if (From != MIN && Till == MAX)
        {
            Till = From + Duration;
        }
        else if (From != MIN && Till != MAX)
        {
            /* Nothing */
        }

        return (From, Till);
    }

    public static DateTimeOffset GetFrom(this DateRangeMember This,
                                         DateTimeOffset Now,
                                         TimeSpan? DefaultDuration = null)
        => This.GetRange(Now, DefaultDuration).From;

    public static DateTimeOffset GetTill(this DateRangeMember This,
                                         DateTimeOffset Now,
                                         TimeSpan? DefaultDuration = null)
        => This.GetRange(Now, DefaultDuration).Till;
}
