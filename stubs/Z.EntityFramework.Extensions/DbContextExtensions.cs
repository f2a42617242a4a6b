// Stands in for the DbContext bulk extensions of Z.EntityFramework.Extensions.EFCore (not served
// here): BulkMergeAsync and BulkDeleteAsync, done through EF Core. Like the library, they sit in the
// global namespace, so callers need no using.
using System.Collections;
using System.Data.Common;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using Z.EntityFramework.Extensions;

public static class DbContextExtensions
{
	/// <summary>Keys looked up or deleted per statement, to stay within the database's parameter limits.</summary>
	private const int KeysPerStatement = 1000;

	/// <summary>
	/// Inserts each entity whose primary key is not in its table yet and updates every column of
	/// the rows whose key is there. The entities are not left tracked. A list may mix entity types:
	/// each goes to the table of its own runtime type.
	/// </summary>
	public static Task BulkMergeAsync<T>(this DbContext Context, IEnumerable<T> Entities, CancellationToken CancellationToken = default) where T : class =>
		Context.BulkMergeAsync(Entities, Options => { }, CancellationToken);

	/// <inheritdoc cref="BulkMergeAsync{T}(DbContext, IEnumerable{T}, CancellationToken)"/>
	/// <remarks>
	/// The merge is saved through the context, so changes already pending in it are saved with it.
	/// A database error is retried <see cref="BulkOperation{T}.RetryCount"/> times, each after
	/// <see cref="BulkOperation{T}.RetryInterval"/>.
	/// </remarks>
	public static async Task BulkMergeAsync<T>(this DbContext Context, IEnumerable<T> Entities, Action<BulkOperation<T>> Options, CancellationToken CancellationToken = default) where T : class
	{
		var Operation = new BulkOperation<T>();
		Options(Operation);

		List<T> Items = [.. Entities];

		for (var Attempt = 0; ; Attempt++)
		{
			try
			{
				await MergeAsync(Context, Items, Operation.MergeKeepIdentity, CancellationToken);
				return;
			}
			catch (Exception Exception) when (Attempt < Operation.RetryCount && Exception is DbException or DbUpdateException)
			{
				await Task.Delay(Operation.RetryInterval, CancellationToken);
			}
		}
	}

	/// <summary>
	/// Deletes the rows of <typeparamref name="T"/> whose primary key matches an item's. The items
	/// need only carry the key properties (by name); they need not be <typeparamref name="T"/>.
	/// </summary>
	public static async Task BulkDeleteAsync<T>(this DbContext Context, IEnumerable<object> Items, CancellationToken CancellationToken = default) where T : class
	{
		var Key = FindEntityType(Context, typeof(T)).FindPrimaryKey()!;
		var Keys = Items.Select(Item => ReadKey(Item, Key)).ToList();

		foreach (var Chunk in Keys.Chunk(KeysPerStatement))
		{
			await Context.Set<T>().Where(KeyPredicate<T>(Key, Chunk)).ExecuteDeleteAsync(CancellationToken);
		}
	}

	private static async Task MergeAsync<T>(DbContext Context, List<T> Items, bool KeepIdentity, CancellationToken CancellationToken) where T : class
	{
		var Tracked = new List<object>();
		try
		{
			foreach (var Group in Items.GroupBy(Item => Item.GetType()))
			{
				var EntityType = FindEntityType(Context, Group.Key);
				var Key = EntityType.FindPrimaryKey()!;

				var Lookup = typeof(DbContextExtensions)
					.GetMethod(nameof(ExistingKeysAsync), BindingFlags.NonPublic | BindingFlags.Static)!
					.MakeGenericMethod(EntityType.GetRootType().ClrType);
				var Existing = await (Task<HashSet<object?[]>>)Lookup.Invoke(null, [Context, Key, Group.Select(Item => ReadKey(Item, Key)).ToList(), CancellationToken])!;

				foreach (var Entity in Group)
				{
					var Exists = Existing.Contains(ReadKey(Entity, Key));
					if (!Exists && !KeepIdentity)
					{
						// The database makes the key of a new row; the entity's own value is not sent.
						var Entry = Context.Entry((object)Entity);
						foreach (var Property in Key.Properties.Where(x => x.ValueGenerated.HasFlag(ValueGenerated.OnAdd)))
						{
							Entry.Property(Property.Name).CurrentValue = Property.ClrType.IsValueType ? Activator.CreateInstance(Property.ClrType) : null;
						}
					}

					var State = Exists ? EntityState.Modified : EntityState.Added;
					// Owned parts belong to the row; other navigations are not merged.
					Context.ChangeTracker.TrackGraph(Entity, Node =>
					{
						if (Node.SourceEntry is null || Node.Entry.Metadata.IsOwned())
						{
							Node.Entry.State = State;
							Tracked.Add(Node.Entry.Entity);
						}
					});
				}
			}

			await Context.SaveChangesAsync(CancellationToken);
		}
		finally
		{
			foreach (var Entity in Tracked)
			{
				Context.Entry(Entity).State = EntityState.Detached;
			}
		}
	}

