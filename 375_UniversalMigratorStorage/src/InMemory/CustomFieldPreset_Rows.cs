/*
 * Caches custom field preset frames and groups them by custom field definition id into two nested
 * maps. The inner map of the first is keyed by preset id, and the second groups presets by
 * reference code. A definition with no presets has no entry in either map.
 */
using System;
using System.Collections.Immutable;
using System.Linq;
using System.Threading.Tasks;

namespace UniversalMigrator.Storage.InMemory;

public class CustomFieldPreset_Rows : Row_Cache<CustomFieldPresetPacket>
{
	public ImmutableDictionary<string, ImmutableDictionary<string, Frame<CustomFieldPresetPacket>>> ByCustomFieldIdById { get; private set; }
	public ImmutableDictionary<string, ILookup<string, Frame<CustomFieldPresetPacket>>> ByCustomFieldIdByDisplayNumber { get; private set; }

	public CustomFieldPreset_Rows(Func<MigrationDbContext> ContextFactory) : base(ContextFactory)
	{
		ByCustomFieldIdById = ImmutableDictionary<string, ImmutableDictionary<string, Frame<CustomFieldPresetPacket>>>.Empty;
		ByCustomFieldIdByDisplayNumber = ImmutableDictionary<string, ILookup<string, Frame<CustomFieldPresetPacket>>>.Empty;
	}

	protected override async Task InitializeAsync()
	{
		await base.InitializeAsync();

		// Groups the ById entries themselves, so inner keys are the cache ids: presets p1 and p2
		// under definition d1 give d1 mapped to {p1, p2}.
		ByCustomFieldIdById = ById.ToLookup(x => x.Value.Final.CustomFieldDefinition.Id)
			.ToImmutableDictionary(x => x.Key, x => x.ToImmutableDictionary(x => x.Key, x => x.Value));
		// The inner level is a lookup, so presets of one definition that share a reference code
		// are all kept rather than causing a duplicate-key error.
		ByCustomFieldIdByDisplayNumber = ById.Values.ToLookup(x => x.Final.CustomFieldDefinition.Id)
			.ToImmutableDictionary(x => x.Key, x => x.ToLookup(x => x.Final.ReferenceCode));
	}
}
