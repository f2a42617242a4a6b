/*
 * Loads every record type into an id-keyed dictionary through the record type query, then picks
 * out the ones named Business and Personal as the account record types.
 */
using System.Threading.Tasks;

using UniversalMigrator.Connectivity.Advologix;
using UniversalMigrator.Connectivity.Advologix.Json;

#nullable enable
namespace UniversalMigrator.Common.Advologix.Agents
{
	public class RecordTypeApiCache : AsyncDictionary<string, RecordTypeJson, RecordTypeJson>.FromQuery<RecordTypeApiQuery>
	{
		public RecordTypeJson? Item_Account_Business { get; private set; }
		public RecordTypeJson? Item_Account_Individual { get; private set; }
		protected override async Task InitializeAsync()
		{
			await base.InitializeAsync().DefaultAwait();
			// FirstOrDefault gives a default pair when no name matches, so Value is null instead
			// of throwing.
			Item_Account_Business = ById.FirstOrDefault(x => x.Value.Name == "Business").Value;
			Item_Account_Individual = ById.FirstOrDefault(x => x.Value.Name == "Personal").Value;
		}
	}
}
