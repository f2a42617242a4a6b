/*
 * Include options that hold a date range or a root path. When unset, the date range falls back to
 * the span from the start of the year two years back to the start of the year three years ahead.
 * The path option is enabled only for a non-blank root, and it joins that root with child parts.
 * When disabled it gives an empty string, or null from TryJoinPath.
 */
namespace UniversalMigrator.Agents;

public abstract record Include_DateRange : Include_Value<DateRange>
{
   public DateRange DateRange_Computed()
      => Value ?? new DateRange()
      {
         From = DateTimeOffsets.Now.AddYears(-2).StartOfYear(),
         Till = DateTimeOffsets.Now.AddYears(+3).StartOfYear(),
      };
}

public abstract record Include_FullPath
   : Include_Value<String>
{
   public virtual String JoinPath(IEnumerable<String>? ChildPath = null)
   {
      String Result = "";
      if (IsEnabled())
      {
         List<String> ChildPath1 = [Value];

         // A null child path adds nothing, which leaves just the root.
         ChildPath1.Add(ChildPath.EmptyIfNull());

         Result = ChildPath1.JoinPath();
      }

      return Result;
   }

   /// <summary>
   /// The path of a file under the root: the root joined with each given part, as
   /// <see cref="JoinPath"/> builds it.
   /// </summary>
   public String GetFilePath(params IEnumerable<String> ChildPath) => JoinPath(ChildPath);

   public string? TryJoinPath(IEnumerable<String>? ChildPath = null)
   {
      String? Result = JoinPath(ChildPath);
      if (Result.IsBlank())
      {
         Result = null;
      }

      return Result;
   }

#region IsEnabled

   public override Boolean IsEnabled()
      => base.IsEnabled() && Value.IsNotBlank();

#endregion

   public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
      => base.GetDebuggerDisplayBuilder(Builder).Postfix.AddExpression(Value, nameof(Value));
}
