/*
 * Keeps authorization rows in a CSV file whose path comes from the cache path object. Reading
 * returns only enabled rows. Saving one context reads the file, appends the converted row, removes
 * duplicates and rewrites the whole file. When the path is blank, reads return nothing and writes
 * do nothing.
 */
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Agents;

public static class CsvAuthenticationAgentHelpers
{
	public static async Task PersistAsync<TCsv>(this List<TCsv> Csvs, [DisallowNull] Include_FullPath_ToCsv CachePath) where TCsv : AuthorizationCsv
	{
		if (CachePath.GetCsvPath() is String csvPath && csvPath.IsNotBlank())
		{
			using TemporaryFile tempFile = TemporaryFile.Create();
			{
				// The rows are written to a temporary file and then moved onto the cache path, so
				// the real file is replaced in one step.
				CsvHelper.Write.ToFile(tempFile.FullPath, Csvs);

				File2.Move(tempFile.FullPath, csvPath, true, true);
			}
		}
	}

	public static async Task<List<TCsv>> ListCsvAsync<TCsv>([DisallowNull] this Include_FullPath_ToCsv CachePath) where TCsv : AuthorizationCsv
	{
		List<TCsv> results = new List<TCsv>();

		if (CachePath.GetCsvPath() is String csvPath && csvPath.IsNotBlank())
		{
			List<TCsv> csvs = new List<TCsv>();

			if (File.Exists(csvPath))
			{
				csvs.AddRange(CsvHelper.Read.FromFile<TCsv>(csvPath));
			}

			{
				// The result is empty when the file is missing. Disabled rows are dropped here.
				results = [.. csvs.Where(x => x.IsEnabled())];
			}
		}
		return results;
	}

	public static async IAsyncEnumerable<TContext> FromCsvAsync<TCsv, TContext>([DisallowNull] Func<TCsv, TContext> FromCsv, [DisallowNull] Include_FullPath_ToCsv CachePath) where TCsv : AuthorizationCsv
	{
		// Rows that the converter maps to null are removed by OfType.
		foreach (TContext context in (await CachePath.ListCsvAsync<TCsv>().DefaultAwait()).Where(x => x.IsEnabled()).Select(FromCsv).OfType<TContext>().ToList())
		{
			yield return context;
		}
	}

	public static async Task PersistAsync<TContext, TCsv>([DisallowNull] this TContext Context, [DisallowNull] Func<TContext, TCsv> ToCsv, [DisallowNull] Include_FullPath_ToCsv CachePath) where TCsv : AuthorizationCsv
	{
		List<TCsv> results = await CachePath.ListCsvAsync<TCsv>().DefaultAwait();
		{
			if (ToCsv(Context) is TCsv csv)
			{
				results.Add(csv);
			}
		}
		// Distinct uses the row type's default equality. Only enabled rows were read, so disabled
		// rows are left out of the rewritten file.
		results = [.. results.Distinct()];

		await PersistAsync(results, CachePath).DefaultAwait();
	}
}
