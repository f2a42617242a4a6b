/*
 * Runs two validation checks over migrated document packets, each counting rows through EF Core
 * queries and returning a two-bar count result. The content check counts version frames that lack
 * both a source path and source text. The extension check groups files and versions by file id and
 * extension, then counts versions whose extension is not among those of their parent file.
 */
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

using static UniversalMigrator.Storage.MigrationDbContextTables;

namespace UniversalMigrator.Utilities.DataValidation.Agents;

internal sealed partial class AuditAgent : Agent<Include_Any>
{
	public async Task<DataValidationCheck> Versions_NoContentAsync(MigrationDbContext Context, CancellationToken Token)
	{
		AgentLogger.Information("Aggregating physical byte length across all version frames...");
		IQueryable<Frame<DocumentFileVersionPacket>> versionQuery = All<DocumentFileVersionPacket>(Context);
		long total = await versionQuery.LongCountAsync(Token).DefaultAwait();
		// Counts versions whose path and text are both null or, after trimming, equal
		// string.Empty; the first bar shows these and the second the remaining versions.
		long kept = await versionQuery.LongCountAsync(v =>
			(v.Final.Content.FromPath == null || v.Final.Content.FromPath.Trim() == string.Empty)
			&& (v.Final.Content.FromText == null || v.Final.Content.FromText.Trim() == string.Empty),
			Token).DefaultAwait();
		return Bars(MigrationDbContextTables.DocumentFileVersionPacket, "Aggregating physical byte length across all version frames...", "Aggregated.", new CountMetricList<(string, long)>([
				new("No Content", kept),
				new("Has Content", Rest(total, kept))
			]));
	}

	public async Task<DataValidationCheck> Versions_ExtensionMismatchAsync(MigrationDbContext Context, CancellationToken Token)
	{
		AgentLogger.Information("Aggregating file and version counts by extension ID...");
		// Grouping runs in the query, so one row comes back for each file id and extension pair,
		// with its row count.
		List<IdExtensionCount> fileData = await All<DocumentFilePacket>(Context)
			.GroupBy(x => new { x.Final.Id, x.Final.File.Extension })
			.Select(x => new IdExtensionCount
			{
				Id = x.Key.Id,
				Extension = x.Key.Extension,
				Count = x.LongCount()
			})
			.ToListAsync(Token).DefaultAwait();
		// Versions group by their parent file's id, so these Ids line up with the file Ids in
		// fileData.
		List<IdExtensionCount> versionData = await All<DocumentFileVersionPacket>(Context)
			.GroupBy(x => new { x.Final.DocumentFile.Id, x.Final.File.Extension })
			.Select(x => new IdExtensionCount
			{
				Id = x.Key.Id,
				Extension = x.Key.Extension,
				Count = x.LongCount()
			})
			.ToListAsync(Token).DefaultAwait();
		// Maps each normalized file id to the set of its normalized extensions, with keys and set
		// members compared ordinally.
		Dictionary<string, HashSet<string>> sharedIdExtensions = fileData
			.GroupBy(x => Normalize(x.Id), StringComparer.Ordinal)
			.ToDictionary(x => x.Key, x => x.Select(y => Normalize(y.Extension)).ToHashSet(StringComparer.Ordinal), StringComparer.Ordinal);
		long totalCount = versionData.Sum(x => x.Count);
		long mismatchedCount = 0;
		foreach (IdExtensionCount row in versionData)
		{
			string extension = Normalize(row.Extension);
			// Versions with an extension that is empty after Normalize are never counted as
			// mismatched, but their counts are still in totalCount.
			if (extension.Length == 0)
				continue;
			// For example, a version row with extension "pdf" under file id 7, where file 7 has
			// only "docx", adds its Count to mismatchedCount. A row whose parent id has no file
			// rows adds its Count too.
			if (!(sharedIdExtensions.TryGetValue(Normalize(row.Id), out HashSet<string>? sharedExtensions) && sharedExtensions.Contains(extension)))
				mismatchedCount += row.Count;
		}
		return Bars(MigrationDbContextTables.DocumentFileVersionPacket, "Aggregating file and version counts by extension ID...", "Aggregated.", new CountMetricList<(string, long)>([
				new("Mismatch", mismatchedCount),
				new("Match", Rest(totalCount, mismatchedCount))
			]));
	}
}
