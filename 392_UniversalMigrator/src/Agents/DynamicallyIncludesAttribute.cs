using System.Collections.Immutable;
using System.Runtime.InteropServices;

namespace UniversalMigrator.Agents;

/// <summary>
///    Declares optional agents for activation on-demand by their <paramref name="Types" />.
///    Apply this attribute repeatedly for each optional agent wanted.
/// </summary>
/// <param name="Types">
///    Types to add as repeating attributes
/// </param>
[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
public class DynamicallyIncludesAttribute
   : Attribute
{
   public ImmutableArray<Type> Types {get ;}
   public DynamicallyIncludesAttribute(params IEnumerable<Type> Types)
   {
      // The types are copied to an array once, so the attribute keeps a fixed list however the
      // argument sequence changes.
      this.Types = ImmutableCollectionsMarshal.AsImmutableArray(Types.ToArray());
   }
}

/// <typeparam name="T">
///    An optional agent
/// </typeparam>
/// <inheritdoc cref="DynamicallyIncludesAttribute" />
[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
public class DynamicallyIncludesAttribute<T>
   : DynamicallyIncludesAttribute
{
   /// <summary>
   /// Shorthand for the non-generic form with a single type.
   /// </summary>
   public DynamicallyIncludesAttribute() : base(typeof(T)) {}
}
