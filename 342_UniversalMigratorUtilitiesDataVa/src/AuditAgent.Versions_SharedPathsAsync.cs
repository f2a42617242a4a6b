/*
 * Groups document file versions by the source path of their final content and reports how many
 * versions share a path, against the remaining versions, as a two-entry metric check.
 */
namespace UniversalMigrator.Utilities.DataValidation.Agents
{
	using System;
	using System.Linq;
	using System.Threading;
	using System.Threading.Tasks;
	using App.Text;
	using Microsoft.EntityFrameworkCore;
	using UniversalMigrator;
	using UniversalMigrator.Agents;
	using UniversalMigrator.Storage;
	
	internal sealed partial class AuditAgent : Agent<Include_Any>
	{
		private async Task<DataValidationCheck> Versions_SharedPathsAsync(MigrationDbContext Context, CancellationToken Token)
		{
			AgentLogger.Information(StringTable.GetString122());
			// The grouping is written as a query so each path comes back with its row count rather
			// than as individual rows.
			var Paths =
				from fx in All<DocumentFileVersionPacket>(Context)
				group fx by fx.Final.Content.FromPath into pg
				select new KeyCount()
				{
					Key = pg.Key,
					Count = pg.LongCount(),
				};
			var Duplicates_ = Merge(await Paths.ToListAsync(cancellationToken: Token).DefaultAwait());
			// Despite its name, this is the total over every group, blank paths included.
			var Blank = Duplicates_.Sum(x => x.Count);
			// Every row of a shared path counts, not just the extras: paths a×3, b×1 and blank×2
			// give a total of 6 and 3 duplicates.
			var Duplicates = Duplicates_.Where(x => !IsBlank(x.Key) && x.Count > 1).Sum(x => x.Count);
			var Line = Bars(MigrationDbContextTables.DocumentFileVersionPacket, StringTable.GetString122(), StringTable.GetString123(), new CountMetricList<(string, long)>(new (string, long)[]
				{
					(StringTable.GetString124(), Duplicates),
					(StringTable.GetString125(), Rest(Blank, Duplicates)),
				}), null);
			return Line;
		}
	}
}
