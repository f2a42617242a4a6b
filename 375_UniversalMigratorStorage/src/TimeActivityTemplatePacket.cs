/*
 * A time activity template with an optional default duration and hourly rate.
 */
#nullable enable
namespace UniversalMigrator.Storage;

public class TimeActivityTemplatePacket : ActivityTemplatePacket
{
    public TimeSpan? Duration { get; set; }
    public decimal? HourlyRate { get; set; }
}
