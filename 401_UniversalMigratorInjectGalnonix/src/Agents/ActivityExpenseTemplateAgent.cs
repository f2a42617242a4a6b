/*
 * Creates an activity code for each expense activity template packet through its matched API
 * client. The packet and string key types are the same as in the expense agent's Templates map.
 */
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Lookups;
using UniversalMigrator.Connectivity.Galnonix;
using UniversalMigrator.Inject.Galnonix;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Inject.Galnonix.Agents
{
	internal class ActivityExpenseTemplateAgent : Agent<ExpenseActivityTemplatePacket, string, ActivityCodeJson, Include_ExpenseActivityTemplate>
	{
		protected async override Task<ActivityCodeJson> InjectItemAsync(Frame<ExpenseActivityTemplatePacket> Input, ConcurrentInjectorAgent9Context Context)
		{
			ActivityCodeJson x = null!;
			var Api = ApiClients.BestOrDefault(Input);
			if (Api != null)
			{ 
				// The code is enabled for both time and expense entries and computes quantity
				// times a fixed rate taken from the packet's unit rate.
				var c = new ActivityCodeJson
				{
					UseForTimeEntries = true,
					UseForExpenseEntries = true,
					Name = MigrationHelpers.ReferenceCode_Computed(Input.Final, Input.Id),
					Description = Input.Final.Subject,
					UseQuantityRateCalc = true,
					FixedUnitRateAmount = Input.Final.Unit.Rate,
					SummarizeOnBill = Keys.False
				};

				x = await Api.ActivityCode.AddAsync(c);
			}
			// Null when no API client matched.
			return x;
		}
	}
}
