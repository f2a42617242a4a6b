using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Http;
using Microsoft.EntityFrameworkCore;

namespace UniversalMigrator.Common.Clio.Agents;

public static class ApiClientExtensions
{
	/// <summary>
	/// A cached client whose local store is a SQLite file: <paramref name="FileName"/> in
	/// <paramref name="Folder"/>, by default a new file in the temporary folder. The store's tables
	/// are created when the file has none.
	/// </summary>
	public static async Task<CachedApiClient> UseSqliteAsync(this ApiClient This, string? Folder, string? FileName, bool EnableCaching)
	{
		var Path = System.IO.Path.Combine(Folder ?? System.IO.Path.GetTempPath(), FileName ?? $"{Guid.NewGuid():N}.sqlite");

		var Options = new DbContextOptionsBuilder<StorageContext>()
			.UseSqlite($"Data Source={Path}")
			.Options;

		var Context = new StorageContext(Options);
		await Context.Database.EnsureCreatedAsync().DefaultAwait();

		return new CachedApiClient(This, Context, EnableCaching);
	}
}
