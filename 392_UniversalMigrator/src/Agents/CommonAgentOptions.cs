/*
 * Engine options that cap how many actions run, optionally within a time window. Subclasses can
 * override the defaults, which are Int32.MaxValue actions and one second, and IsDefault compares
 * the current values against them. Minimize passes the limit and window through
 * RateLimits.Minimize and returns a copy of the same concrete type. A timestamp record set to the
 * local time at creation sits alongside.
 */
using System.Collections.Immutable;
using System.Runtime;
using System.Threading.RateLimiting;

namespace UniversalMigrator.Agents;

public record TimeStamp()
   : DisplayRecord
{
   public DateTimeOffset Value { get; init; } = DateTimeOffset.Now;

   public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
      => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Value);
}


public abstract record Action_Limit : EngineOption
{
   public int Limit { get; init; }

   protected Action_Limit()
   {
      // This virtual call runs from the constructor, so an override runs before any derived
      // constructor body and must not rely on state set there.
      Limit = DefaultLimit();
   }


#region IsDefault

   public virtual bool IsDefault() => Limit == DefaultLimit();

#endregion


   protected virtual int DefaultLimit() => Int32.MaxValue;

   public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
      => base.GetDebuggerDisplayBuilder(Builder).Data.AddExpression(Limit, nameof(Limit));
}

public abstract record Windowed_Action_Limit : Action_Limit
{
   public TimeSpan Window { get; init; }

   protected Windowed_Action_Limit()
   {
      Window = DefaultWindow();
   }

   protected virtual TimeSpan DefaultWindow() => TimeSpans.OneSecond;

#region IsDefault

   public override bool IsDefault()
      => base.IsDefault() && Window == DefaultWindow();

#endregion

   public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
      => base.GetDebuggerDisplayBuilder(Builder).Postfix.Add($"per {Window}");
}

public static class Action_Limit_Extensions
{
   public static T Minimize<T>(this T This)
      where T : Windowed_Action_Limit
   {
      var (limit, window) = RateLimits.Minimize(This.Limit, This.Window);

      // A with expression clones the runtime type, so the cast back to T holds.
      return (T)((Windowed_Action_Limit)This
        with {
                Limit  = limit,
                Window = window,
             });
   }
}
