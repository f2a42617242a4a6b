namespace Framework.Storage;

public static class DbContextExtensions_InsertFast
{
	/// <summary>
	/// Inserts the entities and saves them at once, with change detection off; afterwards they are
	/// no longer tracked by the context.
	/// </summary>
	public static async Task InsertFastAsync<T>(this DbContext Context, IEnumerable<T> Entities, CancellationToken Token = default) where T : class
	{
		var Items = Entities.ToList();
		var AutoDetect = Context.ChangeTracker.AutoDetectChangesEnabled;
		Context.ChangeTracker.AutoDetectChangesEnabled = false;
		try
		{
			Context.AddRange(Items);
			await Context.SaveChangesAsync(Token).ConfigureAwait(false);
		}
		finally
		{
			foreach (var Item in Items)
				Context.Entry(Item).State = EntityState.Detached;

			Context.ChangeTracker.AutoDetectChangesEnabled = AutoDetect;
		}
	}
}
