/*
 * Calendar entry summary that adds no members to CalendarEntryBaseJson. It only changes the
 * ToString prefix to "CalendarEntrySummary" and passes PrintMembers straight through to the base.
 */
namespace UniversalMigrator.Connectivity.ZolaSuite;
[JsonClassGenerator(Culture = ECultureType.Culture, ExampleJsonFile = "./Examples/Calendar.Entries.json"), JsonFormatter(Enabled = false), JsonConstructor(Inheritors.Allowed, Access: AccessModifier.Public | AccessModifier.Protected)]
public record CalendarEntrySummaryJson : CalendarEntryBaseJson
{
  public override string ToString()
  {
    var builder = new StringBuilder();
    builder.Append("CalendarEntrySummary");
    builder.Append(" { ");
    if (PrintMembers(builder))
    {
      builder.Append(' ');
    }
    builder.Append('}');
    return builder.ToString();
  }

  /// <summary>
  /// Forwarding returns the base's result, so whether ToString writes a space before the brace
  /// depends on whether the base printed any members.
  /// </summary>
  protected override bool PrintMembers(StringBuilder builder) => base.PrintMembers(builder);

}
