using System.Data;
using System.Reflection;
using System.Runtime.CompilerServices;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Utilities.Monitor.BackupProgress.Agents;

/// <summary>
/// Counts the rows of every table of the store once a second while an extraction fills it, until
/// the run is cancelled. The view turns the differences between two counts into rows added.
/// </summary>
internal class MetricAgent : Agent<Include_Any>
{
	public required Func<MigrationDbContext> ContextFactory { protected get; init; }

	protected override async IAsyncEnumerable<object> InvokeInternalAsync([EnumeratorCancellation] CancellationToken Token)
	{
		while (Token.ShouldContinue())
		{
			MetricResult? Result = null;

			try
			{
				Result = await QueryAsync(Token);
			}
			catch (Exception Error)
			{
				// A failed pass is skipped; the next one counts again.
				Error.Ignore();
			}

			yield return Result!;

			await SafeDelay.DelayAsync(TimeSpan.FromSeconds(1), ct: Token);
		}
	}

	private async Task<MetricResult> QueryAsync(CancellationToken Token)
	{
		var Now = DateTimeOffset.Now;

		using var Context = ContextFactory();
		// Read uncommitted, so the counts include rows of batches the extraction has not committed
		// yet and the monitor never waits on its transactions.
		using var Transaction = await Context.Database.BeginTransactionAsync(IsolationLevel.ReadUncommitted, Token);

		var Method = typeof(MetricAgent).GetMethod(nameof(CountAsync), BindingFlags.Static | BindingFlags.NonPublic)!;
		var Metrics = new Dictionary<Type, MetricItem>();

		foreach (var Table in MigrationDbContextSchema.Tables)
		{
			var Count = await (Task<long>)Method.MakeGenericMethod(Table.PacketType).Invoke(null, [Context, Token])!;
			Metrics[Table.PacketType] = new MetricItem { Count = Count };
		}

		return new MetricResult { Now = Now, Metrics = Metrics.ToImmutableDictionary() };
	}

	private static Task<long> CountAsync<TPacket>(MigrationDbContext Context, CancellationToken Token) where TPacket : Packet, new()
	{
		return Context.DbSet<TPacket>().LongCountAsync(Token);
	}
}
