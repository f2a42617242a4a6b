/*
 * Flattens loaded custom field definitions into a lookup keyed by parent type and definition name.
 * Each input pairs a parent type with one definition; GetId builds the key from both parts, and
 * GetValue keeps just the definition.
 */
using System.Collections.Generic;
using System.Linq;

using UniversalMigrator.Connectivity.Lawcus;
using UniversalMigrator.Connectivity.Lawcus.Endpoints;
using UniversalMigrator.Connectivity.Lawcus.Providers;

namespace UniversalMigrator.Common.Lawcus.Agents
{
	public class CustomFieldDefinitionApiCache : AsyncLookup<(CustomFieldDefinitionJsonParentType, string), CustomFieldDefinitionJson, (CustomFieldDefinitionJsonParentType, CustomFieldDefinitionJson)>
	{
		public required CustomFieldDefinitionLoadApiCache Cache { protected get; init; }

		protected override (CustomFieldDefinitionJsonParentType, string) GetId((CustomFieldDefinitionJsonParentType, CustomFieldDefinitionJson) Input)
		{
			return new(Input.Item1, Input.Item2.Name);
		}

		protected override CustomFieldDefinitionJson GetValue((CustomFieldDefinitionJsonParentType, CustomFieldDefinitionJson) Input)
		{
			return Input.Item2;
		}

		protected override IAsyncEnumerable<(CustomFieldDefinitionJsonParentType, CustomFieldDefinitionJson)> GetValuesAsync()
		{
			// Each load's Template is read as entries whose Key is the parent type and whose Value
			// lists definitions, and a null Template or list counts as empty. For example, an
			// entry with key A holding definitions d1 and d2 yields (A, d1) and (A, d2). ToList
			// builds all the pairs before they are exposed as an async sequence.
			return Cache.SafeValues
				.SelectMany(x => x.Template.EmptyIfNull(), (x, y) => new { x, y })
				.SelectMany(x => x.y.Value.EmptyIfNull(), (x, z) => (x.y.Key, z))
				.ToList()
				.ToAsyncEnumerable();
		}
	}
}
