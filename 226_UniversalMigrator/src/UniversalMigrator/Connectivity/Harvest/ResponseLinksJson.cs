/*
 * Record for the first, next, previous and last link strings of a paged response. The debugger
 * display shows only Next, and ToString writes every link after the base members.
 */
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Harvest;

public record ResponseLinksJson: JsonRecord
{
 public string? First { get; init; }
 public string? Next { get; init; }
 public string? Previous { get; init; }
 public string? Last { get; init; }

 public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
  => base.GetDebuggerDisplayBuilder(Builder).Data.AddExpression(Next, Constants.NextName);

 public override string ToString()
 {
  var Result = new StringBuilder();
  Result.Append(Constants.ResponseLinksTypeBegin);
  Result.Append(Constants.TypeEnd);
  if (PrintMembers(Result))
   Result.Append(' ');
  Result.Append('}');

  return Result.ToString();
 }
 /// <summary>
 /// A null link appends nothing, so its key is followed directly by the next key. Returns true so
 /// ToString always adds the space before the closing brace.
 /// </summary>
 protected override bool PrintMembers(StringBuilder builder)
 {
  if (base.PrintMembers(builder))
   builder.Append(Constants.MemberSeparator);

  builder.Append(Constants.FirstKey);
  builder.Append(First);
  builder.Append(Constants.NextKey);
  builder.Append(Next);
  builder.Append(Constants.PreviousKey);
  builder.Append(Previous);
  builder.Append(Constants.LastKey);
  builder.Append(Last);

  return true;
 }
}
