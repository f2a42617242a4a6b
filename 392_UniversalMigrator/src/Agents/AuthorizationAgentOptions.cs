/*
 * Authorization agent options carry an enabled flag, which is false when none is given. Value
 * options are enabled only if that flag is set and the value is not null. The extension methods
 * read these options without null checks: a missing or disabled option gives the default value or
 * an empty array, and the string form also drops blank entries.
 */
using System.Collections.Immutable;
using System.Runtime.InteropServices;

namespace UniversalMigrator.Agents;

public abstract record AuthorizationAgentOptions
   : DisplayRecord
     , IEngineOption
     , IActivateEngineOption
     , IFlagOption
{
   /// <summary>Setting this true enables this agent.</summary>
   public bool Enabled { get; init; }

   protected AuthorizationAgentOptions(Boolean? Enabled = default)
   {
      this.Enabled = Enabled.GetValueOrDefault();
   }

   public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
      => base.GetDebuggerDisplayBuilder(Builder).Status.IsEnabled(Enabled);

#region IFlagOption.IsEnabled()

   /// <inheritdoc cref="ProducingConsumingAgentOptionsFlag.IsEnabled"/>
   public virtual Boolean IsEnabled() => Enabled;

#endregion
}

public abstract record Authorization_Value
   : AuthorizationAgentOptions {}

public abstract record Authorization_Value<T>
   : Authorization_Value
{
   public T Value { get; init; }

#region IsEnabled()

   /// <inheritdoc cref="Authorization_Value.IsEnabled"/>
   public override bool IsEnabled()
      => base.IsEnabled() && Value is not null;

#endregion
}

public static class Authorization_Values_Extensions
{
   /// <summary>
   /// A null receiver and a disabled option both give default, which for the nullable arrays used
   /// below is null.
   /// </summary>
   public static T TryGetValue<T>(this Authorization_Value<T>? This)
      => This is {} A
         && A.IsEnabled()
            ? A.Value
            : default;


   public static ImmutableArray<T> TryGetValues<T>(this Authorization_Value<ImmutableArray<T>?>? This)
   {
      var Result = ImmutableArray<T>.Empty;

      if (This.TryGetValue() is { } Value)
      {
         Result = Value;
      }

      return Result;
   }

   public static ImmutableArray<String> TryGetValues(this Authorization_Value<ImmutableArray<String>?>? This)
   {
      var Result = ImmutableArray<String>.Empty;

      if (This.TryGetValue() is { } Value)
      {
         // The freshly built array is wrapped directly instead of being copied again; nothing else
         // holds a reference to it.
         Result = ImmutableCollectionsMarshal.AsImmutableArray(
            Value
              .WhereIsNotBlank()
              .ToArray());
      }

      return Result;
   }
}
