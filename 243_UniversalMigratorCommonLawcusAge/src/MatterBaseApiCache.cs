/*
 * Merges matters and leads into one dictionary of MatterJsonBase keyed by long. Its values come
 * from the matter cache and the lead cache together, with the matter values listed first in the
 * array.
 */
using System.Collections.Generic;
using System.Linq;

using UniversalMigrator.Connectivity.Lawcus;
using UniversalMigrator.Connectivity.Lawcus.Endpoints;
using UniversalMigrator.Connectivity.Lawcus.Providers;

namespace UniversalMigrator.Common.Lawcus.Agents
{
	public class MatterBaseApiCache : AsyncDictionary<long, MatterJsonBase>
	{
		public required MatterApiCache Cache1 { protected get; init; }

		public required LeadApiCache Cache2 { protected get; init; }

		/// <summary>
		/// The method is async only so that it can use yield return; it awaits nothing.
		/// </summary>
		protected override async IAsyncEnumerable<MatterJsonBase> GetValuesAsync()
		{
			var values = new IEnumerable<MatterJsonBase>[]
			{
				Cache1.Values,
				Cache2.Values
			}
				.SelectMany();

			foreach (var value in values)
			{
				yield return value;
			}
		}
	}
}
