/*
 * Default request rate for agent limiters: 30 calls per minute.
 */
namespace UniversalMigrator.Extract.LeapDesktop;
public static class AgentLimiterOptions
{
    public static int DefaultLimit { get; } = 30;
    public static TimeSpan DefaultWindow { get; } = TimeSpans.OneMinute;
}
