/*
 * Serves the cached custom field definitions of one record type, chosen by the subclass, and
 * builds lookups over them after loading. Property ids and codes are derived first, then one
 * explicit definition per code and property, then a resolved table built from both, so these steps
 * must stay in this order.
 */
namespace UniversalMigrator.Extract.TimeMatters.Legacy
{
	using System;
	using System.Collections.Generic;
	using System.Collections.Immutable;
	using System.Linq;
	using System.Runtime.InteropServices;
	using System.Threading.Tasks;

	internal abstract class CustomFieldDefinitionView : AsyncArray<CustomFieldDefinition>
	{
		public required CustomFieldDefinitionCache Cache { protected get; init; }
		public ImmutableDictionary<(string, long), CustomFieldDefinition> Explicit { get; protected set; } = ImmutableDictionary<(string, long), CustomFieldDefinition>.Empty;
		public ImmutableDictionary<(string, long), CustomFieldDefinition> Resolved { get; protected set; } = ImmutableDictionary<(string, long), CustomFieldDefinition>.Empty;
		public ImmutableArray<long> PropertyIds { get; protected set; } = ImmutableArray<long>.Empty;
		public ImmutableHashSet<string> Codes { get; protected set; } = ImmutableHashSet<string>.Empty;
		protected sealed override IAsyncEnumerable<CustomFieldDefinition> GetValuesAsync()
		{
			// Only definitions whose record type equals the subclass's value exactly are yielded.
			var Type = GetRecordType();
			return Cache.Values.Where(x => x.RecordType == Type).ToAsyncEnumerable();
		}
		protected override async Task InitializeAsync()
		{
			await base.InitializeAsync();
			PropertyIds =
				ImmutableCollectionsMarshal.AsImmutableArray(
				Values.Select(x => x.PropertyId)
					.Distinct()
					.Order()
					.ToArray());
			Codes =
				Values.Select(x => x.Code.ToUpperInvariant())
					.Distinct()
					.ToImmutableHashSet(StringComparer.InvariantCultureIgnoreCase);
			// Per code and property, the definition with the latest Updated_At_Local wins. If none
			// has a timestamp, the first untimestamped one is kept. Keys use the upper-cased code.
			Explicit =
				Values.GroupBy(x => (x.Code, x.PropertyId))
					.Select(G => (G, NotModified: G.Where(y => !y.Updated_At_Local.HasValue).ToList()))
					.Select(a => (a, Modified: a.G.Where(y => y.Updated_At_Local.HasValue).OrderByDescending(y => y.Updated_At_Local).ToList()))
					.Select(a => (a, Best: a.Modified.FirstOrDefault() ?? a.a.NotModified.FirstOrDefault()))
					.Select(a => a.Best)
					.ToImmutableDictionary(x => (x.Code.ToUpperInvariant(), x.PropertyId));
			// Every code is paired with every property id. For example, codes A and B with ids 1
			// and 2 give four pairs. A pair with no explicit entry takes the default code's entry
			// for that id, or is dropped if that is absent too.
			Resolved =
				Codes.SelectMany(Code => PropertyIds, (Code, PropertyId) => new { Code, PropertyId })
					.Select(a => new { a, Found = Explicit.TryGetValue((a.Code.ToUpperInvariant(), a.PropertyId)) ?? Explicit.TryGetValue((Defaults.Code.ToKey(), a.PropertyId)) })
					.Where(a => a.Found is not null)
					.Select(a => (Code: a.a.Code, PropertyId: a.a.PropertyId, Value: a.Found!))
					.ToImmutableDictionary(x => (x.Code, x.PropertyId), x => x.Value);
		}
		protected abstract string GetRecordType();
	}
}
