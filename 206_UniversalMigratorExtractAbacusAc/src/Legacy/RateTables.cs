/*
 * Builds billing rate tables per matter by layering client/matter overrides onto each timekeeper's
 * default rate levels. ForMatters loads users and overrides once, then calls ForMatter for every
 * matter. Because the tables are immutable, all matters share the default tables and only
 * overridden timekeepers get new copies.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading.Tasks;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.AbacusAccounting.Legacy;

using ReadOnlyRates = ImmutableDictionary<(string ClientCode, string MatterCode), ImmutableDictionary<string, ImmutableDictionary<long, decimal>>>;
using Users = ImmutableDictionary<string, ImmutableDictionary<long, decimal>>;

static class RateTables
{
	/// <summary>
	/// The outer keys are (ClientCode, MatterCode) tuples compared with default equality, so
	/// matching them is case-sensitive.
	/// </summary>
	public static async Task<ReadOnlyRates> ForMatters(string ConnectionString, DatabaseConnectionType ConnectionType)
	{
		var UserRates = await ForUsers(ConnectionString, ConnectionType).DefaultAwait();
		var Overrides = await ForOverrides(ConnectionString, ConnectionType).DefaultAwait();
		return (await Matter.ListAsync(ConnectionString, ConnectionType).ToListAsync().DefaultAwait())
			.Select(x => new
			{
				x,
			})
			.Select(v => new {
				v,
				Rates = ForMatter(v.x.ClientCode, v.x.MatterCode, UserRates, Overrides),
			})
			.Select(x => new {
				x.v.x,
				x.Rates,
			})
			.ToImmutableDictionary(
				x => (x.x.ClientCode, x.x.MatterCode),
				x => x.Rates);
	}

	public static Users ForMatter(string ClientCode, string MatterCode, Users UserRateTables, ReadOnlyRates RateTableOverrides)
	{
		var Result = UserRateTables;
		// A matter with no override entry gets UserRateTables back as the same instance.
		if (RateTableOverrides.TryGetValue((ClientCode, MatterCode), out var Ovewrrides))
			foreach (var override_ in Ovewrrides.SelectMany(x => x.Value, (x, y) => new
			{
				User = x.Key,
				RateTable = y.Key,
				Rate = y.Value,
			}).ToLinkedList())
			{
				// The indexer throws KeyNotFoundException if an override names a timekeeper
				// missing from UserRateTables. Example: defaults {1: 100, 2: 150} with override
				// {2: 175} give {1: 100, 2: 175}.
				var Timekeeper = Result[override_.User].SetItem(override_.RateTable, override_.Rate);
				// SetItem returns a new dictionary, so one matter's overrides never alter the
				// shared defaults.
				Result = Result.SetItem(override_.User, Timekeeper);
			}
		return Result;
	}

	public static async Task<Users> ForUsers(string ConnectionString, DatabaseConnectionType ConnectionType)
	{
		var Users = await User.ListAsync(ConnectionString, ConnectionType).ToListAsync().DefaultAwait();
		// Keys compare ignoring case, and ForMatter's timekeeper lookups rely on that.
		return Users.ToImmutableDictionary(x => x.Id, x => x.RateLevels, StringComparer.InvariantCultureIgnoreCase);
	}

	public static async Task<ReadOnlyRates> ForOverrides(string ConnectionString, DatabaseConnectionType ConnectionType)
	{
		var Ret = new Dictionary<(string, string), Dictionary<string, Dictionary<long, decimal>>>();
		await foreach (var x in RateTableOverride.ListAsync(ConnectionString, ConnectionType).DefaultAwait())
		{
			if (!Ret.TryGetValue((x.ClientCode, x.MatterCode), out var Timekeepers))
			{
				Timekeepers = new Dictionary<string, Dictionary<long, decimal>>(StringComparer.InvariantCultureIgnoreCase);
				Ret[(x.ClientCode, x.MatterCode)] = Timekeepers;
			}
			if (!Timekeepers.TryGetValue(x.Timekeeper, out var RateTables))
			{
				RateTables = new Dictionary<long, decimal>();
				Timekeepers[x.Timekeeper] = RateTables;
			}
			// A later row for the same matter, timekeeper and rate table overwrites the earlier
			// rate.
			RateTables[x.RateTable] = x.Rate;
		}
		// The timekeeper level keeps its case-insensitive comparer when frozen.
		return Ret.ToImmutableDictionary(
			x => x.Key,
			x => x.Value.ToImmutableDictionary(
				y => y.Key,
				y => y.Value.ToImmutableDictionary(),
				StringComparer.InvariantCultureIgnoreCase));
	}
}
