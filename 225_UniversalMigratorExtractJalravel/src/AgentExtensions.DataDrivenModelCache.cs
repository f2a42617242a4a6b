/*
 * Walks the data-driven model inheritance chain through each model's Extends reference, resolved
 * against a DataDrivenModelCache_ByModel. HasBase uses that walk to test whether a model derives
 * from a given name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Data;
using UniversalMigrator.Extract.Jalravel.Legacy;
using UniversalMigrator.Extract.Jalravel.Agents;
using UniversalMigrator.Extract.Jalravel.Xml;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Jalravel
{
	internal static partial class AgentExtensions
	{
		public static IEnumerable<DataDrivenModel> AllBases(this DataDrivenModel This, DataDrivenModelCache_ByModel Cache)
		{
			// Ids are compared case-insensitively, so a cycle in the Extends links stops the walk
			// and no model is returned twice.
			var Found = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);

			// traverse the model hierarchy
			var Current = This;
			while (Current != null && Found.Add(Current.Id))
			{
				// The starting model is yielded first. The walk ends when Extends does not resolve
				// in the cache.
				yield return Current;
				Current = Cache.ById.TryGetValue(Current.Extends);
			}
		}

		public static bool HasBase(this DataDrivenModel Model, string Name, DataDrivenModelCache_ByModel Cache)
		{
			var Result = false;

			var SearchFor = Name
				.AsText()
				;

			// A null model gives false. Otherwise each model in the chain matches on its Id, Name
			// or Extends, so naming a base that is only referenced by Extends, and not cached,
			// still counts.
			if (Model != null) {
				Result =
					Model
						.AllBases(Cache)
						.Any(x =>
							SearchFor.Equals(
								x.Id,
								x.Name,
								x.Extends
							)
					)
					;
			}

			return Result;
		}
	}
}
