using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;

namespace UniversalMigrator.Storage;

public static class DbContextExtensions_GetColumnName
{
	/// <summary>
	/// The name of the table column that holds the member the expression reads, following owned
	/// members, e.g. x =&gt; x.Result.Id gives "Result_Id".
	/// </summary>
	public static string GetColumnName<TEntity>(this DbContext Context, Expression<Func<TEntity, object?>> Member) => Context.GetColumnName<TEntity, object?>(Member);

	/// <inheritdoc cref="GetColumnName{TEntity}(DbContext, Expression{Func{TEntity, object}})"/>
	public static string GetColumnName<TEntity, TValue>(this DbContext Context, Expression<Func<TEntity, TValue>> Member)
	{
		var Members = new List<string>();
		var Body = Member.Body;
		while (true)
		{
			switch (Body)
			{
				case UnaryExpression { NodeType: ExpressionType.Convert or ExpressionType.ConvertChecked } Convert:
					Body = Convert.Operand;
					continue;
				case MemberExpression Access:
					Members.Insert(0, Access.Member.Name);
					Body = Access.Expression;
					continue;
			}
			break;
		}

		if (Body is not ParameterExpression || Members.Count == 0)
			throw new ArgumentException($"{Member} does not read a member of {typeof(TEntity).Name}.", nameof(Member));

		// The first read of Model configures the context instance, which EF refuses while another
		// thread is doing the same (items of one agent share one StorageAccess context); the model
		// itself is shared by every context of the type and safe to read from several threads.
		IModel Model;
		lock (Context)
			Model = Context.Model;

		IReadOnlyEntityType Root = Model.FindEntityType(typeof(TEntity))
			?? throw new ArgumentException($"{typeof(TEntity).Name} is not an entity type of the model.", nameof(Member));

		var EntityType = Root;
		foreach (var Name in Members.SkipLast(1))
		{
			EntityType = EntityType.FindNavigation(Name)?.TargetEntityType
				?? throw new ArgumentException($"{Name} is not an owned member of {EntityType.DisplayName()}.", nameof(Member));
		}

		var Property = EntityType.FindProperty(Members[^1])
			?? throw new ArgumentException($"{Members[^1]} is not a property of {EntityType.DisplayName()}.", nameof(Member));

		// Owned members share the root's table, where their columns carry the owner's prefix.
		return Property.GetColumnName(StoreObjectIdentifier.Table(Root.GetTableName()!, Root.GetSchema()))!;
	}

	/// <inheritdoc cref="GetColumnName{TEntity, TValue}(DbContext, Expression{Func{TEntity, TValue}})"/>
	public static string GetColumnName<TEntity, TValue>(this DbSet<TEntity> Set, Expression<Func<TEntity, TValue>> Member) where TEntity : class
		=> Set.GetService<ICurrentDbContext>().Context.GetColumnName(Member);
}
