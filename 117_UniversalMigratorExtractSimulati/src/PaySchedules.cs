namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
///     Works out the dates money changes hands for each kind of <see cref="PaySchedule" />.
///     <list type="bullet">
///         <item>
///             <description>
///                 Biweekly is paid every fourteen days on a Friday or, for the other
///                 schedule, a Monday.
///             </description>
///         </item>
///         <item>
///             <description>
///                 Twice a month is paid on a fixed day each half month, the 1st and the
///                 15th.
///             </description>
///         </item>
///     </list>
///     Every payday is at eight in <b>the morning</b>.
/// </summary>
public static class PaySchedules {
    /// <summary>
    ///     How many pay periods a schedule produces in a whole year.
    /// </summary>
    public static int PeriodsPerYear(PaySchedule schedule) {
        // Twice a month gives two paydays in each of twelve months, 24; biweekly gives 52 / 2 =
        // 26, leaving aside the occasional year with a 27th payday.
        return schedule == PaySchedule.TwiceAMonth ? 24 : 26;
    }

    /// <summary>
    ///     How a schedule reads in prose.
    /// </summary>
    public static string Describe(PaySchedule schedule) {
        return schedule switch {
            PaySchedule.EveryTwoWeeksOnFriday => "Biweekly, paid on Friday",
            PaySchedule.EveryTwoWeeksOnMonday => "Biweekly, paid on Monday",
            _                                 => "Twice a month, on the 1st and 15th"
        };
    }

    /// <summary>
    ///     The first payday on or after <paramref name="moment" />, in the morning.
    /// </summary>
    public static DateTime OnOrAfter(PaySchedule schedule, DateTime moment) {
        // The 1st and 15th are fixed dates rather than weekdays, so they skip the weekday walk
        // below.
        if (schedule == PaySchedule.TwiceAMonth) return SemimonthlyOnOrAfter(moment);

        var day = schedule == PaySchedule.EveryTwoWeeksOnFriday ? DayOfWeek.Friday : DayOfWeek.Monday;
        // Snapping to eight on the same day can land before the moment, as at 09:30; the next line
        // then moves to the following day so the result is never earlier than the moment.
        var candidate = AtEight(moment);
        // A moment at exactly eight, or earlier that day, keeps the same day as a candidate.
        if (candidate < moment) candidate = candidate.AddDays(1);
        while (candidate.DayOfWeek != day) candidate = candidate.AddDays(1);
        return candidate;
    }

    /// <summary>
    ///     The next payday after <paramref name="payday" />. Twice a month does
    ///     not step two weeks at a time; the 15th is followed by the 1st of the
    ///     next month, not by the 29th.
    /// </summary>
    public static DateTime After(PaySchedule schedule, DateTime payday) {
        // Biweekly paydays keep their weekday, since fourteen days is exactly two weeks.
        if (schedule != PaySchedule.TwiceAMonth) return payday.AddDays(14);
        // Expects a payday on the 1st or the 15th; any other day is treated like the 15th and goes
        // to the 1st of the next month.
        return payday.Day == 1
            ? Morning(payday.Year, payday.Month, 15)
            : Morning(payday.Year, payday.Month, 1).AddMonths(1);
    }

    /// <summary>
    /// A moment after eight on the 15th, or any later day, goes to the 1st of the next month;
    /// AddMonths carries December into January.
    /// </summary>
    private static DateTime SemimonthlyOnOrAfter(DateTime moment) {
        var first = Morning(moment.Year, moment.Month, 1);
        if (first >= moment) return first;
        var fifteenth = Morning(moment.Year, moment.Month, 15);
        return fifteenth >= moment ? fifteenth : first.AddMonths(1);
    }

    private static DateTime AtEight(DateTime moment) {
        return Morning(moment.Year, moment.Month, moment.Day);
    }

    private static DateTime Morning(int year, int month, int day) {
        return new DateTime(year, month, day, 8, 0, 0);
    }
}