	/// <summary>The given keys that already stand in the table of <typeparamref name="TRoot"/>.</summary>
	private static async Task<HashSet<object?[]>> ExistingKeysAsync<TRoot>(DbContext Context, IKey Key, List<object?[]> Keys, CancellationToken CancellationToken) where TRoot : class
	{
		var Row = Expression.Parameter(typeof(TRoot), "x");
		var Selector = Expression.Lambda<Func<TRoot, object?[]>>(
			Expression.NewArrayInit(typeof(object), Key.Properties.Select(Property => Expression.Convert(PropertyOf(Row, Property), typeof(object)))),
			Row);

		var Existing = new HashSet<object?[]>(KeyComparer.Instance);
		foreach (var Chunk in Keys.Chunk(KeysPerStatement))
		{
			var Found = await Context.Set<TRoot>().AsNoTracking().Where(KeyPredicate<TRoot>(Key, Chunk)).Select(Selector).ToListAsync(CancellationToken);
			Existing.UnionWith(Found);
		}
		return Existing;
	}

	/// <summary>
	/// <c>x =&gt; Keys.Contains(x.Key)</c> for a one-column key, else an OR of the key columns'
	/// equalities per key. The values go to the database as parameters.
	/// </summary>
	private static Expression<Func<TEntity, bool>> KeyPredicate<TEntity>(IKey Key, IReadOnlyCollection<object?[]> Keys)
	{
		var Row = Expression.Parameter(typeof(TEntity), "x");
		Expression Body;

		if (Key.Properties.Count == 1)
		{
			var Property = Key.Properties[0];
			var Values = Array.CreateInstance(Property.ClrType, Keys.Count);
			var Index = 0;
			foreach (var Value in Keys)
			{
				Values.SetValue(Value[0], Index++);
			}
			var Contains = typeof(Enumerable).GetMethods()
				.Single(x => x.Name == nameof(Enumerable.Contains) && x.GetParameters().Length == 2)
				.MakeGenericMethod(Property.ClrType);
			Body = Expression.Call(Contains, Parameter(Values, Values.GetType()), PropertyOf(Row, Property));
		}
		else
		{
			Body = Keys
				.Select(Value => Key.Properties
					.Select((Property, Column) => (Expression)Expression.Equal(PropertyOf(Row, Property), Parameter(Value[Column], Property.ClrType)))
					.Aggregate(Expression.AndAlso))
				.DefaultIfEmpty(Expression.Constant(false))
				.Aggregate(Expression.OrElse);
		}

		return Expression.Lambda<Func<TEntity, bool>>(Body, Row);
	}

	/// <summary><c>EF.Property&lt;TValue&gt;(Row, Name)</c>, which also reaches shadow properties.</summary>
	private static Expression PropertyOf(ParameterExpression Row, IProperty Property) =>
		Expression.Call(typeof(EF), nameof(EF.Property), [Property.ClrType], Row, Expression.Constant(Property.Name));

	/// <summary>A value read through a field of a captured box, which EF Core sends as a parameter.</summary>
	private static Expression Parameter(object? Value, Type Type)
	{
		var Box = Activator.CreateInstance(typeof(StrongBox<>).MakeGenericType(Type), Value)!;
		return Expression.Field(Expression.Constant(Box), nameof(StrongBox<object>.Value));
	}

	/// <summary>The keyed entity type of a CLR type (or of the type a proxy derives from).</summary>
	private static IEntityType FindEntityType(DbContext Context, Type Type) =>
		Context.Model.FindRuntimeEntityType(Type) is { } EntityType && EntityType.FindPrimaryKey() is not null
			? EntityType
			: throw new InvalidOperationException($"The type '{Type}' is not an entity type with a primary key in {Context.GetType().Name}.");

	/// <summary>The item's values of the key properties, read by name from its runtime type.</summary>
	private static object?[] ReadKey(object Item, IKey Key) =>
		[.. Key.Properties.Select(Property =>
			(Item.GetType().GetProperty(Property.Name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
				?? throw new InvalidOperationException($"The type '{Item.GetType()}' has no key property '{Property.Name}'."))
			.GetValue(Item))];

	/// <summary>Compares keys column by column.</summary>
	private sealed class KeyComparer : IEqualityComparer<object?[]>
	{
		public static readonly KeyComparer Instance = new();

		public bool Equals(object?[]? x, object?[]? y) => StructuralComparisons.StructuralEqualityComparer.Equals(x, y);

		public int GetHashCode(object?[] Value) => StructuralComparisons.StructuralEqualityComparer.GetHashCode(Value);
	}
}
