/*
 * Record for one calendar entry category. Cat_Id is exposed as the IHasId<long> id, so code that
 * works with ids generically can handle it. Both fields are formatted for the debugger display and
 * for ToString. PrintMembers writes the base members first, then Cat_Id and Cat_Type.
 */
namespace UniversalMigrator.Connectivity.ZolaSuite;
[JsonClassGenerator(Culture = ECultureType.Culture, ExampleJsonFile = "./Examples/Categories.json"), JsonFormatter(Enabled = false), JsonConstructor(Inheritors.Allowed, Access: AccessModifier.Public | AccessModifier.Protected)]
public record CalendarEntryCategoryJson : JsonRecord
  , IHasId<long>
{
  public long Cat_Id { get; init; }
  public string Cat_Type { get; init; }

  /// <summary>
  /// The explicit interface implementation keeps Id off the record's public members, so it can only
  /// be reached through IHasId&lt;long&gt;.
  /// </summary>
  long IHasId<long>.Id => Cat_Id;

  public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Id.Add(Cat_Id).Data.Add(Cat_Type);
  public override string ToString()
  {
    var builder = new StringBuilder();
    builder.Append("CalendarEntryCategory");
    builder.Append(" { ");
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
    builder.Append("Cat_Id = ");
    builder.Append(Cat_Id.ToString());
    builder.Append(", Cat_Type = ");
    // The cast to object selects the Append(object) overload, which appends nothing when Cat_Type
    // is null.
    builder.Append((object?)Cat_Type);
    return true;
  }
}
