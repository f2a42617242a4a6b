/*
 * Holds an optional start and end time, and shows both in its debugger display.
 */
#nullable enable
namespace UniversalMigrator.Storage;

public class DateRangeMember : OwnedMember
{
    public DateTimeOffset? From { get; set; }
    public DateTimeOffset? Till { get; set; }
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(From).Data.Add(Till);
}
