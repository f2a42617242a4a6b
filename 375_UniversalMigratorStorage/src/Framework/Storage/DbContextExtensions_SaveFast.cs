namespace Framework.Storage;

public static class DbContextExtensions_SaveFast
{
	/// <summary>
	/// Attaches the entity with all its values marked changed, so the next save writes them, e.g.
	/// an entity read by another context.
	/// </summary>
	public static void AttachEntity<T>(this DbContext Context, T Entity) where T : class => Context.Update(Entity);

	/// <summary>
	/// Saves the changes that the context tracks.
	/// </summary>
	public static Task<int> SaveChangesFastAsync(this DbContext Context, CancellationToken Token = default) => Context.SaveChangesAsync(Token);
}
