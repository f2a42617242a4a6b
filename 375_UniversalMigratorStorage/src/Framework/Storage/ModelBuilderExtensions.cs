using System.Reflection;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace Framework.Storage;

/// <summary>
/// Configures many entity types or properties of a model at once.
/// </summary>
public static class ModelBuilderExtensions
{
	/// <summary>
	/// Runs Configure on every property of type T of every entity type in the model so far, owned
	/// ones included; with a Filter, only on the properties with a CLR property it accepts.
	/// Database is the callers' optional flag: every caller leaves it null, which selects every
	/// such property, and a set value is not supported.
	/// </summary>
	public static ModelBuilder ForEachProperty<T>(this ModelBuilder This, Action<PropertyBuilder<T>> Configure, Func<PropertyInfo, bool>? Filter = null, bool? Database = null)
	{
		if (Database is not null)
			throw new NotSupportedException($"{nameof(ForEachProperty)} selects properties by {nameof(Database)} only when it is null.");

		foreach (var EntityType in This.Model.GetEntityTypes().ToList())
		{
			foreach (var Property in EntityType.GetDeclaredProperties().Where(x => x.ClrType == typeof(T)).ToList())
			{
				if (Filter is null || (Property.PropertyInfo is { } Info && Filter(Info)))
					Configure(new PropertyBuilder<T>(Property));
			}
		}

		return This;
	}

	/// <summary>
	/// Runs Configure on every entity type in the model so far whose class is a T (owned types
	/// left out), e.g. on each Frame&lt;TPacket&gt; through ForEachType&lt;Frame&gt;.
	/// </summary>
	public static ModelBuilder ForEachType<T>(this ModelBuilder This, Action<EntityTypeBuilder<T>> Configure) where T : class
	{
		foreach (var EntityType in This.Model.GetEntityTypes().Where(x => !x.IsOwned() && x.ClrType.IsAssignableTo(typeof(T))).ToList())
			Configure(new EntityTypeBuilder<T>(EntityType));

		return This;
	}

	/// <summary>
	/// Stores the enum as its member name rather than its number: the first name declared for the
	/// value, so that the names callers at another version use for the same value (declared after
	/// it) never change what is written; any declared name reads back.
	/// </summary>
	public static PropertyBuilder<T> StoreEnumsUsingStrings<T>(this PropertyBuilder<T> This) where T : struct, Enum
		=> This.HasConversion(new ValueConverter<T, string>(x => DeclaredName(x), x => Enum.Parse<T>(x)));

	/// <inheritdoc cref="StoreEnumsUsingStrings{T}(PropertyBuilder{T})"/>
	public static PropertyBuilder<T?> StoreEnumsUsingStrings<T>(this PropertyBuilder<T?> This) where T : struct, Enum
		=> This.HasConversion(new ValueConverter<T, string>(x => DeclaredName(x), x => Enum.Parse<T>(x)));

	internal static string DeclaredName<T>(T Value) where T : struct, Enum => DeclaredNames<T>.Names.TryGetValue(Value, out var Name) ? Name : Value.ToString();

	private static class DeclaredNames<T> where T : struct, Enum
	{
		// Fields come in the order they are declared; the first name of each value wins.
		public static readonly Dictionary<T, string> Names = typeof(T).GetFields(BindingFlags.Public | BindingFlags.Static)
			.GroupBy(x => (T)x.GetValue(null)!)
			.ToDictionary(x => x.Key, x => x.First().Name);
	}
}
