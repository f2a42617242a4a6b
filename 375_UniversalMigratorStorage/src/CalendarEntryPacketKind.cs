/*
 * Maps an all-day flag to a kind string: "AllDay", or an empty string otherwise.
 */
#nullable enable
namespace UniversalMigrator.Storage;

public static class CalendarEntryPacketKind
{
    public static string IsAllDay(bool Input) => Input ? AllDay : Normal;
    public static string AllDay { get; } = nameof(AllDay);
    public static string Normal { get; } = string.Empty;
}
