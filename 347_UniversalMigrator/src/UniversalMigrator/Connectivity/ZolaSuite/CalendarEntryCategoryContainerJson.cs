/*
 * Record that holds a deserialized list of calendar entry categories. Its hand-written ToString
 * prints "CalendarEntryCategoryContainer { ... }" and calls PrintMembers, which writes the base
 * record's members first and then Categories.
 */
namespace UniversalMigrator.Connectivity.ZolaSuite;
[JsonClassGenerator(Culture = ECultureType.Culture, ExampleJsonFile = "./Examples/Categories.json"), JsonFormatter(Enabled = false), JsonConstructor(Inheritors.Allowed, Access: AccessModifier.Public | AccessModifier.Protected)]
public record CalendarEntryCategoryContainerJson : JsonRecord
{
  public ImmutableArray<CalendarEntryCategoryJson>? Categories { get; init; }

  public override string ToString()
  {
    var builder = new StringBuilder();
    builder.Append("CalendarEntryCategoryContainer");
    builder.Append(" { ");
    // This class's PrintMembers returns true, so a space is always written before the closing
    // brace.
    if (PrintMembers(builder))
    {
      builder.Append(' ');
    }
    builder.Append('}');
    return builder.ToString();
  }

  protected override bool PrintMembers(StringBuilder builder)
  {
    if (base.PrintMembers(builder))
    {
      builder.Append(", ");
    }
    builder.Append("Categories = ");
    // Categories is a nullable struct, and ToString on an empty Nullable returns an empty string,
    // so a missing list prints as "Categories = ".
    builder.Append(Categories.ToString());
    return true;
  }
}
