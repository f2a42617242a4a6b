namespace Framework.Storage;

/// <summary>
/// Configures, one by one, the entity types a context exposes as DbSet properties whose class is a
/// TBase.
/// </summary>
public class MassTypeConfigurator<TBase> where TBase : class
{
	public void OnModelCreating(DbContext Context, ModelBuilder modelBuilder)
	{
		var Method = typeof(MassTypeConfigurator<TBase>).GetMethod(nameof(OnModelCreatingType), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)!;

		var Types = Context.GetType().GetProperties()
			.Select(x => x.PropertyType)
			.Where(x => x.IsGenericType && x.GetGenericTypeDefinition() == typeof(DbSet<>))
			.Select(x => x.GetGenericArguments()[0])
			.Where(x => x.IsAssignableTo(typeof(TBase)))
			.Distinct();

		foreach (var Type in Types)
			Method.MakeGenericMethod(Type).Invoke(this, [modelBuilder]);
	}

	private void OnModelCreatingType<TDerived>(ModelBuilder modelBuilder) where TDerived : class, TBase => OnModelCreating<TDerived>(modelBuilder);

	/// <summary>
	/// Configures one type; by default only makes it an entity type of the model.
	/// </summary>
	public virtual void OnModelCreating<TDerived>(ModelBuilder modelBuilder) where TDerived : class, TBase
	{
		modelBuilder.Entity<TDerived>();
	}
}
