/*
 * Reads the matter report list the same way the conflict report cache does: each non-blank matter
 * id is yielded to the base dictionary cache, and the non-archived ones become Active once
 * enumeration ends.
 */
using System.Collections.Immutable;
using UniversalMigrator.Connectivity.LeapDesktop;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.PowerBi;

namespace UniversalMigrator.Extract.LeapDesktop.Agents.Lookups
{
    internal class MatterIdCache_MatterReport
        :
            DictionaryApiCache<string, string>
	{
        public ImmutableHashSet<string> Active
        {
            get;
            private set;
        } = ImmutableHashSet.Create<string>();


		override async protected IAsyncEnumerable<string> GetValuesAsync
			(
				IApiClient  ApiClient
			)
		{
			var matters = ApiClient.MatterReport.ListAsync().DefaultAwait();
			var active_ids = new HashSet<string>();

			await foreach ( MatterReportJson matter in matters )
			{
				string? id = matter.MatterId;

				if ( id?.IsNotBlank() is true )
				{
					yield return id;

					if ( matter.IsArchived is false )
					{
						active_ids.Add( id );
					}
				}
			}

			// Runs only after the loop completes, so Active keeps its earlier set until the caller
			// has read every id.
			this.Active = ImmutableHashSet.Create( active_ids.ToArray() );
		}
    }
}
