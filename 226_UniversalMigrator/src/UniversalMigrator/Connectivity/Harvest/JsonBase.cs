/*
 * Record base for JSON payloads keyed by a long id. It adds an active flag that defaults to true
 * and optional creation and update timestamps, and includes them in the debugger display and in
 * the ToString text.
 */
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Harvest;

public record JsonBase: JsonRecord<long>
{
 public bool Is_Active { get; init; } = true;
 public DateTimeOffset? Created_At { get; init; }
 public DateTimeOffset? Updated_At { get; init; }

 public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
  => base.GetDebuggerDisplayBuilder(Builder).Status.IsEnabled(Is_Active);
 public override string ToString()
 {
  var Result = new StringBuilder();
  Result.Append(Constants.TypeBegin);
  Result.Append(Constants.TypeEnd);
  if (PrintMembers(Result))
   Result.Append(' ');
  Result.Append('}');

  return Result.ToString();
 }
 /// <summary>
 /// Writes the base members first, adding a separator only if the base wrote something. A null
 /// timestamp prints as empty text. Returns true, so ToString adds a space before the closing
 /// brace.
 /// </summary>
 protected override bool PrintMembers(StringBuilder builder)
 {
  if (base.PrintMembers(builder))
   builder.Append(Constants.MemberSeparator);

  builder.Append(Constants.IsActiveKey);
  builder.Append(Is_Active.ToString());
  builder.Append(Constants.CreatedAtKey);
  builder.Append(Created_At.ToString());
  builder.Append(Constants.UpdatedAtKey);
  builder.Append(Updated_At.ToString());

  return true;
 }
}
