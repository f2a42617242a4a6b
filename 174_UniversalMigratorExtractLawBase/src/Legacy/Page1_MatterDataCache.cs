/*
 * Adds a second index to the long-keyed Page1_MatterData dictionary, keyed by MatterId and built
 * once during initialization.
 */
using System.Collections.Immutable;
using System.Threading.Tasks;

namespace UniversalMigrator.Extract.LawBase.Legacy;

internal class Page1_MatterDataCache
	: LegacyDatabaseDictionary<
			LegacyDatabase,
			long,
			Page1_MatterData
		> {
	protected override async Task InitializeAsync() {
		await base.InitializeAsync();
		// This reads ById only after the base initialization has finished; two unequal rows with
		// the same MatterId make ToImmutableDictionary throw.
		this.ByMatterId
			= ById.Values.ToImmutableDictionary(x => x.MatterId);
	}

	/// <summary>
	/// Stays empty until InitializeAsync has run.
	/// </summary>
	public ImmutableDictionary<long, Page1_MatterData> ByMatterId {
		get;
		private set;
	} = ImmutableDictionary<long, Page1_MatterData>.Empty;
}
