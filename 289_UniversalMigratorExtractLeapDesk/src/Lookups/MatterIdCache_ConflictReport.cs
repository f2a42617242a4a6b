/*
 * Streams non-blank matter ids from the conflict report list to the base dictionary cache and,
 * once the list has been fully enumerated, publishes the non-archived ones as Active; stopping
 * early leaves Active unchanged.
 */
using System.Collections.Immutable;
using UniversalMigrator.Connectivity.LeapDesktop;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.ConflictCheck;

namespace UniversalMigrator.Extract.LeapDesktop.Agents.Lookups
{

    internal class MatterIdCache_ConflictReport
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
				IApiClient ApiClient
			)
		{
			var matters = ApiClient.ConflictReport.ListAsync().DefaultAwait();
			var active_ids = new HashSet<string>();

			await foreach ( ConflictReportJson matter in matters )
			{
				string? id = matter.MatterId;

				// A null id gives null here, which is not true, so null and blank ids are both
				// skipped.
				if ( id?.IsNotBlank() is true )
				{
					yield return id;

					if ( matter.IsArchived is false )
					{
						active_ids.Add( id );
					}
				}
			}

			this.Active = ImmutableHashSet.Create( active_ids.ToArray() );
		}
    }
}
