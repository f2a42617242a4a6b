/*
 * A time activity with its duration, hourly rate and template id; the debugger display shows them
 * as "duration * rate".
 */
#nullable enable
namespace UniversalMigrator.Storage;

public class TimeActivityPacket : ActivityPacket
{
    public TimeSpan Duration { get; set; }
    public decimal HourlyRate { get; set; }
    public TimeActivityTemplatePacketId TimeActivityTemplate { get; set; } = new();
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Postfix.Add($"{Duration} * {HourlyRate}");
}
