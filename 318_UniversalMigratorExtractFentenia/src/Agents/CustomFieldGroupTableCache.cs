/*
 * Builds the distinct set of table and custom field group pairs that the custom field group parent
 * rows link, by resolving each row's TableId and CustomFieldGroupId through the table and group
 * caches. A row is dropped if either id is not found, so every pair holds two resolved objects.
 */
using System.Collections.Generic;
using System.Linq;

using UniversalMigrator.Extract.Fentenia.Legacy;

namespace UniversalMigrator.Extract.Fentenia.Agents
{
	internal class CustomFieldGroupTableCache : AsyncDictionary<(Table Table, CustomFieldGroup Group), (Table Table, CustomFieldGroup Group), (Table Table, CustomFieldGroup Group)>
	{
		public required CustomFieldGroupParentTableCache Cache
		{
			protected get;
			init;
		}

		public required TableCache Tables
		{
			protected get;
			init;
		}

		public required CustomFieldGroupCache Groups
		{
			protected get;
			init;
		}

		/// <summary>
		/// Each pair is its own key and value, so every distinct table and group combination is one
		/// entry.
		/// </summary>
		protected override (Table Table, CustomFieldGroup Group) GetId((Table Table, CustomFieldGroup Group) Input) => Input;

		protected override IAsyncEnumerable<(Table Table, CustomFieldGroup Group)> GetValuesAsync()
		{
			// Distinct compares the tuples element by element, and ToList runs the whole query at
			// once before it is exposed as an async stream.
			return
						(from x in Cache.SafeValues
						 let Table = Tables.ById.TryGetValue(x.TableId)
						 let Group = Groups.ById.TryGetValue(x.CustomFieldGroupId)
						 where Table != null && Group != null
						 select (Table, Group))
						.Distinct()
						.ToList()
						.ToAsyncEnumerable();
		}
	}
}
